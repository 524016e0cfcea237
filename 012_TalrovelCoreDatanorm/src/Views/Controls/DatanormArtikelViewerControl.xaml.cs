namespace Talrovel.Core.Datanorm.Views.Controls
{
    /// <summary>
    /// Zeigt den Datanorm-Artikel an, der ihr Datenkontext ist.
    /// </summary>
    public partial class DatanormArtikelViewerControl
    {
        public DatanormArtikelViewerControl()
        {
            InitializeComponent();
        }
    }
}
