/*
 * Binds the generic calculation controller to the drinking-water capture and design option types
 * and adds no behaviour of its own.
 */
using System;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.Auslegung;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.Optionen;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options;
using Talrovel.Core.Hydraulic.UI.Common.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.Services;

namespace Talrovel.Studio.Trinkwasser.Services
{
    /// <summary>
    /// Drinking-water variant of the calculation controller; all behaviour comes from the base class
    /// with the drinking-water option types.
    /// </summary>
    public class TrinkwasserBerechnungsController : BerechnungsController<TrinkwasserErfassungOptions, ImTrinkwasserOptionen>
    {
        /// <summary>
        /// Every dependency is passed straight to the base constructor in the same order. The
        /// design service, missing-options dialog and options status provider arrive as factories,
        /// so this constructor creates none of those objects itself. Callers must supply the
        /// auslegungsServiceFactory and auslegungsOptionenController with the same two option types
        /// that the class binds.
        /// </summary>
        public TrinkwasserBerechnungsController(IGewerk gewerk, INetzwerkErfassungsController netzwerkErfassungsController,
            Func<IAuslegungsService<TrinkwasserErfassungOptions, ImTrinkwasserOptionen>> auslegungsServiceFactory,
            IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator, IMessageCollection messageCollection,
            IProgressIndicator progressIndicator, Func<IFehlendeOptionenDialog> fehlendeHydraulikOptionenDialogFactory,
            IAuslegungsOptionenController<TrinkwasserErfassungOptions, ImTrinkwasserOptionen> auslegungsOptionenController,
            IMessageBox messageBox, Func<IOptionenStatusProvider> optionenStatusProviderFactory)
            : base(gewerk, netzwerkErfassungsController, auslegungsServiceFactory, gewerkAndDocumentEventAggregator, messageCollection, progressIndicator,
                fehlendeHydraulikOptionenDialogFactory, auslegungsOptionenController, messageBox, optionenStatusProviderFactory)
        {
        }
    }
}
