/*
 * Hidden command that lets the user pick CAD components and shows the pressure loss of the pipe
 * sections holding them. GetUserInput stores the picked handles in _cadHandleCollection, and
 * ExecuteNonInteractive reads them, so it must run only after GetUserInput returned true.
 * Execution maps each component's object id to a section from the last calculation result. It then
 * replaces the selection with every non-generated component of the hit sections. Finally it writes
 * one pressure-loss and volume-flow line per section, plus their total, to a log file and opens
 * it.
 */
namespace Talrovel.Studio.Heizung.Commands
{
    using System.Collections.Generic;
    using System.Linq;

    using Talrovel.Common.Domaintypes.Thermodynamik;
    using Talrovel.Core.CadApi;
    using Talrovel.Core.CadApi.GraphicPrimitives;
    using Talrovel.Core.Hydraulic.Heizung.Ergebnisse;
    using Talrovel.Core.Hydraulic.Heizung.Model;
    using Talrovel.Core.Hydraulic.Services.Logger;
    using Talrovel.Core.Hydraulic.Teilstrecken;
    using Talrovel.Studio.CadApi.Commands;
    using Talrovel.Studio.Hydraulic.Shared.Contracts;
    using Talrovel.Studio.Engine.CommandModel;

    [CommandRegistration("Showdpts", Hidden = true)]
    public class ShowDpTsCommand : CadApiCommand
    {
        /// <summary>
        /// Source of the most recently calculated design result.
        /// </summary>
        private readonly IBerechnungsController _berechnungsController;

        private CadHandleCollection _cadHandleCollection;
        /// <summary>
        /// Rebuilt on each run; keyed by the component's ObjectId string.
        /// </summary>
        private Dictionary<string, Teilstrecke> _handleTsDict;

        public ShowDpTsCommand(IBerechnungsController berechnungsController)
        {
            _berechnungsController = berechnungsController;
        }

        public override bool GetUserInput()
        {
            // Clears any existing selection before prompting.
            CadDocument.SetSelectedHandles(Enumerable.Empty<CadHandle>());
            _cadHandleCollection = CadDocument.UserActions.StartMultipleSelection("Bitte Bauteile auswählen");

            if (_cadHandleCollection == null)
            {
                // A null collection means the user cancelled; an empty one also returns false.
                return false;
            }

            return _cadHandleCollection.Any();
        }

        public override void ExecuteNonInteractive()
        {
            // With no calculation result the map stays empty, so nothing matches and the log shows
            // only a zero total.
            CreateHandleTsDict();
            var teilstreckensDict = new HashSet<Teilstrecke>();

            foreach (var cadHandle in _cadHandleCollection)
            {
                // The handle's string form must equal the stored ObjectId; the set keeps each
                // section once when several picked parts share it.
                if (_handleTsDict.TryGetValue(cadHandle.ToString(), out Teilstrecke ts) && !teilstreckensDict.Contains(ts))
                {
                    teilstreckensDict.Add(ts);
                }
            }

            SelectTeilstrecken(teilstreckensDict);
        }

        private void SelectTeilstrecken(IEnumerable<Teilstrecke> teilstrecken)
        {
            var handles = new List<CadHandle>();
            // Materialised once because the sections are enumerated twice, here and in
            // LogTeilstrecken.
            var teilstreckenArray = teilstrecken as Teilstrecke[] ?? teilstrecken.ToArray();
            foreach (var ts in teilstreckenArray)
            {
                foreach (var bauteil in ts.Bauteile)
                {
                    // Generated components are skipped, matching the map built in
                    // CreateHandleTsDict.
                    if (!bauteil.IstGeneriertesBauteil)
                    {
                        var cadHandle = (CadHandle)bauteil.ObjectId;
                        handles.Add(cadHandle);
                    }
                }
            }

            // The selection now spans whole sections, not just the picked parts.
            CadDocument.SetSelectedHandles(handles);
            LogTeilstrecken(teilstreckenArray);
        }

        private void LogTeilstrecken(IEnumerable<Teilstrecke> teilstrecken)
        {
            var logger = DesktopLogger.Instance;
            // Sets the file name on the shared logger before any line is logged.
            logger.SetFileName("teilstreckendp.txt");

            var summeDp = DruckVerlust.Zero;
            // Numeric order puts "9" before "10"; int.Parse throws if a name is not an integer.
            foreach (var ts in teilstrecken.OrderBy(t=> int.Parse(t.Name)))
            {
                var tsErgebnisse = ts.AuslegungsFall.GetHeizungsDaten();
                var dp = tsErgebnisse.GetDruckVerlust();
                summeDp += dp;
                // Pressure loss is shown in hPa with 3 decimals, and volume flow in m³/h with 5
                // decimals.
                var msg = $"id: {ts.Name}\tdp: {dp.InHPa:F3} hPa\tV: {tsErgebnisse.Volumenstrom.Value.InM3ProH:F5} m³/h";
                logger.Log(msg);
            }

            logger.Log($"Summe: dp: {summeDp.InHPa:F3} hPa");
            // Lines are written only here, so every Log call must come before it.
            logger.CreateLogFile();
            logger.ShowLogFile();
        }

        private void CreateHandleTsDict()
        {
            _handleTsDict = new Dictionary<string, Teilstrecke>();

            // A null result returns early; the explicit cast throws if the result is of another
            // type.
            var auslegungsErgebnis = (IHeizungsAuslegungsErgebnis)_berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis();
            if (auslegungsErgebnis == null)
            {
                return;
            }

            // Walks distribution systems, then networks, circuits, sections and components.
            foreach (var verteilsystem in auslegungsErgebnis.HydraulischeVerteilsysteme)
            {
                foreach (var hydAnlage in verteilsystem.HydraulischeNetze)
                {
                    foreach (var zirkulationsKreis in hydAnlage.ZirkulationsKreise)
                    {
                        foreach (var teilstrecke in zirkulationsKreis.Teilstrecken)
                        {
                            foreach (var bauteil in teilstrecke.Bauteile)
                            {
                                // If a component appears in several sections, the first one
                                // visited is kept.
                                if (bauteil.IstGeneriertesBauteil || _handleTsDict.ContainsKey(bauteil.ObjectId))
                                {
                                    continue;
                                }

                                _handleTsDict.Add(bauteil.ObjectId, teilstrecke);
                            }
                        }
                    }
                }
            }
        }
    }
}
