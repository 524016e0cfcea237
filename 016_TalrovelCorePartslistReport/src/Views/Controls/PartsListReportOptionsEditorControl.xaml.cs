using System.Windows.Controls;

namespace Talrovel.Core.Partslist.Report.Views.Controls
{
    /// <summary>
    /// Optionen des Materialauszugs (PartsListReportOptionsEditorViewModel) neben der Druckvorschau.
    /// </summary>
    public partial class PartsListReportOptionsEditorControl : UserControl
    {
        public PartsListReportOptionsEditorControl()
        {
            InitializeComponent();
        }
    }
}
