/*
 * Resets all hydraulic changes of a document to defaults once the user confirms. GetUserInput asks
 * with an OK/Cancel warning box. ExecuteNonInteractive then clears the selection, resets
 * manufacturer data for the document's manufacturer, and clears each available Gewerk through its
 * own Unity container. It finishes by publishing a ManufacturerChangedEvent on the document's
 * event aggregator.
 */
using System;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Manufacturer.HerstellerAuswahl;
using Talrovel.Studio.CadApi.Commands;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events.Document;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
    [CommandRegistration("ClearNetwork", CommandAdapterType = typeof(DocumentIsOpenAdapter))]
    internal class ClearNetworkCommand : CadApiCommand

    {
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;
        private readonly IMessageBox _messageBox;
        private readonly Func<IHerstellerDatenManager> _herstellerDatenManagerFactory;
        private readonly IGewerkController _gewerkController;
        private readonly IDocument _document;

        public ClearNetworkCommand(IAktivesSelectionViewModel aktivesSelectionViewModel, IMessageBox messageBox, Func<IHerstellerDatenManager> herstellerDatenManagerFactory, IGewerkController gewerkController, IDocument document)
        {
            _aktivesSelectionViewModel = aktivesSelectionViewModel;
            _messageBox = messageBox;
            _herstellerDatenManagerFactory = herstellerDatenManagerFactory;
            _gewerkController = gewerkController;
            _document = document;
        }

        public override void ExecuteNonInteractive()
        {
            _aktivesSelectionViewModel.ClearSelection();

            // The manufacturer key comes from the document's DocumentProperties. Only one specific
            // value selects the first name; every other value, null included, selects the second.
            var herstellerName = ((CadDocument)CadDocument).ObjectRepository.GetObject<DocumentProperties>("", true).Manufacturer == "geb" ? "geberit" : "kemper";

            _herstellerDatenManagerFactory().ResetToCurrentHerstellerDefaults(herstellerName);

            // Each Gewerk is cleared before the document-level event is published below.
            foreach (var gewerk in _gewerkController.VerfügbareGewerke)
            {
                ClearGewerk(gewerk);
            }

            // The aggregator is taken from the document container, not from a Gewerk container, so
            // the manufacturer change is announced once per document.
            var eventAggregator = _document.UnityContainer.Resolve<IDocumentEventAggregator>();

            var manufacturerChangedEvent = new ManufacturerChangedEvent
            {
                Sender = _document,
                FileName = _document.FileName
            };

            eventAggregator.Publish(manufacturerChangedEvent);
        }

        /// <summary>
        /// Clears messages, network data and CAD merkmale of one Gewerk, then signals the change on
        /// that Gewerk's aggregator.
        /// </summary>
        private void ClearGewerk(IGewerk gewerk)
        {
            var gewerkUnityContainer = _document.GetGewerkContainer(gewerk);

            // Messages are cleared even for a Gewerk that has no BerechnungsController.
            gewerkUnityContainer.Resolve<Talrovel.Common.UiServices.Messages.IMessageCollection>().Clear();
            var berechnungsController = gewerkUnityContainer.TryResolveHack<IBerechnungsController>();

            // A Gewerk without a BerechnungsController skips clearing its network and CAD merkmale
            // and publishes no events.
            if (berechnungsController == null)
                return;

            berechnungsController.ClearNetwork();

            var entityDataController = gewerkUnityContainer.Resolve<ICadEntityDataMerkmaleController>();
            entityDataController.ClearCadMerkmale();

            var eventAggregator = gewerkUnityContainer.Resolve<IGewerkAndDocumentEventAggregator>();

            // Both events are published only after the network and CAD data are cleared.
            eventAggregator.Publish(new BauteilOderTeilstreckenPropertyChangedEvent());
            eventAggregator.Publish(new HydraulikOptionenChangedEvent());
        }

        public override bool GetUserInput()
        {
            var result = _messageBox.Show("Möchten Sie wirklich alle Ihre Änderungen an Bauteilen, Teilstrecken und Optionen verwerfen und auf Standard zurücksetzen?", "Alle Merkmale löschen", StudioMessageBoxButton.OKCancel,
                StudioMessageBoxImage.Warning, StudioMessageBoxResult.Cancel);
            // Any result other than OK, including Cancel, returns false.
            if (result != StudioMessageBoxResult.OK)
                return false;

            return true;
        }
    }
}
