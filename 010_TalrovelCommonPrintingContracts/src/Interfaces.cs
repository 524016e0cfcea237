using System;
using System.Collections.Generic;

namespace Talrovel.Common.Printing.Contracts
{
    /// <summary>
    /// Instanzierung soll mit den PrintServiceExtensions erfolgen.
    /// </summary>
    public interface IPrintService
    {
        /// <summary>
        /// Die ReportLayouts, die in der Konfiguration für das übergebene ReportModelType definiert sind.
        /// </summary>
        IEnumerable<ReportLayout> GetReportLayouts(object reportModel);

        /// <summary>
        /// PrevwievControl für den Report.<br />
        /// Die Optionen (Type: <see cref="ReportOptionen"/>) wird über ctrl.Optionen zugewiesen, die in die Funktion eintretenden Parameter können auch null sein.<br />
        /// Parameter editApplicationData und editProjectData werden inkl. Aufruf für die Konfiguration des PrintServices übergeben.
        /// </summary>
        IDisposable CreatePrintPreviewControl(ReportModel reportModel, EditProjectDataHandler editProjectData, EditApplicationDataHandler editApplicationData);

        /// <summary>
        /// Druckt den Report in eine Datei entsprechend des ReportLayout.
        /// </summary>
        void ExportReport(object reportModel, ReportLayout reportLayout);

        /// <summary>
        /// Der PrintService wählt das Default Layout, mit der ReportId 'Default', aus.
        /// </summary>
        void PrintReport(object reportModel);

        /// <summary>
        /// Der PrintService wählt das Layout entsprechend der ReportId, siehe <see cref="ReportLayout"/>
        /// </summary>
        void PrintReport(object reportModel, string reportId);

        /// <summary>
        /// Die Druckoptionen, genauer wie 'Anzahl Kopien' etc. werden entsprechend des ReportLayouts eingestellt.
        /// </summary>
        void PrintReport(object reportModel, ReportLayout reportLayout);

        /// <summary>
        /// Öffnet einen Dialog zur Selektion eines der vorhandenen Layouts für übergebenes ReportModel.<br />
        /// Veränderte Einstellungen bzgl. dieses Models betreffen nur das ausgewählte Layout.
        /// </summary>
        void VerwalteReportLayouts(object reportModel);
    }

    /// <summary>
    /// Page header and footer texts: two header lines, and three lines each for the left, middle
    /// and right footer columns.
    /// </summary>
    public interface ISeitenLayoutOptionen
    {
        string Firmenlogo { get; }

        string FußzeileLinks1 { get; }

        string FußzeileLinks2 { get; }

        string FußzeileLinks3 { get; }

        string FußzeileMitte1 { get; }

        string FußzeileMitte2 { get; }

        string FußzeileMitte3 { get; }

        string FußzeileRechts1 { get; }

        string FußzeileRechts2 { get; }

        string FußzeileRechts3 { get; }

        string Kopfzeile1 { get; }

        string Kopfzeile2 { get; }
    }

    /// <summary>
    /// Passed to CreatePrintPreviewControl. sectionToSelect is handed through as given.
    /// </summary>
    public delegate bool EditApplicationDataHandler(string sectionToSelect);

    public delegate bool EditProjectDataHandler();

    /// <summary>
    /// The print service puts this into ReportModel.AbortReportModelRefreshCallback. It is called
    /// through AbortReportModelRefresh during Refresh.
    /// </summary>
    public delegate void AbortReportModelRefreshCallback();
}
