/*
 * Base for parts-list commands that make sure parts lists are calculated and saved before the
 * command's own work. GetUserInput asks a Yes/No/Cancel question through an interpreter and stores
 * any chosen calculate or save work in _executeAction. Overlay preparation later awaits that work
 * through the virtual ExecuteNonInteractiveAsync, which derived commands extend. DoEvents pumps
 * the dispatcher captured at construction while progress is reported, and
 * TryGetProjectDocumentOfStücklistenFileName maps a parts-list file name back to its drawing.
 */
using System.Linq;

namespace Talrovel.Studio.Partslist.Commands
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Threading;
    using Core.Partslist.UI.Services;
    using Talrovel.Core.Partslist.Services;
    using Talrovel.Common.UiServices.MessageBox;
    using Talrovel.Common.UiServices.Progress;
    using Talrovel.Studio.CadApi.DocumentHandling;
    using Talrovel.Studio.Partslist.Glue;
    using Talrovel.Studio.Services;

    using Engine.CommandModel;
    using Engine.DocumentModel;

    [SuppressMessage(category: "StyleCop.CSharp.ReadabilityRules", checkId: "SA1600:ElementsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
    internal abstract class AsyncPartsListCommand : OverlayViewerCommand
    {
        private readonly IPartsListUpdater _partsListUpdater;
        private readonly IDocument _document;
        private readonly IMessageBox _messageBox;
        private readonly IProjectServices _projectServices;
        /// <summary>
        /// Null means no update work is pending, which ExecuteNonInteractiveAsync treats as
        /// success.
        /// </summary>
        private Func<Task<bool>> _executeAction;
        private readonly Dispatcher _uiDispatcher;
        private int _lastProgressValue;

        protected AsyncPartsListCommand(IProjectServices projectServices, IPartsListUpdater partsListUpdater, IDocument document, IMessageBox messageBox)
        {
            _projectServices = projectServices;
            _partsListUpdater = partsListUpdater;
            _document = document;
            _messageBox = messageBox;
            // Captured here, so construction needs a non-null Application.Current.
            _uiDispatcher = Application.Current.Dispatcher;

            IsExecutedAsync = false;
            CanExecuteNonInteractiveAsync = true;
            ShowProgressIndicator = false;
        }

        public override bool GetUserInput()
        {
            var project = _projectServices.ActiveProject;
            if (project == null) return false;
            // Without an active project the command stops; a project without documents proceeds
            // with no update step and no file check.
            if (!project.GetProjectDocuments().Any()) return true;

            var stücklistenUpdateNotPossible = false;
            if (_partsListUpdater.CanUpdate)
            {
                var stücklistenCalculated = _partsListUpdater.IsCalculated;
                var stücklistenExist = _partsListUpdater.ExistsPartsListFile;
                var modified = _document.Modified;

                var actionType = StücklistenUpdateLogic.UpdateDokumentStückliste(stücklistenCalculated, modified, stücklistenExist);

                // Calculate and save are wrapped as deferred tasks; nothing runs until
                // ExecuteAsync is awaited.
                var interpreter = new StücklistenActionInterpreter(msg => MapDialogResult(_messageBox.Show(msg, "Frage", StudioMessageBoxButton.YesNoCancel, StudioMessageBoxImage.Question)), () => CreateTask(_partsListUpdater.Calculate), () => CreateTask(_partsListUpdater.Save));
                var result = interpreter.Ask(actionType);
                if (result == StücklistenActionInterpreter.Result.Cancel)
                {
                    return false;
                }

                if (result == StücklistenActionInterpreter.Result.No)
                {
                    _executeAction = null;
                }
                else
                {
                    // Any answer besides Cancel and No keeps the interpreter's work and sets this
                    // flag, which skips the file check below.
                    stücklistenUpdateNotPossible = true;
                    _executeAction = () => interpreter.ExecuteAsync(actionType);
                }
            }

            // With no pending update work, at least one parts-list file must already exist for the
            // project documents, otherwise an error is shown and the command stops.
            if (stücklistenUpdateNotPossible == false && MaterialFilesGetter.GetDocumentStücklistenFiles(_projectServices.ActiveProject.GetProjectDocuments().Select(doc => doc.FileName)).Count() == 0)
            {
                _messageBox.Show(
                    "Bitte berechnen und speichern Sie zunächst alle Zeichnungen, die in dem Materialauszug erscheinen sollen.",
                    "Achtung",
                    StudioMessageBoxButton.OK,
                    StudioMessageBoxImage.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the synchronous updater call on the thread pool; the result is always true, and
        /// exceptions surface when the task is awaited.
        /// </summary>
        private async Task<bool> CreateTask(Action action)
        {
            return await Task<bool>.Run(() =>
            {
                action();
                return true;
            });
        }

        private static StücklistenActionInterpreter.Result MapDialogResult(StudioMessageBoxResult studioMessageBoxResult)
        {
            switch (studioMessageBoxResult)
            {
                case StudioMessageBoxResult.Yes:
                    return StücklistenActionInterpreter.Result.Yes;
                case StudioMessageBoxResult.No:
                    return StücklistenActionInterpreter.Result.No;
                case StudioMessageBoxResult.Cancel:
                    return StücklistenActionInterpreter.Result.Cancel;
                default:
                    // Any other dialog value is treated as Cancel.
                    return StücklistenActionInterpreter.Result.Cancel;
            }
        }

        protected override Task<bool> PrepareOverlayViewerAsync() => ExecuteNonInteractiveAsync();

        protected virtual async Task<bool> ExecuteNonInteractiveAsync()
        {
            return _executeAction == null || await _executeAction();
        }

        /// <summary>
        /// Pumps the UI about once per 5% of progress. Example: a maximum of 200 gives stepSize 10,
        /// so after a pump at 40 the next comes only above 50; a maximum of exactly 100 pumps on
        /// every event.
        /// </summary>
        protected void DoEvents(object sender, ProgressEvent e)
        {
            var stepSize = e.ProgressMaximum * 5.0 / 100.0; // each 5%

            if (e.ProgressMaximum == 100 || (e.ProgressValue < e.ProgressMaximum && e.ProgressValue > _lastProgressValue + stepSize))
            {
                _lastProgressValue = e.ProgressValue == e.ProgressMaximum ? 0 : e.ProgressValue;
                // An empty action invoked at Background priority returns only after pending
                // higher-priority dispatcher work, such as rendering, has run.
                _uiDispatcher.Invoke(DispatcherPriority.Background, (Action)(() => { }));
            }
            else if (e.ProgressMaximum == e.ProgressValue)
            {
                _lastProgressValue = 0;
            }
        }

        protected string TryGetProjectDocumentOfStücklistenFileName(string stücklistenFileName)
        {
            var documents = _projectServices.ActiveProject.GetProjectDocuments();

            // Trim removes backslashes at both ends, so \Sub\A\ becomes Sub\A; both sides are
            // normalised alike before the prefix test.
            var s = RemoveTrailingBackslashes(stücklistenFileName);
            foreach (var dwgDocument in documents.OfType<IDwgDocument>())
            {
                // Case-sensitive prefix match: the first drawing whose project-relative path
                // starts the name wins and its full FileName is returned; no match returns null.
                if (s.StartsWith(RemoveTrailingBackslashes(dwgDocument.FileNameRelativeToProject)))
                {
                    return dwgDocument.FileName;
                }
            }

            return null;
        }

        private static string RemoveTrailingBackslashes(string s)
        {
            return s.Trim(new [] { '\\' });
        }
    }
}
