/*
 * Heating controller that copies CAD entity data into component Merkmale. It listens for
 * heating-surface assignment changes on the document event aggregator. On each change it marks the
 * engine document as modified, runs a new HeizlastDatenÜbernahmeRegel taken from the factory, and
 * publishes a property-changed event. During capture it adds heat-load import for heating-surface
 * entities after the base capture, and it supplies plain TeilstreckenMerkmale for pipe sections.
 */
using System;
using System.Collections.Generic;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.EntityModel.Heating.Heizflaechen;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.Hydraulic;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Verbraucher.Heizflächen;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Events.Document;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Shared.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Heizung.Services;

public class HeizungsCadEntityDataMerkmaleController : CadEntityDataMerkmaleController {
    private readonly ICadDocument _cadDocument;
    private readonly IGewerkAndDocumentEventAggregator _gewerkAndDocumentEventAggregator;
    private readonly Func<HeizlastDatenÜbernahmeRegel> _heizlastDatenÜbernahmeRegelFactory;

    public HeizungsCadEntityDataMerkmaleController(IMessageCollection messageCollection, ICadDocument cadDocument, Func<ICollection<Bauabschnitt>> bauabschnittFactory, IGlobalEventAggregator globalEventAggregator,
                                                   IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator, IGewerk gewerk, IDocumentEventAggregator documentEventAggregator,
                                                   Func<HeizlastDatenÜbernahmeRegel> heizlastDatenÜbernahmeRegelFactory,
                                                   IronPersistenceMerkmaleController ironPersistenceMerkmaleController, Func<IComponentRepository> productDataFunc) : base(messageCollection,
        cadDocument, bauabschnittFactory, globalEventAggregator, gewerkAndDocumentEventAggregator, gewerk, ironPersistenceMerkmaleController, productDataFunc) {
        _cadDocument = cadDocument;
        _gewerkAndDocumentEventAggregator = gewerkAndDocumentEventAggregator;
        _heizlastDatenÜbernahmeRegelFactory = heizlastDatenÜbernahmeRegelFactory;
        // Subscribed in the constructor, so events are handled as soon as the controller has been
        // built.
        documentEventAggregator.Subscribe<HeizflächenZuordnungChangedEvent>(OnHeizflächenZuordnungChangedEvent);
    }

    private void OnHeizflächenZuordnungChangedEvent(HeizflächenZuordnungChangedEvent obj) {
        // Set first and unconditionally, so the document counts as changed even when the rule
        // returns early because no network has been captured.
        _cadDocument.EngineDocument.Modified = true;
        // Each event takes a new rule instance from the factory.
        _heizlastDatenÜbernahmeRegelFactory().OnHeizflächenZuordnungChangedEvent(obj);
        // Published after the import, so listeners see the updated Merkmale.
        _gewerkAndDocumentEventAggregator.Publish(new BauteilOderTeilstreckenPropertyChangedEvent());
    }

    public override void ErfasseBauteilXDaten(RohrnetzBaseEntity rohrnetzBaseEntity, IRohrnetzBauteil bauteil, bool istErstmaligeErfassung) {
        // Base data is captured first and the heat-load import follows, so where both set the same
        // field, the import's value remains.
        base.ErfasseBauteilXDaten(rohrnetzBaseEntity, bauteil, istErstmaligeErfassung);

        // Runs only when the entity is a heating-surface entity and the component is a Heizfläche;
        // istErstmaligeErfassung does not affect this step.
        if (rohrnetzBaseEntity is HeizflaechenBasisEntity heizflaechenBasisEntity && bauteil is Heizfläche heizfläche) {
            _heizlastDatenÜbernahmeRegelFactory().ImportXDaten(heizflaechenBasisEntity, heizfläche);
        }
    }

    public override TeilstreckenMerkmale CreateTeilstreckenMerkmale() {
        return new TeilstreckenMerkmale();
    }
}
