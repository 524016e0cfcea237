/*
 * Assigns unique identifiers to the components of a pipe network as one capture rule. Execute
 * first renames components whose fixed ids collide, appending a space and the first free number.
 * It then gives every component without a fixed id a calculated id made from a symbol prefix or
 * its display name plus a running counter. Both steps keep a set of taken ids, so a newly made id
 * never repeats one already in that set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Services;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services.Rules
{
    public class BauteilIdErmittlungsRegel : ServiceRule, IRohrnetzErfassungsRegel
    {
        private readonly IProgressIndicator _progressIndicator;
        private readonly IBauteilPrefixRepository _prefixRepository;

        public BauteilIdErmittlungsRegel(IProgressIndicator progressIndicator, IBauteilPrefixRepository prefixRepository)
            : base("BauteilIds erzeugen", "Legt eindeutige Id für Bauteile fest.")
        {
            _progressIndicator = progressIndicator;
            _prefixRepository = prefixRepository;
            base.Priority = 90;
        }

        public void Execute(IMutablePipeNetwork network, IGewerk gewerk, LogicalLayer activeLayer)
        {
            _progressIndicator.StartWork("Bauteil-Ids erzeugen...", 0);
            // The renaming runs before calculated ids are chosen, so that step reads the fixed ids
            // as they stand after renaming.
            RemoveDuplicateIds(network);
            BestimmeBauteilIds(network);
        }

        private void RemoveDuplicateIds(IMutablePipeNetwork network)
        {
            var bauteileMitId = network.Bauteile
                .Where(b => b.Merkmale.FestgelegteBauteilId != null)
                .ToArray();

            // Only components with a fixed id are grouped, by BauteilId, and a group with more
            // than one member counts as duplicated.
            var duplicates = bauteileMitId.GroupBy(b => b.BauteilId).Where(g => g.Count() > 1);

            // Seeding with every fixed id keeps a replacement from reusing one of them.
            var usedIds = new HashSet<string>(bauteileMitId.Select(b => b.Merkmale.FestgelegteBauteilId));

            // The first component of each group keeps its id, and each further one is renamed.
            foreach (var bauteil in duplicates.SelectMany(g => g.Skip(1)))
            {
                bauteil.Merkmale.FestgelegteBauteilId = ReplaceId(bauteil.Merkmale.FestgelegteBauteilId, usedIds);
            }
        }

        /// <summary>
        /// Tries suffixes 1, 2, 3 in turn, so with "Pumpe 1" taken the result is "Pumpe 2". The
        /// result joins the set, so later replacements skip it.
        /// </summary>
        private string ReplaceId(string merkmaleFestgelegteBauteilId, HashSet<string> usedIds)
        {
            for (int i = 1; i < int.MaxValue; i++)
            {
                var newMerkmalFestgelegteBauteilId = merkmaleFestgelegteBauteilId + " " + i;
                if (!usedIds.Contains(newMerkmalFestgelegteBauteilId))
                {
                    usedIds.Add(newMerkmalFestgelegteBauteilId);
                    return newMerkmalFestgelegteBauteilId;
                }
            }
            throw new ArgumentException("Es konnte keine eindeutige Bauteil-Id generiert werden.");
        }

        private void BestimmeBauteilIds(IPipeNetwork network)
        {
            var usedIds = new HashSet<string>(network.Bauteile
                .Where(bauteil => bauteil.Merkmale.FestgelegteBauteilId != null)
                .Select(b => b.BauteilId)
                .ToArray());
            // One counter per base name, so numbering continues across components, such as "V 1",
            // then "V 2".
            var countedBauteile = new Dictionary<string, int>();

            foreach (var bauteil in network.Bauteile.Where(bauteil => bauteil.Merkmale.FestgelegteBauteilId == null))
            {
                var bauteilPrefix = _prefixRepository.TryGetPrefix(bauteil.BauteilSymbolId);

                // A null or empty prefix falls back to the display name.
                var baseName = !string.IsNullOrEmpty(bauteilPrefix) ? bauteilPrefix : bauteil.DisplayName;

                if (!countedBauteile.ContainsKey(baseName))
                {
                    countedBauteile.Add(baseName, 0);
                }

                string bauteilId;
                // With the counter at 0 and "V 1" reserved, the first pass yields "V 1", which is
                // taken, and the second yields "V 2". The counter keeps the skipped value.
                do
                {
                    var count = ++countedBauteile[baseName];
                    bauteilId = $"{baseName} {count}";
                } while (usedIds.Contains(bauteilId));
                usedIds.Add(bauteilId);

                bauteil.BerechneteBauteilId = bauteilId;
            }
        }

    }
}
