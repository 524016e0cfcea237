/*
 * Fills in the missing connection names of heating-surface entities in Heizung documents last
 * edited before version 3.0. An empty name becomes "Vorlauf" if a connectable layer is VL.
 * Otherwise it becomes "Rücklauf" if a layer is RL, and otherwise the empty string. A surface is
 * redrawn only when at least one of its connections was touched.
 */
using System.Linq;
using Talrovel.Core.EntityModel.Heating.Heizflaechen;
using Talrovel.Core.EntityModel.Pipework;
using Talrovel.Core.EntityModel.Pipework.ExtensionMethods;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Studio.Hydraulic.Converter.Services
{
    /// <summary>
    /// Aktualisiert die Anschluss-Daten von Heizflächen in Dokumenten vor Version 3.0
    /// </summary>
    public class HeizflächenAnschlussUpdater : IHydraulicConverter
    {
        private const string ConnectionLayerRuecklauf = "RL";
        private const string ConnectionLayerVorlauf = "VL";

        public bool CanConvert(IDwgDocument dwgDocument, IGewerk gewerk)
        {
            var lastVersion = dwgDocument.DocumentProperties.LastEditedApplicationVersion;

            // A missing version yields false. For example, 2.9 with gewerk Id "Heizung" converts,
            // while exactly 3.0 does not, because it is not less than 3.0.
            return lastVersion != null && lastVersion < new System.Version(3, 0) && gewerk.Id == "Heizung";
        }

        public void Execute(IDwgDocument dwgDocument, IGewerk gewerk)
        {
            // Entities are always read from GewerkId.Heizung, whatever gewerk was passed in.
            var heizflaechen =
                dwgDocument.CadDocument.GetAllEntitiesFromGewerk(GewerkId.Heizung)
                           .Where(e => e is HeizflaechenBasisEntity)
                           .Cast<HeizflaechenBasisEntity>();

            foreach (var heizflaeche in heizflaechen)
            {
                var edited = false;

                foreach (var connection in heizflaeche.Connections)
                {
                    // Connections that already have a non-empty name are left unchanged.
                    if (string.IsNullOrEmpty(connection.ConnectionName))
                    {
                        // The layer comparison ignores case, so "vl" matches. VL is checked first,
                        // so a connection whose layers include both VL and RL becomes "Vorlauf".
                        var connectionType = connection.AnschliessbareLayer.Any(l => string.Compare(l, ConnectionLayerVorlauf, System.StringComparison.InvariantCultureIgnoreCase) == 0)
                            ? "Vorlauf"
                            : connection.AnschliessbareLayer.Any(l => string.Compare(l, ConnectionLayerRuecklauf, System.StringComparison.InvariantCultureIgnoreCase) == 0)
                                ? "Rücklauf"
                                : string.Empty;

                        // When neither layer matches, the name is set to the empty string, yet the
                        // connection still counts as edited.
                        connection.ConnectionName = connectionType;

                        edited = true;
                    }
                }

                if (edited)
                {
                    // The surface is redrawn once, after all its connections have been processed.
                    heizflaeche.UpdateDrawing();
                }
            }
        }
    }
}
