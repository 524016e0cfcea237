using System.Collections.Generic;
using System.Linq;

using Talrovel.Core.CadApi;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
    public class MarkiereGleichartigesCommand : CadEntityCommand
    {
        protected readonly IAktivesSelectionViewModel AktivesTrinkwasserDokumentViewModel;
        protected readonly ToolViewManager ToolViewManager;

        public MarkiereGleichartigesCommand(IAktivesSelectionViewModel aktivesSelectionViewModel, ToolViewManager toolViewManager)
        {
            AktivesTrinkwasserDokumentViewModel = aktivesSelectionViewModel;
            ToolViewManager = toolViewManager;
        }

        protected IRohrnetzBauteil[] GetBauteileFromHandles(IEnumerable<CadHandle> cadHandles)
        {
            // (new TrinkwasserBerechnungsController(_activeDocument)).ErmittleBauteilen() macht in jedem Aufruf eine eigene 
            // Analyse des Baugruppenzusammenhangs, das kostet unnötig Zeit. Benötigt wird eine Liste aller BT deren Handles
            // übergeben wurde.

            var bauteile = AktivesTrinkwasserDokumentViewModel.TeilstreckenSelectionViewModel.Bauteile.ToArray();
            // Components without an ObjectId are skipped; if two share an ObjectId, the first one is used.
            var bauteilDictionary = bauteile.Where(b => !string.IsNullOrEmpty(b.ObjectId)).GroupBy(b => b.ObjectId).ToDictionary(g => g.Key, g => g.First());

            // Handles without a matching component are dropped, so the result can be shorter than
            // the input, or empty.
            var selectedBauteile = cadHandles.Select(id => bauteilDictionary.TryGetValue((string)id, out var bauteil) ? bauteil : null).Where(b => b != null).ToArray();
            return selectedBauteile;
        }

        protected Teilstrecke[] GetTeilstreckenFromBauteile(IRohrnetzBauteil[] bauteile)
        {
            // Es wird hier versucht die Teilstrecken der Bauteile zu holen
            var teilstrecken = AktivesTrinkwasserDokumentViewModel.TeilstreckenSelectionViewModel.Teilstrecken.Where(ts => ts.Bauteile.Intersect(bauteile).Any()).ToArray();
            
            // For a single component, its internal sections are preferred. If it has none, all
            // sections touching it are kept.
            if (bauteile.Length == 1)
            {
                // wenn aber nur ein Bauteil zugewiesen ist muss die interne Teilstrecke geholt werden
                var internalTeilstrecken = teilstrecken.Where(ts => ts.IstBauteilInterneTeilstrecke).ToArray();
                if (internalTeilstrecken.Any())
                    teilstrecken = internalTeilstrecken;
            }

            return teilstrecken;
        }

        /// <summary>
        /// An existing selection wins over an interactive pick, and only its first handle is used.
        /// Returns null when the pick is cancelled.
        /// </summary>
        protected string PickHandleVonReferenzObjekt(string prompt)
        {
            // bevorzugt das selektierte
            if (CadDocument.GetSelectedHandles().Any())
                return CadDocument.GetSelectedHandles().First();

            var result = CadDocument.UserActions.StartPickBoxSelection(prompt);
            if (result == null)
                return null;

            return result.SelectionHandle;
        }
    }
}
