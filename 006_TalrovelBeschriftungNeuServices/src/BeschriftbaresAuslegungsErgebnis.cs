/*
 * Turns one calculation result into lookups for labelling. On construction it copies the
 * worst-flow-path sections and all sections into arrays, then builds a map from drawing object id
 * to the object that represents it. Pipe segments map to their containing section; other
 * components map to themselves when their class is registered with a label id. The repository
 * queries this map and asks the path-membership and size-change questions, and the size-change
 * check walks neighbouring sections through the design case. A static, locked per-type cache keeps
 * the attribute check from repeating reflection across instances.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Beschriftung.Neu.Model;
using Talrovel.Core.BauteilLibrary.Attributes;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Teilstrecken.Extensions;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Enumerators;

namespace Talrovel.Beschriftung.Neu.Services
{
    internal class BeschriftbaresAuslegungsErgebnis : IBeschriftbaresAuslegungsErgebnis
    {
        /// <summary>
        /// The dictionary is shared by all instances and keyed by runtime type; it also stores
        /// negative results, so each type is inspected only once.
        /// </summary>
        private static readonly IDictionary<System.Type, bool> BeschriftbareBauteilKlassen = new Dictionary<System.Type, bool>();

        private readonly Teilstrecke[] _teilstreckenVonUngünstigstenFließwegen;

        private readonly Teilstrecke[] _teilstrecken;

        private IDictionary<string, IBeschriftbar> BeschriftbareObjekte { get; }

        public BeschriftbaresAuslegungsErgebnis(IEnumerable<Teilstrecke> teilstreckenVonUngünstigstenFließwegen, IEnumerable<Teilstrecke> teilstrecken)
        {
            // The arrays fix the input once. A null input stays null, which IstErgebnisVerfügbar
            // and the lookups treat as no result.
            _teilstreckenVonUngünstigstenFließwegen = teilstreckenVonUngünstigstenFließwegen?.ToArray();
            _teilstrecken = teilstrecken?.ToArray();
            BeschriftbareObjekte = BerechneBeschriftbareObjekte();
        }

        private IDictionary<string, IBeschriftbar> BerechneBeschriftbareObjekte()
        {
            var dictionary = new Dictionary<string, IBeschriftbar>();

            if (_teilstrecken != null)
            {
                foreach (var teilstrecke in _teilstrecken)
                {
                    foreach (IRohrnetzBauteil bauteil in teilstrecke.Bauteile)
                    {
                        // The first section or component seen for an id wins. Later duplicates,
                        // such as a component listed in two sections, are ignored, and objects
                        // without an id are skipped.
                        if (bauteil.ObjectId != null && !dictionary.ContainsKey(bauteil.ObjectId))
                        {
                            if (bauteil is Talrovel.Core.PipeNetwork.Model.Bauteile.PipeSegment)
                            {
                                dictionary.Add(bauteil.ObjectId, teilstrecke);
                            }
                            else if (IstBauteilTypBeschriftbar(bauteil.GetType()))
                            {
                                dictionary.Add(bauteil.ObjectId, bauteil);
                            }
                        }
                    }
                }
            }

            return dictionary;
        }


        public IBeschriftbar TryGetBeschriftbaresObjekt(string handle)
        {
            return BeschriftbareObjekte.TryGetValue(handle, out var beschriftbares) ? beschriftbares : null;
        }

        public bool IstEnthaltenInUngünstigstenFließwegen(Teilstrecke teilstrecke)
        {
            // Without a result no section lies on a least favourable path.
            return _teilstreckenVonUngünstigstenFließwegen?.Contains(teilstrecke) ?? false;
        }

        public bool IstDimensionsSprung(Teilstrecke teilstrecke)
        {
            if (teilstrecke.IstRücklaufTeilstrecke())
            {
                return IstDimensionsSprungInSammelNetzwerk(teilstrecke);
            }

            return IstDimensionsSprungInVerzweigungsNetzwerk(teilstrecke);
        }

        private bool IstDimensionsSprungInVerzweigungsNetzwerk(Teilstrecke teilstrecke)
        {
            // Only the first section of the design case's EingehendeTeilstrecken is taken as the
            // neighbour; with none, the section is an end of the network and counts as a change.
            var ausgehendeTeilstrecken = teilstrecke.AuslegungsFall.EingehendeTeilstrecken.ToArray();

            if (ausgehendeTeilstrecken.Length >= 1)
            {
                var ausgehendeTeilstrecke = ausgehendeTeilstrecken.First();

                if (ausgehendeTeilstrecke.Rohr.Nennweite != teilstrecke.Rohr.Nennweite)
                {
                    return true;
                }

                if (ausgehendeTeilstrecke.Medium != teilstrecke.Medium)
                {
                    return true;
                }

                // When the neighbour has the same size and medium, the search continues past it
                // only if none of its pipe segments has an id, meaning it cannot carry its own
                // label. Example: A DN25 next to B DN25 whose pipes have ids gives false; if B's
                // pipes lack ids and B's neighbour is DN20, A gives true.
                return ausgehendeTeilstrecke.Bauteile.OfType<Talrovel.Core.PipeNetwork.Model.Bauteile.PipeSegment>().All(b => string.IsNullOrEmpty(b.ObjectId)) &&
                       IstDimensionsSprungInVerzweigungsNetzwerk(ausgehendeTeilstrecke);
            }

            return true;
        }

        private bool IstDimensionsSprungInSammelNetzwerk(Teilstrecke teilstrecke)
        {
            // Mirrors the supply-side walk for return sections, following AbgehendeTeilstrecken
            // instead.
            var zulaufende = teilstrecke.AuslegungsFall.AbgehendeTeilstrecken.ToArray();

            if (zulaufende.Length >= 1)
            {
                var zulaufendeTeilstrecke = zulaufende.First();

                if (zulaufendeTeilstrecke.Rohr.Nennweite != teilstrecke.Rohr.Nennweite)
                {
                    return true;
                }

                if (zulaufendeTeilstrecke.Medium != teilstrecke.Medium)
                {
                    return true;
                }

                return zulaufendeTeilstrecke.Bauteile.OfType<Talrovel.Core.PipeNetwork.Model.Bauteile.PipeSegment>().All(b => string.IsNullOrEmpty(b.ObjectId)) &&
                       IstDimensionsSprungInSammelNetzwerk(zulaufendeTeilstrecke);
            }

            return true;
        }

        public IEnumerable<Teilstrecke> GetTeilstreckenVonBauteil(IRohrnetzBauteil bauteil)
        {
            // The filter is lazy, so the scan runs again on each enumeration; without sections the
            // result is empty.
            return _teilstrecken?.Where(ts => ts.Bauteile.Contains(bauteil)) ??
                   Enumerable.Empty<Teilstrecke>();
        }

        public bool IstErgebnisVerfügbar => _teilstreckenVonUngünstigstenFließwegen != null;


        private static bool IstBauteilTypBeschriftbar(System.Type bauteilKlassenTyp)
        {
            // The lock guards the static dictionary, since Dictionary itself is not thread-safe.
            lock (BeschriftbareBauteilKlassen)
            {
                bool beschriftbar;
                if (!BeschriftbareBauteilKlassen.TryGetValue(bauteilKlassenTyp, out beschriftbar))
                {
                    var beschriftbarAttribut = bauteilKlassenTyp
                        .GetCustomAttributes(true)
                        ?.OfType<BauteilRegistrationAttribute>()
                        .FirstOrDefault();
                    if (beschriftbarAttribut != null)
                    {
                        // A type without BauteilRegistrationAttribute keeps the default false from
                        // TryGetValue; a type with it is labellable only when its BeschriftungsId
                        // is non-empty.
                        beschriftbar = !string.IsNullOrEmpty(beschriftbarAttribut.BeschriftungsId);
                    }

                    BeschriftbareBauteilKlassen[bauteilKlassenTyp] = beschriftbar;
                }

                return beschriftbar;
            }
        }
    }
}
