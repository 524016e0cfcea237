// Stand-in for the hydraulic kernel's shared UI library Talrovel.Core.Hydraulic.UI.Common.Views: the property-grid
// controllers the network explorer (032) builds editor view models with (the objects themselves are shown here).
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.UI.Common.Views.PropertyGrid.Bauteile
{
	public partial class BauteilPropertyGridController
	{
		public BauteilPropertyGridController(EventHandler<BauteilePropertyGridEditedEventArgs> bauteilPropertyChanged)
		{
			BauteilPropertyChanged = bauteilPropertyChanged;
		}

		public EventHandler<BauteilePropertyGridEditedEventArgs> BauteilPropertyChanged { get; }

		public IEnumerable<object> CreateViewModels(IEnumerable<IRohrnetzBauteil> bauteile, object dependencies) => bauteile.Cast<object>().ToArray();
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Views.PropertyGrid.Teilstrecken
{
	public partial class TeilstreckenPropertyGridController
	{
		public TeilstreckenPropertyGridController(EventHandler<TeilstreckenPropertyGridEditedEventArgs> teilstreckenPropertyChanged)
		{
			TeilstreckenPropertyChanged = teilstreckenPropertyChanged;
		}

		public EventHandler<TeilstreckenPropertyGridEditedEventArgs> TeilstreckenPropertyChanged { get; }

		public IEnumerable<object> CreateViewModels(IEnumerable<Teilstrecke> teilstrecken, object dependencies) => teilstrecken.Cast<object>().ToArray();
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile
{
	/// <summary>The dependencies of the component editors (shared by the trades).</summary>
	public partial class BauteilEigenschaftenDependencies : IBauteilEditorViewModelDependencies
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Teilstrecken { internal static class AlleGewerkeNamespaceAnchor { } }

namespace Talrovel.Core.Hydraulic.UI.Common.Views.PropertyGrid.Common
{
	/// <summary>The property grid of the network explorer (a plain control here).</summary>
	public partial class PropertyGridControl : System.Windows.Controls.UserControl
	{
	}
}
