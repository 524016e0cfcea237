/*
 * Contract for one capture rule: a service rule that works on a mutable pipe network for a given
 * IGewerk and the active logical layer.
 */
using Talrovel.Common.Services.Contracts;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PipeNetwork.Model;

namespace Talrovel.Studio.Hydraulic.Erfassung.Contracts
{
    public interface IRohrnetzErfassungsRegel : IServiceRule
    {
        void Execute(IMutablePipeNetwork targetNetwork, IGewerk gewerk, LogicalLayer activeLayer);
    }
}
