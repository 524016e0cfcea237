using System;

namespace Talrovel.Common.Printing.Contracts
{
    /// <summary>
    ///  Dies definiert wie der IPrintService das Reportmodel nutzen soll.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class ReportModelRegistrationAttribute : Attribute
    {
        /// <summary>
        /// Interner Name des Reports.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Standardbezeichnung des Reports.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// IPrintService wird dies evtl. in späteren Versionen zur Modellierung des Drucks benutzen.
        /// </summary>
        public System.Type ReportModelType { get; set; }

        /// <summary>
        /// Gibt an, dass ein Bericht das Masterreport ist
        /// </summary>
        /// <see cref="ReportModel.MasterReportModel"/>
        public bool IsMainReport { get; set; }

        /// <summary>
        /// Das Root Masterreport soll als Word Dokument erzeugt werden. <br />
        /// Dies kann z.B. später mit Open XML Dokumenten realisiert @werden. <br />
        /// z.B.: '.docx' oder andere Word Dokumente.
        /// </summary>
        public string DocumentExtension { get; set; }

        /// <summary>
        /// Gesetzt nur im Root Report Model.<br />
        /// <br />
        /// Ist die maximale Rekursionstiefe von ReportModels, die automatisch aktuallisiert werden.<br />
        /// Sind mehrere ReportModels einer Rekursionstiefe zugeordnet, wird zu Typnamen sortiert.
        /// </summary>
        public int? MaximumRecursionDepth { get; set; }

        /// <summary>
        /// Only this overload sets MaximumRecursionDepth. The others leave it null, which matches
        /// non-root report models.
        /// </summary>
        public ReportModelRegistrationAttribute(string name, string description, string documentExtension, int maximumRecursionDepth, bool isMainReport = false)
            : this(name, description, documentExtension)
        {
            MaximumRecursionDepth = maximumRecursionDepth;
            IsMainReport = isMainReport;
        }

        public ReportModelRegistrationAttribute(string name, string description, string documentExtension, bool isMainReport = false)
            : this(name, description, documentExtension)
        {
            IsMainReport = isMainReport;
        }

        /// <summary>
        /// Base overload: IsMainReport stays false and MaximumRecursionDepth stays null.
        /// </summary>
        public ReportModelRegistrationAttribute(string name, string description, string documentExtension)
        {
            this.Description = description;
            this.DocumentExtension = documentExtension;
            this.Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
