/*
 * Serializable component record: ids, type, display name, characteristics both as the Merkmale
 * string and as a BauteilMerkmale object, and its connections.
 */
using System;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Studio.Hydraulic.Converter.Model
{
    [Serializable]
    public class PersistiertesBauteil
    {
        public PersistiertesBauteil()
        {
            // Starts with an empty set so connections can be added without a null check.
            Verbindungen = new System.Collections.Generic.HashSet<PersistierteVerbindung>();
        }

        #region Properties
        public string BauteilSymbolId { get; set; }

        public string BauteilType { get; set; }

        public string DisplayName { get; set; }

        public string Id { get; set; }

        public string Merkmale { get; set; }

        public BauteilMerkmale RealMerkmale { get; set; }
        #endregion

        #region Navigation Properties
        public virtual System.Collections.Generic.HashSet<PersistierteVerbindung> Verbindungen { get; set; }
        #endregion
    }
}
