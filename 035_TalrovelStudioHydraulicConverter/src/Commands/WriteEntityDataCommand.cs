/*
 * Hidden command that writes the characteristics of each pipe section (Teilstrecke) into the CAD
 * document. It first asks for the current sections; if that throws, it falls back to the most
 * recently captured ones. A null result writes nothing.
 */
using System.Collections.Generic;

using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Core.Hydraulic.Teilstrecken;

namespace Talrovel.Studio.Hydraulic.Converter.Commands
{
    [CommandRegistration("WriteEntityData", Hidden = true)]
    internal class WriteEntityDataCommand : CadEntityCommand
    {
        private readonly IBerechnungsControllerExtensions _berechnungsControllerExtensions;
        private readonly ICadEntityDataMerkmaleController _cadEntityDataMerkmaleController;

        public WriteEntityDataCommand(IBerechnungsControllerExtensions berechnungsControllerExtensions, ICadEntityDataMerkmaleController cadEntityDataMerkmaleController)
        {
            _berechnungsControllerExtensions = berechnungsControllerExtensions;
            _cadEntityDataMerkmaleController = cadEntityDataMerkmaleController;
        }

        public override void ExecuteNonInteractive()
        {
            SpeichereTeilstreckenDaten();
        }

        private void SpeichereTeilstreckenDaten()
        {
            IEnumerable<Teilstrecke> teilstrecken;
            try
            {
                // Any exception here is swallowed and replaced by the fallback, so the command
                // still writes data when the current sections cannot be obtained.
                teilstrecken = _berechnungsControllerExtensions.GetTeilstrecken();
            }
            catch
            {
                // An exception from this fallback is not caught and leaves the command.
                teilstrecken = _berechnungsControllerExtensions.GetZuletztErfassteTeilstrecken();
            }
            // Null from either source means there is nothing to write.
            if (teilstrecken != null)
            {
                foreach (var teilstrecke in teilstrecken)
                {
                    // Called once per section, in the order the sequence yields them.
                    _cadEntityDataMerkmaleController.SpeichereTeilstreckenMerkmaleInCadDokument(teilstrecke);
                }

            }

        }
    }
}
