/*
 * Selects the sections inside a user-drawn area that are similar to a chosen reference section.
 * GetUserInput uses the base class to pick the reference, highlights its components and stores the
 * components found by a crossing box selection. ExecuteNonInteractive maps those components to
 * their sections, keeps the ones similar to the reference and sets them as the selected sections.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.WPF;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
	[CommandRegistration("HighlightSameSectionsInArea", CommandAdapterType = typeof(Adapter.SindTeilstreckenErfasstAdapter))]
	internal class MarkiereGleichartigeTeilstreckenInBereichCommand : MarkiereGleichartigeTeilstreckenCommand
	{
		private readonly ICadAccentuationService _cadAccentuationService;

		private IRohrnetzBauteil[] _bauteileImBereich = new IRohrnetzBauteil[0];

		public MarkiereGleichartigeTeilstreckenInBereichCommand(IAktivesSelectionViewModel aktivesSelectionViewModel, ToolViewManager toolViewManager, ICadAccentuationService cadAccentuationService)
			: base(aktivesSelectionViewModel, toolViewManager)
		{
			_cadAccentuationService = cadAccentuationService;
		}

		public override bool GetUserInput()
		{
			// The base return value is ignored. The null check on the reference decides whether
			// the command goes on.
			base.GetUserInput();
			if (AusgewählteReferenzTeilstrecke == null)
			{
				return false;
			}
			// Only real components with a non-empty object id are highlighted. Generated
			// components have no drawing object to highlight.
			_cadAccentuationService.Accentuate(from b in AusgewählteReferenzTeilstrecke.Bauteile
				where !b.IstGeneriertesBauteil && !string.IsNullOrEmpty(b.ObjectId)
				select b.ObjectId, SelectionColors.TeilstreckenColor);
			CadHandleCollection handles = base.CadDocument.UserActions.StartCrossingBoxSelection("Bereich erster Punkt:", "Bereich gegenüberliegender Punkt:");
			_bauteileImBereich = GetBauteileFromHandles(handles);
			return true;
		}

		public override void ExecuteNonInteractive()
		{
			ÜberprüfeObGültigesReferenzTeilstreckeAusgewähltIst();
			// Turns the area's components into the sections that contain them, materialised once
			// so the filter below runs over an array.
			Teilstrecke[] teilstrecken = GetTeilstreckenFromBauteile(_bauteileImBereich).ToArray();
			// The similarity predicate is built once from the reference section and then applied
			// to each candidate section.
			IEnumerable<Teilstrecke> items = teilstrecken.Where(IsÄhnlicheTeilstrecke(AusgewählteReferenzTeilstrecke));
			// The similar sections replace the current section selection of the active drinking
			// water document view model.
			AktivesTrinkwasserDokumentViewModel.TeilstreckenSelectionViewModel.SelectedTeilstrecken = items;
		}
	}
}
