/*
 * Drinking-water variant of the generic hydraulic converter. It passes its services, plus a
 * TrinkwasserErfassungOptions with a fixed length of 10 cm, to the base class. It narrows
 * CanConvert to the drinking-water trade.
 */
using System;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Shared.Services;

namespace Talrovel.Studio.Hydraulic.Converter.Services
{
    internal class TrinkwasserHydraulicConverter : HydraulicConverter<TrinkwasserErfassungOptions>
    {
        /// <summary>
        /// All dependencies go straight to the base constructor; each converter instance gets its
        /// own options object.
        /// </summary>
        public TrinkwasserHydraulicConverter(NetworkImporter networkImporter, INetzwerkErfassungsController netzwerkErfassungsController, IBerechnungsControllerExtensions berechnungsControllerExtensions,
            ICadEntityDataMerkmaleController cadEntityDataMerkmaleController, Func<Core.Hydraulic.Services.Auslegung.ITeilstreckenModellErmittlungsService<TrinkwasserErfassungOptions>> teilstreckenModellErmittlungsServiceFunc, YDatenLoader yDatenLoader) : base(networkImporter, netzwerkErfassungsController, berechnungsControllerExtensions, cadEntityDataMerkmaleController, teilstreckenModellErmittlungsServiceFunc, new TrinkwasserErfassungOptions(Länge.FromCm(10.0)), yDatenLoader)
        { }

        // initialisiere die Option hier, in HydraulicConverter kann die Klasse TrinkwasserErfassungOptions nicht referenziert werden.

        public override bool CanConvert(IDwgDocument dwgDocument, Core.Hydraulic.Services.GewerkModel.IGewerk gewerk)
        {
            // The base conditions are checked first and short-circuit. The trade must also equal
            // TrinkwasserGewerk.Gewerk.
            return base.CanConvert(dwgDocument, gewerk) && gewerk == TrinkwasserGewerk.Gewerk;
        }
    }
}
