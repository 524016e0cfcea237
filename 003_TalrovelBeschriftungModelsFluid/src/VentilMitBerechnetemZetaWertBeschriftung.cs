/*
 * Labels a valve whose zeta value is computed, exposing its pressure loss, zeta value and Kvs
 * value as display properties grouped under pressure-loss data. Setting ZuBeschriftendesBauteil
 * stores the part and also hands it to the base view model as Model. The other properties read the
 * part through a cast, so it must be set before they are read.
 */
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Hydraulic.Fluid;
using Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Fluid.Extensions;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Fluid.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.Produktdaten;
using System;
using System.ComponentModel.DataAnnotations;

namespace Talrovel.Beschriftung.Models.Fluid
{
    [BeschriftungsModel(typeof(VentilMitBerechnetemZetaWert))]
    public class VentilMitBerechnetemZetaWertBeschriftung : BauteilMitZetaWertEditorViewModel, IBeschriftungsModel
    {
        private readonly Lazy<Teilstrecke> _teilstrecke;
        private object _zuBeschriftendesBauteil;

        public VentilMitBerechnetemZetaWertBeschriftung()
        {
            // Lazy defers the segment lookup until first read, since the part is not yet set in
            // the constructor; the result is then cached for later reads.
            _teilstrecke = new Lazy<Teilstrecke>(() => TryGetTeilstreckeVonEinbauteil(EinbauteilMitBerechnetemZetaWert));
        }

        /// <summary>
        /// Casting throws if the labeled part is some other type.
        /// </summary>
        public VentilMitBerechnetemZetaWert EinbauteilMitBerechnetemZetaWert => (VentilMitBerechnetemZetaWert)ZuBeschriftendesBauteil;

        public Teilstrecke Teilstrecke => _teilstrecke.Value;

        [Display(Name = "Druckverlust", GroupName = "Druckverlust Daten")]
        public DruckVerlust Druckverlust
        {
            get
            {
                var ergebnis = Teilstrecke.AuslegungsFall.TryGetHydraulikDaten();
                // Without hydraulic data for the design case, the label shows zero instead of
                // computing.
                if (ergebnis == null)
                {
                    return DruckVerlust.Zero;
                }

                return EinbauteilMitBerechnetemZetaWert.BerechneDruckverlust(ergebnis.Fluid, ergebnis.Volumenstrom.Value, Teilstrecke.AuslegungsTemperatur.Value, Teilstrecke.Rohr.Innendurchmesser, Teilstrecke.AuslegungsFall.Fließrichtung);
            }
        }

        [Display(Name = "Zetawert", GroupName = "Druckverlust Daten")]
        public ZetaWert ZetaWert => EinbauteilMitBerechnetemZetaWert.GetZetaWert(default(Fließrichtung));

        /// <summary>
        /// The part's pressure-loss calculation must implement IArmatur, or the cast throws.
        /// </summary>
        [Display(Name = "Kvs-Wert", GroupName = "Druckverlust Daten")]
        [IstErgebnisProperty]
        public KvWert KvsWert => ((IArmatur)EinbauteilMitBerechnetemZetaWert.DruckverlustBerechnung).KvsWert.Value;

        public object ZuBeschriftendesBauteil
        {
            get => _zuBeschriftendesBauteil;
            set
            {
                _zuBeschriftendesBauteil = value;
                // The value must also implement IRohrnetzBauteil, or this assignment throws.
                Model = (IRohrnetzBauteil)value;
            }
        }
    }
}
