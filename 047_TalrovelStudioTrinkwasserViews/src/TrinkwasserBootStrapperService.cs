/*
 * Sets up the drinking-water (Trinkwasser) trade inside the studio application by filling Unity
 * containers with its services, view models, dialogs and calculation kernel. At startup,
 * RegisterGlobalServices fills the application-wide container. For each drawing, InitDocument
 * fills that drawing's trade container and its document container, with some registrations placed
 * before and some after the base class's own document setup. The options-dependent services,
 * mainly the calculation kernel and its event handlers, are registered once during document setup.
 * They are registered again whenever the document raises a manufacturer-changed event. Kernel
 * events are routed to the message box, the message list and the CAD feature controller, which are
 * resolved through the service locator when each event fires.
 */
using System;
using System.IO;

using Talrovel.Common.Data;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.Hydraulic.Contracts.RohrFolgen;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.Auslegung;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Services.Optionen;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Shared.Events;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Persistence;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options;
using Talrovel.Core.Hydraulic.Trinkwasser.Kernel;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Rohrfolgen;
using Talrovel.Core.Hydraulic.UI.Common.Contracts;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Diagramme;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.Optionen;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Fluid.Views.Dialogs;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.Dialoge.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.Kennlinien;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.Views.Dialoge.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.Views.Dialoge.Wizards.Options;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.IronPersistence.Mapper;
using Talrovel.Core.Produktdaten.Services.Contracts;
using Talrovel.Core.Produktdaten.Services.NormVolumenströme;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.DwgDocumentProvider;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Events.Document;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.EntityModel.Editors;
using Talrovel.Studio.Hydraulic.Common;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Teilstrecken;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.Services;
using Talrovel.Studio.Hydraulic.Views.Services;
using Talrovel.Studio.Services;
using Talrovel.Studio.Trinkwasser.Services;
using Talrovel.Studio.Trinkwasser.Services.Erfassung;
using Talrovel.Studio.Trinkwasser.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Trinkwasser.ViewModels.Selection;
using Talrovel.Studio.Trinkwasser.ViewModels.Services;
using Talrovel.Studio.Trinkwasser.Views.PropertyGrids;
using Talrovel.Studio.UI.WPF.Services.Docking;

using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Trinkwasser.Views
{
    /// <summary>
    /// Drinking-water specialisation of the hydraulic bootstrapper; the base class calls the
    /// overridden members to add trade-specific registrations and to build the calculation
    /// controller.
    /// </summary>
    public class TrinkwasserBootStrapperService : HydraulicBootStrapperService
    {
        /// <summary>
        /// Supplies the default progress handler that is attached to every calculation kernel
        /// configured by this service.
        /// </summary>
        private readonly IProgressIndicator _progressIndicator;
        /// <summary>
        /// Gives the ProgramData folder from which the standard flow-rate XML file is loaded.
        /// </summary>
        private readonly IApplicationFolders _applicationFolders;

        /// <summary>
        /// Stores the two extra dependencies and passes the rest unchanged to the base
        /// bootstrapper.
        /// </summary>
        public TrinkwasserBootStrapperService(
            IProjectServices projectServices,
            IGlobalEventAggregator globalEventAggregator,
            IActiveDocumentEventAggregator documentEventAggregator,
            IDockingManager dockingManager,
            PersistenceController persistenceController,
            IUnityContainer unityContainer,
            IProgressIndicator progressIndicator,
            IApplicationFolders applicationFolders
            )
            : base(projectServices, globalEventAggregator, documentEventAggregator, dockingManager, persistenceController, unityContainer)
        {
            _progressIndicator = progressIndicator;
            _applicationFolders = applicationFolders;
        }

        /// <summary>
        /// Returns the static drinking-water trade object; this is the key used to look up each
        /// drawing's trade container and to register the global selection factory.
        /// </summary>
        public override IGewerk Gewerk
        {
            get { return Core.Hydraulic.Trinkwasser.Contracts.TrinkwasserGewerk.Gewerk; }
        }

        /// <summary>
        /// Runs the base global registrations first, then adds the drinking-water services that are
        /// shared by all documents.
        /// </summary>
        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            base.RegisterGlobalServices(unityContainer);

            // Registers every Perspective subtype found in the assembly that holds the
            // drinking-water calculation perspective, so all of them become resolvable.
            unityContainer.RegisterTypesAssignableFrom<Studio.Engine.Perspectives.Perspective>(
                typeof(Studio.Trinkwasser.Perspectives.TrinkwasserBerechnenPerspective).Assembly);


            unityContainer.RegisterType
                <TrinkwasserSelectionSingleton>(new ContainerControlledLifetimeManager(), new InjectionMember[] { });
            // The selection factory table is keyed by trade; the lambda resolves the
            // container-controlled singleton, so every call returns the same selection object.
            AktivesSelectionViewModel.GewerkSelectionViewModelFactories[TrinkwasserGewerk.Gewerk] = () => unityContainer.Resolve<TrinkwasserSelectionSingleton>();

            unityContainer.RegisterType<IPropertyEditorViewController, PropertyEditorViewController>();

            unityContainer.RegisterTypesAssignableFrom<ITeilstreckenTypToBauteilIdMapper>(
                typeof(TrinkwasserTeilstreckenTypToBauteilIdMapper).Assembly);

            // The file name is fixed, so the repository always reads ProgramData plus
            // NormVolumenströme.xml; a single repository instance is shared by every consumer of
            // the global container.
            var normVolumenstrompath = Path.Combine(_applicationFolders.ProgramData, "NormVolumenströme.xml");
            var normVolumenstromRepository = new NormVolumenstromRepository(normVolumenstrompath);
            unityContainer.RegisterInstance<INormVolumenstromRepository>(normVolumenstromRepository);
        }

        /// <summary>
        /// Configures one drawing: the trade container receives the pipe-sequence, capture, mapper
        /// and editor services. Then the base setup runs, followed by the calculation core
        /// services, view models, dialogs and options-dependent services. Finally a subscription
        /// re-registers the kernel when the manufacturer changes.
        /// </summary>
        protected override void InitDocument(DwgDocument dwgDocument)
        {
            var gewerkContainer = dwgDocument.GetGewerkContainer(Gewerk);

            // Transient lifetimes mean each resolve builds a new provider and a new resolver,
            // while the mapper on the next lines is one shared instance for this drawing.
            gewerkContainer.RegisterType<IRohrfolgeProvider, TrinkwasserRohrfolgeProvider>(new TransientLifetimeManager(), new InjectionMember[] { });
            gewerkContainer.RegisterType<IRohrfolgeErmittler, RohrfolgeErmittler>(new TransientLifetimeManager(), new InjectionMember[] { });
            gewerkContainer.RegisterInstance<ITeilstreckenTypToBauteilIdMapper>(new TrinkwasserTeilstreckenTypToBauteilIdMapper());

            // Every network capture rule in the assembly that holds the connection capture rule is
            // registered in this drawing's trade container.
            gewerkContainer.RegisterTypesAssignableFrom<IRohrnetzErfassungsRegel>(
                typeof(TrinkwasserVerbindungsErfassungsRegel).Assembly);

            gewerkContainer.RegisterType<IIronMapper, TrinkwasserBauteilMapper>();

            gewerkContainer.RegisterType<ICadEntityDataMerkmaleController, TrinkwasserCadEntityDataMerkmaleController>(new ContainerControlledLifetimeManager());

            // This is a named registration whose name is the full type name of CadEntity, so only
            // lookups made with that name get this property-grid editor.
            gewerkContainer.RegisterType(typeof(ICadEntityEditor), typeof(TrinkwasserPropertyGridCadEntityWithYDataEditor),
                typeof(CadEntity).FullName);

            // Everything registered above is already in the trade container when the base document
            // setup runs; everything below is added after it.
            base.InitDocument(dwgDocument);

            // The path is computed once here, so the lambda passed on the next call always yields
            // the folder derived from the file name at initialisation time.
            var folderPath = GetLoggingFolderPath(dwgDocument);

            TrinkwasserCoreBootStrapperService.RegisterGewerkServices(gewerkContainer, () => folderPath);

            gewerkContainer.RegisterType<IAnalyseRuleRepository, TrinkwasserAnalyseRuleRepository>();

            gewerkContainer.RegisterType<GewerkViewModel, TrinkwasserGewerkViewModel>();

            gewerkContainer.RegisterType<IOptionsChangedHandler, OptionsChangedHandler>();

            // These registrations go into the document's own container rather than the trade
            // container, and each type is a single instance for that document.
            dwgDocument.UnityContainer.RegisterType<ITrinkwasserAuslegungsOptionenController, StudioTrinkwasserAuslegungsOptionenController>(new ContainerControlledLifetimeManager(), new InjectionMember[] { });
            dwgDocument.UnityContainer.RegisterType
                <TrinkwasserCadSelectionViewModel>(new ContainerControlledLifetimeManager(), new InjectionMember[] { });

            dwgDocument.UnityContainer.RegisterType
                <TrinkwasserTeilstreckenSelectionViewModel>(new ContainerControlledLifetimeManager(), new InjectionMember[] { });

            dwgDocument.UnityContainer.RegisterType
                <TrinkwasserErgebnisSelectionViewModel>(new ContainerControlledLifetimeManager(), new InjectionMember[] { });

            dwgDocument.UnityContainer.RegisterType<GewerkSelectionSingleton<TrinkwasserAuslegungsErgebnis>>
                (new ContainerControlledLifetimeManager());

            dwgDocument.UnityContainer.RegisterType<GewerkUndDokumentSelectionViewModel<TrinkwasserAuslegungsErgebnis>>
                (new ContainerControlledLifetimeManager());

            // Panel view models are collected from two assemblies for each panel interface, so the
            // editors see the common panels plus the drinking-water specific ones.
            gewerkContainer.RegisterTypesAssignableFrom<IHydraulikOptionenEditorPanelViewModel>(typeof(IHydraulikOptionenEditorPanelViewModel).Assembly);
            gewerkContainer.RegisterTypesAssignableFrom<IHydraulikOptionenEditorPanelViewModel>(typeof(Category).Assembly);
            gewerkContainer.RegisterTypesAssignableFrom<ITrinkwasserOptionenPanelViewModel>(typeof(ITrinkwasserOptionenPanelViewModel).Assembly);
            gewerkContainer.RegisterTypesAssignableFrom<ITrinkwasserOptionenPanelViewModel>(typeof(NutzungsartenEditorOptionenPanelViewModel).Assembly);

            gewerkContainer.RegisterType<BauteilPropertyEditorViewModel>(
                new ContainerControlledLifetimeManager());

            gewerkContainer.RegisterType<TeilstreckenPropertyEditorViewModel>(
                new ContainerControlledLifetimeManager());

            gewerkContainer.RegisterType<ITeilstreckenEigenschaftenDependencies,
                ResolvableTrinkwasserTeilstreckenEigenschaftenDependencies>();

            // The factory is resolved immediately and registered as an instance, so every later
            // request gets this one object instead of a new one.
            gewerkContainer.RegisterInstance<IPropertyEditorViewModelFactory>(gewerkContainer.Resolve<TrinkwasserViewModelFactory>());

            //Kennlinien
            gewerkContainer.RegisterType<IKennlinienViewModelFactory, TrinkwasserKennlinienViewModelFactory>();

            //Dialog
            gewerkContainer.RegisterType<IFehlendeOptionenDialog, TrinkwasserOptionsWizardDialog>();

            //Generischer Optionen Editor
            gewerkContainer.RegisterType<IOptionenEditorDialog, TrinkwasserOptionenEditorDialog>();

            // The delegate resolves the options controller only when it is invoked; the as-cast
            // yields null if that controller does not implement IDefaultValueProvider.
            gewerkContainer.RegisterInstance(new Func<IDefaultValueProvider>(() => gewerkContainer.Resolve<ITrinkwasserAuslegungsOptionenController>() as IDefaultValueProvider));

            gewerkContainer.RegisterType<BauteilMapper, TrinkwasserBauteilMapper>();
            // Registers a delegate that resolves the dimensioning options from this container on
            // each call, so consumers can fetch the current options later rather than only at
            // construction.
            gewerkContainer.RegisterInstance(new Func<TrinkwasserDimensionierungsOptionen>(() => gewerkContainer.Resolve<TrinkwasserDimensionierungsOptionen>()));

            // First registration of the options-dependent services; the manufacturer subscription
            // below repeats it for later changes.
            RegisterVonOptionenAbhängigeServices(gewerkContainer);

            // The handler ignores the event arguments beyond passing them on and always uses this
            // service's trade when it refreshes the kernel registrations.
            dwgDocument.UnityContainer.
                Resolve<IDocumentEventAggregator>()
                .Subscribe<ManufacturerChangedEvent>(args => OnManufacturerChanged(args, Gewerk));
        }

        /// <summary>
        /// Finds the trade container of the document that raised the event, using the Gewerk
        /// property, and rebuilds the options-dependent registrations in it.
        /// </summary>
        protected void OnManufacturerChanged(ManufacturerChangedEvent obj, IGewerk gewerk)
        {
            var container = ((IDwgDocument)obj.Sender).GetGewerkContainer(Gewerk);
            RegisterVonOptionenAbhängigeServices(container);
        }

        /// <summary>
        /// Resolves the calculation kernel, points its logging at the document's folder and
        /// registers it as the design service. It then wires its progress, message,
        /// section-creation and message-box events to this service. It also registers the
        /// dependency classes used by editors, characteristic curves and nominal-size distribution.
        /// </summary>
        private void RegisterVonOptionenAbhängigeServices(IUnityContainer gewerkContainer)
        {
            var rechenkern = gewerkContainer.Resolve<TrinkwasserRechenkern>();
            var document = gewerkContainer.Resolve<IDocument>();

            // The logging path is recomputed from the current document each time this method runs.
            rechenkern.LoggingFolderPath = GetLoggingFolderPath(document);

            // Registering the resolved kernel as an instance makes later requests for the design
            // service return exactly this kernel.
            gewerkContainer.RegisterInstance<IAuslegungsService<TrinkwasserErfassungOptions, ImTrinkwasserOptionen>>(rechenkern);

            rechenkern.Progress += _progressIndicator.DefaultProgressEventHandler;
            rechenkern.PublishMessage += rechenkern_PublishMessage;
            rechenkern.CreateTeilstrecke += rechenkern_CreateTeilstrecke;
            rechenkern.MessageBox += rechenkern_MessageBox;

            // The factory resolves the CAD accentuation service only when a visualizer is created,
            // not now.
            rechenkern.RegisterBacktrackingVisualizerFactory(
                () => new BacktrackingVisualizer(
                    gewerkContainer.Resolve<ICadAccentuationService>()));

            // Resolving the concrete controller and registering it under its interface ties the
            // interface to this one object.
            var propertyGridUpdateController = gewerkContainer.Resolve<PropertyGridUpdateController>();
            gewerkContainer.RegisterInstance<IPropertyGridUpdateController>(propertyGridUpdateController);

            gewerkContainer.RegisterType<IGewerkspezifischerTeilstreckenOptionenEinstellungsDialog,
                FluidTeilstreckenOptionenEinstellungsDialog>();

            gewerkContainer.RegisterType<IBauteilEditorViewModelDependencies,
                ResolvableTrinkwasserBauteilEigenschaftenDependencies>();

            gewerkContainer.RegisterType<IKennlinienDependencies,
                ResolvableTrinkwasserKennlinienDependencies>();

            gewerkContainer.RegisterType<INennweitenVerteilungDependencies,
                ResolveableTrinkwasserNennweitenVerteilungDependencies>();
        }

        /// <summary>
        /// Example: a document at D:\Plaene\Haus.dwg gives D:\Plaene\LogFiles; a bare file name
        /// with no directory gives just LogFiles.
        /// </summary>
        private string GetLoggingFolderPath(IDocument document)
        {
            return Path.Combine(Path.GetDirectoryName(document.FileName), "LogFiles");
        }

        /// <summary>
        /// Writes the user's choice back into the event argument so the kernel that raised it can
        /// read the result after the event returns; the icon is always Question and the default
        /// result is OK.
        /// </summary>
        private void rechenkern_MessageBox(object sender, MessageBoxEvent e)
        {
            var messageBox = ServiceLocator.Resolve<IMessageBox>();
            e.MessageBoxResult = messageBox.Show(e.Message, e.Title, e.Buttons, StudioMessageBoxImage.Question, StudioMessageBoxResult.OK);
        }

        /// <summary>
        /// Hands the new pipe section to the CAD feature controller so that the captured features
        /// are copied onto it; the controller comes from the service locator, not from the trade
        /// container.
        /// </summary>
        private void rechenkern_CreateTeilstrecke(object sender, CreateTeilstreckeEvent e)
        {
            var erfassungsController = ServiceLocator.Resolve<ICadEntityDataMerkmaleController>();
            erfassungsController.ÜbernehmeErfassteTeilstreckenMerkmale(e.Teilstrecke);
        }

        /// <summary>
        /// Appends each kernel message to the message collection resolved from the service locator
        /// at the moment the event fires.
        /// </summary>
        private void rechenkern_PublishMessage(object sender, MessageEvent e)
        {
            var messageCollection = ServiceLocator.Resolve<IMessageCollection>();
            messageCollection.Add(e.Message);
        }

        /// <summary>
        /// Registers the options controller and the status provider, builds the calculation
        /// controller with this trade injected, and exposes it under both controller interfaces.
        /// </summary>
        protected override IBerechnungsControllerExtensions CreateBerechnungsController(IUnityContainer gewerkUnityContainer)
        {
            gewerkUnityContainer.RegisterType
                <IAuslegungsOptionenController<TrinkwasserErfassungOptions, ImTrinkwasserOptionen>, StudioTrinkwasserAuslegungsOptionenController>(new ContainerControlledLifetimeManager(),
                new InjectionMember[] { });

            // The injection factory maps the status provider request to whatever
            // IHydraulicOptionen resolves to, each time it is requested.
            gewerkUnityContainer.RegisterType<IOptionenStatusProvider>(new InjectionFactory(
    f => gewerkUnityContainer.Resolve<IHydraulicOptionen>()));

            // The override forces the constructor's IGewerk parameter to this service's trade,
            // regardless of any IGewerk registration in the container.
            var berechnungsController = gewerkUnityContainer.Resolve<TrinkwasserBerechnungsController>(
                new DependencyOverride<IGewerk>(Gewerk));

            // Both interfaces are registered with the same instance, so both resolve to the one
            // controller that is returned.
            gewerkUnityContainer.RegisterInstance<IBerechnungsController>(berechnungsController);
            gewerkUnityContainer.RegisterInstance<IBerechnungsControllerExtensions>(berechnungsController);

            return berechnungsController;
        }

        /// <summary>
        /// Resolves the usage-type deletion handler once the CAD document is ready and registers
        /// that object, so later resolves in this trade container return the same handler.
        /// </summary>
        protected override void OnCadDocumentInitialized(
            IDwgDocument dwgDocument,
            INetzwerkErfassungsController erfassungsController,
            IGewerk gewerk)
        {
            var container = dwgDocument.GetGewerkContainer(Gewerk);
            var nutzungsartDeleting = container.Resolve<NutzungsartDeletingHandler>();
            container.RegisterInstance<NutzungsartDeletingHandler>(nutzungsartDeleting);
        }
    }
}
