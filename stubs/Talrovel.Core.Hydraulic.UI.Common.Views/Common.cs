// Stand-in for the hydraulic kernel's shared UI library Talrovel.Core.Hydraulic.UI.Common.Views: the result-grid view
// models, property-grid dependencies, analysis view model, the component display service base, option dialogs and
// quick-fix contracts that the hydraulic view models and views (040, 041) build on.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle
{
	/// <summary>A flow path of the result grid.</summary>
	public partial interface IFließwegErgebnisViewModel
	{
		string FließwegId { get; }
		IEnumerable<Teilstrecke> Teilstrecken { get; }
		IEnumerable<IRohrnetzBauteil> Bauteile { get; }
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenTabelle
{
	/// <summary>A section of the result grid.</summary>
	public partial class TeilstreckeErgebnisViewModel
	{
		public TeilstreckeErgebnisViewModel(Teilstrecke teilstrecke)
		{
			Teilstrecke = teilstrecke;
		}

		public Teilstrecke Teilstrecke { get; }
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenBauteile
{
	/// <summary>A component of a section in the result grid.</summary>
	public partial class TeilstreckenBauteilViewModel
	{
		public TeilstreckenBauteilViewModel(IRohrnetzBauteil rohrnetzBauteil)
		{
			RohrnetzBauteil = rohrnetzBauteil;
		}

		public IRohrnetzBauteil RohrnetzBauteil { get; }
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common
{
	/// <summary>What the property-grid editors of a trade need.</summary>
	public partial interface IEditorViewModelDependencies
	{
	}

	public partial interface ITeilstreckenEigenschaftenDependencies : IEditorViewModelDependencies
	{
	}

	/// <summary>Base of the property-grid editor view models (found by name: &lt;Type&gt;EditorViewModel).</summary>
	public abstract partial class BasisPropertyEditorViewModel : Talrovel.Common.ViewModels.ViewModelWithModel
	{
	}

	public static partial class PropertyGridDependenciesMapper
	{
		/// <summary>Copies the dependencies into the view model's properties of the same name.</summary>
		public static void CopyPropertyGridDependencyProperties(object dependencies, object viewModel)
		{
			if (dependencies == null) return;
			foreach (var property in dependencies.GetType().GetProperties().Where(p => p.CanRead))
			{
				var target = viewModel.GetType().GetProperty(property.Name);
				if (target != null && target.CanWrite && target.PropertyType.IsAssignableFrom(property.PropertyType))
				{
					target.SetValue(viewModel, property.GetValue(dependencies));
				}
			}
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile
{
	public partial interface IBauteilEditorViewModelDependencies : PropertyGrid.Common.IEditorViewModelDependencies
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien
{
	public partial interface IKennlinienDependencies
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.Diagramme
{
	public partial interface INennweitenVerteilungDependencies
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.Analyse
{
	public partial class AccentuationEventArgs : EventArgs
	{
		public IReadOnlyDictionary<string, System.Drawing.Color?> ComponentAccentuations { get; set; }
	}

	/// <summary>The analysis panel: the rules of the repository and the one chosen.</summary>
	public partial class AnalyseViewModel
	{
		private readonly IAnalyseRuleRepository _repository;

		public AnalyseViewModel(IAnalyseRuleRepository repository)
		{
			_repository = repository;
		}

		public IEnumerable<IAnalyseRule> Rules => _repository.Rules;

		public IAnalyseRule SelectedRule { get; set; }

		public event Action<AccentuationEventArgs> Accentuate;

		protected void OnAccentuate(AccentuationEventArgs args) => Accentuate?.Invoke(args);
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.FließwegAuswahl
{
	using System.Windows.Controls;

	public partial interface IFließwegCadSelectionController
	{
		Action<IEnumerable<string>, bool> MarkiereFließwegeVonBauteilHandlesFunc { get; set; }
		void OpenDrawing();
		void ZoomExtents(IEnumerable<ITeilstreckenFolge> selectedFließwege);
		void UpdateCadSelection(IEnumerable<ITeilstreckenFolge> selectedFließwege);
	}

	public partial interface IFließwegCadSelectionControllerFactory
	{
		IFließwegCadSelectionController Create(out UserControl cadSelectionControl);
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes
{
	/// <summary>Selects and zooms drawing objects for the display service and the quick fixes.</summary>
	public partial interface IComponentSelectionService
	{
		bool IsDrawingPerspectiveActive();
		bool IsCalculationPerspectiveActive();
		void ActivateDrawingPerspective();
		void ActivateEditPerspective();
		void SetSelectedHandles(IEnumerable<string> handles, bool? handlesBelongToSameFlowPath = null);
		void ZoomHandles(IEnumerable<string> handles);
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Views.Services
{
	using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;

	/// <summary>Shows components, sections and flow paths: selects them in the active perspective and zooms to them.</summary>
	public partial interface IBauteilAnzeigeService
	{
		void Show(IEnumerable<Teilstrecke> teilstrecken, bool? select, bool zoom);
		void Show(IEnumerable<IRohrnetzBauteil> bauteile, bool? select, bool? handlesBelongToSameFlowPath, bool zoom);
		void Show(IFließweg fließweg, bool zoom);
		void ShowError(IEnumerable<Teilstrecke> teilstrecken);
		void ShowError(IEnumerable<IRohrnetzBauteil> bauteile, bool? handlesBelongToSameFlowPath, IEnumerable<string> cadHandles);
	}

	/// <summary>
	/// Base of the display service: selection goes to the active perspective when it can select hydraulic objects,
	/// else to the section selection, else to the drawing's selected handles; zooming goes to the component
	/// selection service.
	/// </summary>
	public abstract partial class BauteilAnzeigeService : IBauteilAnzeigeService
	{
		protected BauteilAnzeigeService(IComponentSelectionService componentSelectionService)
		{
			ComponentSelectionService = componentSelectionService;
		}

		protected IComponentSelectionService ComponentSelectionService { get; }

		public void Show(IEnumerable<Teilstrecke> teilstrecken, bool? select, bool zoom)
		{
			var array = teilstrecken.ToArray();
			if (select != false && !TrySelectTeilstreckenInAktiverPerspektive(array, null))
			{
				SetSelectedTeilstrecken(array, null);
			}
			if (zoom)
			{
				ComponentSelectionService.ZoomHandles(array.SelectMany(ts => ts.Bauteile).Select(b => b.ObjectId).Where(h => !string.IsNullOrEmpty(h)).Distinct());
			}
		}

		public void Show(IEnumerable<IRohrnetzBauteil> bauteile, bool? select, bool? handlesBelongToSameFlowPath, bool zoom)
		{
			var array = bauteile.ToArray();
			if (select != false && !TrySelectBauteileInAktiverPerspektive(array, handlesBelongToSameFlowPath))
			{
				SetSelectedHandles(array.Select(b => b.HauptBauteil.ObjectId), handlesBelongToSameFlowPath);
			}
			if (zoom)
			{
				ComponentSelectionService.ZoomHandles(array.Select(b => b.HauptBauteil.ObjectId));
			}
		}

		public void Show(IFließweg fließweg, bool zoom)
		{
			if (!TrySelectFließwegInAktiverPerspektive(fließweg) && fließweg is ITeilstreckenFolge folge)
			{
				Show(folge.TeilstreckenInFließrichtung, true, zoom);
			}
		}

		public void ShowError(IEnumerable<Teilstrecke> teilstrecken) => Show(teilstrecken, true, true);

		public void ShowError(IEnumerable<IRohrnetzBauteil> bauteile, bool? handlesBelongToSameFlowPath, IEnumerable<string> cadHandles)
		{
			var handles = (bauteile ?? Enumerable.Empty<IRohrnetzBauteil>()).Select(b => b.HauptBauteil.ObjectId).Concat(cadHandles ?? Enumerable.Empty<string>()).Distinct().ToArray();
			SetSelectedHandles(handles, handlesBelongToSameFlowPath);
			ComponentSelectionService.ZoomHandles(handles);
		}

		protected virtual IEnumerable<Teilstrecke> TryGetAvailableTeilstrecken() => null;

		protected virtual void ClearSelectedHandles()
		{
		}

		protected virtual void SetSelectedTeilstrecken(IEnumerable<Teilstrecke> teilstrecken, bool? handlesBelongToSameFlowPath)
		{
		}

		protected virtual void SetSelectedBauteile(IEnumerable<IRohrnetzBauteil> bauteile, bool? handlesBelongToSameFlowPath)
		{
		}

		protected virtual bool TrySelectBauteileInAktiverPerspektive(IEnumerable<IRohrnetzBauteil> einbauteileToSelect, bool? handlesBelongToSameFlowPath) => false;

		protected virtual bool TrySelectTeilstreckenInAktiverPerspektive(IEnumerable<Teilstrecke> teilstreckenToSelect, bool? handlesBelongToSameFlowPath) => false;

		protected virtual bool TrySelectFließwegInAktiverPerspektive(IFließweg fließweg) => false;

		protected virtual void SetSelectedHandles(IEnumerable<string> handles, bool? handlesBelongToSameFlowPath)
		{
			ComponentSelectionService.SetSelectedHandles(handles, handlesBelongToSameFlowPath);
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Events { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Core.Hydraulic.UI.Common.Views.Behaviors { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Core.Hydraulic.UI.Common.BauteilDarstellung.Services { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Core.Hydraulic.UI.Common.CaptionProvider { internal static class HydraulicViewsNamespaceAnchor { } }

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle
{
	/// <summary>A flow path of a design result in the result grid.</summary>
	public partial class FließwegErgebnisViewModel : IFließwegErgebnisViewModel
	{
		public FließwegErgebnisViewModel(ITeilstreckenFolge fließweg)
		{
			Fließweg = fließweg;
		}

		public ITeilstreckenFolge Fließweg { get; }

		public string FließwegId => Fließweg.Id;

		public IEnumerable<Teilstrecke> Teilstrecken => Fließweg.TeilstreckenInFließrichtung;

		public IEnumerable<IRohrnetzBauteil> Bauteile => Teilstrecken.SelectMany(ts => ts.Bauteile).Distinct();
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes
{
	using Talrovel.Common.UiServices.Messages;
	using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;

	/// <summary>A quick fix on components: takes the faulty components (and their drawing objects) from the error.</summary>
	public abstract partial class BauteileQuickfix : QuickFix
	{
		protected BauteileQuickfix(string text, string description) : base(text, description)
		{
		}

		protected BauteileQuickfix(string text, string description, object parameter) : base(text, description, parameter)
		{
		}

		public virtual IEnumerable<IRohrnetzBauteil> RohrnetzBauteile { get; set; } = Enumerable.Empty<IRohrnetzBauteil>();

		/// <summary>The drawing objects of the faulty components.</summary>
		public IEnumerable<string> CadHandles => (RohrnetzBauteile ?? Enumerable.Empty<IRohrnetzBauteil>())
			.Select(b => b.HauptBauteil.ObjectId).Where(h => !string.IsNullOrEmpty(h)).Distinct();

		public override void SetTargetFromObject(object exception)
		{
			if (exception is InvalidBauteilException invalidBauteilException)
			{
				RohrnetzBauteile = invalidBauteilException.RohrnetzBauteile;
			}
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.OptionenEditor
{
	/// <summary>The options dialog of the active trade.</summary>
	public partial interface IOptionenEditorDialog
	{
		bool? ShowDialog();
	}

	/// <summary>The dialog of the check-rule options.</summary>
	public partial class ValiderungsOptionenEditorDialog : IDisposable
	{
		public bool? ShowDialog() => null;

		public void Dispose()
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.FließwegAuswahl
{
	/// <summary>Lets the user choose flow paths by number (no dialog here: nothing is chosen).</summary>
	public partial class FließwegeAuswahlService
	{
		public IEnumerable<int> ShowFließwegeSelectionDialog(IEnumerable<int> vorausgewählteFließwege) => null;
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.ProduktZuweisung
{
	using Talrovel.Common.Domaintypes;
	using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;

	/// <summary>Lets the user choose the product of a component (no dialog here: nothing is chosen).</summary>
	public partial class ProduktAuswahlService
	{
		public bool TryWähleProdukt(IBauteilMitProdukt bauteil, ref DatanormLink festgelegterDatanormLink, ref string festgelegteProduktfolgeId) => false;
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Events.TransientEvents { internal static class HydraulicViewsNamespaceAnchor { } }
