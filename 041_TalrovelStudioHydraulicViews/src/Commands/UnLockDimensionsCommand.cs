/*
 * A command that sets FestgelegteNennweite to null on every Teilstrecke returned by the
 * IBerechnungsController.
 */
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Shared.Contracts;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
    [CommandRegistration("UnLockDimensions")]
    public class UnLockDimensionsCommand : StudioCommand
    {
        private readonly IBerechnungsController _berechnungsController;

        public UnLockDimensionsCommand(IBerechnungsController berechnungsController)
        {
            _berechnungsController = berechnungsController;
            IsExecutedAsync = true;
            ShowProgressIndicator = false;
        }

        /// <summary>
        /// As an async void method it returns to the caller at the await, and the Teilstrecken are
        /// cleared only after GetTeilstreckenAsync completes.
        /// </summary>
        public override async void ExecuteNonInteractive()
        {
            foreach (var teilstrecke in await _berechnungsController.GetTeilstreckenAsync())
            {
                teilstrecke.Merkmale.FestgelegteNennweite = null;
            }
        }
    }
}
