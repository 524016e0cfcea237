// Stand-in for the maker's Talrovel.Common (as the simulation plug-in (039) calls it): the message made from an exception, and the message texts of the simulation advice (a text
// is its key and its arguments).
using System;
using Talrovel.Common.Exceptions;

namespace Talrovel.Common.UiServices.Messages
{
	public static partial class MessageFactory
	{
		public static IMessage CreateMessage(TalrovelException exception, MessageLevel level = MessageLevel.Error)
			=> new Message(exception.DitaText, level);
	}
}

namespace Talrovel.Common.Exceptions
{
	public partial class DitaText
	{
		public static DitaText Spueltechnik_SpuelrelevanteVerbraucherEingeplant_SimulationVerwenden(string druckstufe) => new DitaText(nameof(Spueltechnik_SpuelrelevanteVerbraucherEingeplant_SimulationVerwenden), druckstufe);
		public static DitaText TW_Simualtionspflicht_thermisch(string bauteilId) => new DitaText(nameof(TW_Simualtionspflicht_thermisch), bauteilId);
		public static DitaText TW_Simualtionspflicht_statisch(string bauteilId) => new DitaText(nameof(TW_Simualtionspflicht_statisch), bauteilId);
	}
}

namespace Talrovel.Common.UiServices.Progress
{
	/// <summary>The user cancelled a running operation in the progress indicator.</summary>
	public partial class OperationCanceledByUserException : OperationCanceledException
	{
	}
}
