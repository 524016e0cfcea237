/*
 * Connects the hydraulic view models to DWG documents. The constructor restricts the plugin to DWG
 * extensions and subscribes to document openings. Global registration shares one active-selection
 * view model and registers the perspectives. For each opened DWG document, a heating and cooling
 * load trade container is set up first. The document's CAD selection changes are then republished
 * on the global event aggregator, and its UI configuration is saved whenever the document saves.
 * RegisterDocumentServices adds per-document view models and builds the toolbar view model from
 * the stored configuration.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.UiConfiguration;
using Talrovel.Studio.Services;
using Microsoft.Practices.Unity;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Hydraulic.ViewModels.Controls;
using System.Windows.Markup;
using Talrovel.Core.Hydraulic.Services.GewerkModel;


namespace Talrovel.Studio.Hydraulic.ViewModels
{
	public class HydraulicViewModelsPlugin : TalrovelPlugin
	{
		/// <summary>
		/// Shared by all opened documents; every CAD selection change of any DWG document is
		/// republished through this aggregator.
		/// </summary>
		private readonly IGlobalEventAggregator _globalEventAggregator;

		public HydraulicViewModelsPlugin(IProjectServices projectServices, IGlobalEventAggregator globalEventAggregator)
			: base("Hydraulic.ViewModels", "Hydraulic.ViewModels")
		{
			_globalEventAggregator = globalEventAggregator;

			SupportedFileExtensions = DwgDocumentFileExtensions;

			// This subscription drives all per-document wiring below; documents that are not
			// IDwgDocument are dropped in the handler.
			projectServices.DocumentOpened += ProjectServicesOnDocumentOpened;
		}

		public override void RegisterGlobalServices(IUnityContainer unityContainer)
		{
			base.RegisterGlobalServices(unityContainer);

			// Resolving the concrete type once and registering that instance under the interface
			// makes every later resolve of IAktivesSelectionViewModel return this same object.
			var aktivesSelectionViewModel = unityContainer.Resolve<AktivesSelectionViewModel>();
			unityContainer.RegisterInstance<IAktivesSelectionViewModel>(aktivesSelectionViewModel);

			// Registers every Perspective subclass found in the assembly that contains
			// HeizlastZeichnenPerspective.
			unityContainer.RegisterTypesAssignableFrom<Perspective>(typeof(HeizlastZeichnenPerspective).Assembly);
        }

		private void ProjectServicesOnDocumentOpened(object sender, DocumentEventArgs documentEventArgs)
		{
			var dwgDocument = documentEventArgs.Document as IDwgDocument;
			if (dwgDocument != null)
			{
				OnDwgDocumentOpened(dwgDocument);
			}
		}

        void OnDwgDocumentOpened(IDocument document)
        {
            // The trade container is created before any handlers are attached, so its
            // registrations exist when the first selection or save event arrives.
            InitGewerkContainerAltesGewerk<HaustechnikToolbar.HeizUndKühllastGewerkViewModel>(document, Gewerk.HeizUndKühlLast);

			var dwgDocument = (IDwgDocument)document;

            // A method group, not a lambda, is used here so the same delegate can be removed again
            // on close.
            dwgDocument.CadDocument.SelectionChanged += CadDocumentOnSelectionChanged;

            // Each save persists the currently selected trade id into the document archive.
            dwgDocument.Saving += (s, e) =>
            {
                HydraulicUiConfigurationPersistence.SaveDocumentConfiguration(dwgDocument);
            };

            // Declared first and assigned afterwards so the lambda can refer to itself and detach
            // itself; after one DrawingClosed both this handler and the selection handler are
            // removed.
            EventHandler drawingClosedHandler = null;
            drawingClosedHandler = (sender, args) =>
            {
                dwgDocument.CadDocument.SelectionChanged -= CadDocumentOnSelectionChanged;
                dwgDocument.CadDocument.DrawingClosed -= drawingClosedHandler;
            };
            dwgDocument.CadDocument.DrawingClosed += drawingClosedHandler;
        }

        protected void CadDocumentOnSelectionChanged(object sender, IEnumerable<string> handles)
		{
			// Sender and handles are passed on unchanged.
			_globalEventAggregator.Publish(new SelectionChangedEvent(sender, handles));
		}

        private void InitGewerkContainerAltesGewerk<TGewerkViewModel>(IDocument document, IGewerk gewerk)
            where TGewerkViewModel : GewerkViewModel
        {
            var gewerkUnityContainer = document.CreateAndRegisterGewerkContainer(gewerk);
            
            // ContainerControlledLifetimeManager makes each registration a singleton within this
            // trade container, so every resolve there shares one view model and one message
            // collection.
            gewerkUnityContainer.RegisterType<GewerkViewModel, TGewerkViewModel>(new ContainerControlledLifetimeManager());
            gewerkUnityContainer.RegisterType<IMessageCollection, GewerkDocumentMessageCollection>(new ContainerControlledLifetimeManager());
            // The trade of the container, for its message collection (the calculating trades hand it over when they build it).
            gewerkUnityContainer.RegisterInstance<IGewerk>(gewerk);
        }

		/// <summary>
		/// Global registrierte Dokument-Services
		/// </summary>
		public override void RegisterDocumentServices(object document, IUnityContainer unityContainer, string documentExtension)
		{
			base.RegisterDocumentServices(document, unityContainer, documentExtension);

			// The cast assumes a DWG document, matching SupportedFileExtensions.
			var dwgDocument = (IDwgDocument)document;

			unityContainer.RegisterType<CadPropertyEditorViewModel>(new ContainerControlledLifetimeManager()); // muss pro Instanz vorhanden sein, asynchroner Update-Prozess an das Grid gebunden
            // Like the property editor, one spin view model per container.
            unityContainer.RegisterType<ITeilstreckenSpinViewModel, TeilstreckenSpinViewModel>(new ContainerControlledLifetimeManager());

            // Unity matches ParameterOverride by parameter name, so "initialConfiguration" must
            // equal the constructor parameter name of HaustechnikToolBarViewModel2 or the loaded
            // configuration is not passed in.
            var haustechnikToolBarViewModel = dwgDocument.UnityContainer.Resolve<HaustechnikToolBarViewModel2>(
                new ParameterOverride("initialConfiguration", HydraulicUiConfigurationPersistence.LoadDocumentConfiguration(dwgDocument)));

            // SaveDocumentConfiguration later resolves HaustechnikToolBarViewModel2 from this
            // container and gets this instance.
            dwgDocument.UnityContainer.RegisterInstance(haustechnikToolBarViewModel);
        }
    }
}
