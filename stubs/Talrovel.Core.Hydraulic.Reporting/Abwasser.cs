// Stand-in for the hydraulic kernel's waste-water calculation report Talrovel.Core.Hydraulic.Reporting.WasteWater, as
// the waste-water reports plug-in (025) calls it: the print service (the project's List & Label print service, 011)
// and the report model of a waste-water result: the result's sections, for the report engine.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.Printing.ListAndLabel.Services;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.CadApi.ImageHighlighting;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Abwasser.Model;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Reporting.WasteWater.ReportOptions;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.FließwegAuswahl;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Printing.Reporting;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;
using Talrovel.Core.Products;
using Talrovel.Material.Articles.Contract.Repositories;

namespace Talrovel.Core.Hydraulic.Reporting.WasteWater.ReportOptions
{
	/// <summary>The options of the waste-water report.</summary>
	public partial class WasteWaterReportOptions : ReportOptionen
	{
		/// <summary>The flow paths the report shows ("1": the first).</summary>
		public string FließwegFilter { get; set; }

		public static WasteWaterReportOptions CreateDefault() => new WasteWaterReportOptions();
	}
}

namespace Talrovel.Core.Hydraulic.Reporting.WasteWater
{
	/// <summary>One section of the waste-water report.</summary>
	public partial class WasteWaterReportTeilstrecke
	{
		public string TeilstreckenId { get; set; }

		public string Medium { get; set; }
	}

	/// <summary>The waste-water calculation report of a result.</summary>
	public partial class WasteWaterReportModel : ErgebnisReportModel<IAbwasserAuslegungsErgebnis, WasteWaterReportTeilstrecke>
	{
		public WasteWaterReportModel(IAbwasserAuslegungsErgebnis auslegungsErgebnis, Func<ProjektDeckblatt> projektDeckblattFactory)
			: base(auslegungsErgebnis, projektDeckblattFactory, new WasteWaterReportOptions())
		{
		}

		protected override WasteWaterReportTeilstrecke ErstelleZeile(Talrovel.Core.Hydraulic.Teilstrecken.Teilstrecke teilstrecke)
			=> new WasteWaterReportTeilstrecke { TeilstreckenId = teilstrecke.TeilstreckenId, Medium = teilstrecke.Medium.ToString() };
	}

	/// <summary>Builds the waste-water report of a result and its preview.</summary>
	public partial class WasteWaterReportPrintService : KernelReportPrintService
	{
		/// <summary>
		/// In this stub only printService is kept (handed to the base class); every other argument
		/// is ignored.
		/// </summary>
		public WasteWaterReportPrintService(IPrintService printService, IEnumerable<IMessage> messages, IMaterialRepository materialRepository,
			IManufacturerRepository manufacturerRepository, IProductData productData, IDocumentDataRepository documentDataRepository,
			AbwasserTeilstreckenOptions teilstreckenOptions, Func<IRohrfolgeProvider> rohrfolgeProviderFactory, IAktiveRohrfolgenRepository aktiveRohrfolgenRepository,
			ITeilstreckenTypToBauteilIdMapper teilstreckenTypToBauteilIdMapper, IMessageGroupProvider messageGroupProvider, ICadImageHighlightService cadHighlightService)
			: base(printService)
		{
		}

		/// <summary>
		/// In this stub the application, default-options and private-documents folders, the user
		/// data, the result and the flow-path factory are ignored; only the temp and user-config
		/// folders, the layout options, variables and progress visualizer reach the print service.
		/// </summary>
		public static IPrintService CreatePrintService(string applicationConfigDirectory, string userConfigDirectory, string defaultOptionsDirectory, string tempDirectory,
			string privateDocumentsDirectory, Func<SeitenLayoutOptionen> seitenLayoutOptionenFactory, IVariableEnvironmentProvider variableEnvironmentProvider,
			IProgressVisualizer progressVisualizer, IUserDataRepository userDataRepository, IAbwasserAuslegungsErgebnis auslegungsErgebnis,
			IFließwegCadSelectionControllerFactory fließwegCadSelectionControllerFactory)
			=> CreateListLabelPrintService(tempDirectory, userConfigDirectory, seitenLayoutOptionenFactory, variableEnvironmentProvider, progressVisualizer);

		/// <summary>The report of the result (null without a waste-water result).</summary>
		public WasteWaterReportModel CreateWasteWaterReportModel(IAuslegungsErgebnis auslegungsErgebnis, ProgressManager progressManager)
			=> auslegungsErgebnis is IAbwasserAuslegungsErgebnis abwasserErgebnis ? new WasteWaterReportModel(abwasserErgebnis, () => new ProjektDeckblatt()) : null;

		/// <summary>
		/// Unlike CreateWasteWaterReportModel, which ignores its progress manager and passes a
		/// factory of empty cover sheets, this passes the caller's cover-sheet factory on.
		/// </summary>
		public ReportModel CreateReportModel(IAuslegungsErgebnis auslegungsErgebnis, Func<ProjektDeckblatt> projektDeckblattFactory)
			=> auslegungsErgebnis is IAbwasserAuslegungsErgebnis abwasserErgebnis ? new WasteWaterReportModel(abwasserErgebnis, projektDeckblattFactory) : null;
	}
}
