/*
 * Fixes the generic TstückErfassungsServiceRule to the Tstück type and adds no logic, so all
 * behaviour comes from the base class.
 */
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile;
using Talrovel.Core.Hydraulic.Services.Contracts.UiService;
using Talrovel.Studio.Hydraulic.Erfassung.Services.Rules;
using Talrovel.Studio.Hydraulic.Erfassung.ViewModels.Utilities;

using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Heizung.Services
{
    public class HeizungsTstückErfassungsRegel : TstückErfassungsServiceRule<Tstück>
    {
        /// <summary>
        /// Only forwards the progress indicator to the base constructor.
        /// </summary>
        public HeizungsTstückErfassungsRegel(IProgressIndicator progressIndicator)
            : base(progressIndicator)
        {
        }
    }
}
