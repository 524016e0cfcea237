/*
 * These extension methods classify a GraphicObject by its Class string and map its logical layer
 * to a CAD layer ID.
 */
using Talrovel.Core.Schemagenerator.UniversalPipework.PipeWork;

namespace Talrovel.Studio.Schemagenerator.ExtensionMethods
{
    public static class GraphicObjectExtensions
    {
        public const string Pipe = "ROHR";
        public const string GroundPipe = "ROHRERDVERLEGT";
        public const string RawFloorLine = "ROHDECKE_LINIE";
        public const string FloorLine = "GESCHOSSLINIE";

        public const string Unterbrechung = "Unterbrechung";
        public const string Text = "TEXT";

        /// <summary>
        /// Looks up the LogicalLayers singleton by the object's LayerID and returns that layer's
        /// CadLayerID.
        /// </summary>
        public static string GetCadLayerID(this GraphicObject graphicObject)
        {
            return Talrovel.Core.EntityModel.Pipework.Layermodel.LogicalLayers.Instance[graphicObject.LayerID].CadLayerID;
        }

        /// <summary>
        /// Compares case-insensitively against the four line classes, so a Class of "rohr" or
        /// "Geschosslinie" returns true.
        /// </summary>
        public static bool IsLineType(this GraphicObject graphicObject)
        {
            return string.Compare(graphicObject.Class, Pipe, true) == 0
                || string.Compare(graphicObject.Class, GroundPipe, true) == 0
                || string.Compare(graphicObject.Class, RawFloorLine, true) == 0
                || string.Compare(graphicObject.Class, FloorLine, true) == 0;
        }
        /// <summary>
        /// Returns true only for the TEXT class, matched ignoring case.
        /// </summary>
        public static bool IsTextType(this GraphicObject graphicObject)
        {
            return string.Compare(graphicObject.Class, Text, true) == 0;
        }
    }
}
