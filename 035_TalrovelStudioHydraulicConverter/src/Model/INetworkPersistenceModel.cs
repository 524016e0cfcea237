/*
 * Persisted pipe network exposed as three lists: section characteristics, components (Bauteile),
 * and nodes (Knoten).
 */
using System.Collections.Generic;

using Talrovel.Core.Hydraulic.Teilstrecken;

namespace Talrovel.Studio.Hydraulic.Converter.Model
{
    public interface INetworkPersistenceModel
    {
        List<TeilstreckenMerkmale> Teilstrecken { get; }
        List<PersistiertesBauteil> Bauteile { get; }
        List<PersistierterKnoten> Knoten { get; }
    }
}
