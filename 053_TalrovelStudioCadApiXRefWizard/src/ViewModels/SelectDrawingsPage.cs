/*
 * First wizard page, for choosing drawings; it adds the ordering page as its sub page. Its
 * validity and summary read the view model's selection list, not the page's own collection.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Talrovel.Studio.CadApi.XRefWizard.ViewModels
{
    using Talrovel.Common.Graphics;

    internal class SelectDrawingsPage : XRefWizardPage
    {
        public ObservableCollection<string> SelectedDrawingFileNamesToImport { get; set; }

        public SelectDrawingsPage(XRefViewModel xRefViewModel) : base(xRefViewModel, "Zeichnungsauswahl")
        {
            this.SelectedDrawingFileNamesToImport = new ObservableCollection<string>();
            this.SubPages.Add(new OrderLevelsPage(xRefViewModel));

            this.Image = ImageHelper.CreateBitmapImageFromResource(this);
        }

        /// <summary>
        /// The page counts as valid only when the view model holds at least one selected drawing.
        /// </summary>
        protected override bool IsPageValid()
        {
            return this.XRefViewModel.SelectedDrawingFileNamesToImport.Any();
        }

        protected override string GetSummaryText()
        {
            return string.Format("Es wurden {0} Zeichnungen ausgewählt.", this.XRefViewModel.SelectedDrawingFileNamesToImport.Count);
        }
    }
}
