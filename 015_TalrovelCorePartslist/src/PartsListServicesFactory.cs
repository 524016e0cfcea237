/*
 * Builds the parts-list services from files under a program data folder. Product-set and
 * Stückelung data come from every "*.productSet" and "*.stückelung" file found recursively below
 * the "Hersteller" subfolder. The generator wires those two services together with the given
 * Datanorm repository, a duplicate accumulation service and an accessory service, and shares one
 * progress manager among them. Grouping providers are a manufacturer provider followed by one
 * provider per "*.db" file in "Database\Gliederungen".
 */
using System.Collections.Generic;
using System.IO;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Partslist.Services;
using Talrovel.Core.Partslist.Services.Gruppierung;
using Talrovel.Core.Partslist.Services.Optimierung;
using Talrovel.Core.Partslist.Services.Optimierung.Splitten;
using Talrovel.Core.Partslist.Services.Zubehör;

namespace Talrovel.Core.Partslist
{
    public static class PartsListServicesFactory
    {
        internal static ProduktSetOptimierungsService CreateProduktSetOptimierungsService(string programDataPath, ProgressManager progressManager)
        {
            // The file list is taken once, when this method runs, and passed in as a fixed array.
            return new ProduktSetOptimierungsService(new ProduktSetCollection(Directory.GetFiles(Path.Combine(programDataPath, @"Hersteller\"), "*.productSet", SearchOption.AllDirectories)), progressManager);
        }

        internal static StückelungsListenRepository CreateStückelungsListenRepository(string programDataPath)
        {
            return new StückelungsListenRepository(Directory.GetFiles(Path.Combine(programDataPath, @"Hersteller\"), "*.stückelung", SearchOption.AllDirectories));
        }

        public static IProjektStücklistenGenerator CreateProjektStücklistenGenerator(string programDataPath, IDatanormRepository datanormRepository, ProgressManager progressManager)
        {
            var stückeSplitService = new StückeSplitService(CreateStückelungsListenRepository(programDataPath), progressManager);
            var produktSetOptimierungsService = CreateProduktSetOptimierungsService(programDataPath, progressManager);

            return new ProjektStücklistenGenerator(stückeSplitService, produktSetOptimierungsService, datanormRepository, new DoppelteStückeKumulierungsService(), new ZubehörErmittlungsService(progressManager));
        }
        public static IGruppierungsProvider[] GetGliederungsProvider(string programDataPath)
        {
            // The manufacturer provider always comes first, so the array is never empty, even when
            // the Gliederungen folder holds no databases.
            var results = new List<IGruppierungsProvider>
            {
                new HerstellerGruppierungsProvider()
            };

            // Only the top folder is searched here, unlike the recursive Hersteller searches;
            // Directory.GetFiles throws if the folder does not exist.
            foreach (var file in Directory.GetFiles(Path.Combine(programDataPath, "Database\\Gliederungen"), "*.db"))
                results.Add(new GliederungsRepositoryGruppierungsProvider(file));
            
            return results.ToArray();
        }

    }
}
