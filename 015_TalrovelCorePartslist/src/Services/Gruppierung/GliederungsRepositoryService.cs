/*
 * Maps Datanorm articles to product-group items in a GliederungsRepository and places every new
 * item in a catch-all group whose Id is "leer". ErzeugeGliederungsMappings adds one item for each
 * article of a Hersteller that has no item yet for the given gewerk. It numbers these items after
 * the highest SortId already used in that group and publishes progress per article.
 * VerteileArtikelAufGewerk copies items marked for all Gewerke into one gewerk, also into the
 * "leer" group, and skips pairs that already exist. Both methods call GetOrCreateLeereProductGroup
 * first, so the group is in the repository before any item points at it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.Partslist.Services.Gruppierung.Model;

namespace Talrovel.Core.Partslist.Services.Gruppierung
{
    /// <summary>
    ///     Provides Methods For ProductGroup Assignment
    /// </summary>
    public class GliederungsRepositoryService
    {
        /// <summary>
        /// VerteileArtikelAufGewerk compares an item's Gewerk against this marker to find items
        /// that are valid for every Gewerk.
        /// </summary>
        public string AlleGewerke = "*";

        /// <summary>
        ///     Adds all not yet mapped Datanorm-Articles of the given Hersteller as ProductGroupItems to the DB
        /// </summary>
        /// <param name="datanormRepository">Contains All Datanorm-Articles</param>
        /// <param name="gliederungsRepository"></param>
        /// <param name="herstellerId"></param>
        /// <param name="gewerk"></param>
        /// <param name="progressManager"></param>
        public void ErzeugeGliederungsMappings(IDatanormRepository datanormRepository,
            GliederungsRepository gliederungsRepository, string herstellerId,
            string gewerk, ProgressManager progressManager)
        {
            var leereProductGroup = GetOrCreateLeereProductGroup(gliederungsRepository);

            // An article is skipped only if an item matches Hersteller, ArtikelNr and the same
            // gewerk, so items for other gewerke do not block it. ToArray fixes the set before the
            // loop adds items and gives the total for the progress event.
            var allArticlesFromHersteller = datanormRepository.GetAlleArtikel()
                .Where(a => a.HerstellerId == herstellerId)
                .Where(a =>
                    !gliederungsRepository.ProductGroupItems.Any(
                        m =>
                            m.HerstellerId == herstellerId &&
                            m.ArtikelId == a.ArtikelNr && m.Gewerk == gewerk)).ToArray();
            var mappingTabelleEvent = new ProgressEvent("Mappingtabelle auffüllen...", allArticlesFromHersteller.Length);
            progressManager.PublishProgress(mappingTabelleEvent);
            // Continues after the larger of the highest SortId among child groups and among items,
            // with an empty side counting as 0. Example: child groups up to 3 and items up to 7
            // give 8; an empty group starts at 1.
            var sortNummer = Math.Max((leereProductGroup.ChildGroups.Any()
                                          ? leereProductGroup.ChildGroups.Max(
                                              p => p.SortId)
                                          : 0),
                leereProductGroup.ProductGroupItems.Any() ? leereProductGroup.ProductGroupItems.Max(p => p.SortId) : 0) +
                            1;
            foreach (var artikel in allArticlesFromHersteller)
            {
                gliederungsRepository.ProductGroupItems.Add(new ProductGroupItem
                {
                    ArtikelId = artikel.ArtikelNr,
                    Gewerk = gewerk,
                    HerstellerId = herstellerId,
                    IstMengeKumuliert = true,
                    ProductGroup = leereProductGroup,
                    SortId = sortNummer++
                });
                // The same event object is republished with its counter raised by one per added
                // item.
                mappingTabelleEvent.ProgressValue++;
                progressManager.PublishProgress(mappingTabelleEvent);
            }
        }

        /// <summary>
        ///     Gets or creates the ProductGroup with Id "leer" in the given GliederungsRepository
        /// </summary>
        /// <param name="gliederungsRepository"></param>
        /// <returns></returns>
        public static ProductGroup GetOrCreateLeereProductGroup(GliederungsRepository gliederungsRepository)
        {
            // SingleOrDefault throws if more than one group has the Id "leer".
            var leereProductGroup =
                gliederungsRepository.ProductGroups.SingleOrDefault(pg => pg.Id == "leer");
            if (leereProductGroup == null)
            {
                leereProductGroup = new ProductGroup {Kurztext = "<ohne>", Id = "leer"};
                // The group is added to the repository, so later calls find it instead of creating
                // another.
                gliederungsRepository.ProductGroups.Add(leereProductGroup);
            }

            return leereProductGroup;
        }

        /// <summary>
        ///     Assigns all mappings valid for all Gewerke to the given gewerk within the "leer" ProductGroup
        /// </summary>
        /// <param name="gliederungsRepository"></param>
        /// <param name="mappings"></param>
        /// <param name="gewerk"></param>
        /// <param name="progressManager"></param>
        public void VerteileArtikelAufGewerk(GliederungsRepository gliederungsRepository,
            IEnumerable<ProductGroupItem> mappings, string gewerk, ProgressManager progressManager)
        {
            var leereProductGroup = GetOrCreateLeereProductGroup(gliederungsRepository);
            foreach (var productGroupItem in mappings)
            {
                // Items tied to a specific Gewerk are ignored; only those carrying the all-Gewerke
                // marker are copied.
                if (productGroupItem.Gewerk == AlleGewerke)
                {
                    // Prevents a second item for the same Hersteller, article and target gewerk
                    // when this runs repeatedly.
                    if (!gliederungsRepository.ProductGroupItems.Any(pgi => pgi.HerstellerId == productGroupItem.HerstellerId
                                                                && pgi.ArtikelId == productGroupItem.ArtikelId
                                                                && pgi.Gewerk == gewerk))
                    {
                        // Unlike in ErzeugeGliederungsMappings, no SortId is assigned to the
                        // copied item.
                        gliederungsRepository.ProductGroupItems.Add(new ProductGroupItem
                        {
                            ArtikelId = productGroupItem.ArtikelId,
                            Gewerk = gewerk,
                            HerstellerId = productGroupItem.HerstellerId,
                            IstMengeKumuliert = true,
                            ProductGroup = leereProductGroup
                        });
                    }
                }
            }
        }
    }
}
