/*
 * Assembles a ready-to-use heating report service from injected folders, repositories, factories
 * and UI services. CreatePrintService first builds a base print service through the static
 * HeizungsReportPrintService.CreatePrintService. That call takes folder paths, a page-layout
 * options loader, the variable environment, progress, user data and the latest design result. The
 * base service is then wrapped with the message list, material and product data, view-model
 * factories and pipe configuration. Each call returns a new instance with progress already wired
 * to the injected indicator.
 */
using System;

using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.CadApi.ImageHighlighting;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.FließwegAuswahl;
using Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.TeilstreckenBauteile;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Core.Products;
using Talrovel.Core.Hydraulic.Reporting.Heating;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.Services.FließwegAuswahl;

namespace Talrovel.Studio.Heizung.Reports.Commands
{
    /// <summary>
    /// Holds only dependencies and no mutable state, and every field is set once in the constructor
    /// and read by CreatePrintService.
    /// </summary>
    public class StudioHeizungsReportPrintService
    {
        /// <summary>
        /// Supplies the application, config, user config, temp and private documents folders that
        /// CreatePrintService passes on.
        /// </summary>
        private readonly IApplicationFolders _applicationFolders;
        private readonly IVariableEnvironmentProvider _variableEnvironmentProvider;
        private readonly IMaterialRepository _materialRepository;
        private readonly IConfigurationDataRepository _configurationDataRepository;
        private readonly IProgressIndicator _progressIndicator;
        private readonly IUserDataRepository _userDataRepository;
        private readonly IBerechnungsController _berechnungsController;
        private readonly IMessageCollection _messageCollection;
        private readonly IMessageGroupProvider _messageGroupProvider;
        private readonly HeizungsTeilstreckenBauteilViewModelFactory _heizungsTeilstreckenBauteilViewModelFactory;
        private readonly HeizungsFließwegViewModelsFactory _heizungsFließwegViewModelsFactory;
        /// <summary>
        /// The Func fields are forwarded without being invoked, so the report service decides when
        /// and how often to create HeizungsOptionen and IRohrfolgeProvider instances.
        /// </summary>
        private readonly Func<HeizungsOptionen> _heizungsOptionenFactory;
        private readonly IProductData _productData;
        private readonly IRohrConfigurationRepository _rohrConfigurationDbFactory;
        private readonly Func<IRohrfolgeProvider> _rohrfolgeProviderFactory;
        private readonly IDefaultHydraulicOptionen _defaultHeizungsOptionen;
        private readonly FließwegCadSelectionControllerFactory _fließwegCadSelectionControllerFactory;
        private readonly ICadImageHighlightService _cadHighlightService;

        public StudioHeizungsReportPrintService(
            IApplicationFolders applicationFolders,
            IVariableEnvironmentProvider variableEnvironmentProvider,
            IMaterialRepository materialRepository,
            IProductData productData,
            IConfigurationDataRepository configurationDataRepository,
            IProgressIndicator progressIndicator,
            IUserDataRepository userDataRepository,
            IBerechnungsController berechnungsController,
            IMessageCollection messageCollection,
            IMessageGroupProvider messageGroupProvider,
            HeizungsTeilstreckenBauteilViewModelFactory heizungsTeilstreckenBauteilViewModelFactory,
            HeizungsFließwegViewModelsFactory heizungsFließwegViewModelsFactory,
            Func<HeizungsOptionen> heizungsOptionenFactory,
            IRohrConfigurationRepository rohrConfigurationDbFactory,
            Func<IRohrfolgeProvider> rohrfolgeProviderFactory,
            IDefaultHydraulicOptionen defaultHeizungsOptionen,
            FließwegCadSelectionControllerFactory fließwegCadSelectionControllerFactory,
            ICadImageHighlightService cadHighlightService)
        {
            // No argument is checked here, so a null dependency only shows up once
            // CreatePrintService uses or forwards it.
            _applicationFolders = applicationFolders;
            _variableEnvironmentProvider = variableEnvironmentProvider;
            _materialRepository = materialRepository;
            _configurationDataRepository = configurationDataRepository;
            _progressIndicator = progressIndicator;
            _userDataRepository = userDataRepository;
            _berechnungsController = berechnungsController;
            _messageCollection = messageCollection;
            _messageGroupProvider = messageGroupProvider;
            _heizungsTeilstreckenBauteilViewModelFactory = heizungsTeilstreckenBauteilViewModelFactory;
            _heizungsFließwegViewModelsFactory = heizungsFließwegViewModelsFactory;
            _heizungsOptionenFactory = heizungsOptionenFactory;
            _productData = productData;
            _rohrConfigurationDbFactory = rohrConfigurationDbFactory;
            _rohrfolgeProviderFactory = rohrfolgeProviderFactory;
            _defaultHeizungsOptionen = defaultHeizungsOptionen;
            _fließwegCadSelectionControllerFactory = fließwegCadSelectionControllerFactory;
            _cadHighlightService = cadHighlightService;
        }

        public HeizungsReportPrintService CreatePrintService()
        {
            // The path is built by plain concatenation and keeps its trailing backslash, so an
            // ApplicationDirectory of C:\App yields C:\App\Templates\Configuration\.
            var defaultTemplateFileLocation = _applicationFolders.ApplicationDirectory + "\\Templates\\Configuration\\";

            // The inner static call builds the base print service, and the outer constructor adds
            // data sources and view-model factories. SeitenLayoutOptionen are passed as a lambda,
            // so they are read from the configuration repository whenever the service calls it and
            // not once here. The latest design result, however, is fetched and cast right now, so
            // each service reflects the result that was current when it was created. A result that
            // is not a heating result makes the cast throw, while a null result passes through as
            // null.
            var viewService = new HeizungsReportPrintService(
                HeizungsReportPrintService
                .CreatePrintService(
                    _applicationFolders.ConfigDirectory,
                    _applicationFolders.UserConfigDirectory,
                    defaultTemplateFileLocation,
                    _applicationFolders.TempDirectory,
                    _applicationFolders.PrivateDocuments,
                    () => _configurationDataRepository.GetObject<SeitenLayoutOptionen>(),
                    _variableEnvironmentProvider,
                    _progressIndicator,
                    _userDataRepository,
                    (IHeizungsAuslegungsErgebnis)_berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis(),
                    _fließwegCadSelectionControllerFactory),
                _messageCollection.Messages,
                _materialRepository,
                _messageGroupProvider,
                _heizungsTeilstreckenBauteilViewModelFactory,
                _heizungsFließwegViewModelsFactory,
                _heizungsOptionenFactory,
                _productData,
                _rohrConfigurationDbFactory,
                _rohrfolgeProviderFactory,
                _defaultHeizungsOptionen,
                _cadHighlightService);

            // Attached before returning, so progress from any later report build reaches the
            // injected indicator. Callers that add their own handlers, as the print command does,
            // get both.
            viewService.Progress += _progressIndicator.DefaultProgressEventHandler;

            return viewService;
        }
    }
}
