/*
 * Contract for the capture service: an Execute with the same parameters as a single rule, plus the
 * Rules sequence of IRohrnetzErfassungsRegel it exposes.
 */
using System.Collections.Generic;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PipeNetwork.Model;

namespace Talrovel.Studio.Hydraulic.Erfassung.Contracts
{
    public interface IRohrnetzErfassungsService
    {
        void Execute(IMutablePipeNetwork targetNetwork, IGewerk gewerk, LogicalLayer activeLayer);

        IEnumerable<IRohrnetzErfassungsRegel> Rules { get; }
    }
}
