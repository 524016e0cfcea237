/*
 * Lets the user pick a drawing object and replaces the section selection with every section that
 * matches the section containing that object. The picked handle is resolved to components, then to
 * sections, and the first of these is stored as the reference. ExecuteNonInteractive falls back to
 * the first selected section when no reference was picked, and throws
 * InvalidUserOperationException when neither exists. Similarity is an equality test on six section
 * properties, built as a predicate by IsÄhnlicheTeilstrecke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Exceptions;
using Talrovel.Core.CadApi;
using Talrovel.Core.Hydraulic.Shared;
using Talrovel.Core.Hydraulic.Shared.Contracts;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Views.PropertyGrid;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
    [CommandRegistration("HighlightSameSections", new Type[] { }, CommandAdapterType = typeof(Adapter.SindTeilstreckenErfasstAdapter))]
    class MarkiereGleichartigeTeilstreckenCommand : MarkiereGleichartigesCommand
    {
        // Null until a pick succeeds or ÜberprüfeObGültigesReferenzTeilstreckeAusgewähltIst fills
        // it from the selection.
        protected Teilstrecke AusgewählteReferenzTeilstrecke;

        public MarkiereGleichartigeTeilstreckenCommand(IAktivesSelectionViewModel aktivesSelectionViewModel, ToolViewManager toolViewManager)
            : base(aktivesSelectionViewModel, toolViewManager) { }

        public override void OnStartingCommand()
        {
            base.OnStartingCommand();
            ToolViewManager.GetView<TeilstreckenPropertyEditorToolView>().Show();
        }

        public override bool GetUserInput()
        {
            ReferenzObjektAuswählenAlsSelectedTeilstrecke();
            return true;
        }

        protected void ReferenzObjektAuswählenAlsSelectedTeilstrecke()
        {
            string selectionHandle = PickHandleVonReferenzObjekt("Bitte eine Teilstrecke markieren:");
            // The field keeps its value and GetUserInput still returns true, so execution uses the
            // selection fallback.
            if (selectionHandle == null)
                return;

            // The single handle is wrapped in a one-element array for the collection-based lookup
            // helpers.
            IRohrnetzBauteil[] referenzBauteile = GetBauteileFromHandles(new[] { new CadHandle(selectionHandle) });
            Teilstrecke[] referenzTeilstrecken = GetTeilstreckenFromBauteile(referenzBauteile);

            // Throws when the picked object belongs to no section.
            if (!referenzTeilstrecken.Any())
                ThrowInvalidReferenzTeilstrecke();

            // If several sections are returned, only the first serves as reference.
            AusgewählteReferenzTeilstrecke = referenzTeilstrecken.FirstOrDefault();
        }

        private void ThrowInvalidReferenzTeilstrecke()
        {
            throw new InvalidUserOperationException("Das ausgewählte Referenzobjekt ist nicht Teil einer gültigen Teilstrecke.", false);
        }

        protected void ÜberprüfeObGültigesReferenzTeilstreckeAusgewähltIst()
        {
            if (AusgewählteReferenzTeilstrecke == null)
                AusgewählteReferenzTeilstrecke = AktivesTrinkwasserDokumentViewModel.TeilstreckenSelectionViewModel.SelectedTeilstrecken.FirstOrDefault();

            if (AusgewählteReferenzTeilstrecke == null)
                ThrowInvalidReferenzTeilstrecke();
        }

        public override void ExecuteNonInteractive()
        {
            ÜberprüfeObGültigesReferenzTeilstreckeAusgewähltIst();

            IEnumerable<Teilstrecke> ähnlicheTeilstrecken = GetTeilstreckenOfSameTeilstreckenTyp(AusgewählteReferenzTeilstrecke);
            AktivesTrinkwasserDokumentViewModel.TeilstreckenSelectionViewModel.SelectedTeilstrecken = ähnlicheTeilstrecken;
        }

        private IEnumerable<Teilstrecke> GetTeilstreckenOfSameTeilstreckenTyp(Teilstrecke teilstrecke)
        {
            // The filter is deferred and runs when the new selection is enumerated.
            return AktivesTrinkwasserDokumentViewModel.TeilstreckenSelectionViewModel.Teilstrecken
                .Where(IsÄhnlicheTeilstrecke(teilstrecke));
        }

        internal Func<Teilstrecke, bool> IsÄhnlicheTeilstrecke(Teilstrecke teilstrecke)
        {
            // All six values must be equal, and Länge is compared exactly with no tolerance; for a
            // reference with two sleeves and one 90° bend, a section identical except for two 90°
            // bends is excluded.
            return ts => ts.Merkmale.TeilstreckenTyp == teilstrecke.Merkmale.TeilstreckenTyp
                         && ts.Länge == teilstrecke.Länge
                         && ts.IstBauteilInterneTeilstrecke == teilstrecke.IstBauteilInterneTeilstrecke
                         && ts.Merkmale.AnzahlMuffen == teilstrecke.Merkmale.AnzahlMuffen
                         && ts.Merkmale.AnzahlWinkel90Grad == teilstrecke.Merkmale.AnzahlWinkel90Grad
                         && ts.Merkmale.AnzahlWinkel45Grad == teilstrecke.Merkmale.AnzahlWinkel45Grad;
        }
    }
}
