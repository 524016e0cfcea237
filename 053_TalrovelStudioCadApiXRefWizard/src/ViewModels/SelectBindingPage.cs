/*
 * Binding-choice page, which adds no sub pages of its own. Its finish and cancel handlers set the
 * flag that SetXRefCommand checks before arranging. On activation it repeats the same position
 * refresh and first-item selection as the ordering page.
 */
using System.Linq;

namespace Talrovel.Studio.CadApi.XRefWizard.ViewModels
{
    using Talrovel.Common.Graphics;

    internal class SelectBindingPage : XRefWizardPage
    {
        public SelectBindingPage(XRefViewModel xRefViewModel)
            : base(xRefViewModel, "Bindung")
        {
            this.Image = ImageHelper.CreateBitmapImageFromResource(this);
        }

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

        /// <summary>
        /// Clearing the flag on cancel keeps ExecuteNonInteractive from arranging.
        /// </summary>
        protected override void OnWizardCanceled()
        {
            this.XRefViewModel.XrefModel.IsWizardCompleted = false;
        }

        /// <summary>
        /// Only a finished wizard enables the arrangement step.
        /// </summary>
        protected override void OnWizardCompleted()
        {
            this.XRefViewModel.XrefModel.IsWizardCompleted = true;
        }

        protected override bool IsPageValid()
        {
            return true;
        }

        /// <summary>
        /// Any binding type other than BindAsXref is reported as insertion as blocks.
        /// </summary>
        protected override string GetSummaryText()
        {
            if (this.XRefViewModel.BindingType == XRefWizard.Enums.BindingTypes.BindAsXref)
            {
                return string.Format("Die Etagen werden als externe Referenzen eingefügt.");
            }

            return string.Format("Die Etagen werden als Blöcke eingefügt.");
        }
    }
}
