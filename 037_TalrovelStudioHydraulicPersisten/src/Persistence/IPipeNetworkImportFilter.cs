/*
 * Contract for a named import filter. Its LadeOptionen reads options for a Gewerk from a
 * PinkArchiv into the document's container and may set the caller's ref flag.
 */
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PinkPersistence.Archiv;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Persistence.Persistence
{
    public interface IPipeNetworkImportFilter
    {
        string Name { get; set; }
        string Description { get; set; }
        string FileExtension { get; set; }

        void LadeOptionen(PinkArchiv archive, IUnityContainer documentUnityContainer, ref bool mustConfirmMigrationOfOldVersion, IGewerk gewerk);
    }
}
