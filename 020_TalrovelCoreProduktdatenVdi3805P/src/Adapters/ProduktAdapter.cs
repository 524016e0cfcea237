/*
 * Defines the shared base that wraps VDI 3805 component data as IProdukt, plus an abstract factory
 * signature that builds adapters from base and extension data. The base stores the Datanorm link,
 * component data and manufacturer, and lazily fills two caches. One holds the raw connections from
 * CalculateConnectionsService for the article id; the other holds the geometry connections each
 * subclass supplies, with nulls removed. Subclasses provide name, description, sheet number and
 * geometry connections, while the index and function lookups all read the cached raw connections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Exceptions;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Services;
using Talrovel.VDIErweiterungen.Model;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters
{
    public abstract class AdapterFactory<TBauteildaten, TErweiterungsDaten> where TBauteildaten : Bauteildaten where TErweiterungsDaten : BlattErweiterungsDaten
    {
        public abstract ProduktAdapter<TBauteildaten> CreateAdapter(DatanormLink datanormLink, TBauteildaten bauteilGrunddaten, TErweiterungsDaten erweiterungsDaten, string hersteller);
    }

    public abstract class ProduktAdapter<TBauteildaten> : IProdukt
         where TBauteildaten : Bauteildaten
    {
        private Anschlussdaten[] _anschlüsse;
        private IGeometrieAnschlussDaten[] _anschlussDaten;

        public abstract string Produktname { get; }
        public abstract string Beschreibung { get; }
        public abstract int Blattnummer { get; }

        internal ProduktAdapter(DatanormLink datanormLink, TBauteildaten bauteildaten, string hersteller)
        {
            this.DatanormLink = datanormLink;
            this.Bauteildaten = bauteildaten;
            this.Hersteller = hersteller;
        }

        public string Hersteller { get; set; }

        public DatanormLink DatanormLink { get; }

        public TBauteildaten Bauteildaten { get; }

        protected abstract IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten();

        public IEnumerable<IGeometrieAnschlussDaten> Anschlüsse
        {
            get
            {
                // Built once on first read; nulls returned by the subclass are dropped, and later
                // changes to subclass data are not seen.
                return this._anschlussDaten ?? (this._anschlussDaten = GetGeometrieAnschlussDaten().Where(a => a != null).ToArray());
            }
        }

        /// <summary>
        /// Default accepts any component data; subclasses can override it to narrow the match.
        /// </summary>
        public virtual bool IsMatchingBauteilDaten(TBauteildaten bauteildaten)
        {
            return true;
        }

        /// <summary>
        /// A mask of only '0' or only '?' matches any index, so "000" or "??" with index 7 gives
        /// true. Otherwise "07" parses to 7 and matches only index 7, and a mask mixing other
        /// characters makes int.Parse throw.
        /// </summary>
        protected static bool IsTgaMatching(int index, string mask)
        {
            if (mask.All(s => s == '0'))
            {
                return true;
            }

            if (mask.All(s => s == '?'))
            {
                return true;
            }

            return int.Parse(mask) == index;
        }

        protected Anschlussdaten GetAnschlussDaten(int anschlussIndex)
        {
            Anschlussdaten[] anschlussDaten = GetAnschlüsse();
            // Indexes are positions in the cached connection array; an index at or past its length
            // throws with the product name in the message.
            if (anschlussIndex >= anschlussDaten.Length)
            {
                throw new InvalidProductDataException(DitaText.Create_Deprecated($"Interner Fehler: Produkt {Produktname}. Kein Anschluss mit Index {anschlussIndex} definiert.", "MSG_GetAnschlussDaten"));
            }
            else
            {
                return anschlussDaten[anschlussIndex];
            }
        }

        protected Anschlussdaten TryGetAnschlussDaten(int anschlussIndex)
        {
            Anschlussdaten[] anschlussDaten = GetAnschlüsse();
            // Same bound as GetAnschlussDaten, but returns null instead of throwing.
            return anschlussIndex < anschlussDaten.Length ? anschlussDaten[anschlussIndex] : null;
        }

        protected Anschlussdaten[] GetAnschlüsse()
        {
            // Computed once per adapter and reused by every lookup, including subclass searches
            // such as the drain connection.
            return _anschlüsse ?? (_anschlüsse = CalculateConnectionsService.GetConnections(Bauteildaten, DatanormLink.ArtikelId).ToArray());
        }

        protected Anschlussdaten TryGetAnschlussDaten(AnschlussFunktion anschlussFunktion)
        {
            // Compares the enum name as text; gives null when nothing matches and throws when two
            // connections share the function.
            return GetAnschlüsse().SingleOrDefault(a => a.Anschlussfunktion == anschlussFunktion.ToString());
        }
    }
}
