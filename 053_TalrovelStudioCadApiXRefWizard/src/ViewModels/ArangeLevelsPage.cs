/*
 * Wizard page that summarises the chosen floor layout direction and leads on to the binding page.
 */
namespace Talrovel.Studio.CadApi.XRefWizard.ViewModels
{
    using Talrovel.Common.Graphics;

    internal class ArangeLevelsPage : XRefWizardPage
    {
        public ArangeLevelsPage(XRefViewModel xRefViewModel) : base(xRefViewModel, "Zusammenfassung Anordnung der Etagen")
        {
            this.SubPages.Add(new SelectBindingPage(xRefViewModel));

            this.Image = ImageHelper.CreateBitmapImageFromResource(this);
        }

        protected override bool IsPageValid()
        {
            return true;
        }

        /// <summary>
        /// Any value other than ArrangeHorizontal is reported as vertical.
        /// </summary>
        protected override string GetSummaryText()
        {
            if (this.XRefViewModel.ArrangeType == XRefWizard.Enums.ArrangeTypes.ArrangeHorizontal)
            {
                return string.Format("Die Etagen werden horizontal ausgerichtet.");
            }

            return string.Format("Die Etagen werden vertikal ausgerichtet.");
        }
    }
}
