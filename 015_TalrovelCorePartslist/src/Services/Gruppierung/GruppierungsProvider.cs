using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Partslist.Model;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.HerstellerLibrary.Contracts;

namespace Talrovel.Core.Partslist.Services.Gruppierung
{
#if STALE_COPY // older, shorter copy of IGruppierungsProvider (IGruppierungsProvider.cs holds the full one)
    /// <summary>
    /// Assigns grouping levels to parts-list items and sorts them by those levels.
    /// </summary>
    public interface IGruppierungsProvider
    {
        bool IsEnabled { get; set; }

        /// <summary>
        ///     Groups the given GroupAbles and returns them sorted by their GliederungsEbenen.
        /// </summary>
        /// <typeparam name="TGroupAble"></typeparam>
        /// <param name="stückliste"></param>
        /// <param name="datanormRepository"></param>
        /// <param name="herstellerRepository"></param>
        /// <returns></returns>
        IEnumerable<TGroupAble> GruppiereStückliste<TGroupAble>(IEnumerable<TGroupAble> stückliste,
            IDatanormRepository datanormRepository, IHerstellerRepository herstellerRepository)
            where TGroupAble : IGroupAble;
    }

#endif

    /// <summary>
    ///     Base of all GliederungProvider. Contains Description, DisplayName, Priority, GroupingMethods
    /// </summary>
    public abstract class GruppierungsProvider : IGruppierungsProvider
    {
        public string Beschreibung { get; set; }
        public string DisplayName { get; set; }

        public virtual IEnumerable<TGroupAble> GruppiereStückliste<TGroupAble>(IEnumerable<TGroupAble> stückliste,
            IDatanormRepository datanormRepository, IHerstellerRepository herstellerRepository)
            where TGroupAble : IGroupAble
        {
            // Materialises the input once, so the levels set in the loop stay on the same objects
            // that are then sorted.
            stückliste = stückliste.ToArray();

            foreach (var item in stückliste)
            {
                // The article may be missing; GruppiereStück has to accept null.
                var artikel = datanormRepository.TryGetArtikel(item.Stück.DatanormLink);
                GruppiereStück(item, artikel, datanormRepository, herstellerRepository);
            }
            return SortiereStücklisteNachEbenen(stückliste);
        }

        /// <summary>
        ///     Sortiert die Stückliste nach den Gliederungsebenen und danach nach SortId
        /// </summary>
        /// <typeparam name="TGroupAble"></typeparam>
        /// <param name="stückliste"></param>
        public IEnumerable<TGroupAble> SortiereStücklisteNachEbenen<TGroupAble>(
            IEnumerable<TGroupAble> stückliste) where TGroupAble : IGroupAble
        {
            // Sorts by up to five levels compared as Id strings; missing levels count as empty and
            // sort first. SortId breaks ties. Evaluation is deferred until the result is
            // enumerated.
            stückliste = stückliste.Select(
                item => new
                {
                    item,
                    ebene1 = item.GliederungsEbenen.Length == 0 ? string.Empty : item.GliederungsEbenen[0].Id
                })
                .Select(a => new
                {
                    a,
                    ebene2 = a.item.GliederungsEbenen.Length > 1 ? a.item.GliederungsEbenen[1].Id : string.Empty
                })
                .Select(@t => new
                {
                    @t,
                    ebene3 = @t.a.item.GliederungsEbenen.Length > 2 ? @t.a.item.GliederungsEbenen[2].Id : string.Empty
                })
                .Select(@t => new
                {
                    @t,
                    ebene4 = @t.@t.a.item.GliederungsEbenen.Length > 3 ? @t.@t.a.item.GliederungsEbenen[3].Id : string.Empty
                })
                .Select(@t => new
                {
                    @t,
                    ebene5 = @t.@t.@t.a.item.GliederungsEbenen.Length > 4 ? @t.@t.@t.a.item.GliederungsEbenen[4].Id : string.Empty
                })
                .OrderBy(a => a.@t.@t.@t.a.ebene1)
                .ThenBy(a => a.@t.@t.@t.ebene2)
                .ThenBy(a => a.@t.@t.ebene3)
                .ThenBy(a => a.@t.ebene4)
                .ThenBy(a => a.ebene5)
                .ThenBy(a => a.@t.@t.@t.a.item.SortId)
                .Select(a => a.@t.@t.@t.a.item);

            return stückliste;
        }

        public bool IsEnabled { get; set; }
        public int Priority { get; set; }

        /// <summary>
        ///     Groups the item in up to n GliederungsEbenen
        /// </summary>
        /// <param name="stück">Gruppiertes GroupAble</param>
        /// <param name="artikel">Zugehöriger Artikel aus der Datanorm</param>
        /// <param name="datanormRepository"></param>
        /// <param name="herstellerRepository"></param>
        abstract protected void GruppiereStück(IGroupAble stück, Artikel artikel, IDatanormRepository datanormRepository,
            IHerstellerRepository herstellerRepository);

        /// <summary>
        /// Returning null or empty ends the list of levels built by
        /// GetAnzuzeigendeGruppierungsEbenen; this base version never does, so subclasses must
        /// override it or that loop never ends.
        /// </summary>
        protected virtual string TryGetNameVonAnzuzeigendeEbene(int indexVonGruppierungsEbene)
        {
            return "Ebene " + (indexVonGruppierungsEbene + 1);
        }

        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        ///     Gibt die Namen der anzuzeigenden Gliederungsebenen zurück
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetAnzuzeigendeGruppierungsEbenen()
        {
            // Asks for level names by index, starting at 0, until the first empty name.
            int ebene = 0;
            var gruppierungsEbenen = new List<string>();
            while (true)
            {
                var ebenenWert = TryGetNameVonAnzuzeigendeEbene(ebene);
                if (string.IsNullOrEmpty(ebenenWert)) break;
                gruppierungsEbenen.Add(ebenenWert);
                ebene++;
            }

            return gruppierungsEbenen;
        }
    }
}
