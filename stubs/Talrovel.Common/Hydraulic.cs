// Stand-in for the maker's Talrovel.Common (exceptions and message texts): what the hydraulic base parts (034-038)
// call: the user-operation exception and the message keys they raise (a text is its key and its arguments).
using System;

namespace Talrovel.Common.Exceptions
{
	/// <summary>An operation the user asked for cannot be done; it is reported to the user, not as a fault.</summary>
	public partial class InvalidUserOperationException : TalrovelException
	{
		public InvalidUserOperationException(string message) : this(message, true)
		{
		}

		public InvalidUserOperationException(string message, bool showMessage) : base(DitaText.Create_Deprecated(message, null))
		{
			ShowMessage = showMessage;
		}

		public InvalidUserOperationException(DitaText ditaText) : base(ditaText)
		{
			ShowMessage = true;
		}

		public bool ShowMessage { get; }
	}

	public partial class DitaText
	{
		/// <summary>The message text.</summary>
		public string Text => ToString();

		public static DitaText MoeglicheProblemBeiErfassungDerZeichnung(string anzahl) => new DitaText(nameof(MoeglicheProblemBeiErfassungDerZeichnung), anzahl);
		public static DitaText ZeichnungKonnteNichtErfasstWerden() => new DitaText(nameof(ZeichnungKonnteNichtErfasstWerden));
		public static DitaText Internal_BauteilFuerSymbolKannNichtErstelltWerden(string symbolId, string fehler) => new DitaText(nameof(Internal_BauteilFuerSymbolKannNichtErstelltWerden), symbolId, fehler);
		public static DitaText KeineAnschlussbelegungFuerBauteil(string symbolId, string handle) => new DitaText(nameof(KeineAnschlussbelegungFuerBauteil), symbolId, handle);
		public static DitaText FehlendesBauteilFuerBlock(string symbolId, string layerId, string handle) => new DitaText(nameof(FehlendesBauteilFuerBlock), symbolId, layerId, handle);
		public static DitaText AltesHeizflaechenSymbol() => new DitaText(nameof(AltesHeizflaechenSymbol));
		public static DitaText StrangsymboleSindNurInnerhalbVonEtagenrahmenZulaessig() => new DitaText(nameof(StrangsymboleSindNurInnerhalbVonEtagenrahmenZulaessig));
		public static DitaText ErfasstesMerkmalKonnteNichtGeladenWerden(string details) => new DitaText(nameof(ErfasstesMerkmalKonnteNichtGeladenWerden), details);
		public static DitaText ErgebnisKonnteNichtGespeichertWerden(string details) => new DitaText(nameof(ErgebnisKonnteNichtGespeichertWerden), details);
		public static DitaText ErgebnisKonnteNichtGeladenWerden(string details) => new DitaText(nameof(ErgebnisKonnteNichtGeladenWerden), details);
		public static DitaText OptionenProduktNichtVerfuegbar(string symbolId, string produktfolge) => new DitaText(nameof(OptionenProduktNichtVerfuegbar), symbolId, produktfolge);
		public static DitaText TeilstreckeProduktNichtVerfuegbar(string produktfolge) => new DitaText(nameof(TeilstreckeProduktNichtVerfuegbar), produktfolge);
		public static DitaText BauteilProduktNichtVerfuegbar(string bauteil, string produktfolge) => new DitaText(nameof(BauteilProduktNichtVerfuegbar), bauteil, produktfolge);
		public static DitaText FehlerBeimLadenDerDatenAusDatei(string datei, string fehler) => new DitaText(nameof(FehlerBeimLadenDerDatenAusDatei), datei, fehler);
		public static DitaText FehlerBeimLadenDerNetzwerkdaten(string fehler) => new DitaText(nameof(FehlerBeimLadenDerNetzwerkdaten), fehler);
		public static DitaText FehlerBeimLadenVonBauteil(string bauteilId, string fehler) => new DitaText(nameof(FehlerBeimLadenVonBauteil), bauteilId, fehler);
		public static DitaText BauteilMerkmaleKonntenNichtMigriertWerden(string bauteil) => new DitaText(nameof(BauteilMerkmaleKonntenNichtMigriertWerden), bauteil);
	}
}

namespace Talrovel.Common.UiServices.StandardDialogs
{
	/// <summary>Dialog that lets the user edit the properties of objects.</summary>
	public partial interface IPropertyDialog
	{
		void EditObjects(object[] objects, string title);
	}
}

namespace Talrovel.Common.UiServices.Progress
{
	public partial interface IProgressIndicator
	{
		/// <summary>Starts a piece of work of unknown length.</summary>
		void StartWork(string text);
	}

	public partial class ConsoleProgressIndicator
	{
		public void StartWork(string text) => StartWork(text, 0);
	}
}

namespace Talrovel.Common.UiServices.Progress
{
	public partial interface IProgressIndicator
	{
		/// <summary>Shows the progress events of a long-running load.</summary>
		EventHandler<ProgressEvent> DefaultProgressEventHandler { get; }
	}

	public partial class ConsoleProgressIndicator
	{
		public EventHandler<ProgressEvent> DefaultProgressEventHandler => (sender, e) => Console.WriteLine(e.Text);
	}
}
