/*
 * Factory for MaterialPrintService that holds the folder, data and progress dependencies given to
 * its constructor. Each CreatePrintService call combines them into a new print service. The inner
 * static MaterialPrintService.CreatePrintService receives the folders, the page-layout source,
 * variables, progress and user data, and the outer constructor adds the Datanorm repository and
 * product data.
 */
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Partslist.Report;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Core.Products;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.Services.Contracts.Persistence;

namespace Talrovel.Studio.Partslist.Commands
{
    internal class StudioPartsListPrintService
    {
        private readonly IApplicationFolders _applicationFolders;
        private readonly IVariableEnvironmentProvider _variableEnvironmentProvider;
        private readonly IDatanormRepository _datanormRepository;
        private readonly IUnfilteredProductData _productData;
        private readonly IConfigurationDataRepository _configurationDataRepository;
        private readonly IProgressIndicator _progressIndicator;
        private readonly IUserDataRepository _userDataRepository;

        public StudioPartsListPrintService(
            IApplicationFolders applicationFolders,
            IVariableEnvironmentProvider variableEnvironmentProvider,
            IDatanormRepository datanormRepository,
            IUnfilteredProductData productData,
            IConfigurationDataRepository configurationDataRepository,
            IProgressIndicator progressIndicator,
            IUserDataRepository userDataRepository)
        {
            _applicationFolders = applicationFolders;
            _variableEnvironmentProvider = variableEnvironmentProvider;
            _datanormRepository = datanormRepository;
            _productData = productData;
            _configurationDataRepository = configurationDataRepository;
            _progressIndicator = progressIndicator;
            _userDataRepository = userDataRepository;
        }

        public MaterialPrintService CreatePrintService()
        {
            // Built by concatenation, so an ApplicationDirectory of C:\App gives
            // C:\App\Templates\Configuration\ with a trailing separator.
            var configurationTemplateDirectory = _applicationFolders.ApplicationDirectory + @"\Templates\Configuration\";
            // Page-layout options are passed as a delegate, so the configuration repository is
            // read when the options are needed, not when the service is created.
            return new MaterialPrintService(
                MaterialPrintService.CreatePrintService(
                    _applicationFolders.ConfigDirectory,
                    _applicationFolders.UserConfigDirectory,
                    configurationTemplateDirectory,
                    _applicationFolders.TempDirectory,
                    _applicationFolders.PrivateDocuments,
                    () => _configurationDataRepository.GetObject<SeitenLayoutOptionen>(),
                    _variableEnvironmentProvider,
                    _progressIndicator,
                    _userDataRepository),
                _datanormRepository,
                _productData);
        }
    }
}
