/*
 * Bindable row object that carries a label, symbol, tooltip, Volumenstrom and Anteil through plain
 * settable properties. An optional Fließweg drives both FließwegUngleichNull and the highlight
 * command. When the command runs, it passes that Fließweg to the injected display service.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Patterns.MVVM;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
using System.Windows;

namespace Talrovel.Studio.Hydraulic.ViewModels.UiHelpers
{
    public class VolumenstromAufteilungHelper
    {

        private readonly IBauteilAnzeigeService _bauteilAnzeigeService;


        public string Bezeichnung { get; set; }

        public string Formelzeichen { get; set; }

        public string ToolTip { get; set; }

        public Volumenstrom Volumenstrom { get; set; }

        public Verhältnis Anteil { get; set; }

        public bool FließwegUngleichNull
        {
            get { return Fließweg != null; }
        }

        public DelegateCommand HighlightComponentCommand { get; set; }

        public VolumenstromAufteilungHelper(IBauteilAnzeigeService bauteilAnzeigeService)
        {
            this._bauteilAnzeigeService = bauteilAnzeigeService;
            // The command can execute only while Fließweg is set, which is the same test
            // FließwegUngleichNull exposes.
            this.HighlightComponentCommand = new DelegateCommand(OnHighlight, () => Fließweg != null);
        }

        public Visibility ButtonVisibility { get; set; }

        public IAusgelegterFließweg Fließweg { get; set; }

        private void OnHighlight()
        {
            // The check is repeated because Execute can be called directly without CanExecute
            // being consulted first.
            if (Fließweg != null)
            {
                this._bauteilAnzeigeService.Show(Fließweg, false);
            }
        }

    }
}
