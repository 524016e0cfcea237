/*
 * Serializable container for a saved pipe network: its pipe-section attributes, components and
 * nodes. The constructor creates all three lists empty, so a fresh instance stands for a network
 * with nothing in it.
 */
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Teilstrecken;

namespace Talrovel.Studio.Hydraulic.Converter.Model
{
    [System.Serializable]
    public class NetworkPersistenceModel : INetworkPersistenceModel
    {
        public NetworkPersistenceModel()
        {
            Teilstrecken = new List<TeilstreckenMerkmale>();
            Bauteile = new List<PersistiertesBauteil>();
            Knoten = new List<PersistierterKnoten>();
        }

        public List<TeilstreckenMerkmale> Teilstrecken { get; }
        public List<PersistiertesBauteil> Bauteile { get; }
        public List<PersistierterKnoten> Knoten { get; }
    }
}
