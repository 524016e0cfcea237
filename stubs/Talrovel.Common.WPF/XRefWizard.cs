// Stand-in for the maker's Talrovel.Common.WPF wizards (outside code): a wizard of pages, each page with sub pages that
// follow it. The WPF dialog is not here: ShowDialog goes through the pages in order (activating each), stops when a
// page is not valid (cancelled) and completes every page when the last one is valid.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Talrovel.Common.WPF.Wizards.ViewModels;

namespace Talrovel.Common.WPF.Wizards
{
	public partial class Wizard
	{
		public bool ShowDialog(WizardPageViewModel firstPage, bool showSummary, double height, double width, ResizeMode resizeMode)
		{
			var pages = firstPage.WithSubPages().ToList();
			foreach (var page in pages)
			{
				page.Activate();
				if (!page.IsValid)
				{
					pages.ForEach(p => p.Cancel());
					return false;
				}
			}
			pages.ForEach(p => p.Complete());
			return true;
		}
	}
}

namespace Talrovel.Common.WPF.Wizards.ViewModels
{
	public abstract partial class WizardPageViewModel
	{
		protected WizardPageViewModel(string title)
		{
			Title = title;
		}

		public string Title { get; }

		public List<WizardPageViewModel> SubPages { get; } = new List<WizardPageViewModel>();

		public object Image { get; set; }

		public bool IsValid => IsPageValid();

		public string SummaryText => GetSummaryText();

		internal IEnumerable<WizardPageViewModel> WithSubPages() => new[] { this }.Concat(SubPages.SelectMany(p => p.WithSubPages()));

		internal void Activate() => OnActivatePage();

		internal void Cancel() => OnWizardCanceled();

		internal void Complete() => OnWizardCompleted();

		protected virtual void OnActivatePage()
		{
		}

		protected virtual void OnWizardCanceled()
		{
		}

		protected virtual void OnWizardCompleted()
		{
		}

		protected abstract bool IsPageValid();

		protected abstract string GetSummaryText();
	}
}
