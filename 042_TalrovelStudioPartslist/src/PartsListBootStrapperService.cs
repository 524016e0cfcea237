using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.Unity;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.Partslist.Generator;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events.Document;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Partslist.Glue;

namespace Talrovel.Studio.Partslist
{
    /// <summary>
    /// Richtet die Stücklisten-Dienste ein. Die Stücklisten-Plugins der Gewerke rufen InitGlobalServices je
    /// Anwendung (wirkt einmal je Container) und RegisterGewerkServices je Gewerk-Container einer Zeichnung auf.
    /// </summary>
    public class PartsListBootStrapperService
    {
        private readonly HashSet<IUnityContainer> _initialisierteContainer = new HashSet<IUnityContainer>();

        public static PartsListBootStrapperService Singleton { get; } = new PartsListBootStrapperService();

        public void InitGlobalServices(IUnityContainer unityContainer)
        {
            if (!_initialisierteContainer.Add(unityContainer))
            {
                return;
            }

            // Diese Assembly hat kein eigenes Plugin: ihre Befehle werden hier angemeldet.
            (unityContainer.Resolve<ICommandInterpreter>() as CommandInterpreter)?.RegisterCommands(typeof(PartsListBootStrapperService).Assembly);

            // Der Datanorm-Katalog der Hersteller (ProgramData\Hersteller\Hersteller.db), beim ersten Gebrauch geöffnet.
            if (!unityContainer.IsRegistered<IDatanormRepository>())
            {
                unityContainer.RegisterFactory<IDatanormRepository>(
                    c => new DatanormRepository(Path.Combine(c.Resolve<IApplicationFolders>().ProgramData, "Hersteller", "Hersteller.db")),
                    new ContainerControlledLifetimeManager());
            }
        }

        public void RegisterGewerkServices(IUnityContainer gewerkUnityContainer)
        {
            // Berechnen und Speichern der Zeichnung vor dem Drucken des Materialauszugs
            gewerkUnityContainer.RegisterType<IPartsListUpdater, GewerkPartsListUpdater>(new ContainerControlledLifetimeManager());
            // Nach dem Speichern über einen Updater (DocumentSavingEvent) schreiben die Generatoren des berechneten
            // Gewerks dessen Stückliste der Zeichnung.
            gewerkUnityContainer.Resolve<IDocumentEventAggregator>().Subscribe<DocumentSavingEvent>(e => SpeichereStückliste(gewerkUnityContainer));
        }

        private static void SpeichereStückliste(IUnityContainer gewerkUnityContainer)
        {
            if (gewerkUnityContainer.Resolve<IBerechnungsController>().AuslegungsStatus != AuslegungsStatus.Berechnet) return;

            var erfassungsController = gewerkUnityContainer.Resolve<INetzwerkErfassungsController>();
            GewerkStücklistenGenerator.SpeichereStückliste(gewerkUnityContainer.ResolveAll<IGewerkStücklistenGenerator>(),
                erfassungsController.TryGetZuletztErfasstesNetzwerk().Bauteile, erfassungsController.Gewerk.Id, gewerkUnityContainer.Resolve<IDocument>().FileName);
        }
    }
}
