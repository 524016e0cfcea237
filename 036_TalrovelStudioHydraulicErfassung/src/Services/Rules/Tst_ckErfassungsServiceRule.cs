/*
 * Provides an abstract capture rule that detects T-pieces of a chosen type in a pipe network. The
 * type parameter must derive from Tstück and have a parameterless constructor. It is passed to a
 * TstückErfassungsRegel, and Execute reports progress before handing the network to that rule.
 */
using Talrovel.Common.Services;
using Talrovel.Common.Services.Contracts;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.TeilstreckenErkennung;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services.Rules
{
    public abstract class TstückErfassungsServiceRule<TStückType> : ServiceRule, IRohrnetzErfassungsRegel
        where TStückType : Tstück, new()
    {
        private readonly IProgressIndicator _progressIndicator;
        /// <summary>
        /// One detection rule is created per service rule instance and reused by every call to
        /// Execute.
        /// </summary>
        private readonly TstückErfassungsRegel<TStückType> _tstückErfassungsRegel =
                new TstückErfassungsRegel<TStückType>();

        public TstückErfassungsServiceRule(IProgressIndicator progressIndicator)
            : base("T-Stücke erfassen", "Erfasst T-Stücke")
        {
            _progressIndicator = progressIndicator;
            base.Priority = 30;
        }

        public void Execute(IMutablePipeNetwork network, IGewerk gewerk, LogicalLayer activeLayer)
        {
            _progressIndicator.StartWork("T-Stücke erfassen...", 0);
            _tstückErfassungsRegel.Execute(network);
        }
    }
}
