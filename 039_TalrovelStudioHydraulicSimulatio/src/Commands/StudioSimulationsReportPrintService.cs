/*
 * Assembles a SimulationReportService for the print and report-design commands. CreatePrintService
 * collects folder paths, configuration, the variable environment, user data, the material and
 * manufacturer repositories, and a simulation core. It builds an inner print service through the
 * static SimulationReportService.CreatePrintService, wraps that in a new SimulationReportService,
 * and attaches the progress handler. Each call builds a new service, while the constructor only
 * stores dependencies.
 */
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Reporting.Simulation;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Simulation.Contracts;
using Talrovel.Core.Simulation.UI;
using System;
using Talrovel.Material.Articles.Contract.Repositories;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    public class StudioSimulationsReportPrintService 
    {
        private readonly IApplicationFolders _applicationFolders;
        private readonly IConfigurationDataRepository _configurationDataRepository;
        private readonly IVariableEnvironmentProvider _variableEnvironmentProvider;
        private readonly IProgressIndicator _progressIndicator;
        private readonly IUserDataRepository _userDataRepository;
        private readonly IMaterialRepository _materialRepository;
        private readonly IPotableWaterSimulation _potableWaterSimulation;
        private readonly IManufacturerRepository _manufacturerRepository;
        /// <summary>
        /// The factory is invoked on every CreatePrintService call, and only the SimulationCore of
        /// the returned view model is used.
        /// </summary>
        private readonly Func<SimulationViewModel> _sinulationViewModelFactory;

        public StudioSimulationsReportPrintService(IApplicationFolders applicationFolders, IConfigurationDataRepository configurationDataRepository, 
            IVariableEnvironmentProvider variableEnvironmentProvider, IProgressIndicator progressIndicator, IUserDataRepository userDataRepository,
            IMaterialRepository materialRepository, IPotableWaterSimulation potableWaterSimulation, IManufacturerRepository manufacturerRepository, 
            Func<SimulationViewModel> sinulationViewModelFactory)
        {
            _applicationFolders = applicationFolders;
            _configurationDataRepository = configurationDataRepository;
            _variableEnvironmentProvider = variableEnvironmentProvider;
            _progressIndicator = progressIndicator;
            _userDataRepository = userDataRepository;
            _materialRepository = materialRepository;
            _potableWaterSimulation = potableWaterSimulation;
            _manufacturerRepository = manufacturerRepository;
            _sinulationViewModelFactory = sinulationViewModelFactory;
        }

        public SimulationReportService CreatePrintService()
        {            
            // This is plain concatenation: for an application directory D the result is
            // D\Templates\Configuration\, which ends in a separator.
            var templatesPath = _applicationFolders.ApplicationDirectory + @"\Templates\Configuration\";
            // The same core goes to both the inner print service and the wrapping report service,
            // so both work on one simulation state.
            var simulationCore = _sinulationViewModelFactory.Invoke().SimulationCore;

            // Page-layout options are passed as a delegate, so they are read from the
            // configuration repository each time it is invoked rather than once here.
            var reportService = new SimulationReportService(
                SimulationReportService.CreatePrintService(_applicationFolders.ConfigDirectory, _applicationFolders.UserConfigDirectory, templatesPath, _applicationFolders.TempDirectory, _applicationFolders.PrivateDocuments, 
                    () => _configurationDataRepository.GetObject<Core.ProjectAndApplicationData.ApplicationData.SeitenLayoutOptionen>(), _variableEnvironmentProvider, _progressIndicator, _userDataRepository, simulationCore),
                    _materialRepository, _manufacturerRepository, _applicationFolders.TempDirectory, simulationCore);

            // SimulationPrintCommand adds further handlers to this same event on the returned
            // service.
            reportService.Progress += _progressIndicator.DefaultProgressEventHandler;
            
            return reportService;
        }
    }
}
