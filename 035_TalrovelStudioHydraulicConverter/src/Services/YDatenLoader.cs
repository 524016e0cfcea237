/*
 * Reads the attribute data stored as YData on CAD objects and deserializes it into
 * CadEntityMerkmale. LadeYDaten walks the pipe-network entities on the trade's capture layers. It
 * collects each entity whose YData yields attributes, keyed by the entity's CAD handle. One
 * serializer for the map "NetworkModel" is created on first use and reused for all later entities.
 */
using Talrovel.Core.EntityModel;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PinkPersistence;
using Talrovel.Core.PinkPersistence.Utils;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Studio.Hydraulic.Converter.Services
{
    public class YDatenLoader
    {
        private readonly IPinkImportUtils _pinkImportUtils;
        /// <summary>
        /// Created lazily by PinkImportSerializer and null until the first deserialization.
        /// </summary>
        private PinkSerializer _pinkImportSerializer;

        public YDatenLoader(IPinkImportUtils pinkImportUtils)
        {
            _pinkImportUtils = pinkImportUtils;
        }

        private PinkSerializer PinkImportSerializer => _pinkImportSerializer ?? (_pinkImportSerializer = _pinkImportUtils.CreatePinkSerializer("NetworkModel"));

        public IDictionary<string, CadEntityMerkmale> LadeYDaten(CadDocument cadDocument, IGewerk gewerk)
        {
            var entityMerkmalsdaten = new Dictionary<string, CadEntityMerkmale>();
            // Only entities on the trade's ZuErfassendeLayer are read. ToArray copies them before
            // the loop starts.
            foreach (RohrnetzBaseEntity rohrnetzEntity in cadDocument.GetEntityRepository().GetEntities(null, gewerk.ZuErfassendeLayer.ToArray()).OfType<RohrnetzBaseEntity>().ToArray())
            {
                var merkmale = TryGetYDataMerkmale(rohrnetzEntity.GetCadObject());
                // Entities without attributes are left out. Dictionary.Add throws if two entities
                // report the same handle string, and that exception is not caught here.
                if (merkmale != null) entityMerkmalsdaten.Add((string)rohrnetzEntity.GetCadObject().Handle, merkmale);
            }
            return entityMerkmalsdaten;
        }

        /// <summary>
        /// Extrahiert den YData-Blob aus 'cadGraphicObject' und versucht ihn zu deserialisieren.
        /// </summary>
        public CadEntityMerkmale TryGetYDataMerkmale(Core.CadApi.GraphicPrimitives.CadGraphicObject cadGraphicObject)
        {
            try
            {
                var yDataText = cadGraphicObject.YData.GetBinaryDataAsString();

                // Falls der Ydata String das Interface enthält muss dies vor der Deserialisierung ersetzt werden.
                yDataText = yDataText?.Replace("ITeilstreckenMerkmale", "TeilstreckenMerkmale");

                // Null or empty text returns null without calling the serializer.
                if (!string.IsNullOrEmpty(yDataText))
                {
                    return PinkImportSerializer.DeserializeFromString<CadEntityMerkmale>(yDataText);
                }
                return null;
            }
            catch
            {
                // Leere YData-Tabellen lassen sich nicht deserialisieren, d.h. bei undefinierten Exceptions liefern wir null;
                return null;
            }
        }
    }
}
