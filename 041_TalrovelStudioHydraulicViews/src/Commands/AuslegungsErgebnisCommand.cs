/*
 * Base for commands that first obtain an IAuslegungsErgebnis from a BerechnungsController and then
 * run their own command logic. Execute hands the async work to CommandInterpreter.ActiveTask. That
 * work disables background tasks and, behind a progress indicator, refreshes the Teilstrecken
 * selection and fetches the result. It then calls base.Execute, so subclasses can read
 * AuslegungsErgebnis.
 */
using System;
using System.Threading.Tasks;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
    public abstract class AuslegungsErgebnisCommand : StudioCommand

    {
        protected AuslegungsErgebnisCommand()
        {
            // The progress indicator is shown by ExecuteTask itself and only around the
            // calculation, so the default one is turned off.
            IsExecutedAsync = true;
            ShowProgressIndicator = false;
        }

        public IAuslegungsErgebnis AuslegungsErgebnis { get; set; }

        [Dependency] public Func<IBerechnungsController> BerechnungsControllerFactory { get; set; }

        [Dependency] public IAktivesSelectionViewModel AktivesSelectionViewModel { get; set; }

        [Dependency] public IApplicationController ApplicationController { get; set; }
        [Dependency] public IDocument Document { get; set; }

        public override void Execute(object parameter)
        {
            // The task is stored rather than awaited here, so Execute returns at once.
            CommandInterpreter.ActiveTask = ExecuteTask(parameter);
        }

        private async Task ExecuteTask(object parameter)
        {
            using (ApplicationController.CreateBackgroundTasksDisabledBlock())
            {
                using (ProgressIndicator.Show("Berechnen..."))
                {
                    await BerechneErgebnisTask();
                }

                // Runs after the progress indicator is disposed but still inside the
                // background-tasks-disabled block, and only after AuslegungsErgebnis has been
                // assigned.
                base.Execute(parameter);
            }
        }

        protected virtual async Task BerechneErgebnisTask()
        {
            // The selection refresh is awaited before the controller is created and queried.
            await AktivesSelectionViewModel.AktualisiereTeilstreckenSelectionViewModelAsync(Document.UnityContainer, false, false);
            var controller = BerechnungsControllerFactory();
            AuslegungsErgebnis = await controller.GetAuslegungsErgebnisAsync();
        }
    }
}
