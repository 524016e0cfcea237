using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.Unity;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Studio.Engine.CommandModel;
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
        }
    }
}
