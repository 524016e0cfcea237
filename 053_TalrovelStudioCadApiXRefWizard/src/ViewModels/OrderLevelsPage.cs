/*
 * Wizard page for putting the selected drawings into floor order; it chains on to the arrangement
 * page. On activation it refreshes the drawings' positions and selects the first drawing. It then
 * focuses the list and recalculates the button texts.
 */
using Talrovel.Common.WPF.Wizards.ViewModels;
using System.Linq;

namespace Talrovel.Studio.CadApi.XRefWizard.ViewModels
{
    using System.Windows.Media;

    using Talrovel.Common.Graphics;

    internal class OrderLevelsPage : XRefWizardPage
    {
        public OrderLevelsPage(XRefViewModel xRefViewModel) : base(xRefViewModel, "Reihenfolge der Etagen")
        {
            this.SubPages.Add(new ArangeLevelsPage(xRefViewModel));

            this.Image = ImageHelper.CreateBitmapImageFromResource(this);
        }

        /// <summary>
        /// Positions are refreshed before a selection is made, so the list reflects the current
        /// order. Selecting the first entry is skipped when the list is empty.
        /// </summary>
        protected override void OnActivatePage()
        {
            this.XRefViewModel.SetPositionsToSelectedDrawingFileNamesToImport();

            if (this.XRefViewModel.SelectedDrawingFileNamesToImport.Any())
            {
                this.XRefViewModel.SelectedDrawingItem = this.XRefViewModel.SelectedDrawingFileNamesToImport.First();
            }

            this.XRefViewModel.IsListViewFocused = true;
            this.XRefViewModel.CalculateButtonTextsOnlyWhenSelcetionIsValid();
        }

        protected override bool IsPageValid()
        {
            return true;
        }

        /// <summary>
        /// Lists each drawing as "name = floor label", one per line, in the collection's current
        /// order.
        /// </summary>
        protected override string GetSummaryText()
        {
            var summary = string.Format("Die Zeichnungen wurden wie folgt sortiert:");

            foreach (var Drawing in this.XRefViewModel.SelectedDrawingFileNamesToImport)
            {
                summary += string.Format("\r\n{0} = {1}", Drawing.Name, Drawing.FloorLabel);
            }

            return summary;
        }
    }
}
