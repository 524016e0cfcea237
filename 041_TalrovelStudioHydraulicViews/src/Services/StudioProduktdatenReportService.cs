/*
 * Builds the objects needed to design and generate Produktdaten reports from application folders,
 * repositories and installation data. CreateReportService creates a print service, returns it
 * through the out parameter and wraps it in a design service. CreateReportModel takes a
 * caller-supplied ProduktdatenReportService and feeds it a parameter object built from
 * installation and material data. The two methods share no state beyond the injected dependencies.
 */
using Talrovel.Common.Installation;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.Printing.UI;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Produktdaten.Reporting;
using Talrovel.Core.Produktdaten.Reporting.Services;
using Talrovel.Core.Products;
using Talrovel.Material.Articles.Contract.Repositories;

namespace Talrovel.Studio.Hydraulic.Views.Services
{
    public class StudioProduktdatenReportService
    {
        private readonly IApplicationFolders _applicationFolders;
        private readonly IVariableEnvironmentProvider _variableEnvironmentProvider;
        private readonly IMaterialRepository _materialRepository;
        private readonly IManufacturerRepository _manufacturerRepository;
        private readonly IUnfilteredProductData _unfilteredProductData;
        private readonly IUserDataRepository _userDataRepository;

        public StudioProduktdatenReportService(IApplicationFolders applicationFolders, IVariableEnvironmentProvider variableEnvironmentProvider, IMaterialRepository materialRepository, IManufacturerRepository manufacturerRepository, IUnfilteredProductData unfilteredProductData, IUserDataRepository userDataRepository)
        {
            _applicationFolders = applicationFolders;
            _variableEnvironmentProvider = variableEnvironmentProvider;
            _materialRepository = materialRepository;
            _manufacturerRepository = manufacturerRepository;
            _unfilteredProductData = unfilteredProductData;
            _userDataRepository = userDataRepository;
        }

        /// <summary>
        /// The print service comes back both through the out parameter and inside the returned
        /// design service, so the caller holds the same instance the design service uses.
        /// </summary>
        public ProduktdatenReportDesignService CreateReportService(string studioVersionName, out IPrintServiceUI printService)
        {
            // The path is built by string concatenation, not Path.Combine, and keeps its trailing
            // separator.
            var studioConfigDirectory = _applicationFolders.ApplicationDirectory + @"\Templates\Configuration\";
            printService = ProduktdatenReportDesignService.CreatePrintService(_applicationFolders.TempDirectory, _variableEnvironmentProvider, _applicationFolders.ConfigDirectory, _applicationFolders.UserConfigDirectory, studioConfigDirectory, _userDataRepository, studioVersionName);

            return new ProduktdatenReportDesignService(printService);
        }

        public ReportModel CreateReportModel(ProduktdatenReportService produktdatenReportService, int? maxOutput, string studioVersionName, string studioVersionNumber)
        {
            // Installation data comes from the static default InstallationInfo instance, not from
            // the injected dependencies.
            InstallationInfo installationInfo = InstallationInfo.GetDefaultInstance();
            Installation installation = installationInfo.Installation;

            // maxOutput is passed through unchanged, including null. The validation mode is fixed
            // to ApplicationDefined, and the version name and number go straight to the report
            // model.
            return produktdatenReportService.CreateReportModel(
                new ProduktdatenReportParameter(installationInfo.GetDerivat(), installation.DisplayName,
                    _applicationFolders.ProgramData, _materialRepository, maxOutput,
                    ProductDataValidationMode.ApplicationDefined), _unfilteredProductData,
                _manufacturerRepository, studioVersionName, studioVersionNumber);
        }
    }
}
