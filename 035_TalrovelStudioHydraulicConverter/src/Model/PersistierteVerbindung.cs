/*
 * Serializable link between one persisted component and one persisted node, carrying a medium.
 * String keys BauteilId and NodeId sit alongside virtual navigation properties that hold the
 * linked objects themselves.
 */
using System;
using Talrovel.Common.Domaintypes.Hydraulik;

namespace Talrovel.Studio.Hydraulic.Converter.Model
{
    [Serializable]
    public class PersistierteVerbindung
    {
        #region Properties
        public string AnschlussId { get; set; }

        public string BauteilId { get; set; }

        /// <summary>
        /// Integer key, unlike the string keys used for components and nodes.
        /// </summary>
        public int Id { get; set; }

        public Medium Medium { get; set; }

        public string NodeId { get; set; }
        #endregion
        #region Navigation Properties
        public virtual PersistiertesBauteil Bauteil { get; set; }

        public virtual PersistierterKnoten Knoten { get; set; }
        #endregion
    }
}
