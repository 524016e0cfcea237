/*
 * Builds the List & Label print service and hands it out only as IPrintService.
 */
using System;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.UiServices.Progress;

namespace Talrovel.Common.Printing.ListAndLabel.Services
{
    public static class PrintServiceFactory
    {
        /// <summary>
        /// A print service that prints, previews, exports and designs report models with List &amp; Label.
        /// </summary>
        public static IPrintService CreatePrintService(
            string tempDirectory,
            string privateDocumentsDirectory,
            Func<ISeitenLayoutOptionen> seitenLayoutOptionenFactory,
            IVariableEnvironmentProvider variableEnvironmentProvider,
            IProgressVisualizer progressVisualizer,
            Func<object> reportOptionenEditorViewModelFactory)
        {
            // Every call returns a new service. Its constructor values are read-only, so it keeps
            // no state between jobs beyond them.
            return new ListLabelPrintService(tempDirectory, privateDocumentsDirectory, seitenLayoutOptionenFactory, variableEnvironmentProvider, reportOptionenEditorViewModelFactory);
        }
    }
}
