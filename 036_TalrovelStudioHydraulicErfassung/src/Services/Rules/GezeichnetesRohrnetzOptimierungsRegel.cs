/*
 * Runs a fixed, ordered set of drawing optimisation rules for one trade and then validates the
 * drawing. Most rules and services are injected, but three rules are built in the constructor over
 * the document's drawing. Execute maps the trade id to a short code, parses that into a GewerkId,
 * refreshes symbol graphics and hands the ordered rule array to the optimisation service. It then
 * creates a fresh validation service for the same GewerkId.
 */
using Talrovel.Common.Services;
using Talrovel.Common.Services.Contracts;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung;
using Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung.Rules;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Cad.Services.RohrnetzOptimierung.Rules;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;
using System;
using System.Collections.Generic;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services.Rules
{
    public class GezeichnetesRohrnetzOptimierungsRegel : ServiceRule, IRohrnetzErfassungsRegel
    {
        /// <summary>
        /// Short codes must match GewerkId member names for the parse in GetGewerkId to succeed;
        /// any trade id not listed here gets no code.
        /// </summary>
        private readonly Dictionary<string, string> _gewerkMapping = new Dictionary<string, string>
        {
            {"Trinkwasser", "TW"},
            {"Heizung", "HZ"},
            {"Abwasser", "AW"}
        };

        private readonly ICadDocument _cadDocument;
        private readonly FindeFehlendeAnbindepunkteRegel _findeFehlendeAnbindepunkteRegel;
        private readonly KreuzungsOptimierungsRegel _kreuzungsoptimierungsregel;
        private readonly IProgressIndicator _progressIndicator;
        private readonly SymbolExchangeService _symbolExchangeService;
        private readonly ExplodeObsoleteBauteileRegel _explodeObsoleteBauteileRegel;
        private readonly ChangeBauteilLayerRegel _changeBauteilLayerRegel;
        private readonly IGezeichnetesRohrnetzOptimierungsService _rohrnetzOptimierungsService;
        private readonly UpgradeToStudio20Regel _upgradeToStudio20Regel;
        private readonly IFactory<Studio.Hydraulic.Cad.Services.DrawingValidation.IZeichnungsValidierungsService> _zeichnungsValidierungsServiceFactory;

        public GezeichnetesRohrnetzOptimierungsRegel(
            ICadDocument cadDocument,
            IGezeichnetesRohrnetzOptimierungsService rohrnetzOptimierungsService,
            IFactory<Studio.Hydraulic.Cad.Services.DrawingValidation.IZeichnungsValidierungsService>
                zeichnungsValidierungsServiceFactoryFactory,
            KreuzungsOptimierungsRegel kreuzungsoptimierungsregel,
            UpgradeToStudio20Regel upgradeToStudio20Regel,
            SymbolExchangeService symbolExchangeService,
            IProgressIndicator progressIndicator, IComponentRepository bauteilRepository)
            : base("Zeichnung optimieren", "Trennt und verbindet Leitungen")
        {
            _cadDocument = cadDocument;
            _rohrnetzOptimierungsService = rohrnetzOptimierungsService;
            _zeichnungsValidierungsServiceFactory = zeichnungsValidierungsServiceFactoryFactory;
            _kreuzungsoptimierungsregel = kreuzungsoptimierungsregel;
            _upgradeToStudio20Regel = upgradeToStudio20Regel;
            _symbolExchangeService = symbolExchangeService;
            // These three rules are built here over the document's drawing rather than injected,
            // so each instance of this rule holds its own copies.
            _explodeObsoleteBauteileRegel = new ExplodeObsoleteBauteileRegel(_cadDocument.Drawing);
            _changeBauteilLayerRegel = new ChangeBauteilLayerRegel(_cadDocument.Drawing);
            _progressIndicator = progressIndicator;
            // The missing-connection-point rule also gets the component repository and a
            // sweep-line layer connector.
            _findeFehlendeAnbindepunkteRegel = new FindeFehlendeAnbindepunkteRegel(cadDocument, bauteilRepository, new LayerVerbinderSweepLineAlgorithmus());
            Priority = 0;
        }

        /// <summary>
        /// Works on the drawing, not on the network: refreshes the symbols, runs the optimisation
        /// rules for the trade and then validates the drawing.
        /// </summary>
        public void Execute(IMutablePipeNetwork targetNetwork, IGewerk gewerk, LogicalLayer activeLayer)
        {
            _progressIndicator.StartWork("Zeichnung optimieren...", 0);
            // A trade without a short code is optimised under the default GewerkId.
            _gewerkMapping.TryGetValue(gewerk.Id, out var gewerkKürzel);
            // Example: "Heizung" maps to "HZ", which is parsed; an unlisted id leaves the code
            // null, the parse fails and the default GewerkId is used.
            var gewerkId = GetGewerkId(gewerkKürzel);

            // Symbol graphics are refreshed before any optimisation rule sees the drawing.
            _symbolExchangeService.UpdateSymbolGraphics();
            // Old symbols are upgraded and obsolete components exploded before lines are split,
            // joined and connected.
            _rohrnetzOptimierungsService.Execute(gewerkId, new IRohrnetzOptimierungsRegel[]
            {
                _upgradeToStudio20Regel,
                _explodeObsoleteBauteileRegel,
                _changeBauteilLayerRegel,
                _kreuzungsoptimierungsregel,
                _findeFehlendeAnbindepunkteRegel
            });
            // A new validation service is created on every run and given the GewerkId's name, so
            // validation covers the same trade the rules ran for, including the default one.
            _zeichnungsValidierungsServiceFactory.Create().Validiere(gewerkId.ToString());
        }

        /// <summary>
        /// Returns the parsed value, or default(GewerkId) when the code is null or matches no
        /// member; the return value of TryParse is not needed because failure leaves that default
        /// in result.
        /// </summary>
        private GewerkId GetGewerkId(string gewerkId)
        {
            Enum.TryParse(gewerkId, out GewerkId result);
            return result;
        }
    }
}
