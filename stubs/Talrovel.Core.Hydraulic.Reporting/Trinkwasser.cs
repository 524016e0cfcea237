// Stand-in for the hydraulic kernel's drinking-water calculation report Talrovel.Core.Hydraulic.Reporting.PotableWater,
// as the drinking-water reports plug-in (046) calls it: the print service (the project's List & Label print service,
// 011) and the report model of a drinking-water result: the result's sections, for the report engine.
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
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Reporting.PotableWater.ReportModels;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungsarten;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.FließwegAuswahl;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.Dialoge.OptionenEditor.Auslegung;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.TeilstreckenBauteile;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Printing.Reporting;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;
using Talrovel.Core.Produktdaten.Services.Contracts;
using Talrovel.Core.Products;

namespace Talrovel.Core.Hydraulic.Reporting.PotableWater.ReportModels
{
	/// <summary>The options of the drinking-water report.</summary>
	public partial class TrinkwasserReportOptionen : ReportOptionen
	{
		/// <summary>The flow paths the report shows ("1": the first).</summary>
		public string FließwegFilter { get; set; }
	}

	/// <summary>One section of the drinking-water report.</summary>
	public partial class TrinkwasserReportTeilstrecke
	{
		public string TeilstreckenId { get; set; }

		public string Medium { get; set; }
	}

	/// <summary>The drinking-water calculation report of a result.</summary>
	public partial class TrinkwasserReportModel : ErgebnisReportModel<ITrinkwasserAuslegungsErgebnis, TrinkwasserReportTeilstrecke>
	{
		public TrinkwasserReportModel(ITrinkwasserAuslegungsErgebnis auslegungsErgebnis, Func<ProjektDeckblatt> projektDeckblattFactory)
			: base(auslegungsErgebnis, projektDeckblattFactory, new TrinkwasserReportOptionen())
		{
		}

		public new TrinkwasserReportOptionen Optionen
		{
			get => (TrinkwasserReportOptionen)base.Optionen;
			set => base.Optionen = value;
		}

		protected override TrinkwasserReportTeilstrecke ErstelleZeile(Talrovel.Core.Hydraulic.Teilstrecken.Teilstrecke teilstrecke)
			=> new TrinkwasserReportTeilstrecke { TeilstreckenId = teilstrecke.TeilstreckenId, Medium = teilstrecke.Medium.ToString() };
	}
}

namespace Talrovel.Core.Hydraulic.Reporting.PotableWater
{
	/// <summary>Fetches the project's cover sheet when the report needs it.</summary>
	public delegate ProjektDeckblatt GetProjectData();

	/// <summary>Builds the drinking-water report of a result and its preview.</summary>
	public partial class TrinkwasserReportPrintService : KernelReportPrintService
	{
		public TrinkwasserReportPrintService(IPrintService printService, IEnumerable<IMessage> messages, IMaterialRepository materialRepository, IMessageGroupProvider messageGroupProvider,
			TrinkwasserTeilstreckenBauteilViewModelFactory teilstreckenBauteilViewModelFactory, Func<BauteilEigenschaftenOptionen> bauteilEigenschaftenOptionenFactory,
			Func<MaterialOptionen> materialOptionenFactory, Func<TrinkwasserOptionen> trinkwasserOptionenFactory, ICollection<Nutzungsart> nutzungsarten,
			IKennlinienViewModelFactory kennlinienViewModelFactory, IProductData productData, IRohrConfigurationRepository rohrConfigurationRepository,
			Func<IRohrfolgeProvider> rohrfolgeProviderFactory, IDefaultHydraulicOptionen defaultTrinkwasserOptionen, IDocumentDataRepository documentDataRepository,
			IAktiveRohrfolgenRepository aktiveRohrfolgenRepository, DruckerhöhungsOptionenViewModel druckerhöhungsOptionenViewModel,
			ITeilstreckenTypToBauteilIdMapper teilstreckenTypToBauteilIdMapper, ICadImageHighlightService cadHighlightService, INormVolumenstromRepository normVolumenstromRepository)
			: base(printService)
		{
		}

		public static IPrintService CreatePrintService(string applicationConfigDirectory, string userConfigDirectory, string defaultOptionsDirectory, string tempDirectory,
			string privateDocumentsDirectory, Func<SeitenLayoutOptionen> seitenLayoutOptionenFactory, IVariableEnvironmentProvider variableEnvironmentProvider,
			IProgressVisualizer progressVisualizer, IUserDataRepository userDataRepository, ITrinkwasserAuslegungsErgebnis auslegungsErgebnis,
			IFließwegCadSelectionControllerFactory fließwegCadSelectionControllerFactory)
			=> CreateListLabelPrintService(tempDirectory, userConfigDirectory, seitenLayoutOptionenFactory, variableEnvironmentProvider, progressVisualizer);

		/// <summary>The report of the result (null without a result).</summary>
		public TrinkwasserReportModel CreateTrinkwasserReportModel(ITrinkwasserAuslegungsErgebnis auslegungsErgebnis, ProgressManager progressManager)
			=> auslegungsErgebnis == null ? null : new TrinkwasserReportModel(auslegungsErgebnis, () => new ProjektDeckblatt());

		public ReportModel CreateReportModel(IAuslegungsErgebnis auslegungsErgebnis, GetProjectData getProjectData)
			=> auslegungsErgebnis is ITrinkwasserAuslegungsErgebnis trinkwasserErgebnis ? new TrinkwasserReportModel(trinkwasserErgebnis, () => getProjectData()) : null;
	}
}
