// Stand-in for the hydraulic kernel's shared UI library Talrovel.Core.Hydraulic.UI.Common.Views: the WPF controls the
// hydraulic views (041) place in their XAML (analysis panel, faceted property grids); plain controls here.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.UI.Common.Views.Analyse
{
	public partial class AnalyseControl : UserControl
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Views.PropertyGrid.Bauteile
{
	public partial class BauteilePropertyGridEditedEventArgs : EventArgs
	{
		public string PropertyName { get; set; }
		public IEnumerable<IRohrnetzBauteil> EditedBauteile { get; set; }
	}

	public partial class FacettedBauteilePropertyGridControl : UserControl
	{
		public event EventHandler<BauteilePropertyGridEditedEventArgs> BauteilPropertyChanged;

		protected void OnBauteilPropertyChanged(BauteilePropertyGridEditedEventArgs args) => BauteilPropertyChanged?.Invoke(this, args);
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Views.PropertyGrid.Teilstrecken
{
	public partial class TeilstreckenPropertyGridEditedEventArgs : EventArgs
	{
		public string PropertyName { get; set; }
		public IEnumerable<Teilstrecke> EditedTeilstrecken { get; set; }
	}

	public partial class FacettedTeilstreckenPropertyGridControl : UserControl
	{
		public event EventHandler<TeilstreckenPropertyGridEditedEventArgs> TeilstreckenPropertyChanged;

		public event KeyEventHandler PropertyGridKeyUp;

		protected void OnTeilstreckenPropertyChanged(TeilstreckenPropertyGridEditedEventArgs args) => TeilstreckenPropertyChanged?.Invoke(this, args);

		protected void OnPropertyGridKeyUp(KeyEventArgs args) => PropertyGridKeyUp?.Invoke(this, args);
	}
}
