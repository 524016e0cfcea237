/*
 * Options for printing the materials extract. They extend the cover-sheet options with print
 * variables for the contents, parts list and LV sections. They also add flags and a report model
 * reference that are excluded from XML serialization.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Talrovel.Common.Printing.Contracts;
using Talrovel.Core.Printing.Reporting;

namespace Talrovel.Core.Partslist.Report.ReportModels
{
    public class PartsListReportOptions : DeckblattReportOptionen
    {
        /// <summary>
        /// Optional accessories and optimisation default to on. BerücksichtigeMedium stays false
        /// unless set.
        /// </summary>
        public PartsListReportOptions()
            : base()
        {
            MitOptionalemZubehör = true;
            MitOptimierung = true;
        }

        /// <summary>
        /// Starts from the cover-sheet defaults and appends these variables after them in the
        /// listed order. The parts list and detailed LV entries carry child variables for their
        /// sub-options.
        /// </summary>
        public static new PartsListReportOptions CreateDefault()
        {
            var additionalVariables = new List<PrintVariable>()
            {
                new PrintVariable() {Id = "Inhaltsverzeichnis", Name="Inhaltsverzeichnis" },
                new PrintVariable() {Id = "StücklisteUebersicht", Name="Stückliste (Übersicht)", IsEnabled=true, IsChecked=true}, // Reihenfolge ist wichtig!
                new PrintVariable() {Id = "Stückliste", Name="Stückliste (nach Hersteller)", IsChecked=true, 
                    ChildVariables = new PrintVariable[] {
                         new PrintVariable { Id = "Langtext", Name="Langtext" },
                            new PrintVariable { Id = "Dimensionstexte", Name="Dimensionstexte" },
                            new PrintVariable { Id = "Produktbild", Name="Produktbild" },
                            new PrintVariable { Id = "Artikelnummer", Name="Artikelnummer" },
                            new PrintVariable { Id = "Kosten", Name="Kosten" },
                            new PrintVariable { Id = "Zwischensummen", Name="Zwischensummen" },
                    }
                },
                new PrintVariable() {Id = "LeistungsverzeichnisUebersicht", Name="Leistungsverzeichnis (Übersicht)", IsEnabled=true, IsChecked=true},
                new PrintVariable() {Id = "LeistungsverzeichnisDetail", Name="Leistungsverzeichnis (Detail)", IsEnabled=true, IsChecked=false,
                    ChildVariables = new PrintVariable[] {
                        new PrintVariable { Id = "Kosten", Name="Kosten", IsEnabled=true, IsChecked=true },
                        new PrintVariable { Id = "Zwischensumme", Name="Zwischensumme", IsEnabled=true, IsChecked=true },
                    }},
            };
            var allVariables = DeckblattReportOptionen.CreateDefault().Variables;
            allVariables.AddRange(additionalVariables);

            return new PartsListReportOptions() { Variables = allVariables };
        }

        /// <summary>
        /// These four properties are skipped by XmlSerializer, so options loaded from XML keep the
        /// constructor defaults and have no report model until one is assigned, as
        /// MaterialPrintService does.
        /// </summary>
        [XmlIgnore]
        public bool MitOptimierung { get; set; }
        [XmlIgnore]
        public bool BerücksichtigeMedium { get; set; }
        [XmlIgnore]
        public bool MitOptionalemZubehör { get; set; }

        [XmlIgnore]
        public PartsListReportModel ReportModel { get; set; }
    }
}
