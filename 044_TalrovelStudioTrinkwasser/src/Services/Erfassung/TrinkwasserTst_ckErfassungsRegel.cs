/*
 * Closes the generic T-piece capture rule over the Tstück component type and adds no members of
 * its own, so its behaviour comes from the base rule.
 */
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile;
using Talrovel.Studio.Hydraulic.Erfassung.Services.Rules;

namespace Talrovel.Studio.Trinkwasser.Services.Erfassung
{
    public class TrinkwasserTstückErfassungsRegel : TstückErfassungsServiceRule<Tstück>
    {
        /// <summary>
        /// Passes the progress indicator unchanged to the base rule.
        /// </summary>
        public TrinkwasserTstückErfassungsRegel(IProgressIndicator progressIndicator) : base(progressIndicator)
        {
        }
    }
}
