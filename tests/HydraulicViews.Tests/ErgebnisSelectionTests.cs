/*
 * Drives the result selection view model with hand-built results and stub controllers, checking
 * how flow paths are stepped through, how a CAD pick selects a component, its section and flow
 * path, and how a new result keeps the selection. The constructor builds flow paths F1 to F3, each
 * with one section T1 to T3 holding one component B1 to B3, so each CAD handle maps to exactly one
 * section and flow path. Assigning AuslegungsErgebnis is the only way the result reaches the view
 * model, since the stub calculation controller returns null for every result query.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.Events;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.Services;
using Xunit;

namespace Talrovel.Studio.Hydraulic.Views.Tests
{
	/// <summary>The result selection the flow-path commands and the result panels work on.</summary>
	public class ErgebnisSelectionTests
	{
		/// <summary>
		/// Shared with the view model so tests can subscribe to what it publishes.
		/// </summary>
		private readonly GlobalEventAggregator _events = new GlobalEventAggregator();
		private readonly CadAccentuationService _accentuation = new CadAccentuationService();
		private readonly ErgebnisSelectionViewModel _viewModel;
		private readonly Ergebnis _ergebnis = new Ergebnis();

		public ErgebnisSelectionTests()
		{
			// One dependency is passed as null; the other services are stubs or plain instances.
			_viewModel = new ErgebnisSelectionViewModel(_events, new BerechnungsController(), new PropertyGridUpdateController(), new ConsoleProgressIndicator(),
				new ApplicationController(), null, _accentuation);
			// Three flow paths of one section each, each section through one component.
			for (var i = 1; i <= 3; i++)
			{
				// The ObjectId doubles as the CAD handle the selection tests pick by.
				var bauteil = new Einbauteil { ObjectId = "B" + i };
				var teilstrecke = new Teilstrecke { TeilstreckenId = "T" + i, Einbauteile = { bauteil } };
				_ergebnis.Fließwege.Add(new Fließweg("F" + i, teilstrecke));
			}
			// Setting the result builds the flow-path view models all tests start from, with
			// nothing selected yet.
			_viewModel.AuslegungsErgebnis = _ergebnis;
		}

		[Fact]
		public void FließwegeAreSteppedThroughAndTheEndsStay()
		{
			// With nothing selected, the next flow path is the first one.
			Assert.Equal("F1", _viewModel.ErmittleNächstenFließweg().FließwegId);

			// Three steps select F1, F2 and then F3.
			_viewModel.SelectedFließwegeViewModels = new[] { _viewModel.ErmittleNächstenFließweg() };
			_viewModel.SelectedFließwegeViewModels = new[] { _viewModel.ErmittleNächstenFließweg() };
			_viewModel.SelectedFließwegeViewModels = new[] { _viewModel.ErmittleNächstenFließweg() };
			Assert.Equal("F3", _viewModel.SelectedFließwegViewModel.FließwegId);
			// At the last flow path, next returns the current one instead of wrapping to F1.
			Assert.Same(_viewModel.SelectedFließwegViewModel, _viewModel.ErmittleNächstenFließweg());

			_viewModel.SelectedFließwegeViewModels = new[] { _viewModel.ErmittleVorherigenFließweg() };
			Assert.Equal("F2", _viewModel.SelectedFließwegViewModel.FließwegId);
		}

		[Fact]
		public void PickedComponentSelectsItsSectionAndFlowPathAndIsPublished()
		{
			IEnumerable<Teilstrecke> published = null;
			_events.Subscribe<SelectedErgebnisTeilstreckenChangedEvent>(e => published = e.SelectedTeilstrecken.Select(vm => vm.Teilstrecke).ToArray());
			// Activated before the pick; the next test picks without it and checks only the
			// selection, not the event.
			_viewModel.OnActivateViewModel();

			// The handle B2 matches the component's ObjectId, which leads to section T2 and flow
			// path F2.
			_viewModel.OnCadSelectionChanged(new SelectionChangedEvent(null, new[] { "B2" }));

			Assert.Equal("F2", _viewModel.SelectedFließwegViewModel.FließwegId);
			Assert.Equal(new[] { "T2" }, _viewModel.SelectedTeilstrecken.Select(ts => ts.TeilstreckenId));
			Assert.Equal(new[] { "B2" }, _viewModel.SelectedBauteile.Select(b => b.ObjectId));
			Assert.Equal(new[] { "T2" }, published.Select(ts => ts.TeilstreckenId));
		}

		[Fact]
		public void NewResultKeepsTheSelectionByIdAndUnknownHandlesChangeNothing()
		{
			_viewModel.OnCadSelectionChanged(new SelectionChangedEvent(null, new[] { "B3" }));
			// A handle matching no component leaves the F3 selection untouched.
			_viewModel.OnCadSelectionChanged(new SelectionChangedEvent(null, new[] { "unbekannt" }));
			Assert.Equal("F3", _viewModel.SelectedFließwegViewModel.FließwegId);

			// The new result holds only F3; the selection carries over by id to its section T3.
			_viewModel.AuslegungsErgebnis = new Ergebnis { Fließwege = { _ergebnis.Fließwege[2] } };

			Assert.Equal("F3", _viewModel.SelectedFließwegViewModel.FließwegId);
			Assert.Equal(new[] { "T3" }, _viewModel.SelectedTeilstrecken.Select(ts => ts.TeilstreckenId));
		}

		/// <summary>
		/// Minimal flow path: an id and its sections in flow direction.
		/// </summary>
		private sealed class Fließweg : ITeilstreckenFolge
		{
			public Fließweg(string id, params Teilstrecke[] teilstrecken)
			{
				Id = id;
				TeilstreckenInFließrichtung = teilstrecken;
			}

			public string Id { get; }
			public IEnumerable<Teilstrecke> TeilstreckenInFließrichtung { get; }
		}

		/// <summary>
		/// Sections and components are derived from the flow paths with duplicates removed, and
		/// every section counts as part of the worst flow paths; HasBeenComputedSuccessfully stays
		/// false unless set.
		/// </summary>
		private sealed class Ergebnis : IAuslegungsErgebnis
		{
			public List<Fließweg> Fließwege { get; } = new List<Fließweg>();
			public IEnumerable<Teilstrecke> Teilstrecken => Fließwege.SelectMany(fw => fw.TeilstreckenInFließrichtung).Distinct();
			public IEnumerable<IRohrnetzBauteil> Bauteile => Teilstrecken.SelectMany(ts => ts.Bauteile).Distinct();
			public IEnumerable<ITeilstreckenFolge> TeilstreckenFolgen => Fließwege;
			public IEnumerable<Teilstrecke> GetTeilstreckenVonUngünstigstenFließwegen() => Teilstrecken;
			public bool HasBeenComputedSuccessfully { get; set; }
		}

		/// <summary>
		/// Caching counter calls always report success and no product series is found.
		/// </summary>
		private sealed class PropertyGridUpdateController : IPropertyGridUpdateController
		{
			public bool IncrementCachingCounter() => true;
			public bool DecrementCachingCounter() => true;
			public string GetProduktFolgenId(string bauteilSymbolId) => null;
		}

		/// <summary>
		/// Reports a computed, complete network but returns null for every network or result query.
		/// </summary>
		private sealed class BerechnungsController : IBerechnungsController
		{
			public AuslegungsStatus AuslegungsStatus => AuslegungsStatus.Berechnet;
			public TeilstreckenErfassungsStatus TeilstreckenErfassungsStatus => TeilstreckenErfassungsStatus.Vollständig;
			public IImmutableOptions Options => null;
			public void AnfordernZeichnungsErfassung(string oldGewerkId = null) { }
			public void ClearNetwork() { }
			public IEnumerable<Teilstrecke> GetZuletztErfassteTeilstrecken() => null;
			public Task<IEnumerable<Teilstrecke>> GetTeilstreckenAsync() => Task.FromResult<IEnumerable<Teilstrecke>>(null);
			public Task<IAuslegungsErgebnis> GetAuslegungsErgebnisAsync() => Task.FromResult<IAuslegungsErgebnis>(null);
			public IAuslegungsErgebnis TryGetZuletztBerechnetesAuslegungsErgebnis() => null;
		}
	}
}
