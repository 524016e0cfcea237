// Stand-in for the hydraulic kernel's heating calculation report Talrovel.Core.Hydraulic.Reporting.Heating, as the
// heating reports plug-in (030) calls it: the print service (the project's List & Label print service, 011) and the
// report model of a heating result: the result's sections, with their data, for the report engine.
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
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.FließwegAuswahl;
using Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.TeilstreckenBauteile;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Printing.Reporting;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;
using Talrovel.Core.Products;

namespace Talrovel.Core.Hydraulic.Reporting.Heating
{
	/// <summary>The options of the heating report.</summary>
	public partial class HeizungsReportOptionen : ReportOptionen
	{
		/// <summary>The flow paths the report shows ("1": the first).</summary>
		public string FließwegFilter { get; set; }
	}

	/// <summary>One section of the heating report.</summary>
	public partial class HeizungsReportTeilstrecke
	{
		public string TeilstreckenId { get; set; }

		public string Name { get; set; }
	}

	/// <summary>The heating calculation report of a result.</summary>
	public partial class HeizungsReportModel : ErgebnisReportModel<IHeizungsAuslegungsErgebnis, HeizungsReportTeilstrecke>
	{
		public HeizungsReportModel(IHeizungsAuslegungsErgebnis auslegungsErgebnis, Func<ProjektDeckblatt> projektDeckblattFactory)
			: base(auslegungsErgebnis, projektDeckblattFactory, new HeizungsReportOptionen())
		{
		}

		public new HeizungsReportOptionen Optionen
		{
			get => (HeizungsReportOptionen)base.Optionen;
			set => base.Optionen = value;
		}

		protected override HeizungsReportTeilstrecke ErstelleZeile(Talrovel.Core.Hydraulic.Teilstrecken.Teilstrecke teilstrecke)
			=> new HeizungsReportTeilstrecke { TeilstreckenId = teilstrecke.TeilstreckenId, Name = teilstrecke.Name };
	}

	/// <summary>Builds the heating report of a result and its preview.</summary>
	public partial class HeizungsReportPrintService : KernelReportPrintService
	{
		public HeizungsReportPrintService(IPrintService printService, IEnumerable<IMessage> messages, IMaterialRepository materialRepository, IMessageGroupProvider messageGroupProvider,
			HeizungsTeilstreckenBauteilViewModelFactory teilstreckenBauteilViewModelFactory, HeizungsFließwegViewModelsFactory fließwegViewModelsFactory,
			Func<HeizungsOptionen> heizungsOptionenFactory, IProductData productData, IRohrConfigurationRepository rohrConfigurationRepository,
			Func<IRohrfolgeProvider> rohrfolgeProviderFactory, IDefaultHydraulicOptionen defaultHeizungsOptionen, ICadImageHighlightService cadHighlightService)
			: base(printService)
		{
		}

		public static IPrintService CreatePrintService(string applicationConfigDirectory, string userConfigDirectory, string defaultOptionsDirectory, string tempDirectory,
			string privateDocumentsDirectory, Func<SeitenLayoutOptionen> seitenLayoutOptionenFactory, IVariableEnvironmentProvider variableEnvironmentProvider,
			IProgressVisualizer progressVisualizer, IUserDataRepository userDataRepository, IHeizungsAuslegungsErgebnis auslegungsErgebnis,
			IFließwegCadSelectionControllerFactory fließwegCadSelectionControllerFactory)
			=> CreateListLabelPrintService(tempDirectory, userConfigDirectory, seitenLayoutOptionenFactory, variableEnvironmentProvider, progressVisualizer);

		/// <summary>The report of the result (null without a result).</summary>
		public HeizungsReportModel CreateHeizungsReportModel(IHeizungsAuslegungsErgebnis auslegungsErgebnis, ProgressManager progressManager)
			=> auslegungsErgebnis == null ? null : new HeizungsReportModel(auslegungsErgebnis, () => new ProjektDeckblatt());

		public ReportModel CreateReportModel(IAuslegungsErgebnis auslegungsErgebnis, Func<ProjektDeckblatt> projektDeckblattFactory)
			=> auslegungsErgebnis is IHeizungsAuslegungsErgebnis heizungsErgebnis ? new HeizungsReportModel(heizungsErgebnis, projektDeckblattFactory) : null;
	}
}
