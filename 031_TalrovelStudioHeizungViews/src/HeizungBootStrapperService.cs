/*
 * Wires the heating Gewerk into the studio's Unity dependency injection: RegisterGlobalServices
 * makes the one-time global registrations, while InitDocument fills each drawing's Gewerk
 * container and document container with heating-specific providers, mappers, view models, dialogs
 * and options. CreateBerechnungsController builds the heating calculation controller and exposes
 * it under two interfaces. Services whose setup depends on the options, chiefly the
 * HeizungsRechenkern, are registered by RegisterVonOptionenAbhängigeServices during InitDocument
 * and again whenever the document raises a ManufacturerChangedEvent. Kernel progress, messages and
 * newly created Teilstrecken are routed to the progress indicator, the message collection and the
 * CAD feature controller.
 */
using Talrovel.Common.Services.Contracts;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework.Contracts;
using Talrovel.Core.Hydraulic.Contracts.RohrFolgen;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Persistence;
using Talrovel.Core.Hydraulic.Heizung.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Heizung.Kernel;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.Heizung.Rohrfolgen;
using Talrovel.Core.Hydraulic.Heizung.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.Auslegung;
using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Services.Optionen;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Shared.Events;
using Talrovel.Core.Hydraulic.UI.Common.Contracts;
using Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.Optionen;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Diagramme;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien;
using Talrovel.Core.Hydraulic.UI.Fluid.Views.Dialogs;
using Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.Diagramme;
using Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.Kennlinien;
using Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Heizung.Views;
using Talrovel.Core.Hydraulic.UI.Heizung.Views.Dialoge.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Heizung.Views.Dialoge.Wizards.Options;
using Talrovel.Core.IronPersistence.Mapper;
using Talrovel.Core.Material.Contracts;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.DwgDocumentProvider;
using Talrovel.Studio.EntityModel.Editors;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Events.Document;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Heizung.Perspectives;
using Talrovel.Studio.Heizung.Services;
using Talrovel.Studio.Heizung.ViewModels;
using Talrovel.Studio.Heizung.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Heizung.ViewModels.Selection;
using Talrovel.Studio.Heizung.Views.PropertyGrids;
using Talrovel.Studio.Hydraulic.Common;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Hydraulic.ViewModels;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Teilstrecken;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.Services;
using Talrovel.Studio.Hydraulic.Views.Services;
using Talrovel.Studio.Services;
using Talrovel.Studio.UI.WPF.Services.Docking;
using Microsoft.Practices.Unity;
using System;
using System.Reflection;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;

namespace Talrovel.Studio.Heizung.Views
{
	/// <summary>
	/// Extends HydraulicBootStrapperService with the heating Gewerk's registrations; the injected
	/// progress indicator is the only state it adds.
	/// </summary>
	public class HeizungBootStrapperService : HydraulicBootStrapperService
	{
		/// <summary>
		/// Receives progress events from each HeizungsRechenkern hooked up by
		/// RegisterVonOptionenAbhängigeServices, including the ones set up again after a
		/// manufacturer change.
		/// </summary>
		private readonly IProgressIndicator _progressIndicator;

		public HeizungBootStrapperService(IProjectServices projectServices, IGlobalEventAggregator globalEventAggregator,
			IActiveDocumentEventAggregator documentEventAggregator, IDockingManager dockingManager,
			PersistenceController persistenceController, IUnityContainer unityContainer, IProgressIndicator progressIndicator)
			: base(projectServices, globalEventAggregator, documentEventAggregator, dockingManager, persistenceController, unityContainer)
		{
			_progressIndicator = progressIndicator;
		}

		/// <summary>
		/// Every container lookup and the controller's IGewerk override in this class use this
		/// value, so this service only configures the heating Gewerk.
		/// </summary>
		public override IGewerk Gewerk
		{
			get { return HeizungsGewerk.Gewerk; }
		}

		public override void RegisterGlobalServices(IUnityContainer unityContainer)
		{
			base.RegisterGlobalServices(unityContainer);
			// Container-controlled lifetime makes the container hand out a single
			// HeizungsSelectionSingleton, and the factory below relies on that to return the same
			// object on each call.
			unityContainer.RegisterType<HeizungsSelectionSingleton>(new ContainerControlledLifetimeManager());

			// The factory itself is stored, not its result, so the singleton is created only when
			// the factory is first invoked.
			AktivesSelectionViewModel.GewerkSelectionViewModelFactories[HeizungsGewerk.Gewerk] =
				() => unityContainer.Resolve<HeizungsSelectionSingleton>();

			unityContainer.RegisterTypesAssignableFrom<Perspective>(
				new Assembly[] { typeof(HeizungBerechnenPerspective).Assembly });

			unityContainer.RegisterTypesAssignableFrom<ITeilstreckenTypToBauteilIdMapper>(
				new Assembly[] { typeof(HeizungsTeilstreckenTypToBauteilIdMapper).Assembly });
		}

		protected override IBerechnungsControllerExtensions CreateBerechnungsController(IUnityContainer gewerkUnityContainer)
		{
			//neu registrieren, um eine überschriebene optionswelt zu verwenden.
			gewerkUnityContainer.RegisterType<IAuslegungsOptionenController<HeizungCapturingOptions, HeizungBerechnungsOptions>,
				StudioHeizungsAuslegungsOptionenController>(new ContainerControlledLifetimeManager());
			// The InjectionFactory defers the lookup until IOptionenStatusProvider is resolved and
			// then returns whatever the container gives for IHydraulicOptionen, so both interfaces
			// share one object whenever that registration is a singleton.
			gewerkUnityContainer.RegisterType<IOptionenStatusProvider>(
				new InjectionFactory(f => gewerkUnityContainer.Resolve<IHydraulicOptionen>()));

			// DependencyOverride fills any IGewerk constructor parameter with this service's
			// Gewerk, whatever IGewerk the container would otherwise supply.
			var controller = gewerkUnityContainer.Resolve<HeizungsBerechnungsController>(new DependencyOverride<IGewerk>(Gewerk));
			// The same controller instance is registered under both interfaces, so code resolving
			// either one reaches the object returned here.
			gewerkUnityContainer.RegisterInstance<IBerechnungsController>(controller);
			gewerkUnityContainer.RegisterInstance<IBerechnungsControllerExtensions>(controller);
			return controller;
		}

		/// <summary>
		/// Does nothing for heating; the per-document setup of this Gewerk lives in InitDocument.
		/// </summary>
		protected override void OnCadDocumentInitialized(IDwgDocument dwgDocument, INetzwerkErfassungsController erfassungsController, IGewerk gewerk)
		{
		}

		protected override void InitDocument(DwgDocument dwgDocument)
		{
			// Gewerk-scoped registrations go into this container, while IHydraulicOptionen and the
			// selection view models further down go into the document's own UnityContainer.
			var gewerkContainer = dwgDocument.GetGewerkContainer(Gewerk);

			// Transient lifetime gives each resolve a fresh HeizungsRohrfolgeProvider and a fresh
			// RohrfolgeErmittler.
			gewerkContainer.RegisterType<IRohrfolgeProvider, HeizungsRohrfolgeProvider>(new TransientLifetimeManager());
			gewerkContainer.RegisterType<IRohrfolgeErmittler, RohrfolgeErmittler>(new TransientLifetimeManager());

			gewerkContainer.RegisterInstance<ITeilstreckenTypToBauteilIdMapper>(new HeizungsTeilstreckenTypToBauteilIdMapper());

			gewerkContainer.RegisterTypesAssignableFrom<IRohrnetzErfassungsRegel>(typeof(EinkammerVerteilerErfassungsRegel).Assembly);

			gewerkContainer.RegisterType<IIronMapper, HeizungBauteilMapper>();

			gewerkContainer.RegisterType<ICadEntityDataMerkmaleController, HeizungsCadEntityDataMerkmaleController>(
				new ContainerControlledLifetimeManager());
			// The editor is registered under CadEntity's full type name, so it is returned only
			// when ICadEntityEditor is resolved with that name.
			gewerkContainer.RegisterType(typeof(ICadEntityEditor), typeof(HeizungPropertyGridCadEntityWithYDataEditor),
				typeof(CadEntity).FullName);

			// The registrations above are in place before base.InitDocument runs; those below are
			// added after it returns, so where the base registers the same type, the later
			// registration here replaces it.
			base.InitDocument(dwgDocument);

			gewerkContainer.RegisterType<IAnalyseRuleRepository, HeizungsAnalyseRuleRepository>();
			gewerkContainer.RegisterType<IHeizungsAuslegungsOptionenController, StudioHeizungsAuslegungsOptionenController>(
				new ContainerControlledLifetimeManager());

			gewerkContainer.RegisterType<GewerkViewModel, HeizungsGewerkViewModel>();

			// Container-controlled lifetime in the document container gives one instance of each
			// of these types per document container.
			dwgDocument.UnityContainer.RegisterType<IHydraulicOptionen, HeizungsOptionen>(new ContainerControlledLifetimeManager());
			dwgDocument.UnityContainer.RegisterType<HeizungsCadSelectionViewModel>(new ContainerControlledLifetimeManager());
			dwgDocument.UnityContainer.RegisterType<HeizungsTeilstreckenSelectionViewModel>(new ContainerControlledLifetimeManager());
			dwgDocument.UnityContainer.RegisterType<HeizungsErgebnisSelectionViewModel>(new ContainerControlledLifetimeManager());
			dwgDocument.UnityContainer.RegisterType<GewerkUndDokumentSelectionViewModel<HeizungsAuslegungsErgebnis>>(new ContainerControlledLifetimeManager());

			gewerkContainer.RegisterType<IOptionsChangedHandler, OptionsChangedHandler>();

			gewerkContainer.RegisterTypesAssignableFrom<IHydraulikOptionenEditorPanelViewModel>(
				new[] {
						  typeof(IHydraulikOptionenEditorPanelViewModel).Assembly
					  });
			gewerkContainer.RegisterTypesAssignableFrom<IHydraulikOptionenEditorPanelViewModel>(
				 new[] { typeof(Category).Assembly });
			gewerkContainer.RegisterTypesAssignableFrom<IHeizungsOptionenPanelViewModel>(
				typeof(IHeizungsOptionenPanelViewModel).Assembly);
			gewerkContainer.RegisterTypesAssignableFrom<IValidierungsOptionenPanelViewModel>();

			gewerkContainer.RegisterType<BauteilPropertyEditorViewModel>(new ContainerControlledLifetimeManager());
			gewerkContainer.RegisterType<TeilstreckenPropertyEditorViewModel>(new ContainerControlledLifetimeManager());
			gewerkContainer.RegisterType<ITeilstreckenEigenschaftenDependencies, ResolvableHeizungsTeilstreckenEigenschaftenDependencies>();

			// HeizungsViewModelFactory is resolved once, here, and registered as an instance, so
			// every IPropertyEditorViewModelFactory request returns this object, built from the
			// registrations made up to this point.
			gewerkContainer.RegisterInstance<IPropertyEditorViewModelFactory>(gewerkContainer.Resolve<HeizungsViewModelFactory>());
			gewerkContainer.RegisterType<IKennlinienViewModelFactory, HeizungsKennlinienViewModelFactory>();

			gewerkContainer.RegisterType<IFehlendeOptionenDialog, HeatingOptionsWizardDialog>();
			gewerkContainer.RegisterType<IOptionenEditorDialog, HeizungsOptionenEditorDialog>();

			gewerkContainer.RegisterType<BauteilMapper, HeizungBauteilMapper>();

			// Resolves the kernel and the property-grid controller now that the registrations
			// above exist; the subscription below repeats this whenever the manufacturer changes.
			RegisterVonOptionenAbhängigeServices(gewerkContainer);
			var doctumentEventAggregator = dwgDocument.UnityContainer.Resolve<IDocumentEventAggregator>();
			// The lambda passes this service's Gewerk, and the handler finds the affected document
			// through the event's Sender.
			doctumentEventAggregator.Subscribe<ManufacturerChangedEvent>(args => OnManufacturerChanged(args, Gewerk));
			gewerkContainer.RegisterType<IGewerkspezifischerTeilstreckenOptionenEinstellungsDialog, FluidTeilstreckenOptionenEinstellungsDialog>();
		}

		protected void OnManufacturerChanged(ManufacturerChangedEvent obj, IGewerk gewerk)
		{
			// Sender must be an IDwgDocument, otherwise the cast throws InvalidCastException.
			var useContainer = ((IDwgDocument)obj.Sender).GetGewerkContainer(Gewerk);
			RegisterVonOptionenAbhängigeServices(useContainer);
		}

		/// <summary>
		/// Services, die die Hydraulik-Optionen verwenden und deren Konfiguration
		/// abhängig von den Optionen ist.
		/// </summary>
		private void RegisterVonOptionenAbhängigeServices(IUnityContainer gewerkContainer)
		{
			// Each call resolves a HeizungsRechenkern from the current registrations and registers
			// that object as the IAuslegungsService instance, replacing any instance registered
			// for it by an earlier call.
			var rechenKern = gewerkContainer.Resolve<HeizungsRechenkern>();
			gewerkContainer.RegisterInstance<IAuslegungsService<HeizungCapturingOptions, HeizungBerechnungsOptions>>(rechenKern);
			// The three subscriptions tie the kernel's progress, messages and Teilstrecke creation
			// to the progress indicator and to the two handlers of this class.
			rechenKern.Progress += _progressIndicator.DefaultProgressEventHandler;
			rechenKern.PublishMessage += HeizungsRechenkern_PublishMessage;
			rechenKern.CreateTeilstrecke += HeizungsRechenkern_CreateTeilstrecke;

			// Resolved and registered as an instance, so every IPropertyGridUpdateController
			// request in this Gewerk container gets this object until the next call replaces it.
			var pgUpdateController = gewerkContainer.Resolve<PropertyGridUpdateController>();
			gewerkContainer.RegisterInstance<IPropertyGridUpdateController>(pgUpdateController);
			gewerkContainer.RegisterType<IBauteilEditorViewModelDependencies, ResolvableHeizungsBauteilEigenschaftenDependencies>();
			gewerkContainer.RegisterType<IKennlinienDependencies, ResolvableHeizungsKennlinienDependencies>();
			gewerkContainer.RegisterType<INennweitenVerteilungDependencies, HeizungsNennweitenVerteilungDependencies>();
		}

		private void HeizungsRechenkern_CreateTeilstrecke(object sender, CreateTeilstreckeEvent e)
		{
			// The controller is looked up through ServiceLocator at the moment the event fires,
			// not through the Gewerk container, and is handed the newly created Teilstrecke.
			ServiceLocator.Resolve<ICadEntityDataMerkmaleController>().ÜbernehmeErfassteTeilstreckenMerkmale(e.Teilstrecke);
		}

		private void HeizungsRechenkern_PublishMessage(object sender, MessageEvent e)
		{
			// Each kernel message is appended to the IMessageCollection that ServiceLocator
			// resolves at the time of the event.
			ServiceLocator.Resolve<IMessageCollection>().Add(e.Message);
		}

	}

	/// <summary>
	/// Adapts HeizungsKennlinienDependencies to constructor injection; the options are passed as a
	/// lambda, so HeizungsHydraulischerAbgleichOptionen is read from the controller whenever the
	/// lambda is invoked, not once at construction.
	/// </summary>
	internal class ResolvableHeizungsKennlinienDependencies : HeizungsKennlinienDependencies
	{
		public ResolvableHeizungsKennlinienDependencies(IMaterialRepository materialRepository,
			IHeizungsAuslegungsOptionenController optionenController)
			: base(materialRepository, () => optionenController.HeizungsHydraulischerAbgleichOptionen)
		{
		}
	}
}
