// Stand-in for the maker's Talrovel.Core.Printing (outside code): the cover-sheet report model and its options,
// the page layout handed to the report engine, and the print-preview window.
using System;
using System.Collections.Generic;
using System.Windows;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;

namespace Talrovel.Core.Printing.Reporting
{
	public partial class DeckblattReportOptionen : ReportOptionen
	{
		public static DeckblattReportOptionen CreateDefault() =>
			new DeckblattReportOptionen { Variables = new List<PrintVariable> { new PrintVariable { Id = "Deckblatt", Name = "Deckblatt" } } };
	}

	public partial class DeckblattReportModelBase : ReportModel
	{
		private readonly Func<ProjektDeckblatt> _getProjektDeckblatt;

		public DeckblattReportModelBase(Func<ProjektDeckblatt> getProjektDeckblatt)
		{
			_getProjektDeckblatt = getProjektDeckblatt;
		}

		public ProjektDeckblatt ProjektDeckblatt { get; private set; }

		public override void Refresh() => ProjektDeckblatt = _getProjektDeckblatt();
	}

	public partial class ReportSeitenLayoutOptionen : ISeitenLayoutOptionen
	{
		private readonly SeitenLayoutOptionen _optionen;

		public ReportSeitenLayoutOptionen(SeitenLayoutOptionen optionen)
		{
			_optionen = optionen;
		}

		public string Firmenlogo => _optionen.Firmenlogo;
		public string FußzeileLinks1 => _optionen.FußzeileLinks1;
		public string FußzeileLinks2 => _optionen.FußzeileLinks2;
		public string FußzeileLinks3 => _optionen.FußzeileLinks3;
		public string FußzeileMitte1 => _optionen.FußzeileMitte1;
		public string FußzeileMitte2 => _optionen.FußzeileMitte2;
		public string FußzeileMitte3 => _optionen.FußzeileMitte3;
		public string FußzeileRechts1 => _optionen.FußzeileRechts1;
		public string FußzeileRechts2 => _optionen.FußzeileRechts2;
		public string FußzeileRechts3 => _optionen.FußzeileRechts3;
		public string Kopfzeile1 => _optionen.Kopfzeile1;
		public string Kopfzeile2 => _optionen.Kopfzeile2;
	}
}

namespace Talrovel.Core.Printing.Dialogs
{
	public partial class PrintPreviewDialog : Window
	{
		public void SetPrintControl(IDisposable printControl) => Content = printControl;
	}
}
