/*
 * Provides a read-only CAD perspective over a hydraulic result. On activation it clears the CAD
 * selection and refreshes the result view model, and on deactivation it clears accentuations and
 * resets the grip size. Selection requests pass down a chain: handles resolve to components,
 * components to one Teilstrecke, and Teilstrecken to a Fließweg. Each stage calls the next one, so
 * selecting something deeper first makes sure its containing Fließweg is selected. Every public
 * Try method returns false when no result selection view model is available.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Beschriftung.Shared.Services;
using Talrovel.Common.Exceptions;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.CadDokuAnsicht;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.TalrovelCad.Configuration;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.ObjectData;
using Talrovel.Studio.CadApi.Perspectives;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resources;
using Talrovel.Studio.Hydraulic.Shared.Exceptions;
using Talrovel.Studio.Hydraulic.ViewModels.ErgebnisPanel;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.Selection.ToolbarInteraction;
using Microsoft.Practices.Prism.PubSubEvents;
using Telerik.Windows.Controls.Legacy.Data;

namespace Talrovel.Studio.Hydraulic.ViewModels.Perspectives
{
	public abstract class BerechnenPerspective : CadReadOnlyPerspective, ICanSelectHydraulicObject
	{
		private readonly ICadAccentuationService _cadAccentuationService;
		private readonly IGewerkSelectionViewModel _gewerkSelectionViewModel;
		private readonly IMessageBox _messageBox;

		private const string DrawingSettingToActivate = "DrawingSettings_BerechnenPerspective.xml";
		private const string LayerSettingsToActivate = "LayerSettings_BerechnenPerspective.xml";

		protected BerechnenPerspective(
			ICadAccentuationService cadAccentuationService,
			ICadDocument cadDocument,
			IGewerkSelectionViewModel gewerkSelectionViewModel,
			IApplicationFolders applicationFolders,
			IMessageBox messageBox)
			: base(applicationFolders, cadDocument, DrawingSettingToActivate)
		{
			_cadAccentuationService = cadAccentuationService;
			_gewerkSelectionViewModel = gewerkSelectionViewModel;
			_messageBox = messageBox;

			AddActivationBehavior(new LayerSettingsActivationBehavior(LayerSettingsToActivate, applicationFolders, cadDocument));
			AddActivationBehavior(new ActivationBehavior(OnActivate, OnDeactivate));
		}

		public override string Displayname
		{
			get { return "Berechnen"; }
		}

		private async void OnActivate(Perspective altePerspektive)
		{
			// The previous CAD selection is dropped before the result view model is refreshed.
			CadDocument.ClearSelectedHandles();
			try
			{
				await _gewerkSelectionViewModel.AktualisiereAuslegungsErgebnisViewModelAsync(CadDocument.EngineDocument.UnityContainer, true, false);
			}
			catch (SecondInvocationException)
			{
				// nothing to do, the first invocation is already in progress
			}
			catch (InvalidUserOperationException ex)
			{
				// A user-facing operation error is shown as an error box instead of escaping the
				// async void handler.
				_messageBox.Show(ex.Message,
							   ex.Title,
							   StudioMessageBoxButton.OK,
							   StudioMessageBoxImage.Error,
							   StudioMessageBoxResult.OK);
			}
		}

		private void OnDeactivate(Perspective neuePerspektive)
		{
			_cadAccentuationService.ClearAccentuations(true);
			// Resets the grip size to the default from the plan configuration section.
			CadDocument.Properties.GripSize = PlanConfigurationSection.Default.GripSize;
		}

		public bool TrySelectHandles(IEnumerable<string> handlesToSelect)
		{
			if (_gewerkSelectionViewModel?.ErgebnisSelectionViewModel == null)
			{
				return false;
			}

			var ergebnisViewModel = _gewerkSelectionViewModel.ErgebnisSelectionViewModel;

			// The set removes duplicate handles. If fewer components match than there are distinct
			// handles, at least one handle is not in the result and the whole request fails. For
			// example, handles {A, B, B} give 2 entries, and if only A matches, 1 < 2 returns
			// false.
			var handlesToSearch = new HashSet<string>(handlesToSelect);
			var einbauteileToSelect = ergebnisViewModel.AuslegungsErgebnis.Bauteile.Where(b => handlesToSearch.Contains(b.ObjectId)).ToArray();
			if (einbauteileToSelect.Length < handlesToSearch.Count)
			{
				return false;
			}

			return TrySelectEinbauteile(einbauteileToSelect);
		}

		public bool TrySelectEinbauteile(IEnumerable<IRohrnetzBauteil> bauteile)
		{
			if (_gewerkSelectionViewModel?.ErgebnisSelectionViewModel == null)
			{
				return false;
			}

			// A component that has subcomponents is replaced by its Repräsentant, and every other
			// component is kept as it is.
			var einbauteileToSelect = bauteile
				.Select(b => (b as IBauteilMitUnterbauteilen)?.Repräsentant ?? b)
				.ToArray();

			var ergebnisViewModel = _gewerkSelectionViewModel.ErgebnisSelectionViewModel;

			// special case, single Bauteil might be a Bauteil in a Favoriten-Gruppe
			if (einbauteileToSelect.Length == 1)
			{
				// This is null when the single component is not an Einbauteil, and it is passed on
				// that way.
				var einbauteil = einbauteileToSelect.Single() as Einbauteil;
				var hauptBauteil = einbauteileToSelect.Single().HauptBauteil;
				// This shortcut is only taken for a non-generated main component that has an
				// ObjectId, and only when the view model is the concrete
				// ErgebnisSelectionViewModel. Otherwise the general path below runs.
				if (!hauptBauteil.IstGeneriertesBauteil
					&& !string.IsNullOrEmpty(hauptBauteil.ObjectId)
					&& ergebnisViewModel is ErgebnisSelectionViewModel erv)
				{
					return erv.SelectFließwegUndTeilstreckeVonBauteil(hauptBauteil.ObjectId, einbauteil, true);
				}
			}

			// Keeps each Teilstrecke that contains any component sharing a HauptBauteil with a
			// requested component.
			var teilstrecken = ergebnisViewModel.AuslegungsErgebnis.Teilstrecken
				.Select(ts => new { Teilstrecke = ts, Bauteile = ts.Einbauteile.ToArray() })
				.Where(x => x.Bauteile.Select(eb => eb.HauptBauteil).Exists(hb => einbauteileToSelect.Select(e => e.HauptBauteil).Contains(hb)))
				.Select(x => x.Teilstrecke)
				.ToArray();

			if (!teilstrecken.Any())
			{
				return false;
			}

			// A Teilstrecke in the currently selected Fließweg is preferred so the selected
			// Fließweg stays the same. Only if there is none does the first match win.
			Teilstrecke? teilstreckeToSelect = null;
			if (ergebnisViewModel.SelectedFließwegViewModel != null)
			{
				teilstreckeToSelect = teilstrecken.FirstOrDefault(ts => ergebnisViewModel.SelectedFließwegViewModel.Teilstrecken.Contains(ts));
			}

			teilstreckeToSelect ??= teilstrecken.First();

			// This may switch the Fließweg and clears SelectedBauteile, so the components are
			// assigned afterwards.
			if (!TrySelectTeilstrecken(new[] { teilstreckeToSelect }))
			{
				return false;
			}

			var bauteileToSelect = einbauteileToSelect.Select(b => b.HauptBauteil).Distinct().ToArray();
			// Requested main components outside the chosen Teilstrecke are silently dropped.
			ergebnisViewModel.SelectedBauteile = ergebnisViewModel.SelectedTeilstrecke!.Bauteile.Where(b => bauteileToSelect.Contains(b));

			return true;
		}

		public bool TrySelectTeilstrecken(IEnumerable<Teilstrecke?> teilstreckenToSelect)
		{
			if (_gewerkSelectionViewModel?.ErgebnisSelectionViewModel == null)
			{
				return false;
			}

			var ergebnisViewModel = _gewerkSelectionViewModel.ErgebnisSelectionViewModel;
			var teilstreckenArray = teilstreckenToSelect as Teilstrecke[] ?? teilstreckenToSelect.ToArray();

			// If every requested Teilstrecke lies in the selected Fließweg, the Fließweg is kept.
			// Empty input also counts as already selected, which clears the Teilstrecke selection
			// and returns true.
			var bereitsSelektiert = false;
			if (ergebnisViewModel.SelectedFließwegViewModel != null)
			{
				var fließwegTeilstrecken = ergebnisViewModel.SelectedFließwegViewModel.Teilstrecken.ToArray();
				var fließwegIstMitTeilstreckeSelektiert = teilstreckenArray.All(ts => fließwegTeilstrecken.Contains(ts));
				if (fließwegIstMitTeilstreckeSelektiert)
				{
					bereitsSelektiert = true;
				}
			}

			if (!bereitsSelektiert)
			{
				var fließwegeToSelect = TryGetFließwegeVonTeilstrecken(ergebnisViewModel, teilstreckenArray).ToArray();
				if (!fließwegeToSelect.Any())
				{
					return false;
				}

				// Only the first Fließweg containing any requested Teilstrecke is selected.
				// Requested Teilstrecken outside it are filtered out below.
				if (!TrySelectFließwegById(fließwegeToSelect.First()))
				{
					return false;
				}
			}

			// The result follows the Fließweg's own order, not the order of the input.
			var teilstreckenToSelectList = ergebnisViewModel.SelectedFließwegViewModel!.Teilstrecken.Where(ts => teilstreckenArray.Contains(ts)).ToArray();

			ergebnisViewModel.SelectedTeilstrecken = teilstreckenToSelectList;
			// Changing the Teilstrecken resets any component selection.
			ergebnisViewModel.SelectedBauteile = Enumerable.Empty<IRohrnetzBauteil>();

			return true;
		}

		/// <summary>
		/// Returns the ids of every Fließweg containing at least one of the given Teilstrecken, in
		/// FließwegeViewModels order.
		/// </summary>
		private IEnumerable<string> TryGetFließwegeVonTeilstrecken(
			IErgebnisSelectionViewModel ergebnisViewModel,
			IEnumerable<Teilstrecke?> teilstrecken)
		{
			var teilstreckenArray = teilstrecken as Teilstrecke[] ?? teilstrecken.ToArray();

			var fließwegViewModelsMitTeilstrecken = ergebnisViewModel.FließwegeViewModels
				.Select(x => new { fließwegViewModel = x, Teilstrecken = x.Teilstrecken.ToArray() })
				.Where(x =>
					x.Teilstrecken.Any(ts =>
					   teilstreckenArray.Contains(ts)));

			return fließwegViewModelsMitTeilstrecken.Select(x => x.fließwegViewModel.FließwegId).ToArray();
		}

		public bool TrySelectFließwege(IEnumerable<IFließweg> fließwegeToSelect)
		{
			// Only the first Fließweg counts. Empty input gives a null id, so the result is false.
			return TrySelectFließwegById(fließwegeToSelect.FirstOrDefault()?.FließwegId);
		}

		private bool TrySelectFließwegById(string? idOfFließwegToSelect)
		{
			if (_gewerkSelectionViewModel?.ErgebnisSelectionViewModel == null || idOfFließwegToSelect == null)
			{
				return false;
			}

			// The first view model whose id equals the requested one is chosen.
			var fließwegToSelect = _gewerkSelectionViewModel.ErgebnisSelectionViewModel.FließwegeViewModels.FirstOrDefault(vm => vm.FließwegId.Equals(idOfFließwegToSelect));

			if (fließwegToSelect == null)
			{
				return false;
			}

			// Replaces the whole Fließweg selection with this single entry.
			_gewerkSelectionViewModel.ErgebnisSelectionViewModel.SelectedFließwegeViewModels = new[] { fließwegToSelect };

			return true;
		}
	}
}
