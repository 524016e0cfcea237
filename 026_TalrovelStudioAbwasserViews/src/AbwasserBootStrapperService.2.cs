using System;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using Talrovel.Common;
using Talrovel.Common.ProjectData;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.WPF;
using Talrovel.Core.CadApi;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Abwasser.Kernel;
using Talrovel.Core.Hydraulic.Abwasser.Model;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Abwasser.Rohrfolgen;
using Talrovel.Core.Hydraulic.Abwasser.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Contracts.RohrFolgen;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.RohrConfiguration;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.CapturingOptions;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Services.Optionen;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Shared;
using Talrovel.Core.Hydraulic.Shared.Events;
using Talrovel.Core.Hydraulic.Shared.Services.Charts;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Abwasser;
using Talrovel.Core.Hydraulic.UI.Abwasser.ViewModels.Diagramme;
using Talrovel.Core.Hydraulic.UI.Abwasser.ViewModels.Kennlinien;
using Talrovel.Core.Hydraulic.UI.Abwasser.ViewModels.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Abwasser.Views.Dialogs.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Abwasser.Views.Dialogs.Wizards.Options;
using Talrovel.Core.Hydraulic.UI.Common.Contracts;
using Talrovel.Core.IronPersistence.Mapper;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Abwasser.Perspectives;
using Talrovel.Studio.Abwasser.Services;
using Talrovel.Studio.Abwasser.Services.Erfassung;
using Talrovel.Studio.Abwasser.ViewModels;
using Talrovel.Studio.Abwasser.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Abwasser.ViewModels.Selection;
using Talrovel.Studio.Abwasser.Views.Dialoge;
using Talrovel.Studio.Abwasser.Views.PropertyGrids;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.DwgDocumentProvider;
using Talrovel.Studio.EntityModel.Editors;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events.Document;
using Talrovel.Studio.Engine.Resolver;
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
using Talrovel.Studio.UI.WPF.Services.Docking;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.Optionen;
using Talrovel.Studio.Hydraulic.Erfassung.Services;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Diagramme;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.Products;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.Persistence;
using Talrovel.Core.Hydraulic.Abwasser.Services.Validation.ErgebnisValidierung.MaximaleGeodätischeHöhe;

namespace Talrovel.Studio.Abwasser.Views
{
    /// <summary>
    /// Bootstraps the wastewater module: registers global services once and per-drawing services in
    /// each drawing's own container for this module.
    /// </summary>
    public class AbwasserBootStrapperService : HydraulicBootStrapperService
    {
        private readonly IProjectServices _projectServices;
        private readonly IProgressIndicator _progressIndicator;
        private readonly IApplicationFolders _applicationFolders;

        public AbwasserBootStrapperService(IProjectServices projectServices,
            Talrovel.Studio.Engine.Events.IGlobalEventAggregator globalEventAggregator,
            IActiveDocumentEventAggregator documentEventAggregator,
            IDockingManager dockingManager, PersistenceController persistenceController,
            IUnityContainer unityContainer, IProgressIndicator progressIndicator, IApplicationFolders applicationFolders)
            : base(projectServices, globalEventAggregator, documentEventAggregator, dockingManager, persistenceController, unityContainer)
        {
            _projectServices = projectServices;
            _progressIndicator = progressIndicator;
            _applicationFolders = applicationFolders;
        }

        public override IGewerk Gewerk
        {
            get { return AbwasserGewerk.Gewerk; }
        }

        /// <summary>
        /// Registers the options controller and status provider before resolving the calculation
        /// controller, because resolving it may need them.
        /// </summary>
        protected override IBerechnungsControllerExtensions CreateBerechnungsController(IUnityContainer gewerkUnityContainer)
        {
            #region Auslegungsoptionen

            // Auslegungsoptionen werden gewerkübergreifend geteilt. Das DI ist aber
            //  generisch. Daher müssen der generische Kontext aufgelöst werden, 
            //  um den Closed-Generic Typ registrieren zu können
            gewerkUnityContainer
                .RegisterType<IAuslegungsOptionenController<
                    AbwasserCapturingOptions, AbwasserBerechnungsOptions>,
                    StudioAbwasserAuslegungsOptionenController>(
                        new ContainerControlledLifetimeManager());

            // Delegates to whatever IHydraulicOptionen the container resolves at call time, so the
            // status provider and the options share one registration.
            gewerkUnityContainer.RegisterType<IOptionenStatusProvider>(
                      new InjectionFactory(
                      f => { return gewerkUnityContainer.Resolve<IHydraulicOptionen>(); }));
            #endregion

            // The override pins the controller's IGewerk to this module, whatever IGewerk the
            // container would otherwise supply.
            var berechnungsController = gewerkUnityContainer.Resolve<AbwasserBerechnungsController>(
                new DependencyOverride<IGewerk>(Gewerk));

            // The same instance is registered under both interfaces, so callers of either reach
            // one controller.
            gewerkUnityContainer.RegisterInstance<IBerechnungsController>(
                berechnungsController);

            gewerkUnityContainer.RegisterInstance<IBerechnungsControllerExtensions>(
                berechnungsController);

            // Lists the components of the last captured pipe sections when called, not when
            // registered. Distinct removes components shared by several sections; no capture yet
            // gives an empty sequence.
            gewerkUnityContainer.RegisterInstance<GetAlleBauteileFunc>(
                () => berechnungsController.GetZuletztErfassteTeilstrecken().SelectMany(ts => ts.Bauteile).Distinct());
            return berechnungsController;
        }

        protected override void OnCadDocumentInitialized(
            IDwgDocument dwgDocument, INetzwerkErfassungsController erfassungsController,
            IGewerk gewerk)
        {}

        /// <summary>
        /// Runs once for the application. The base registrations come first so the module's
        /// registrations below can override them.
        /// </summary>
        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            base.RegisterGlobalServices(unityContainer);
            
            unityContainer.RegisterType<Talrovel.Studio.Abwasser.ViewModels.Selection.AbwasserSelectionSingleton>(
                new ContainerControlledLifetimeManager());

            // The factory resolves from the global container, and the singleton lifetime means
            // every call returns the same selection instance.
            AktivesSelectionViewModel.GewerkSelectionViewModelFactories[AbwasserGewerk.Gewerk] =
                () => unityContainer.Resolve<AbwasserSelectionSingleton>();

            unityContainer.RegisterTypesAssignableFrom<Studio.Engine.Perspectives.Perspective>(
                        typeof(AbwasserBerechnenPerspective).Assembly);

            unityContainer.RegisterTypesAssignableFrom<ITeilstreckenTypToBauteilIdMapper>(
                typeof(AbwasserTeilstreckenTypToBauteilIdMapper).Assembly);
        }

        /// <summary>
        /// Per-drawing setup. Most services go in the module container of the drawing. Options and
        /// selection view models go in the drawing container, so they are shared within one drawing
        /// and separate between drawings.
        /// </summary>
        protected override void InitDocument(DwgDocument dwgDocument)
        {
            var gewerkContainer = dwgDocument.GetGewerkContainer(Gewerk);

            // Transient: each resolve builds a new provider and finder, so no pipe-sequence state
            // carries over between uses.
            gewerkContainer.RegisterType<IRohrfolgeProvider, AbwasserRohrfolgeProvider>(
                new TransientLifetimeManager());
            gewerkContainer.RegisterType<IRohrfolgeErmittler, RohrfolgeErmittler>(
                new TransientLifetimeManager());
            gewerkContainer.RegisterInstance<ITeilstreckenTypToBauteilIdMapper>(
                new AbwasserTeilstreckenTypToBauteilIdMapper());

            gewerkContainer.RegisterTypesAssignableFrom<Studio.Hydraulic.Erfassung.Contracts.IRohrnetzErfassungsRegel>(
                typeof(AbwasserVerbindungsErfassungsRegel).Assembly);

            gewerkContainer.RegisterType<IIronMapper, AbwasserBauteilMapper>();

            gewerkContainer.RegisterType<ICadEntityDataMerkmaleController, AbwasserCadEntityDataMerkmaleController>(
                        new ContainerControlledLifetimeManager());
            gewerkContainer.RegisterType(typeof(ICadEntityEditor), typeof(AbwasserPropertyGridCadEntityWithYDataEditor),
                typeof(Talrovel.Core.EntityModel.Enities.CadEntity).FullName);

            // Yields null when no project is active. With a project, the cover sheet is loaded
            // again on each call, so the postcode is always the current one.
            gewerkContainer.RegisterInstance<ProjektPostLeitZahlGetter>(
                () => { return _projectServices.ActiveProject?.LadeProjektDeckblatt().Liegenschaft.Postleitzahl; });

            // These registrations come before the base InitDocument, so anything the base resolves
            // already sees the module's implementations.
            gewerkContainer.RegisterType<IAbwasserAuslegungsOptionenController, StudioAbwasserAuslegungsOptionenController>(
               new ContainerControlledLifetimeManager());

            base.InitDocument(dwgDocument);

            gewerkContainer.RegisterType<IAnalyseRuleRepository, AbwasserAnalyseRuleRepository>();

            gewerkContainer.RegisterType<GewerkViewModel, AbwasserGewerkViewModel>();

            dwgDocument.UnityContainer.RegisterType<IHydraulicOptionen, AbwasserOptionen>(
                new ContainerControlledLifetimeManager());

            dwgDocument.UnityContainer.RegisterType<AbwasserCadSelectionViewModel>(
                new ContainerControlledLifetimeManager());

            dwgDocument.UnityContainer.RegisterType<AbwasserTeilstreckenSelectionViewModel>(
                 new ContainerControlledLifetimeManager());

            dwgDocument.UnityContainer.RegisterType<AbwasserErgebnisSelectionViewModel>(
                 new ContainerControlledLifetimeManager());

            dwgDocument.UnityContainer.RegisterType<GewerkUndDokumentSelectionViewModel<AbwasserAuslegungsErgebnis>>(
                  new ContainerControlledLifetimeManager());

            gewerkContainer.RegisterType<IOptionsChangedHandler, OptionsChangedHandler>();

            // Panel view models are gathered from several assemblies under one interface, so the
            // options editor finds panels from all of them.
            gewerkContainer.RegisterTypesAssignableFrom<IHydraulikOptionenEditorPanelViewModel>(
                typeof(IHydraulikOptionenEditorPanelViewModel).Assembly);

            gewerkContainer.RegisterTypesAssignableFrom<IHydraulikOptionenEditorPanelViewModel>(
                typeof(Category).Assembly);

            gewerkContainer.RegisterTypesAssignableFrom<IAbwasserOptionenPanelViewModel>(
                typeof(IAbwasserOptionenPanelViewModel).Assembly);

            gewerkContainer.RegisterTypesAssignableFrom<IValidierungsOptionenPanelViewModel>();

            gewerkContainer.RegisterType<BauteilPropertyEditorViewModel>(
                new ContainerControlledLifetimeManager());

            gewerkContainer.RegisterType<TeilstreckenPropertyEditorViewModel>(
               new ContainerControlledLifetimeManager());

            gewerkContainer.RegisterType<ITeilstreckenEigenschaftenDependencies, ResolvableAbwasserTeilstreckenEigenschaftenDependencies>();

            // Resolved right away and registered as an instance, so every later request gets this
            // one factory and its dependencies are fixed now.
            gewerkContainer.RegisterInstance<IPropertyEditorViewModelFactory>(
                gewerkContainer.Resolve<AbwasserViewModelFactory>());

            gewerkContainer.RegisterType<IKennlinienViewModelFactory, AbwasserKennlinienViewModelFactory>();

            gewerkContainer.RegisterType<IFehlendeOptionenDialog, AbwasserOptionsWizardDialog>();

            gewerkContainer.RegisterType<IOptionenEditorDialog, AbwasserOptionenEditorDialog>();

            // Resolves the options controller on each call. The result is null if the controller
            // does not implement IDefaultValueProvider.
            gewerkContainer.RegisterInstance<Func<Talrovel.Common.Data.IDefaultValueProvider>>(
                () => gewerkContainer.Resolve<IAbwasserAuslegungsOptionenController>() as Talrovel.Common.Data.IDefaultValueProvider);

            gewerkContainer.RegisterType<BauteilMapper, AbwasserBauteilMapper>();

            // Builds the kernel now and again on every manufacturer change.
            RegisterVonOptionenAbhängigeServices(gewerkContainer);
            // Each drawing subscribes its own handler on its own event aggregator.
            dwgDocument.UnityContainer.Resolve<IDocumentEventAggregator>().Subscribe<ManufacturerChangedEvent>((args) => OnManufacturerChanged(args, Gewerk));

            gewerkContainer.RegisterType<IGewerkspezifischerTeilstreckenOptionenEinstellungsDialog, AbwasserTeilstreckenOptionenEinstellungsDialog>();
        }

        /// <summary>
        /// The handler uses the drawing that sent the event, not the active one. The gewerk
        /// argument is ignored; the property is used instead.
        /// </summary>
        protected void OnManufacturerChanged(ManufacturerChangedEvent obj, IGewerk gewerk)
        {
            var gewerkContainer = ((IDwgDocument)obj.Sender).GetGewerkContainer(Gewerk);
            RegisterVonOptionenAbhängigeServices(gewerkContainer);
        }

        /// <summary>
        /// Replaces the kernel instance in the container. Components already holding the previous
        /// kernel keep it, and its event handlers stay attached to it.
        /// </summary>
        private void RegisterVonOptionenAbhängigeServices(IUnityContainer gewerkContainer)
        {
            var rechenkern = new AbwasserRechenkern(gewerkContainer.Resolve<IComponentRepository>(), gewerkContainer.Resolve<IProductData>(), gewerkContainer.Resolve<IProductServices>()
                , new MaximaleGeodätischeHöheErmittlungsService(_applicationFolders.ProgramData));
            gewerkContainer.RegisterInstance<Talrovel.Core.Hydraulic.Services.Auslegung.IAuslegungsService<AbwasserCapturingOptions, AbwasserBerechnungsOptions>>(rechenkern);
            // Progress goes to the global indicator. Messages and captured sections go to the
            // handlers below.
            rechenkern.Progress += _progressIndicator.DefaultProgressEventHandler;
            rechenkern.PublishMessage += AbwasserRechenkern_PublishMessage;
            rechenkern.CreateTeilstrecke += AbwasserRechenkern_CreateTeilstrecke;

            // Resolved fresh on every call, so after a manufacturer change a new update controller
            // replaces the earlier instance.
            var propertyGridUpdateController = gewerkContainer.Resolve<PropertyGridUpdateController>();
            gewerkContainer.RegisterInstance<IPropertyGridUpdateController>(propertyGridUpdateController);

            gewerkContainer.RegisterType<IBauteilEditorViewModelDependencies, ResolvableAbwasserBauteilEigenschaftenDependencies>();
            gewerkContainer.RegisterType<IKennlinienDependencies, ResolvableAbwasserKennlinienDependencies>();
            gewerkContainer.RegisterType<INennweitenVerteilungDependencies, AbwasserNennweitenVerteilungDependencies>();
        }

        /// <summary>
        /// Resolves through the service locator when the event fires, so the feature controller
        /// depends on the locator's scope at that moment, not on this drawing's container.
        /// </summary>
        private void AbwasserRechenkern_CreateTeilstrecke(object sender, CreateTeilstreckeEvent e)
        {
            ServiceLocator.Resolve<ICadEntityDataMerkmaleController>().ÜbernehmeErfassteTeilstreckenMerkmale(e.Teilstrecke);
        }

        /// <summary>
        /// Kernel messages are added to the message collection the locator resolves at that moment.
        /// </summary>
        private void AbwasserRechenkern_PublishMessage(object sender, MessageEvent e)
        {
            ServiceLocator.Resolve<IMessageCollection>().Add(e.Message);
        }
    }

    /// <summary>
    /// Only passes the material repository through to the base type, so the container can construct
    /// it for IKennlinienDependencies.
    /// </summary>
    class ResolvableAbwasserKennlinienDependencies : AbwasserKennlinienDependencies
    {
        public ResolvableAbwasserKennlinienDependencies(IMaterialRepository materialRepository) : base(materialRepository)
        { }
    }
}
