// Stand-in for the hydraulic kernel's calculation reports Talrovel.Core.Hydraulic.Reporting: what the reports of the
// trades and the simulation share: the report model of a result (its sections, one row each, for the report engine)
// and the print service on the project's List & Label print service (011).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.Printing.ListAndLabel.Services;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Printing.Reporting;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;

namespace Talrovel.Core.Hydraulic.Reporting
{
	/// <summary>The calculation report of a result: its sections, one row each.</summary>
	public abstract partial class ErgebnisReportModel<TErgebnis, TTeilstrecke> : ReportModel where TErgebnis : class, IAuslegungsErgebnis
	{
		protected ErgebnisReportModel(TErgebnis auslegungsErgebnis, Func<ProjektDeckblatt> projektDeckblattFactory, ReportOptionen optionen)
		{
			AuslegungsErgebnis = auslegungsErgebnis;
			ProjektDeckblattFactory = projektDeckblattFactory;
			base.Optionen = optionen;
		}

		// Not for the report engine (it reads the model's browsable properties): the result's object graph.
		[Browsable(false)]
		public TErgebnis AuslegungsErgebnis { get; }

		[Browsable(false)]
		public Func<ProjektDeckblatt> ProjektDeckblattFactory { get; }

		public List<TTeilstrecke> Teilstrecken { get; } = new List<TTeilstrecke>();

		/// <summary>The report row of a section.</summary>
		protected abstract TTeilstrecke ErstelleZeile(Teilstrecke teilstrecke);

		public override void Refresh()
		{
			Teilstrecken.Clear();
			Teilstrecken.AddRange((AuslegungsErgebnis?.Teilstrecken ?? Enumerable.Empty<Teilstrecke>()).Select(ErstelleZeile));
		}
	}

	/// <summary>Builds a report and its preview on the List &amp; Label print service.</summary>
	public abstract partial class KernelReportPrintService
	{
		private readonly IPrintService _printService;

		protected KernelReportPrintService(IPrintService printService)
		{
			_printService = printService;
		}

		public event EventHandler<ProgressEvent> Progress;

		/// <summary>The List &amp; Label print service of the report (the kernel's own options are not read here); its layouts in the
		/// user's configuration folder, where the host's layout manager keeps them.</summary>
		protected static IPrintService CreateListLabelPrintService(string tempDirectory, string userConfigDirectory,
			Func<SeitenLayoutOptionen> seitenLayoutOptionenFactory, IVariableEnvironmentProvider variableEnvironmentProvider, IProgressVisualizer progressVisualizer)
			=> PrintServiceFactory.CreatePrintService(tempDirectory, userConfigDirectory, () => new ReportSeitenLayoutOptionen(seitenLayoutOptionenFactory()),
				variableEnvironmentProvider, progressVisualizer, () => null);

		public IDisposable CreatePreviewControl(ReportModel reportModel, EditProjectDataHandler editProjectData, EditApplicationDataHandler editApplicationData)
			=> _printService.CreatePrintPreviewControl(reportModel, editProjectData, editApplicationData);
	}
}
