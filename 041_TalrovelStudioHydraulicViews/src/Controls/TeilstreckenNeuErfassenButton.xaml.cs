/*
 * Code-behind for a button that re-captures the teilstrecken of the active selection through a
 * command bound to the control itself. The pattern matches NeuBerechnenButton: a private flag is
 * raised before the asynchronous update and lowered in finally. CanExecute returns the flag's
 * negation, so a second click cannot start another run while one is still awaiting. Outside the
 * designer, the constructor creates the command, resolves the active selection and makes the
 * control its own DataContext.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Input;
using Talrovel.Common.Patterns.MVVM;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared.Exceptions;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.Views.Controls
{
    /// <summary>
    /// Interaction logic for TeilstreckenNeuErfassenButton.xaml
    /// </summary>
    public partial class TeilstreckenNeuErfassenButton : INotifyPropertyChanged
    {
        /// <summary>
        /// Set only while ExecuteTeilstreckenNeuErfassen is running its update.
        /// </summary>
        private bool _isComputing;

        public TeilstreckenNeuErfassenButton()
        {
            InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
               // The command is wired to this control's own execute and can-execute methods, which
               // share the _isComputing flag.
               TeilstreckenNeuErfassenCmd = new DelegateCommand(ExecuteTeilstreckenNeuErfassen, CanExecuteTeilstreckenNeuErfassen);
                AktivesSelectionViewModel = ServiceLocator.Resolve<IAktivesSelectionViewModel>();
                DataContext = this;
            }
        }

        public ICommand TeilstreckenNeuErfassenCmd { get; set; }

        public IAktivesSelectionViewModel AktivesSelectionViewModel { get; set; }


        private bool CanExecuteTeilstreckenNeuErfassen()
        {
            return !_isComputing;
        }

        private async void ExecuteTeilstreckenNeuErfassen()
        {
            try
            {
                _isComputing = true;
                // Prompts a requery of command states so the bound button can pick up the new
                // CanExecute result during the await.
                CommandManager.InvalidateRequerySuggested();

                // The container comes from the document resolved at click time, and the
                // teilstrecken selection view model of the active selection is rebuilt from it.
                await AktivesSelectionViewModel.AktualisiereTeilstreckenSelectionViewModelAsync(ServiceLocator.Resolve<IDocument>().UnityContainer, false, true);
            }
            catch (SecondInvocationException)
            { }
            finally
            {
                // Cleared after success, after a swallowed SecondInvocationException and after any
                // other exception alike.
                _isComputing = false;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
