/*
 * Label model for single consumers and outlet fittings that adds result values from the last
 * drinking-water design calculation to the inherited editor properties. The constructor asks the
 * calculation controller for that result and, when one exists, prepares a lazy lookup of the
 * consumer's flow paths. Every result property reads from those flow paths: general values come
 * from the first path, and medium-specific values from the first PWC or PWH path.
 * ZuBeschriftendesBauteil must be set before any result property is read, because the lookup
 * resolves the consumer from it.
 */
using Talrovel.Beschriftung.Models.Extensions;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Fluid.Bauteile;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Reihenbauteile;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Hydraulic.Shared.Contracts;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Talrovel.Beschriftung.Models.Trinkwasser
{
    [BeschriftungsModelAttribute(typeof(EinzelVerbraucherPw))]
    [BeschriftungsModelAttribute(typeof(EinzelVerbraucherPwc))]
    [BeschriftungsModelAttribute(typeof(EinzelVerbraucherPwh))]
    [BeschriftungsModelAttribute(typeof(AuslaufVentilPw))]
    [BeschriftungsModelAttribute(typeof(AuslaufVentilPwc))]
    [BeschriftungsModelAttribute(typeof(AuslaufVentilPwh))]
    [BeschriftungsModelAttribute(typeof(HeizungsFüllArmaturTw))]
    [BeschriftungsModelAttribute(typeof(WcMitHygieneSpülungPwc))]
    internal class EinzelVerbraucherBeschriftung : GenericEinzelVerbraucherEditorViewModel<IEinzelVerbraucher>, IBeschriftungsModel
    {
        public EinzelVerbraucherBeschriftung(IBerechnungsController berechnungsController)
        {
            // The 'as' cast yields null when no result was calculated or when it is not a
            // drinking-water result, and in that case _fließwege is not assigned.
            var auslegungsErgebnis = berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis() as ITrinkwasserAuslegungsErgebnis;

            if (auslegungsErgebnis is not null)
            {
                // The lookup is deferred to first use, when Verbraucher can already be read from
                // ZuBeschriftendesBauteil. At construction time no component is assigned yet.
                _fließwege = new(() => auslegungsErgebnis.GetFließwege(Verbraucher.VerbraucherEinbauteil));
            }
        }

        private readonly Lazy<IEnumerable<IPwcPwhEntnahmeFließweg>> _fließwege;

        public IPwcPwhEntnahmeFließweg? Fließweg => Fließwege.FirstOrDefault();
        public IEnumerable<IPwcPwhEntnahmeFließweg> Fließwege => _fließwege.Value;
        public IPwcPwhEntnahmeFließweg? PwcFließweg => Fließwege.FirstOrDefault(f => f.Medium == Medium.Pwc);
        public IPwcPwhEntnahmeFließweg? PwhFließweg => Fließwege.FirstOrDefault(f => f.Medium == Medium.Pwh);

        [IstErgebnisPropertyAttribute]
        [Display(Name = "Fließweglänge", Order = 2, GroupName = "PWC")]
        public Länge FließwegLänge => Fließweg!.Länge;

        [IstErgebnisPropertyAttribute]
        [Display(Name = "Geodätische Höhendifferenz", Order = 2, GroupName = "PWC")]
        public Länge GeodätischeHöhendifferenz => Fließweg!.GetGeodätischeHöhendifferenz();

        [IstErgebnisPropertyAttribute]
        [Display(Name = "Geodätischer Druckverlust", Order = 2, GroupName = "PWC")]
        public DruckVerlust GeodätischerDruckverlust => Fließweg!.GetGeodätischenDruckverlust();

        [IstErgebnisPropertyAttribute]
        [Display(Name = "Nicht zirkulierendes Volumen", Order = 2, GroupName = "PWH")]
        public Volumen? NichtZirkulierendesVolumen => PwhFließweg?.NichtZirkulierendesPwcPwhVolumen;

        [IstErgebnisPropertyAttribute]
        [Display(Name = "Fließweg-Nummern", Order = 2, GroupName = "PWC")]
        public string FließwegNummern => string.Join(" | ", this.Fließwege.Select(f => f.LaufendeNummer).OrderBy(nr => nr).Select(nr => nr.ToString()));

        [IstErgebnisPropertyAttribute]
        [Display(Name = "Ausstoßzeit PWC", Order = 2, GroupName = "PWC")]
        public string AusstoßzeitPwc => (PwcFließweg?.Austoßzeit).GetTotalSecondsString();

        [IstErgebnisPropertyAttribute]
        [Display(Name = "Ausstoßzeit PWH", Order = 2, GroupName = "PWH")]
        public string AusstoßzeitPwh => (PwhFließweg?.Austoßzeit).GetTotalSecondsString();

        [IstErgebnisPropertyAttribute]
        [Display(Name = "Komfortklasse VDI6003", Order = 2, GroupName = "PWC")]
        public AnforderungsstufeNachVdi6003? Komfortklasse => Fließweg?.Komfortklasse;

        [IstErgebnisPropertyAttribute]
        [Display(Name = "pRuhe PWC", Order = 2, GroupName = "PWC")]
        public Druck? PwcRuhedruck => PwcFließweg?.GetRuhedruck();

        [IstErgebnisPropertyAttribute]
        [Display(Name = "pRuhe PWH", Order = 2, GroupName = "PWH")]
        public Druck? PwhRuhedruck => PwhFließweg?.GetRuhedruck();

        [IstErgebnisPropertyAttribute]
        [Display(Name = "pFL PWC", Order = 2, GroupName = "PWC")]
        public Druck? PwcpFl => PwcFließweg?.GetFließdruck();

        [IstErgebnisPropertyAttribute]
        [Display(Name = "pFL PWH", Order = 2, GroupName = "PWH")]
        public Druck? PwhpFl => PwhFließweg?.GetFließdruck();

        /// <summary>
        /// This is a direct cast, so reading it while the labelled component is not an
        /// IEinzelVerbraucher throws.
        /// </summary>
        public IEinzelVerbraucher Verbraucher => (IEinzelVerbraucher)ZuBeschriftendesBauteil;
        private object _zuBeschriftendesBauteil;

        public object ZuBeschriftendesBauteil
        {
            get => _zuBeschriftendesBauteil;
            set
            {
                _zuBeschriftendesBauteil = value;
                // Keeps the inherited editor Model in step with the labelled component.
                Model = (IRohrnetzBauteil)value;
            }
        }
    }
}
