// Stand-in for the hydraulic kernel's heating UI library Talrovel.Core.Hydraulic.UI.Heizung, as the heating trade
// (028, 030, 031) names it: the property-grid editor and dependencies, the flow-path view model of the result grid, the
// options editor and wizard (windows with no content), the options pages, characteristic curves and diagrams.
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;

namespace Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.PropertyGrid.Teilstrecken
{
	/// <summary>A heating section in the property grid.</summary>
	public partial class HeizungsTeilstreckeEditorViewModel : BasisPropertyEditorViewModel
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.FließwegTabelle
{
	/// <summary>A flow path of a heating result in the result grid.</summary>
	public partial class HeizungsFließwegViewModel : FließwegErgebnisViewModel
	{
		public HeizungsFließwegViewModel(ITeilstreckenFolge fließweg) : base(fließweg)
		{
		}

		/// <summary>Fills the section rows of the flow path (the rows are not here: nothing to fill).</summary>
		public void SetTeilstreckenErgebnisViewModels()
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Heizung.Views
{
	using Talrovel.Core.Material.Contracts;

	/// <summary>Sets up the heating UI library (with the material catalogue its views show).</summary>
	public static partial class HeizungsUI
	{
		public static void Init(IMaterialRepository materialRepository)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Heizung.Views.Dialoge.OptionenEditor
{
	/// <summary>The editor of the heating options (a window with no content).</summary>
	public partial class HeizungsOptionenEditorDialog : System.Windows.Window, Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.OptionenEditor.IOptionenEditorDialog
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Heizung.Views.Dialoge.Wizards.Options
{
	/// <summary>The wizard that asks for the heating options a calculation needs (a window with no content).</summary>
	public partial class HeatingOptionsWizardDialog : System.Windows.Window, Talrovel.Core.Hydraulic.UI.Common.Contracts.IFehlendeOptionenDialog
	{
		public bool? Execute() => ShowDialog();
	}
}

namespace Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.OptionenEditor
{
	/// <summary>A page of the heating options editor.</summary>
	public partial interface IHeizungsOptionenPanelViewModel
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.Kennlinien
{
	using System;
	using Talrovel.Core.Hydraulic.Heizung.Optionen;
	using Talrovel.Core.Material.Contracts;

	public partial class HeizungsKennlinienViewModelFactory : Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien.IKennlinienViewModelFactory
	{
	}

	/// <summary>What the characteristic curves of heating components need.</summary>
	public partial class HeizungsKennlinienDependencies : Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien.IKennlinienDependencies
	{
		public HeizungsKennlinienDependencies(IMaterialRepository materialRepository, Func<HeizungsHydraulischerAbgleichOptionen> hydraulischerAbgleichOptionen)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.Diagramme
{
	public partial class HeizungsNennweitenVerteilungDependencies : Talrovel.Core.Hydraulic.UI.Common.ViewModels.Diagramme.INennweitenVerteilungDependencies
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Heizung.Views.PropertyGrid.Dependencies
{
	using System;
	using Talrovel.Core.Hydraulic.Heizung.Optionen;
	using Talrovel.Core.PipeNetwork.Model.Bauteile;
	using Talrovel.Studio.Engine.DocumentModel;
	using Talrovel.Studio.Engine.Properties;

	/// <summary>What the property grid of heating components needs.</summary>
	public partial class HeizungsBauteilEigenschaftenDependencies : Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile.IBauteilEditorViewModelDependencies
	{
		public HeizungsBauteilEigenschaftenDependencies(IProjectProperty<IDocument> heizflächenProperty, Func<HeizungsSystemTemperaturOptionen> heizsystemTemperaturenOptionen,
			Func<HeizungsHydraulischerAbgleichOptionen> hydraulischerAbgleichOptionen, Func<HeizungsBauteileOptionen> bauteileOptionen, Func<TrinkwasserErwärmungsOptionen> trinkwasserErwärmungsOptions,
			Func<string, string> heizflächenDokumentNameCallback, Func<IRohrnetzBauteil, IEnumerable<IAusgelegterFließweg>> fließwegeFunktion, Action selectHeatingSurfaceDocumentCallback)
		{
		}
	}

	/// <summary>What the property grid of heating sections needs.</summary>
	public partial class HeizungsTeilstreckenEigenschaftenDependencies
	{
		public HeizungsTeilstreckenEigenschaftenDependencies(IProjectProperty<IDocument> heizflächenProperty, HeizungsSystemTemperaturOptionen heizSystemtemperaturenOptionen,
			Func<string, string> heizflächenDokumentNameCallback, Action selectHeatingSurfaceDocumentCallback)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.FließwegTabelle
{
	/// <summary>Makes the flow-path view models of a heating result.</summary>
	public partial class HeizungsFließwegViewModelsFactory
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.TeilstreckenBauteile
{
	/// <summary>Makes the component view models of a heating section.</summary>
	public partial class HeizungsTeilstreckenBauteilViewModelFactory
	{
	}
}
