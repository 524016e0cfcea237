/*
 * Lets the user pick a reference component and replaces the component selection with every
 * component that has the same BauteilSymbolId. GetUserInput resolves the picked handle to a
 * component and stores it in AusgewähltesReferenzBauteil. ExecuteNonInteractive reads that field
 * and, if it is still null, takes the first currently selected component instead, so it also runs
 * without a pick. An unmatched handle, or an empty fallback, throws InvalidUserOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Exceptions;
using Talrovel.Core.CadApi;
using Talrovel.Core.Hydraulic.Shared.Contracts;
using Talrovel.Core.Material;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Views.PropertyGrid;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
    [CommandRegistration("HighlightSameObjects", new Type[] { }, CommandAdapterType = typeof(Adapter.SindTeilstreckenErfasstAdapter))]
    class MarkiereGleichartigeObjekteCommand : MarkiereGleichartigesCommand
    {
        // Null until a pick succeeds or the fallback in
        // ÜberprüfeObGültigesReferenzBauteilAusgewähltIst fills it.
        protected IRohrnetzBauteil AusgewähltesReferenzBauteil;

        public MarkiereGleichartigeObjekteCommand(IAktivesSelectionViewModel aktivesSelectionViewModel, ToolViewManager toolViewManager)
            : base(aktivesSelectionViewModel, toolViewManager) { }

        public override void OnStartingCommand()
        {
            base.OnStartingCommand();

            ToolViewManager.GetView<BauteilPropertyEditorToolView>().Show();
        }

        public override bool GetUserInput()
        {
            ReferenzObjektAuswählenAlsSelectedBauteil();
            return true;
        }

        protected void ReferenzObjektAuswählenAlsSelectedBauteil()
        {
            string selectionHandle = PickHandleVonReferenzObjekt("Bitte ein Objekt markieren:");
            // With no handle the field keeps its value and GetUserInput still returns true, so
            // execution falls back to the current selection.
            if (selectionHandle == null)
                return;

            // Only components in the selection view model's Bauteile can match, so a handle of any
            // other drawing object yields null and throws.
            AusgewähltesReferenzBauteil = AktivesTrinkwasserDokumentViewModel.TeilstreckenSelectionViewModel.Bauteile.FirstOrDefault(b => b.ObjectId == selectionHandle);
            if (AusgewähltesReferenzBauteil == null)
                ThrowInvalidReferenzBauteil();
        }

        protected void ÜberprüfeObGültigesReferenzBauteilAusgewähltIst()
        {
            if (AusgewähltesReferenzBauteil == null)
                AusgewähltesReferenzBauteil = AktivesTrinkwasserDokumentViewModel.TeilstreckenSelectionViewModel.SelectedBauteile.FirstOrDefault();

            if (AusgewähltesReferenzBauteil == null)
                ThrowInvalidReferenzBauteil();
        }

        private void ThrowInvalidReferenzBauteil()
        {
            throw new InvalidUserOperationException("Das ausgewählte Referenzobjekt ist bisher kein gültiges Bauteil.", false);
        }

        public override void ExecuteNonInteractive()
        {
            ÜberprüfeObGültigesReferenzBauteilAusgewähltIst();

            // Matching uses ordinal, case-sensitive string equality, so a reference id of "A1"
            // does not match "a1".
            IEnumerable<IRohrnetzBauteil> ähnlicheBauteile = GetBauteileOfSameType(AusgewähltesReferenzBauteil.BauteilSymbolId);
            AktivesTrinkwasserDokumentViewModel.TeilstreckenSelectionViewModel.SelectedBauteile = ähnlicheBauteile;
        }

        public IEnumerable<IRohrnetzBauteil> GetBauteileOfSameType(string bauteilSymbolId)
        {
            // Where is deferred, so the filter over Bauteile runs only when the assigned selection
            // is enumerated.
            return AktivesTrinkwasserDokumentViewModel.TeilstreckenSelectionViewModel.Bauteile.Where(bauteil => bauteil.BauteilSymbolId == bauteilSymbolId);
        }
    }
}
