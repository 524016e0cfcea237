/*
 * Code-behind for a button that recalculates the design results of the active selection through a
 * command bound to the control itself. A private flag blocks overlapping runs. The flag is set
 * before the asynchronous update starts and cleared in finally, and CanExecute returns its
 * negation. As a result, the command reports itself unavailable for the whole time a recalculation
 * is in flight.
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
    /// Interaction logic for NeuBerechnenButton.xaml
    /// </summary>
    public partial class NeuBerechnenButton : INotifyPropertyChanged
    {
        /// <summary>
        /// True from the start of a recalculation until it completes or throws.
        /// </summary>
        private bool _isComputing;

        public NeuBerechnenButton()
        {
            InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                ErgebnisseNeuBerechnenCmd = new DelegateCommand(ExecuteErgebnisseNeuBerechnen, CanExecuteErgebnisseNeuBerechnen);
                AktivesSelectionViewModel = ServiceLocator.Resolve<IAktivesSelectionViewModel>();
                DataContext = this;
            }
        }

        public ICommand ErgebnisseNeuBerechnenCmd { get; set; }

        public IAktivesSelectionViewModel AktivesSelectionViewModel { get; set; }

        
        private bool CanExecuteErgebnisseNeuBerechnen()
        {
            return !_isComputing;
        }

        private async void ExecuteErgebnisseNeuBerechnen()
        {
            // A SecondInvocationException from the update is swallowed, so that click ends
            // silently. Any other exception leaves this async void method after finally has reset
            // the flag.
            try
            {
                _isComputing = true;
                // Asks CommandManager to raise RequerySuggested, so command sources can reread
                // CanExecute and show the button as disabled while the update runs.
                CommandManager.InvalidateRequerySuggested();

                // The document is resolved again on each click, so the container passed in belongs
                // to whichever document is current at that time.
                await AktivesSelectionViewModel.AktualisiereAuslegungsErgebnisViewModelAsync(ServiceLocator.Resolve<IDocument>().UnityContainer, false, true);
            }
            catch (SecondInvocationException)
            { }
            finally
            {
                // Reset on every path, including the swallowed exception, so a later click can run
                // again.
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
