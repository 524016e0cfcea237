/*
 * Connects one hydraulic trade, given by the abstract Gewerk property, to every DWG document
 * opened after construction. Each open creates a per-Gewerk child container and registers the
 * services the capture and calculation controllers need. It then builds both controllers and loads
 * stored inputs and results. Finally it attaches handlers for saving, autosave, CAD changes,
 * initialization, manufacturer changes and closing. Product availability is checked at load and on
 * manufacturer change; if the Gewerk is not active then, the options check is deferred through a
 * flag until the AktivesGewerkChanged event. Subclasses supply the Gewerk, the calculation
 * controller and the CAD-initialized hook.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Manufacturer.HerstellerAuswahl;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.DwgDocumentProvider;
using Talrovel.Studio.CadApi.TalrovelCad.Views;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Events.Document;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Services;
using Talrovel.Studio.UI.WPF.Services.Docking;
using Talrovel.Studio.CadApi;
using Talrovel.Studio.Hydraulic.Erfassung.Services;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Erfassung.Services.Koordinaten;
using Talrovel.Studio.Hydraulic.Erfassung.Services.Rules;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;
using Talrovel.Studio.Hydraulic.Persistence.Services;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Events;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Microsoft.Practices.Unity;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.EntityModel.Pipework.Layermodel;

namespace Talrovel.Studio.Hydraulic.Common
{
   /// <summary>
   /// Event subscriptions happen in the constructor, so a derived class needs no further call to
   /// start working; only documents opened after construction are handled.
   /// </summary>
   public abstract class HydraulicBootStrapperService
   {
      protected readonly IProjectServices ProjectServices;
      protected readonly IGlobalEventAggregator GlobalEventAggregator;
      private readonly IDockingManager _dockingManager;
      /// <summary>
      /// Used both to load a Gewerk's inputs and results when a document opens and to write them on
      /// normal save and autosave.
      /// </summary>
      private readonly PersistenceController _persistenceController;
      private readonly IActiveDocumentEventAggregator _activeDocumentEventAggregator;

      /// <summary>
      /// Falls der Nutzer vorhandene Ergebnisse mit Produkten geladen hat für die der Nutzer keine Lizenz hat, dann wechselt der Nutzer den Rechenkern um diese Ergebnisse
      /// anzuzeigen. Die Optionen müssen aber beim wechsel auf den aktuellen Rechenkern entfernt werden. Diese können aber erst im AktivesGewerkChanged event entfernt
      /// werden, da zu diesem Zeitpunkt die neuen Optionen schon in das Controller model geladen wurden.
      /// </summary>
      private bool _gewerkBeimAktivierenÜberprüfen;

      /// <summary>
      /// Read on every document open and in every handler; gewerk containers are looked up by it,
      /// and OnAktivesGewerkChangedEvent compares it with == (reference equality on an interface
      /// type), so it should return the same instance each time.
      /// </summary>
      public abstract IGewerk Gewerk { get; }

      /// <summary>
      /// Called once per document with that document's gewerk container; the save, autosave, change
      /// and manufacturer handlers do not keep the returned object but resolve
      /// IBerechnungsControllerExtensions from the same container whenever they fire.
      /// </summary>
      protected abstract IBerechnungsControllerExtensions CreateBerechnungsController(IUnityContainer gewerkUnityContainer);

      /// <summary>
      /// Raised through the CAD document's DocumentInitialized event with the capture controller
      /// built in InitDocument.
      /// </summary>
      protected abstract void OnCadDocumentInitialized(IDwgDocument dwgDocument, INetzwerkErfassungsController erfassungsController, IGewerk gewerk);

      protected HydraulicBootStrapperService(IProjectServices projectServices, IGlobalEventAggregator globalEventAggregator,
         IActiveDocumentEventAggregator activeDocumentEventAggregator, IDockingManager dockingManager, PersistenceController persistenceController, IUnityContainer unityContainer)
      {
         ProjectServices = projectServices;
         GlobalEventAggregator = globalEventAggregator;
         this._activeDocumentEventAggregator = activeDocumentEventAggregator;
         _dockingManager = dockingManager;
         _persistenceController = persistenceController;

         // Open generic registration with a transient lifetime: every resolve of
         // IGewerkSpezifischeFactory<T> yields a new GewerkSpezifischeFactory<T> for that T.
         unityContainer.RegisterType(typeof(IGewerkSpezifischeFactory<>), typeof(GewerkSpezifischeFactory<>), new TransientLifetimeManager());

         RegisterEvents();
      }



      private void RegisterEvents()
      {
         ProjectServices.DocumentOpened += ProjectServicesOnDocumentOpened;

         GlobalEventAggregator.Subscribe<PerspectiveChangedEvent>(OnPerspectiveChanged);
      }

      protected void ProjectServicesOnDocumentOpened(object sender, DocumentEventArgs documentEventArgs)
      {
         // Any document that is not a DwgDocument is ignored.
         if (documentEventArgs.Document is DwgDocument dwgDocument)
         {
            OnDwgDocumentOpened(dwgDocument);
         }
      }

      public virtual void RegisterGlobalServices(IUnityContainer unityContainer)
      {
      }

      private void OnDwgDocumentOpened(DwgDocument dwgDocument)
      {
         // Points the global service locator at this document's container; GetTransformation later
         // resolves the active document through it.
         ServiceLocator.SetUnityContainer(dwgDocument.UnityContainer);

         // The gewerk container must exist and hold this aggregator before InitDocument, which
         // looks both up again.
         dwgDocument.CreateAndRegisterGewerkContainer(Gewerk).RegisterInstance<IGewerkAndDocumentEventAggregator>(new GewerkAndDocumentEventAggregator(this, Gewerk));
         dwgDocument.UnityContainer.RegisterType<IActiveEntitiesBoundingBoxProvider, GewerkEntitiesBoundingBoxProvider>(new ContainerControlledLifetimeManager());

         // Registering only when nothing resolves keeps an existing manager in place; a second
         // registration would replace the mapping, and later resolves would yield a different
         // instance.
         if (dwgDocument.UnityContainer.TryResolveHack<IHerstellerDatenManager>() == null)
         {
            dwgDocument.UnityContainer.RegisterType<IHerstellerDatenManager, HerstellerDatenManager>(new ContainerControlledLifetimeManager());
         }


         InitDocument(dwgDocument);
      }

      /// <summary>
      /// Order matters: the registrations come before the capture controller is resolved, and
      /// persisted data is loaded before the change handlers are attached. Every handler captures
      /// this document, so the close handler detaches them again.
      /// </summary>
      protected virtual void InitDocument(DwgDocument dwgDocument)
      {
         var gewerkUnityContainer = dwgDocument.GetGewerkContainer(Gewerk);
         var gewerkAndDocumentEventAggregator = gewerkUnityContainer.Resolve<IGewerkAndDocumentEventAggregator>();

         gewerkUnityContainer.RegisterType<IMessageCollection, GewerkDocumentMessageCollection>(new ContainerControlledLifetimeManager());

         // A factory delegate is registered instead of a transformation, so the Grundriss or
         // Strangschema choice is made anew on each call.
         gewerkUnityContainer.RegisterInstance<Func<IZeichnungsKoordinatenTransformation>>(GetTransformation);
         gewerkUnityContainer.RegisterType<IRohrnetzErfassungsService, RohrnetzErfassungsService>();

         //Registriert alle regeln
         gewerkUnityContainer.RegisterTypesAssignableFrom<IRohrnetzErfassungsRegel>(new[] { typeof(BauteilErfassungsRegel).Assembly });

         gewerkUnityContainer.RegisterType<IDataBlockTypeMapping, DataBlockTypeMapping>();

         // The override feeds this service's Gewerk into the controller's IGewerk dependency;
         // registering the result as an instance makes later resolves return this same controller.
         var erfassungsController = gewerkUnityContainer.Resolve<NetzwerkErfassungsController>(new DependencyOverride<IGewerk>(Gewerk));
         gewerkUnityContainer.RegisterInstance<INetzwerkErfassungsController>(erfassungsController);

         RegistriereBerechnungsController(dwgDocument, erfassungsController, Gewerk);

         //Document saving
         EventHandler<DocumentEventArgs> documentSaveHandler = (o, args) => DocumentSaveHandler(dwgDocument, erfassungsController, gewerkUnityContainer.Resolve<IBerechnungsControllerExtensions>());

         // Normal save writes into the document's Archive; the autosave handler below writes the
         // same data into AutoSaveArchive instead.
         dwgDocument.Saving += documentSaveHandler;

         //Handler für das Autospeichern
         EventHandler<DrawingSavedEventArgs> saveAsRecoveryFileHandler = (o, args) => SaveAsRecoveryFileHandler(dwgDocument, erfassungsController, gewerkUnityContainer.Resolve<IBerechnungsControllerExtensions>());

         dwgDocument.CadDocument.DrawingSaveAsRecoveryFile += saveAsRecoveryFileHandler;

         // Runs on every open, after the autosave handler is attached, and removes this Gewerk's
         // result files from the autosave archive.
         LöscheErgebnisRecoveryDateien(dwgDocument);

         //Document changed handler
         EventHandler<DrawingObjectEventArgs> cadDocumentChangeHandler = (o, args) => OnCadDocumentChanged(dwgDocument, gewerkUnityContainer.Resolve<IBerechnungsControllerExtensions>(), args);

         // Modifications and erasures share one handler, so both mark the document modified and
         // may request a new capture.
         dwgDocument.CadDocument.ObjectModified += cadDocumentChangeHandler;
         dwgDocument.CadDocument.ObjectErased += cadDocumentChangeHandler;
         // Passes null, unlike OnCadDocumentChanged, which passes the changed layer's GewerkId.
         dwgDocument.CadDocument.GetEntityRepository().BerechnungsrelevanteDatenChanged += (o, args) => gewerkUnityContainer.Resolve<IBerechnungsController>().AnfordernZeichnungsErfassung(null);

         EventHandler cadDocumentDocumentInitialized = (o, args) => OnCadDocumentInitialized(dwgDocument, erfassungsController, Gewerk);

         dwgDocument.CadDocument.DocumentInitialized += cadDocumentDocumentInitialized;

         //Global
         Action<RohrnetzChangedEvent> rohrnetzChangedEventHandler = x => SetDocumentAsModified(dwgDocument);
         // Both network and property changes only set the modified flag; they start no capture or
         // calculation.
         Action<BauteilOderTeilstreckenPropertyChangedEvent> bauteilOderTeilstreckenPropertyChangedHandler = x => SetDocumentAsModified(dwgDocument);

         gewerkAndDocumentEventAggregator.Subscribe(rohrnetzChangedEventHandler);
         gewerkAndDocumentEventAggregator.Subscribe(bauteilOderTeilstreckenPropertyChangedHandler);

         // Manufacturer changes come from the document-wide aggregator, not from the gewerk one.
         var documentEventAggregator = dwgDocument.UnityContainer.Resolve<IDocumentEventAggregator>();
         Action<ManufacturerChangedEvent> manufacturerChangedEventHandler = args => OnManufacturerChanged(args, erfassungsController, gewerkUnityContainer.Resolve<IBerechnungsControllerExtensions>(), Gewerk);
         documentEventAggregator.Subscribe(manufacturerChangedEventHandler);

         //Document Closed
         EventHandler drawingClosedHandler = null;
         // The variable is declared as null first so the lambda can refer to itself and remove its
         // own subscription.
         drawingClosedHandler = (sender, args) =>
         {
            //The handler needs to be removed, because the event of the CadDocument is marked as Global, this
            //leads to a reference to the document.
            dwgDocument.CadDocument.ObjectModified -= cadDocumentChangeHandler;
            dwgDocument.CadDocument.ObjectErased -= cadDocumentChangeHandler;
            dwgDocument.CadDocument.DocumentInitialized -= cadDocumentDocumentInitialized;
            dwgDocument.CadDocument.DrawingSaveAsRecoveryFile -= saveAsRecoveryFileHandler;
            dwgDocument.Saving -= documentSaveHandler;

            gewerkAndDocumentEventAggregator.Unsubscribe(rohrnetzChangedEventHandler);
            gewerkAndDocumentEventAggregator.Unsubscribe(bauteilOderTeilstreckenPropertyChangedHandler);

            documentEventAggregator.Unsubscribe(manufacturerChangedEventHandler);

            dwgDocument.CadDocument.DrawingClosed -= drawingClosedHandler;
         };
         dwgDocument.CadDocument.DrawingClosed += drawingClosedHandler;

         //Ruleregistration
         gewerkUnityContainer.RegisterTypesAssignableFrom<IAnalyseRegel>(new[] { typeof(IAnalyseRegel).Assembly });
      }

      /// <summary>
      /// Resolves the document from whatever container ServiceLocator holds when the delegate runs;
      /// OnDwgDocumentOpened sets it to the most recently opened document. A Grundriss drawing
      /// yields GrundrissKoordinatenTransformation; every other DrawingType yields
      /// StrangschemaKoordinatenTransformation.
      /// </summary>
      private IZeichnungsKoordinatenTransformation GetTransformation()
      {
         var activeDocument = ServiceLocator.Resolve<IDocument>();

         if (activeDocument.UnityContainer.Resolve<IDrawingInfo>().DrawingType == DrawingType.Grundriss)
         {
            return activeDocument.UnityContainer.Resolve<GrundrissKoordinatenTransformation>();
         }

         return activeDocument.UnityContainer.Resolve<StrangschemaKoordinatenTransformation>();
      }

      /// <summary>
      /// Sequence per document: create the controller, load stored inputs and results into both
      /// controllers, start its event listening, check product availability without removing
      /// options, watch for changes of the active Gewerk, then apply the licensed flow path limit.
      /// </summary>
      private void RegistriereBerechnungsController(IDwgDocument dwgDocument, INetzwerkErfassungsController erfassungsController, IGewerk gewerk)
      {
         var gewerkUnityContainer = dwgDocument.GetGewerkContainer(gewerk);
         var berechnungsController = CreateBerechnungsController(gewerkUnityContainer);
         _persistenceController.LadeUndAktiviereGewerkEingabenUndErgebnisse(dwgDocument, erfassungsController, berechnungsController, gewerkUnityContainer.Resolve<ICadEntityDataMerkmaleController>(), gewerk);
         berechnungsController.InitEventListening();
         ValidiereProduktVerfügbarkeit(gewerk, dwgDocument, erfassungsController, berechnungsController, false);
         // The lambda captures this document so the handler checks options in the right gewerk
         // container.
         _activeDocumentEventAggregator.Subscribe<AktivesGewerkChangedEvent>(eventArgs => OnAktivesGewerkChangedEvent(eventArgs, dwgDocument), dwgDocument);
         berechnungsController.SetMaxFlowpathCount(HydralicLicenseInformation.GetMaximalFlowpathCountForGewerk(gewerk));


      }


      /// <summary>
      /// Options are resolved when saving, so the options in the gewerk container at that moment
      /// are written.
      /// </summary>
      private void DocumentSaveHandler(DwgDocument dwgDocument, INetzwerkErfassungsController erfassungsController, IBerechnungsControllerExtensions berechnungsController)
      {
         var options = dwgDocument.GetGewerkContainer(Gewerk).Resolve<IHydraulicOptionen>();
         _persistenceController.SpeichereNetzwerk(dwgDocument, dwgDocument.Archive, erfassungsController, berechnungsController, Gewerk, options);
      }

      private void OnCadDocumentChanged(IDocument dwgDocument, IBerechnungsControllerExtensions berechnungsController, DrawingObjectEventArgs args)
      {
         SetDocumentAsModified(dwgDocument);
         // The document is marked modified for every change, including unknown or non-relevant
         // layers. Only a calculation-relevant logical layer requests a new capture, passing its
         // GewerkId as a string, or null when it has none.
         var logicalLayer = LogicalLayers.Instance.TryGetLogicalLayerByCadLayerId(args.LayerId, default(GewerkId?));
         if (logicalLayer == null || !logicalLayer.Berechnungsrelevant)
         {
            return;
         }

         berechnungsController.AnfordernZeichnungsErfassung(logicalLayer.GewerkId?.ToString());
      }

      protected void OnPerspectiveChanged(PerspectiveChangedEvent obj)
      {
         if (_dockingManager.ActiveDocumentView is TalrovelCadView view)
         {
            // The view is read-only only in these calculation and edit perspectives. Any other
            // perspective makes it writable again. Nothing happens if the active view is not a
            // TalrovelCadView.
            view.ReadOnly = obj.NewPerspektive.Id == "TrinkwasserBerechnenPerspective" || obj.NewPerspektive.Id == "HeizungBerechnenPerspective" || obj.NewPerspektive.Id == "AbwasserBerechnenPerspective" || obj.NewPerspektive.Id == "AlterRechenkernBerechnenPerspective" || obj.NewPerspektive.Id == "EditierenPerspective" || obj.NewPerspektive.Id == "AlterRechenkernEditierenPerspective";
         }
      }

      /// <summary>
      /// Identical to DocumentSaveHandler except for the target archive, so autosave never writes
      /// into the document's main archive.
      /// </summary>
      private void SaveAsRecoveryFileHandler(DwgDocument dwgDocument, INetzwerkErfassungsController erfassungsController, IBerechnungsControllerExtensions berechnungsController)
      {
         var options = dwgDocument.GetGewerkContainer(Gewerk).Resolve<IHydraulicOptionen>();
         _persistenceController.SpeichereNetzwerk(dwgDocument, dwgDocument.AutoSaveArchive, erfassungsController, berechnungsController, Gewerk, options);
      }

      private void LöscheErgebnisRecoveryDateien(DwgDocument dwgDocument)
      {
         var ergebnisSpeichernService = dwgDocument.UnityContainer.Resolve<ErgebnisSpeichernService>();
         ergebnisSpeichernService.LöscheErgebnisDateien(dwgDocument.AutoSaveArchive, Gewerk);
      }


      private void SetDocumentAsModified(IDocument dwgDocument)
      {
         dwgDocument.Modified = true;
      }

      /// <summary>
      /// The sender is cast to IDwgDocument, so any other sender type throws InvalidCastException.
      /// Unlike the check at load, invalid options are removed here.
      /// </summary>
      protected void OnManufacturerChanged(ManufacturerChangedEvent obj, INetzwerkErfassungsController erfassungsController, IBerechnungsControllerExtensions berechnungsController, IGewerk gewerk)
      {
         var doc = (IDwgDocument)obj.Sender;
         ValidiereProduktVerfügbarkeit(gewerk, doc, erfassungsController, berechnungsController, true);
      }

      /// <summary>
      /// Components come from the captured network, restricted to those with a fixed product.
      /// Segments come from the last calculated model, and the list stays empty when there is none.
      /// The options are checked only when this Gewerk is active; otherwise the flag defers that
      /// check to the next activation. The flag is a single field shared by all documents this
      /// service handles.
      /// </summary>
      private void ValidiereProduktVerfügbarkeit(IGewerk gewerk, IDwgDocument dwgDocument,
         INetzwerkErfassungsController erfassungsController, IBerechnungsControllerExtensions berechnungsController, bool removeInvalidOptions)
      {
         var gewerkUnityContainer = dwgDocument.GetGewerkContainer(gewerk);
         var produktVerfügbarkeitValidierungsService = gewerkUnityContainer.Resolve<ProduktVerfügbarkeitValidierungsService>();
         var listeBauteile = new List<IBauteilMitProdukt>();
         var listeTeilstrecken = new List<Teilstrecke>();
         listeBauteile.AddRange(erfassungsController.Netzwerk.Bauteile.OfType<IBauteilMitFixemProdukt>());
         var teilstreckenModell = berechnungsController.TryGetZuletztBerechnetesTeilstreckenModell(true);
         if (teilstreckenModell != null)
         {
            listeTeilstrecken.AddRange(teilstreckenModell.AlleTeilstrecken);
         }
         produktVerfügbarkeitValidierungsService.Validate(listeBauteile, listeTeilstrecken);
         var aktivesGewerkIstGewerk = false;
         if (dwgDocument.UnityContainer.Resolve<IGewerkController>().AktivesGewerk == gewerk)
         {
            aktivesGewerkIstGewerk = true;
         }

         if (aktivesGewerkIstGewerk)
         {
            // The cast throws if the registered default options are not an OptionenModel.
            var optionenHydraulisch = (OptionenModel)gewerkUnityContainer.Resolve<IDefaultHydraulicOptionen>();
            produktVerfügbarkeitValidierungsService.Validate(optionenHydraulisch, removeInvalidOptions);
            _gewerkBeimAktivierenÜberprüfen = false;
         }
         else
         {
            _gewerkBeimAktivierenÜberprüfen = true;
         }
      }

      /// <summary>
      /// Runs the deferred check only when this service's Gewerk becomes active and a check is
      /// pending, then clears the flag so it runs once.
      /// </summary>
      private void OnAktivesGewerkChangedEvent(AktivesGewerkChangedEvent eventArgs, IDwgDocument dwgDocument)
      {
         var gewerk = eventArgs.AktivesGewerk;

         if (gewerk != null && gewerk == Gewerk && _gewerkBeimAktivierenÜberprüfen)
         {
            ÜberprüfeGewerksOptionen(gewerk, dwgDocument);
            _gewerkBeimAktivierenÜberprüfen = false;
         }
      }

      /// <summary>
      /// Resolves fresh options and the validation service from the gewerk container and validates
      /// with removeInvalidOptions false, as at load.
      /// </summary>
      private void ÜberprüfeGewerksOptionen(IGewerk gewerk, IDwgDocument dwgDocument)
      {
         var gewerkUnityContainer = dwgDocument.GetGewerkContainer(gewerk);
         var optionenHydraulisch = (OptionenModel)gewerkUnityContainer.Resolve<IDefaultHydraulicOptionen>();
         var produktVerfügbarkeitValidierungsService = gewerkUnityContainer.Resolve<ProduktVerfügbarkeitValidierungsService>();
         produktVerfügbarkeitValidierungsService.Validate(optionenHydraulisch, false);
      }
   }
}
