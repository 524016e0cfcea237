/*
 * Loads the grouping database once per provider, on first use, and assigns each piece a path of
 * levels. The levels run from the root product group down to the article's group, and the last
 * level is the assignment's SortId. Every level key starts with a SortId padded to ten digits, so
 * ordering the keys as text matches numeric order.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using Talrovel.Common.Partslist.Model;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.HerstellerLibrary.Contracts;
using Talrovel.Core.Partslist.Services.Gruppierung.Model;

namespace Talrovel.Core.Partslist.Services.Gruppierung
{
    /// <summary>
    /// Gruppiert die Stückliste nach einer Gliederung (*.db): jede Produktgruppe vom Wurzelknoten bis zur
    /// Gruppe des Artikels ist eine Ebene, die letzte Ebene ist die SortId der Zuordnung. Artikel ohne
    /// Zuordnung im Gewerk des Stücks (oder "*") kommen ans Ende unter "&lt;ohne&gt;".
    /// </summary>
    public class GliederungsRepositoryGruppierungsProvider : GruppierungsProvider
    {
        private readonly string _filename;
        private readonly Lazy<Gliederung> _gliederung;

        public GliederungsRepositoryGruppierungsProvider(string filename)
        {
            _filename = filename;
            // Lazy delays opening the database until the first grouping. It is read only once, so
            // later changes to the file are not seen by this instance.
            _gliederung = new Lazy<Gliederung>(LoadGliederung);
            DisplayName = Path.GetFileNameWithoutExtension(filename);
            Beschreibung = "Gruppiert die Stückliste nach der Gliederung '" + DisplayName + "'.";
            IsEnabled = true;
            Priority = 20;
        }

        protected override void GruppiereStück(IGroupAble stück, Artikel artikel, IDatanormRepository datanormRepository,
            IHerstellerRepository herstellerRepository)
        {
            var link = stück.Stück.DatanormLink;
            // The trades are split on ';' and "*" is appended last as a fallback. Example:
            // "HZ;SAN" is tried as "HZ", then "SAN", then "*". A null Gewerk tries "" and then
            // "*".
            var gewerke = (stück.Stück.Gewerk ?? string.Empty).Split(';').Concat(new[] { "*" });
            // Trades are tried in order and the first matching item wins, so a specific trade
            // takes precedence over "*". A piece without a link matches only items whose ids are
            // null.
            var item = gewerke.Select(g => _gliederung.Value.Items.FirstOrDefault(i => i.HerstellerId == link?.HerstellerId && i.ArtikelId == link?.ArtikelId && i.Gewerk == g))
                              .FirstOrDefault(i => i != null);

            if (item?.ProductGroup == null)
            {
                // The key is int.MaxValue in ten digits, "2147483647", which sorts at or after any
                // other non-negative SortId key.
                stück.GliederungsEbenen = new[] { new GliederungsEbene(int.MaxValue.ToString("D10")) { DisplayName = "<ohne>" } };
                return;
            }

            var gruppen = new List<ProductGroup>();
            // Walks up to the root and inserts at the front, so the list runs root first.
            for (var gruppe = item.ProductGroup; gruppe != null; gruppe = gruppe.ParentGroup)
            {
                gruppen.Insert(0, gruppe);
            }

            // Example: a group with SortId 5 gets a key starting "0000000005" followed by its Id,
            // which keeps groups with equal SortId apart. The final level carries only the item's
            // SortId and has no DisplayName.
            stück.GliederungsEbenen = gruppen.Select(g => new GliederungsEbene(g.SortId.ToString("D10") + g.Id) { DisplayName = g.Kurztext })
                                             .Concat(new[] { new GliederungsEbene(item.SortId.ToString("D10")) })
                                             .ToArray();
        }

        protected override string TryGetNameVonAnzuzeigendeEbene(int indexVonGruppierungsEbene)
        {
            // Example: with depth 3, indexes 0 to 2 are named "Ebene 1" to "Ebene 3". Index 3, the
            // SortId level, gets null.
            return indexVonGruppierungsEbene < _gliederung.Value.Tiefe ? "Ebene " + (indexVonGruppierungsEbene + 1) : null;
        }

        private Gliederung LoadGliederung()
        {
            using (var repository = new GliederungsRepository(_filename))
            {
                // All groups are loaded into the same context, so each group's ParentGroup chain
                // is connected in memory before the repository is disposed.
                var gruppen = repository.ProductGroups.Include(g => g.ParentGroup).ToList();
                var items = repository.ProductGroupItems.Include(i => i.ProductGroup).ToList();
                // The depth is the longest chain from any group to its root. Root, child and
                // grandchild give 3, and no groups give 0.
                var tiefe = gruppen.Select(g =>
                {
                    var t = 0;
                    for (var p = g; p != null; p = p.ParentGroup) t++;
                    return t;
                }).DefaultIfEmpty(0).Max();
                return new Gliederung(items, tiefe);
            }
        }

        private class Gliederung
        {
            public Gliederung(List<ProductGroupItem> items, int tiefe)
            {
                Items = items;
                Tiefe = tiefe;
            }

            public List<ProductGroupItem> Items { get; }

            public int Tiefe { get; }
        }
    }
}
