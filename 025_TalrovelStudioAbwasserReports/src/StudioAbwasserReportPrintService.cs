/*
 * Assembles a fully wired WasteWaterReportPrintService for the wastewater report commands. The
 * constructor only stores the injected services, and every one of them is used only in
 * CreatePrintService. That method first builds an inner print service from the application
 * folders, the page-layout options, the variable environment, the progress indicator, the user
 * data, the last design result and the CAD selection factory. It then wraps the inner service with
 * the message list, the repositories, AbwasserTeilstreckenOptions, the Rohrfolge services, the
 * mapper, the message groups and image highlighting. Each call returns a new instance whose
 * progress is already connected to the default handler.
 */
using System;
using System.Linq;
using Talrovel.Core.Hydraulic.Abwasser.Model;
using Talrovel.Core.Hydraulic.Reporting.WasteWater;
using Talrovel.Core.Hydraulic.Reporting.WasteWater.ReportOptions;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.ProjectData;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.UiServices.Services;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Products;
using Talrovel.Material.Articles.Contract.Repositories;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.FließwegAuswahl;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Studio.Hydraulic.ViewModels.Services.FließwegAuswahl;
using Talrovel.Core.CadApi.ImageHighlighting;

namespace Talrovel.Studio.Abwasser.Reports
{
    /// <summary>
    ///   Creates the print service for the wastewater report.
    /// </summary>
    public class StudioAbwasserReportPrintService
    {
        /// <summary>
        /// The fields never change after construction. Values read through them, such as the last
        /// calculation result and the calculation options, are fetched again on each
        /// CreatePrintService call.
        /// </summary>
        readonly IApplicationFolders _applicationFolders;
        readonly IVariableEnvironmentProvider _variableEnvironmentProvider;
        readonly IMaterialRepository _materialRepository;
        readonly IManufacturerRepository _manufacturerRepository;
        readonly IProductData _productData;
        private readonly IConfigurationDataRepository _configurationDataRepository;
        private readonly IProgressIndicator _progressIndicator;
        private readonly IUserDataRepository _userDataRepository;
        private readonly IBerechnungsController _berechnungsController;
        private readonly IMessageCollection _messageCollection;
        private readonly IDocumentDataRepository _objectRepository;
        private readonly IAbwasserAuslegungsOptionenController _auslegungsOptionenController;
        private readonly IMessageGroupProvider _messageGroupProvider;
        /// <summary>
        /// Stored as a factory and passed on unchanged, so the print service decides when and how
        /// often an IRohrfolgeProvider is created.
        /// </summary>
        private readonly Func<IRohrfolgeProvider> _rohrfolgeProviderFactory;
        private readonly IAktiveRohrfolgenRepository _aktiveRohrfolgenRepository;
        private readonly ITeilstreckenTypToBauteilIdMapper _teilstreckenTypToBauteilIdMapper;
        private readonly FließwegCadSelectionControllerFactory _fließwegCadSelectionControllerFactory;
        private readonly ICadImageHighlightService _cadImageHighlightService;

        /// <summary>
        ///     Initializes a new instance of the <see cref="StudioAbwasserReportPrintService"/> class.
        /// </summary>
        /// <param name="applicationFolders">Service to get app pass</param>
        /// <param name="variableEnvironmentProvider">Rendert print report from dictionary</param>
        /// <param name="materialRepository">Access to material library</param>
        /// <param name="productData">Access to documentation/E-Data library</param>
        /// <param name="configurationDataRepository">Access to the configuration data</param>
        /// <param name="progressIndicator">Wait screen</param>
        public StudioAbwasserReportPrintService(IApplicationFolders applicationFolders, IVariableEnvironmentProvider variableEnvironmentProvider,
            IMaterialRepository materialRepository, IManufacturerRepository manufacturerRepository,
            IProductData productData, IConfigurationDataRepository configurationDataRepository, IProgressIndicator progressIndicator,
            IUserDataRepository userDataRepository, IBerechnungsController berechnungsController,
            IMessageCollection messageCollection, IDocumentDataRepository objectRepository,
            IAbwasserAuslegungsOptionenController auslegungsOptionenController, IMessageGroupProvider messageGroupProvider, Func<IRohrfolgeProvider>
            rohrfolgeProviderFactory, IAktiveRohrfolgenRepository aktiveRohrfolgenRepository, ITeilstreckenTypToBauteilIdMapper teilstreckenTypToBauteilIdMapper, FließwegCadSelectionControllerFactory fließwegCadSelectionControllerFactory,
            ICadImageHighlightService cadImageHighlightService)
        {
            _manufacturerRepository = manufacturerRepository;

            _applicationFolders = applicationFolders;
            _variableEnvironmentProvider = variableEnvironmentProvider;
            _materialRepository = materialRepository;
            _productData = productData;
            _configurationDataRepository = configurationDataRepository;
            _progressIndicator = progressIndicator;
            _userDataRepository = userDataRepository;
            _berechnungsController = berechnungsController;
            _messageCollection = messageCollection;
            _objectRepository = objectRepository;
            _auslegungsOptionenController = auslegungsOptionenController;
            _messageGroupProvider = messageGroupProvider;
            _rohrfolgeProviderFactory = rohrfolgeProviderFactory;
            _aktiveRohrfolgenRepository = aktiveRohrfolgenRepository;
            _teilstreckenTypToBauteilIdMapper = teilstreckenTypToBauteilIdMapper;
            _fließwegCadSelectionControllerFactory = fließwegCadSelectionControllerFactory;
            _cadImageHighlightService = cadImageHighlightService;
        }

        /// <summary>
        ///     Erstellt den <see cref="WasteWaterReportPrintService"/>
        /// </summary>
        /// <returns></returns>
        public WasteWaterReportPrintService CreatePrintService()
        {
            // The path is built by plain concatenation. With ApplicationDirectory "C:\App" it
            // becomes "C:\App\Templates\Configuration\", and a trailing backslash on
            // ApplicationDirectory would double the separator.
            var vorgabeTemplatesFolder = _applicationFolders.ApplicationDirectory + "\\Templates\\Configuration\\";


            // The page-layout options are passed as a delegate, so they are read from the
            // configuration repository only when the inner service asks for them. The last design
            // result is fetched now and cast to IAbwasserAuslegungsErgebnis; the cast lets null
            // through but throws for any other result type. AbwasserTeilstreckenOptions are also
            // taken from the current calculation options at this moment. Callers that later fetch
            // the design result again for their report model get it through a separate call.
            var printService = new WasteWaterReportPrintService(WasteWaterReportPrintService.CreatePrintService(_applicationFolders.ConfigDirectory, _applicationFolders.UserConfigDirectory, vorgabeTemplatesFolder, _applicationFolders.TempDirectory, _applicationFolders.PrivateDocuments, () => _configurationDataRepository.GetObject<SeitenLayoutOptionen>(), _variableEnvironmentProvider, _progressIndicator, _userDataRepository, (IAbwasserAuslegungsErgebnis)_berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis(), _fließwegCadSelectionControllerFactory), _messageCollection.Messages, _materialRepository,
                _manufacturerRepository, _productData, _objectRepository, _auslegungsOptionenController.BerechnungOptions.DimensioningOptions.AbwasserTeilstreckenOptions, _rohrfolgeProviderFactory, _aktiveRohrfolgenRepository, _teilstreckenTypToBauteilIdMapper,
                _messageGroupProvider, _cadImageHighlightService);

            // The handler is subscribed before returning, so every new service reports progress to
            // the shared indicator without any wiring by the caller.
            printService.Progress += _progressIndicator.DefaultProgressEventHandler;
            return printService;
        }
    }
}
