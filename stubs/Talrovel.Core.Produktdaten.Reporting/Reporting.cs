// Stand-in for the maker's product-data report Talrovel.Core.Produktdaten.Reporting: the report model of the product
// data (a row per product of the manufacturers handed in), the services that build it, and the print service on the
// project's List & Label print service (011) that previews it and manages its layouts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Talrovel.Common.Installation;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.Printing.ListAndLabel.Services;
using Talrovel.Common.Printing.UI;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Produktdaten.Reporting.ReportModels;
using Talrovel.Core.Produktdaten.Reporting.Services;
using Talrovel.Core.Products;
using Talrovel.Core.Printing.Reporting;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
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
	/// <summary>The report model of the product data: a row per product of the manufacturers handed in (at most MaxOutput).</summary>
	public partial class ProduktdatenReportModel : ReportModel
	{
		private readonly IUnfilteredProductData _productData;
		private readonly IManufacturerRepository _manufacturerRepository;

		public ProduktdatenReportModel(ProduktdatenReportParameter parameter, IUnfilteredProductData productData, IManufacturerRepository manufacturerRepository)
		{
			Parameter = parameter;
			_productData = productData;
			_manufacturerRepository = manufacturerRepository;
			Optionen = new ReportOptionen();
		}

		// Not for the report engine (it reads the model's browsable properties).
		[Browsable(false)]
		public ProduktdatenReportParameter Parameter { get; }

		public List<ProduktdatenReportProdukt> Produkte { get; } = new List<ProduktdatenReportProdukt>();

		public override void Refresh()
		{
			var hersteller = _manufacturerRepository.GetManufacturers().ToDictionary(m => m.Id);
			Produkte.Clear();
			Produkte.AddRange(_productData.TechnischeDatenRepository.GetAlleProdukte<IProdukt>()
				.Where(p => hersteller.ContainsKey(p.DatanormLink.HerstellerId))
				.Take(Parameter.MaxOutput ?? int.MaxValue)
				.Select(p => new ProduktdatenReportProdukt
				{
					Hersteller = hersteller[p.DatanormLink.HerstellerId].Name,
					ArtikelNummer = p.DatanormLink.ArtikelId,
					Produktname = p.Produktname,
					Blatt = p.Blattnummer,
				}));
		}
	}

	/// <summary>One product of the report: its manufacturer, article, name and VDI 3805 sheet.</summary>
	public partial class ProduktdatenReportProdukt
	{
		public string Hersteller { get; set; }
		public string ArtikelNummer { get; set; }
		public string Produktname { get; set; }
		public int Blatt { get; set; }
	}

	/// <summary>The report model of the cover sheet of the product report.</summary>
	public partial class DeckblattReportModelProdukte : ReportModel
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
			=> new MasterReportModel(new ReportOptionen(), new ReportModel[] { new DeckblattReportModelProdukte(), new ProduktdatenReportModel(parameter, productData, manufacturerRepository) });

		public ProduktdatenReportModel CreateProduktdatenReportModel(ProduktdatenReportParameter parameter, IUnfilteredProductData productData,
			IManufacturerRepository manufacturerRepository)
			=> new ProduktdatenReportModel(parameter, productData, manufacturerRepository);
	}

	/// <summary>The product-data report with its print service: layouts, preview.</summary>
	public partial class ProduktdatenReportDesignService : ProduktdatenReportService
	{
		public ProduktdatenReportDesignService(IPrintServiceUI printService)
		{
			PrintService = printService;
		}

		public IPrintServiceUI PrintService { get; }

		/// <summary>The print service for the report's templates: List &amp; Label's (011), its layouts in the user's configuration folder.</summary>
		public static IPrintServiceUI CreatePrintService(string tempDirectory, IVariableEnvironmentProvider variableEnvironmentProvider,
			string configDirectory, string userConfigDirectory, string studioConfigDirectory, IUserDataRepository userDataRepository, string studioVersionName)
			=> new PrintServiceUI(tempDirectory, userConfigDirectory, variableEnvironmentProvider);

		/// <summary>The preview of the report, rendered by List &amp; Label: each report of a master report (the cover sheet, the
		/// products) with its own layout, the one its Design command keeps.</summary>
		public IDisposable CreatePreviewControl(ReportModel reportModel, Func<bool> canClose, Func<string, bool> onExport)
			=> new Preview(((reportModel as MasterReportModel)?.ReportModels ?? new[] { reportModel })
				.Select(m => ((PrintServiceUI)PrintService).ListLabelPrintService.CreatePrintPreviewControl(m, null, null)).ToArray());

		/// <summary>The previews of a report's parts, in their order.</summary>
		private sealed class Preview : IDisposable
		{
			private readonly IDisposable[] _parts;

			public Preview(IDisposable[] parts) => _parts = parts;

			public void Dispose()
			{
				foreach (var part in _parts)
				{
					part.Dispose();
				}
			}
		}
	}

	/// <summary>The layout manager on a List &amp; Label print service (011); it keeps the report model it was last handed.</summary>
	public partial class PrintServiceUI : IPrintServiceUI
	{
		/// <summary>The host's: its layouts in the user's configuration folder.</summary>
		public PrintServiceUI(IApplicationFolders applicationFolders, IVariableEnvironmentProvider variableEnvironmentProvider)
			: this(applicationFolders.TempDirectory, applicationFolders.UserConfigDirectory, variableEnvironmentProvider)
		{
		}

		internal PrintServiceUI(string tempDirectory, string layoutDirectory, IVariableEnvironmentProvider variableEnvironmentProvider)
		{
			ListLabelPrintService = PrintServiceFactory.CreatePrintService(tempDirectory, layoutDirectory,
				() => new ReportSeitenLayoutOptionen(new SeitenLayoutOptionen()), variableEnvironmentProvider, null, () => null);
		}

		internal IPrintService ListLabelPrintService { get; }

		public object LetztesReportModel { get; private set; }

		public void VerwalteReportLayouts(object reportModel)
		{
			LetztesReportModel = reportModel;
			ListLabelPrintService.VerwalteReportLayouts(reportModel);
		}
	}
}
