/*
 * Ties the generic calculation controller to the heating capture and calculation option types and
 * adds no behaviour of its own. Every dependency it receives is passed straight to the base
 * constructor in the same order.
 */
using System;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Heizung.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.Auslegung;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.Optionen;
using Talrovel.Core.Hydraulic.UI.Common.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.Services;

namespace Talrovel.Studio.Heizung.Services;

/// <summary>
/// The type arguments fix the option types: HeizungCapturingOptions for capture and
/// HeizungBerechnungsOptions for calculation, matching the design-service factory and the options
/// controller passed in.
/// </summary>
public class HeizungsBerechnungsController : BerechnungsController<HeizungCapturingOptions, HeizungBerechnungsOptions> {
    /// <summary>
    /// The design service, the missing-options dialog and the options status provider arrive as
    /// factories rather than instances; when and how often they are invoked is up to the base
    /// class.
    /// </summary>
    public HeizungsBerechnungsController(IGewerk gewerk, INetzwerkErfassungsController netzwerkErfassungsController,
                                         Func<IAuslegungsService<HeizungCapturingOptions, HeizungBerechnungsOptions>> auslegungsServiceFactory,
                                         IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator, IMessageCollection messageCollection,
                                         IProgressIndicator progressIndicator, Func<IFehlendeOptionenDialog> fehlendeHydraulikOptionenDialogFactory,
                                         IAuslegungsOptionenController<HeizungCapturingOptions, HeizungBerechnungsOptions> auslegungsOptionenController,
                                         IMessageBox messageBox, Func<IOptionenStatusProvider> optionenStatusProviderFactory) :
        base(gewerk, netzwerkErfassungsController, auslegungsServiceFactory, gewerkAndDocumentEventAggregator, messageCollection, progressIndicator, fehlendeHydraulikOptionenDialogFactory, auslegungsOptionenController, messageBox,
            optionenStatusProviderFactory) { }
}
