/*
 * Registers this plugin's persistence services in the application-wide Unity container: the import
 * and export filter types found in this assembly, a default import filter mapping, and import and
 * export helpers that share one persistence folder under the application directory.
 */
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Studio.Hydraulic.Persistence.Persistence;
using Talrovel.Core.PinkPersistence.Utils;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Engine.Resolver;
using Microsoft.Practices.Unity;
using System.IO;
using System.Reflection;

namespace Talrovel.Studio.Hydraulic.Persistence
{
    public class PersistenzPlugin : TalrovelPlugin
    {
        public PersistenzPlugin()
            : base("Talrovel.Studio.Hydraulic.Persistence", "Trinkwasser Persistenz")
        {
        }

        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            unityContainer.RegisterTypesAssignableFrom<IPipeNetworkExportFilter>(new[] { GetType().Assembly });
            unityContainer.RegisterTypesAssignableFrom<IPipeNetworkImportFilter>(new[] { GetType().Assembly });
            // An unnamed RegisterType sets the default mapping, so resolving
            // IPipeNetworkImportFilter without a name yields NetworkImportFilter.
            unityContainer.RegisterType<IPipeNetworkImportFilter, Services.NetworkImportFilter>();

            // IApplicationFolders must already be registered in the container before this method
            // runs, or this resolve fails.
            var applicationFolders = unityContainer.Resolve<IApplicationFolders>();
            var persistenceFolder = Path.Combine(applicationFolders.ApplicationDirectory, @"Persistence\");

            var pinkImportUtils = new PinkImportUtils(persistenceFolder);
            unityContainer.RegisterInstance<IPinkImportUtils>(pinkImportUtils);

            var pinkExportUtils = new PinkExportUtils(persistenceFolder);
            unityContainer.RegisterInstance<IPinkExportUtils>(pinkExportUtils);
        }
    }
}
