/*
 * Builds a TrinkwasserReportPrintService from the many injected studio services. The constructor
 * only stores dependencies. Each CreatePrintService call builds a fresh UI-level print service
 * from application folders, page layout options and the last calculated design result. It then
 * wraps that in a new TrinkwasserReportPrintService together with material, option, product and
 * message services, and subscribes default progress. Both report commands call it. The design
 * result is read when the service is created, so each service reflects the calculation state at
 * that moment.
 */
namespace Talrovel.Studio.Trinkwasser.Reports
{
    using System;
    using System.Collections.Generic;
    using Talrovel.Common.Printing.Contracts.Variables;
    using Talrovel.Common.Services.Contracts.Configuration;
    using Talrovel.Common.Services.Contracts.Persistence;
    using Talrovel.Common.UiServices.Messages;
    using Talrovel.Common.UiServices.Progress;
    using Talrovel.Core.CadApi.ImageHighlighting;
    using Talrovel.Core.Hydraulic.Reporting.PotableWater;
    using Talrovel.Core.Hydraulic.Reporting.PotableWater.ReportModels;
    using Talrovel.Core.Hydraulic.RohrConfiguration;
    using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
    using Talrovel.Core.Hydraulic.Services;
    using Talrovel.Core.Hydraulic.Services.RohrFolgen;
    using Talrovel.Core.Hydraulic.Trinkwasser;
    using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
    using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungsarten;
    using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien;
    using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.Dialoge.OptionenEditor.Auslegung;
    using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.TeilstreckenBauteile;
    using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
    using Talrovel.Core.Material.Contracts;
    using Talrovel.Core.Produktdaten.Services.Contracts;
    using Talrovel.Core.Products;
    using Talrovel.Studio.Hydraulic.Shared.Contracts;
    using Talrovel.Studio.Hydraulic.ViewModels.Services.FließwegAuswahl;

    /// <summary>
    /// Holds no state besides its dependencies, so one instance can produce any number of
    /// independent print services.
    /// </summary>
    public class StudioTrinkwasserReportPrintService
    {
        private readonly IApplicationFolders _applicationFolders;
        private readonly IVariableEnvironmentProvider _variableEnvironmentProvider;
        private readonly IMaterialRepository _materialRepository;
        private readonly IProductData _productData;
        private readonly IConfigurationDataRepository _configurationDataRepository;
        private readonly IProgressIndicator _progressIndicator;
        private readonly IUserDataRepository _userDataRepository;
        private readonly IBerechnungsController _berechnungsController;
        private readonly IMessageCollection _messageCollection;
        private readonly IDocumentDataRepository _objectRepository;
        private readonly IMessageGroupProvider _messageGroupProvider;
        /// <summary>
        /// Passed on without being invoked; the created print service decides when to request a
        /// provider.
        /// </summary>
        private readonly Func<IRohrfolgeProvider> _rohrfolgeProviderFactory;
        private readonly IAktiveRohrfolgenRepository _aktiveRohrfolgenRepository;
        private readonly ITeilstreckenTypToBauteilIdMapper _teilstreckenTypToBauteilIdMapper;
        /// <summary>
        /// Used twice in CreatePrintService: handed over as is, and inside a delegate that loads
        /// component-property options from a freshly created options object.
        /// </summary>
        private readonly Func<TrinkwasserOptionen> _optionenFactory;
        private readonly Func<MaterialOptionen> _materialOptionenFactory;
        /// <summary>
        /// Passed through unchanged to the print service.
        /// </summary>
        private readonly ICollection<Nutzungsart> _nutzungsartenRepository;
        private readonly IKennlinienViewModelFactory _kennlinienViewModelFactory;
        private readonly IRohrConfigurationRepository _rohrConfigurationFactory;
        private readonly IDefaultHydraulicOptionen _defaultTrinkwasserOptionen;
        private readonly DruckerhöhungsOptionenViewModel _druckerhöhungsOptionenViewModel;
        private readonly FließwegCadSelectionControllerFactory _fließwegCadSelectionControllerFactory;
        private readonly ICadImageHighlightService _cadImageHighlightService;
        private readonly INormVolumenstromRepository _normVolumenstromRepository;

        /// <summary>
        /// Dependencies are stored without null checks, so a missing one only surfaces when
        /// CreatePrintService or the created service uses it.
        /// </summary>
        public StudioTrinkwasserReportPrintService(
            IApplicationFolders applicationFolders,
            IVariableEnvironmentProvider variableEnvironmentProvider,
            IMaterialRepository materialRepository,
            IProductData productData,
            IConfigurationDataRepository configurationDataRepository,
            IProgressIndicator progressIndicator,
            IUserDataRepository userDataRepository,
            IBerechnungsController berechnungsController,
            IMessageCollection messageCollection,
            IDocumentDataRepository objectRepository,
            IMessageGroupProvider messageGroupProvider,
            Func<IRohrfolgeProvider> rohrfolgeProviderFactory,
            IAktiveRohrfolgenRepository aktiveRohrfolgenRepository,
            ITeilstreckenTypToBauteilIdMapper teilstreckenTypToBauteilIdMapper,
            Func<TrinkwasserOptionen> optionenFactory,
            Func<MaterialOptionen> materialOptionenFactory,
            ICollection<Nutzungsart> nutzungsartenRepository,
            IKennlinienViewModelFactory kennlinienViewModelFactory,
            IRohrConfigurationRepository rohrConfigurationFactory,
            IDefaultHydraulicOptionen defaultTrinkwasserOptionen,
            DruckerhöhungsOptionenViewModel druckerhöhungsOptionenViewModel,
            FließwegCadSelectionControllerFactory fließwegCadSelectionControllerFactory,
            ICadImageHighlightService cadImageHighlightService,
            INormVolumenstromRepository normVolumenstromRepository)
        {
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
            _messageGroupProvider = messageGroupProvider;
            _rohrfolgeProviderFactory = rohrfolgeProviderFactory;
            _aktiveRohrfolgenRepository = aktiveRohrfolgenRepository;
            _teilstreckenTypToBauteilIdMapper = teilstreckenTypToBauteilIdMapper;
            _optionenFactory = optionenFactory;
            _materialOptionenFactory = materialOptionenFactory;
            _nutzungsartenRepository = nutzungsartenRepository;
            _kennlinienViewModelFactory = kennlinienViewModelFactory;
            _rohrConfigurationFactory = rohrConfigurationFactory;
            _defaultTrinkwasserOptionen = defaultTrinkwasserOptionen;
            _druckerhöhungsOptionenViewModel = druckerhöhungsOptionenViewModel;
            _fließwegCadSelectionControllerFactory = fließwegCadSelectionControllerFactory;
            _cadImageHighlightService = cadImageHighlightService;
            _normVolumenstromRepository = normVolumenstromRepository;
        }
	
 		public TrinkwasserReportPrintService CreatePrintService()
        {
            // Built by plain string concatenation with Windows separators and a trailing
            // backslash, so an ApplicationDirectory of X yields X\Templates\Configuration\.
            var standardConfigPath = _applicationFolders.ApplicationDirectory + @"\Templates\Configuration\";

            var printServiceUi = TrinkwasserReportPrintService.CreatePrintService(
                _applicationFolders.ConfigDirectory, 
                _applicationFolders.UserConfigDirectory, 
                standardConfigPath,
                _applicationFolders.TempDirectory, 
                _applicationFolders.PrivateDocuments, 
                () => _configurationDataRepository.GetObject<Core.ProjectAndApplicationData.ApplicationData.SeitenLayoutOptionen>(),
                _variableEnvironmentProvider, 
                _progressIndicator, 
                _userDataRepository,
                (ITrinkwasserAuslegungsErgebnis)_berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis(),
                _fließwegCadSelectionControllerFactory);

            // A new component view-model factory over the material repository is created for each
            // print service.
            var bauteilViewModelFactory = new TrinkwasserTeilstreckenBauteilViewModelFactory(_materialRepository);

            var printService = new TrinkwasserReportPrintService(
                printServiceUi,
                _messageCollection.Messages,
                _materialRepository,
                _messageGroupProvider,
                bauteilViewModelFactory,
                () => _optionenFactory().LoadObject<BauteilEigenschaftenOptionen>(),
                _materialOptionenFactory,
                _optionenFactory,
                _nutzungsartenRepository,
                _kennlinienViewModelFactory,
                _productData,
                _rohrConfigurationFactory,
                _rohrfolgeProviderFactory,
                _defaultTrinkwasserOptionen,
                _objectRepository,
                _aktiveRohrfolgenRepository,
                _druckerhöhungsOptionenViewModel,
                _teilstreckenTypToBauteilIdMapper,
                _cadImageHighlightService,
                _normVolumenstromRepository);

            // Every service returned here already reports to the default handler; handlers added
            // by callers come on top of this subscription.
            printService.Progress += _progressIndicator.DefaultProgressEventHandler;
            return printService;
        }
    }
}
