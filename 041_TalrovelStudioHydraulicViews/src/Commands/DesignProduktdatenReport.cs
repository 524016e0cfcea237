/*
 * Builds a product data report model for the default installation and opens the layout management
 * for it, so report layouts can be designed against real data. All the work is in GetUserInput.
 * The report service supplies both the design service and, through an out parameter, the print UI
 * that shows the layouts. ExecuteNonInteractive only sets IsExecutedAsync to false.
 */
using Talrovel.Common.Installation;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.Material.Contracts;
using Talrovel.Material.Articles.Contract.Repositories;
using Talrovel.Core.Produktdaten.Reporting.ReportModels;
using Talrovel.Core.Produktdaten.Reporting.Services;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Views.Services;
using Talrovel.Core.Products;
using Talrovel.Common.Printing.UI;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
	[CommandRegistration("DesignProduktdatenReport", Hidden = true)]
	public class DesignProduktdatenReport : StudioCommand
	{
		private readonly StudioProduktdatenReportService _studioService;

		private readonly IMaterialRepository _materialRepository;

		private readonly IManufacturerRepository _manufacturerRepository;
		
		private readonly IUnfilteredProductData _unfilteredProductData;

		private readonly IApplicationFolders _applicationFolders;

		public DesignProduktdatenReport(StudioProduktdatenReportService studioService, IMaterialRepository materialRepository, IManufacturerRepository manufacturerRepository, IUnfilteredProductData unfilteredProductData, IApplicationFolders applicationFolders)
		{
			_studioService = studioService;
			_materialRepository = materialRepository;
			_manufacturerRepository = manufacturerRepository;
			_unfilteredProductData = unfilteredProductData;
			_applicationFolders = applicationFolders;
		}

		public override void ExecuteNonInteractive()
		{
			base.IsExecutedAsync = false;
		}

		public override bool GetUserInput()
		{
			// Gets the default installation info, passing true. Its installation supplies the
			// display name used for both the service and the parameters.
			InstallationInfo defaultInstance = InstallationInfo.GetDefaultInstance(true);
			Installation installation = defaultInstance.Installation;
			// The same call returns the design service and the print UI. The layouts must be
			// managed through this print UI, not through an injected one.
			ProduktdatenReportDesignService produktdatenReportDesignService = _studioService.CreateReportService(installation.DisplayName, out IPrintServiceUI printServiceUI);
			// The parameters combine the installation's derivative, its display name, the
			// ProgramData folder and the material repository.
			ProduktdatenReportParameter reportParameter = new ProduktdatenReportParameter(defaultInstance.GetDerivat(), installation.DisplayName, _applicationFolders.ProgramData, _materialRepository);
			// Unfiltered product data and the manufacturer repository fill the model. The model is
			// handed to the layout management below.
			ProduktdatenReportModel printReportDataModel = produktdatenReportDesignService.CreateProduktdatenReportModel(reportParameter, _unfilteredProductData, _manufacturerRepository);
			printServiceUI.VerwalteReportLayouts(printReportDataModel);
			return true;
		}
	}
}
