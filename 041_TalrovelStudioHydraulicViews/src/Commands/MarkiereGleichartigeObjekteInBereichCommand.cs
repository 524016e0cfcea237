/*
 * Selects every component inside a user-drawn area that has the same symbol as a chosen reference
 * component. GetUserInput has the user pick the reference and highlights it, then runs a crossing
 * box selection and stores the components found. ExecuteNonInteractive checks the reference,
 * filters the stored components and writes them to the active selection view model.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.WPF;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
	[CommandRegistration("HighlightSameObjectsInArea", CommandAdapterType = typeof(Adapter.SindTeilstreckenErfasstAdapter))]
	internal class MarkiereGleichartigeObjekteInBereichCommand : MarkiereGleichartigeObjekteCommand
	{
		private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;

		private readonly ICadAccentuationService _cadAccentuationService;

		/// <summary>
		/// Starts empty, so the filter yields nothing until an area has been selected.
		/// </summary>
		private IRohrnetzBauteil[] _bauteileImBereich = new IRohrnetzBauteil[0];

		public MarkiereGleichartigeObjekteInBereichCommand(IAktivesSelectionViewModel aktivesSelectionViewModel, ToolViewManager toolViewManager, ICadAccentuationService cadAccentuationService)
			: base(aktivesSelectionViewModel, toolViewManager)
		{
			_aktivesSelectionViewModel = aktivesSelectionViewModel;
			_cadAccentuationService = cadAccentuationService;
		}

		public override bool GetUserInput()
		{
			ReferenzObjektAuswählenAlsSelectedBauteil();
			if (AusgewähltesReferenzBauteil == null)
			{
				// Without a reference component no area is requested and the command stops.
				return false;
			}
			_cadAccentuationService.Accentuate(AusgewähltesReferenzBauteil.ObjectId, SelectionColors.BauteilColor);
			// The crossing box picks up objects that are only partly inside the area as well as
			// those fully inside it.
			CadHandleCollection handles = base.CadDocument.UserActions.StartCrossingBoxSelection("Bereich erster Punkt:", "Bereich gegenüberliegender Punkt:");
			// The CAD handles are turned into the network components they belong to, and the
			// result replaces any earlier area contents.
			_bauteileImBereich = GetBauteileFromHandles(handles);
			return true;
		}

		public override void ExecuteNonInteractive()
		{
			ÜberprüfeObGültigesReferenzBauteilAusgewähltIst();
			// Equality is tested on BauteilSymbolId only. For example, two valves with the same
			// symbol match even if their sizes differ.
			IEnumerable<IRohrnetzBauteil> items = from b in _bauteileImBereich
				where b.BauteilSymbolId == AusgewähltesReferenzBauteil.BauteilSymbolId
				select b;
			// The selection is replaced, not extended. The deferred query runs when the selection
			// view model enumerates it.
			_aktivesSelectionViewModel.TeilstreckenSelectionViewModel.SelectedBauteile = items;
		}
	}
}
