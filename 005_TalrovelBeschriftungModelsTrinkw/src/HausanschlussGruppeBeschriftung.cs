/*
 * Label model for a house connection group that adds the design volume flow of its pipe section to
 * the inherited editor properties. The section is looked up lazily through the base view model
 * once ZuBeschriftendesBauteil is set, and setting that property also updates the inherited Model.
 */
using Talrovel.Beschriftung.Models.Extensions;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Fluid.Bauteile;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Apparate;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Hausanschluss;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Bedarfswerte;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

using System;
using System.ComponentModel.DataAnnotations;

namespace Talrovel.Beschriftung.Models.Trinkwasser
{
    [BeschriftungsModelAttribute(typeof(HausanschlussGruppe))]
    internal class HausanschlussGruppeBeschriftung : HausanschlussGruppeEditorViewModel, IBeschriftungsModel
    {
        public HausanschlussGruppeBeschriftung()
        {
            // Lazy so the lookup waits for the first read of Volumenstrom, because
            // HausanschlussGruppe is not yet assigned at construction. The result is cached after
            // that first read.
            _teilstrecke = new (() => base.TryGetTeilstreckeVonBauteil(HausanschlussGruppe));
        }

        private readonly Lazy<Teilstrecke?> _teilstrecke;

        public HausanschlussGruppe HausanschlussGruppe => (HausanschlussGruppe)ZuBeschriftendesBauteil;

        [Display(Name = "Volumenstrom", GroupName = "Hydraulische Daten")]
        [IstErgebnisPropertyAttribute]
        public Volumenstrom Volumenstrom => _teilstrecke.Value!.AuslegungsFall.GetTrinkwasserDaten().Volumenstrom.Value;
        
        private object _zuBeschriftendesBauteil;
        public object ZuBeschriftendesBauteil
        {
            get => _zuBeschriftendesBauteil;
            set
            {
                _zuBeschriftendesBauteil = value;
                Model = (IRohrnetzBauteil)value;
            }
        }
    }
}
