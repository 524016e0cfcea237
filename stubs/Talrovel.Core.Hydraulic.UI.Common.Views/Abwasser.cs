// Stand-in for the hydraulic kernel's shared UI library (Talrovel.Core.Hydraulic.UI.Common.*): the view model of the
// dialog that sets section options, as the waste-water trade (023) derives its own from it, and the check-rule option
// pages the waste-water views plug-in (026) registers.
using System;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.Optionen
{
	public partial class TeilstreckenOptionenEinstellungsDialogViewModel
	{
		public TeilstreckenOptionenEinstellungsDialogViewModel(Func<IRohrfolgeProvider> produktFolgenRepositoryFactory, ITeilstreckenTypToBauteilIdMapper teilstreckenTypToBauteilIdMapper)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.Optionen
{
	/// <summary>A page of the check-rule options of the options editor.</summary>
	public partial interface IValidierungsOptionenPanelViewModel
	{
	}
}
