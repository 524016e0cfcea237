/*
 * Contract for a named export filter that writes one Gewerk's pipe network and its hydraulic
 * options into a PinkArchiv, given the document's Unity container. Name, Description and
 * FileExtension are read-only here.
 */
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.PipeNetwork;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PinkPersistence.Archiv;
using Talrovel.Core.PipeNetwork.Model;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Persistence.Persistence
{
    public interface IPipeNetworkExportFilter
    {
        string Name { get; }
        string Description { get; }
        string FileExtension { get; }

        void SpeichereNetzwerk(
            PinkArchiv archive,
            IMutablePipeNetwork gewerkNetzwerk,
            IUnityContainer unityContainer,
            IGewerk gewerk,
            IHydraulicOptionen optionen);
    }
}
