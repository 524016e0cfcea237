// Stand-in for the hydraulic kernel's waste-water UI library (Talrovel.Core.Hydraulic.UI.Abwasser.*), as the waste-water
// trade (023, 026) names it: the flow-path view model of the result grid and the section editor of the property grid.
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;

namespace Talrovel.Core.Hydraulic.UI.Abwasser.ViewModels.FließwegTabelle
{
	/// <summary>A flow path of a waste-water result in the result grid.</summary>
	public partial class AbwasserFließwegViewModel : FließwegErgebnisViewModel
	{
		public AbwasserFließwegViewModel(ITeilstreckenFolge fließweg) : base(fließweg)
		{
		}

		/// <summary>Fills the section rows of the flow path (the rows are not here: nothing to fill).</summary>
		public void SetTeilstreckenErgebnisViewModels()
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Abwasser.ViewModels.PropertyGrid.Teilstrecken
{
	/// <summary>A waste-water section in the property grid.</summary>
	public partial class AbwasserTeilstreckeEditorViewModel : BasisPropertyEditorViewModel
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Abwasser.Views
{
	using System;
	using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;
	using Talrovel.Core.Material.Contracts;

	/// <summary>What the waste-water UI reads everywhere: the material data and the section options of the drawing.</summary>
	public static partial class AbwasserUI
	{
		public static IMaterialRepository MaterialRepository { get; private set; }

		public static Func<AbwasserTeilstreckenOptions> AbwasserTeilstreckenOptionsFactory { get; private set; }

		public static void Init(IMaterialRepository materialRepository, Func<AbwasserTeilstreckenOptions> abwasserTeilstreckenOptionsFactory)
		{
			MaterialRepository = materialRepository;
			AbwasserTeilstreckenOptionsFactory = abwasserTeilstreckenOptionsFactory;
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Abwasser.ViewModels.Diagramme
{
	using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Diagramme;

	/// <summary>What the nominal-size distribution chart of a waste-water result needs (nothing here).</summary>
	public partial class AbwasserNennweitenVerteilungDependencies : INennweitenVerteilungDependencies
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Abwasser.ViewModels.Kennlinien
{
	using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien;
	using Talrovel.Core.Material.Contracts;

	/// <summary>What the characteristic curves of waste-water components need: the material data.</summary>
	public partial class AbwasserKennlinienDependencies : IKennlinienDependencies
	{
		public AbwasserKennlinienDependencies(IMaterialRepository materialRepository)
		{
			MaterialRepository = materialRepository;
		}

		public IMaterialRepository MaterialRepository { get; }
	}

	public partial class AbwasserKennlinienViewModelFactory : IKennlinienViewModelFactory
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Abwasser.ViewModels.OptionenEditor
{
	/// <summary>A page of the waste-water options editor.</summary>
	public partial interface IAbwasserOptionenPanelViewModel
	{
	}

	/// <summary>The editor of the simultaneity values.</summary>
	public partial class GleichzeitigkeitsEditorViewModel
	{
	}

	/// <summary>The editor of the discharge coefficients.</summary>
	public partial class AbflussbeiwertEditorViewModel
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Abwasser.Views.PropertyGrid.Dependencies
{
	using System;
	using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;
	using Talrovel.Core.Hydraulic.Abwasser.Optionen;
	using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
	using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;

	/// <summary>What the property grid of waste-water sections reads: the section options.</summary>
	public partial class AbwasserTeilstreckenEigenschaftenDependencies : ITeilstreckenEigenschaftenDependencies
	{
		public AbwasserTeilstreckenEigenschaftenDependencies(Func<AbwasserTeilstreckenOptions> abwasserTeilstreckenOptionen)
		{
			AbwasserTeilstreckenOptionen = abwasserTeilstreckenOptionen;
		}

		public Func<AbwasserTeilstreckenOptions> AbwasserTeilstreckenOptionen { get; }
	}

	/// <summary>What the property grid of waste-water components reads: the component options.</summary>
	public partial class AbwasserBauteilEigenschaftenDependencies : IBauteilEditorViewModelDependencies
	{
		public AbwasserBauteilEigenschaftenDependencies(Func<AbwasserBauteilEigenschaftenOptionen> bauteilEigenschaftenOptionen)
		{
			BauteilEigenschaftenOptionen = bauteilEigenschaftenOptionen;
		}

		public Func<AbwasserBauteilEigenschaftenOptionen> BauteilEigenschaftenOptionen { get; }
	}
}
