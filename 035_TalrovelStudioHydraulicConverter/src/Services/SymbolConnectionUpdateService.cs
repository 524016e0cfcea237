/*
 * Walks all pipe-network entities of a CAD document with redraw and actions disabled, and redraws
 * each one that has a known library symbol. For radiator and surface-heating entities it first
 * names each connection by its flow direction.
 */
using Talrovel.Core.BauteilLibrary.Model;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.CodeSections;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Cad.SymbolLibrary;
using System.Linq;

namespace Talrovel.Studio.Hydraulic.Converter.Services
{
    public class SymbolConnectionUpdateService
    {
        public void Execute(ICadDocument cadDocument)
        {
            // ersetze ehemalige Anschlussnamen der Symbole
            cadDocument.EngineDocument.DrawingInfo.DrawingType.ToString();
            // The section ends when the using block is left, which also happens when an exception
            // leaves the loop.
            using (new DisableRedrawAndActionsSection(cadDocument))
            {
                // für Symbole
                foreach (RohrnetzEntity rohrnetzEntity in cadDocument.GetEntityRepository().GetEntities().OfType<RohrnetzEntity>().ToArray())
                {
                    // Types are matched by their exact runtime class name, so a subclass with
                    // another name does not match. Pipe segments are skipped.
                    var entityType = rohrnetzEntity.GetType().Name;
                    if (entityType == "RohrsegmentEntity") continue;
                    // Entities whose OriginalSymbolId is not found in the library are left
                    // untouched and are not redrawn.
                    var bauteilLibrarySymbol = BauteilLibrary.Instance.TryGetSymbol(new ComponentId(rohrnetzEntity.OriginalSymbolId));
                    if (bauteilLibrarySymbol == null) continue;
                    var cadEntityConnections = rohrnetzEntity.Connections.ToArray();

                    if (entityType == "HeizkoerperEntity" || entityType == "FlaechenheizungEntity")
                    {
                        // Only the two named directions are renamed; connections with any other
                        // direction keep their name.
                        foreach (var cadEntityConnection in cadEntityConnections)
                        {
                            // Vor -> Vorlauf / Rückl -> Rücklauf
                            if (cadEntityConnection.Direction == Direction.InToOutOfNetwork) cadEntityConnection.ConnectionName = "Vorlauf";
                            if (cadEntityConnection.Direction == Direction.OutOfNetworkToIn) cadEntityConnection.ConnectionName = "Rücklauf";
                        }
                    }
                    // Every entity that reaches this point is redrawn, not only the heating ones.
                    rohrnetzEntity.UpdateDrawing(true);
                }
            }
        }
    }
}
