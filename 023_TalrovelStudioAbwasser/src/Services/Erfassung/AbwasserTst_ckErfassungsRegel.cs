/*
 * Specializes TstückErfassungsServiceRule for AbwasserTstück and adds nothing except a
 * constructor.
 */
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.KomplexeBauteile;
using Talrovel.Studio.Hydraulic.Erfassung.Services.Rules;
using Talrovel.Common.UiServices.Progress;


namespace Talrovel.Studio.Abwasser.Services.Erfassung
{
    public class AbwasserTstückErfassungsRegel : TstückErfassungsServiceRule<AbwasserTstück>
    {
        /// <summary>
        /// Passes the progress indicator to the base rule unchanged.
        /// </summary>
        public AbwasserTstückErfassungsRegel(IProgressIndicator progressIndicator) : base(progressIndicator)
        {
        }
    }
}
