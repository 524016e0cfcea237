/*
 * Code-behind for a control that binds to itself and passes one flag through to the teilstrecken
 * selection view model of the active selection. Outside the designer, the constructor resolves
 * that active selection from the service locator and sets DataContext to the control itself. The
 * XAML bindings can therefore read and write IstAusgrauenAktiv directly.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.Views.Controls
{
    /// <summary>
    /// Interaction logic for EditierteTeilstreckenAusgrauenButton.xaml
    /// </summary>
    public partial class EditierteTeilstreckenAusgrauenButton : INotifyPropertyChanged
    {
        public EditierteTeilstreckenAusgrauenButton()
        {
            InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                AktivesSelectionViewModel = ServiceLocator.Resolve<IAktivesSelectionViewModel>();
                DataContext = this;
            }
        }

        public IAktivesSelectionViewModel AktivesSelectionViewModel { get; set; }

        public bool IstAusgrauenAktiv
        {
            // Reads false while the active selection has no teilstrecken selection view model.
            get => AktivesSelectionViewModel.TeilstreckenSelectionViewModel?.IstAusgrauenUneditierterTeilstreckenAktiv ?? false;
            set
            {
                // The nested view model is fetched on each set, so the value goes to whichever
                // instance is current at that moment.
                var teilstreckenSelectionViewModel = AktivesSelectionViewModel.TeilstreckenSelectionViewModel;
                if (teilstreckenSelectionViewModel != null)
                    teilstreckenSelectionViewModel.IstAusgrauenUneditierterTeilstreckenAktiv = value;
                // Notification is raised even when no nested view model took the value, so the
                // binding rereads the getter, which then yields false.
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
