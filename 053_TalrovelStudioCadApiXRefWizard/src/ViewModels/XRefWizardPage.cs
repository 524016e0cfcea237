/*
 * Base for the wizard pages: all of them share one XRefViewModel, and the summary defaults to an
 * empty string.
 */
namespace Talrovel.Studio.CadApi.XRefWizard.ViewModels
{
    using Talrovel.Common.WPF.Wizards.ViewModels;


    internal abstract class XRefWizardPage : WizardPageViewModel
    {
        public XRefViewModel XRefViewModel { get; set; }

        public XRefWizardPage(XRefViewModel xRefViewModel, string title)
            : base(title)
        {
            this.XRefViewModel = xRefViewModel;
        }

        protected override string GetSummaryText()
        {
            return string.Empty;
        }
    }
}
