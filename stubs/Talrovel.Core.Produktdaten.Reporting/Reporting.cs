// Stand-in for the maker's product-data report Talrovel.Core.Produktdaten.Reporting: the report models of the product
// data and the services that build them and hand them to the print service (no report is built here: the models
// hold what they were given).
using System;
using Talrovel.Common.Installation;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.Printing.UI;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Produktdaten.Reporting.ReportModels;
using Talrovel.Core.Produktdaten.Reporting.Services;
using Talrovel.Core.Products;
using Talrovel.Material.Articles.Contract.Repositories;

namespace Talrovel.Core.Produktdaten.Reporting
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Core.Produktdaten.Reporting.Services
{
	public enum ProductDataValidationMode
	{
		None,
		ApplicationDefined
	}

	/// <summary>What a product-data report is made for.</summary>
	public partial class ProduktdatenReportParameter
	{
		public ProduktdatenReportParameter(Derivat derivat, string installationName, string programData, IMaterialRepository materialRepository,
			int? maxOutput = null, ProductDataValidationMode validationMode = ProductDataValidationMode.None)
		{
			Derivat = derivat;
			InstallationName = installationName;
			ProgramData = programData;
			MaterialRepository = materialRepository;
			MaxOutput = maxOutput;
			ValidationMode = validationMode;
		}

		public Derivat Derivat { get; }
		public string InstallationName { get; }
		public string ProgramData { get; }
		public IMaterialRepository MaterialRepository { get; }
		public int? MaxOutput { get; }
		public ProductDataValidationMode ValidationMode { get; }
	}
}

namespace Talrovel.Core.Produktdaten.Reporting.ReportModels
{
	/// <summary>The report model of the product data.</summary>
	public partial class ProduktdatenReportModel
	{
		public ProduktdatenReportModel(ProduktdatenReportParameter parameter)
		{
			Parameter = parameter;
		}

		public ProduktdatenReportParameter Parameter { get; }
	}

	/// <summary>The report model of the cover sheet of the product report.</summary>
	public partial class DeckblattReportModelProdukte
	{
	}
}

namespace Talrovel.Core.Produktdaten.Reporting.Services
{
	/// <summary>Builds the product-data report of a product variant.</summary>
	public partial class ProduktdatenReportService
	{
		public ReportModel CreateReportModel(ProduktdatenReportParameter parameter, IUnfilteredProductData productData,
			IManufacturerRepository manufacturerRepository, string studioVersionName, string studioVersionNumber)
			=> new MasterReportModel(null, new ReportModel[0]);
	}

	/// <summary>The product-data report with its print service: layouts, preview.</summary>
	public partial class ProduktdatenReportDesignService : ProduktdatenReportService
	{
		public ProduktdatenReportDesignService(IPrintServiceUI printService)
		{
			PrintService = printService;
		}

		public IPrintServiceUI PrintService { get; }

		/// <summary>The print service for the report's templates (the stand-in's: it keeps the last model handed to it).</summary>
		public static IPrintServiceUI CreatePrintService(string tempDirectory, IVariableEnvironmentProvider variableEnvironmentProvider,
			string configDirectory, string userConfigDirectory, string studioConfigDirectory, IUserDataRepository userDataRepository, string studioVersionName)
			=> new PrintServiceUI();

		public ProduktdatenReportModel CreateProduktdatenReportModel(ProduktdatenReportParameter parameter, IUnfilteredProductData productData,
			IManufacturerRepository manufacturerRepository)
			=> new ProduktdatenReportModel(parameter);

		/// <summary>The preview of the report (no control here: null).</summary>
		public IDisposable CreatePreviewControl(ReportModel reportModel, Func<bool> canClose, Func<string, bool> onExport) => null;
	}

	/// <summary>Print service that keeps the report model it was last handed.</summary>
	public partial class PrintServiceUI : IPrintServiceUI
	{
		public object LetztesReportModel { get; private set; }

		public void VerwalteReportLayouts(object reportModel)
		{
			LetztesReportModel = reportModel;
		}
	}
}
