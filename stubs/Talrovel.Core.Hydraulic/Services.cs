// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (services): the base of the rule-running
// services, the component factory, the kernel's events and exceptions.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Exceptions;
using Talrovel.Common.Services.Contracts;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.BauteilLibrary.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.Services
{
	/// <summary>A service that runs its rules by priority and collects their messages.</summary>
	public abstract partial class HydraulicService<TRule> where TRule : IServiceRule
	{
		protected HydraulicService(TRule[] rules, IMessageCollection messageCollection)
		{
			Rules = (rules ?? new TRule[0]).OrderBy(r => r.Priority).ToArray();
			MessageCollection = messageCollection;
		}

		public IEnumerable<TRule> Rules { get; }

		public IEnumerable<TRule> EnabledRules => Rules.Where(r => !(r is Talrovel.Common.Services.ServiceRule serviceRule) || serviceRule.IsEnabled);

		public IMessageCollection MessageCollection { get; }

		/// <summary>Reports the exception as an error message, one that leaves the result usable as a warning.</summary>
		protected void HandleException(TalrovelException exception)
		{
			MessageCollection.Add(exception, exception is Exceptions.NonFatalServiceException ? MessageLevel.Warning : MessageLevel.Error);
		}

		/// <summary>Throws when the service's run reported an error (the message list here knows no fatal level).</summary>
		protected void AbortIfServiceCreatedAnyFatalErrorMessage()
		{
			var fehler = MessageCollection.Messages.Where(m => m.Level == MessageLevel.Error).ToArray();
			if (fehler.Any())
			{
				throw new Exceptions.FatalServiceException((fehler[0] as Message)?.DitaText ?? new DitaText(fehler[0].Text), fehler.Select(m => new Exception(m.Text)));
			}
		}
	}

	/// <summary>Creates the component classes of a trade for library symbols.</summary>
	public partial interface IBauteilFactory
	{
		RohrnetzBauteil CreateBauteil(string symbolId, string displayName, string objectId, int? anzahlAnschlüsse, string gewerkId);

		IEnumerable<RegistrierteBauteilKlasse> GetRegisteredBauteilKlassen(string gewerkId);
	}

	/// <summary>A component class registered for a kind of library component.</summary>
	public partial class RegistrierteBauteilKlasse
	{
		public componentKind ComponentKind { get; set; }

		public Type BauteilTyp { get; set; }
	}

	/// <summary>
	/// The component classes the trades register for the kinds of library components; a component is made of the class
	/// registered for its symbol's kind (NOT_SPECIFIED for a symbol the library lacks), else it is a plain component.
	/// </summary>
	public partial class BauteilFactory : IBauteilFactory
	{
		private readonly List<Tuple<string, RegistrierteBauteilKlasse>> _klassen = new List<Tuple<string, RegistrierteBauteilKlasse>>();

		public BauteilFactory()
		{
			// The kernel's trades register their component classes.
			Register("Trinkwasser", componentKind.Zapfstelle, typeof(Trinkwasser.Bauteile.Einbauteile.Verbraucher.AuslaufVentilPwc));
			Register("Trinkwasser", componentKind.Wasserzaehler, typeof(Trinkwasser.Bauteile.Einbauteile.Apparate.Wasserzähler));
			Register("Trinkwasser", componentKind.Trinkwassererwaermer, typeof(Trinkwasser.Bauteile.KomplexeBauteile.Pwh.SpeicherTrinkwasserErwärmerMitZirkulation));
			Register("Heizung", componentKind.Heizkoerper, typeof(Heizung.Bauteile.Verbraucher.Heizflächen.VentilHeizkörper));
			Register("Heizung", componentKind.Waermeerzeuger, typeof(Heizung.Bauteile.Erzeuger.WärmeErzeuger));
			Register("Heizung", componentKind.Trinkwassererwaermer, typeof(Heizung.Bauteile.Verbraucher.TrinkwasserErwärmerHeizung));
			Register("Abwasser", componentKind.Entwaesserungsgegenstand, typeof(Abwasser.Bauteile.Einbauteile.EntwässerungsObjekt));
		}

		public void Register(string gewerkId, componentKind componentKind, Type bauteilTyp)
			=> _klassen.Add(Tuple.Create(gewerkId, new RegistrierteBauteilKlasse { ComponentKind = componentKind, BauteilTyp = bauteilTyp, Trade = gewerkId }));

		public IEnumerable<RegistrierteBauteilKlasse> GetRegisteredBauteilKlassen(string gewerkId) => _klassen.Where(k => gewerkId == null || k.Item1 == gewerkId).Select(k => k.Item2);

		public RohrnetzBauteil CreateBauteil(string symbolId, string displayName, string objectId, int? anzahlAnschlüsse, string gewerkId)
		{
			var symbol = BauteilLibrary.Repositories.ComponentRepository.DefaultInstance.GetComponent(new ComponentId(symbolId));
			var art = symbol?.ComponentKind ?? componentKind.NOT_SPECIFIED;
			var klasse = GetRegisteredBauteilKlassen(gewerkId).FirstOrDefault(k => k.ComponentKind == art);
			var bauteil = klasse == null ? new RohrnetzBauteil() : (RohrnetzBauteil)Activator.CreateInstance(klasse.BauteilTyp);
			bauteil.BauteilSymbolId = symbolId;
			bauteil.DisplayName = displayName;
			bauteil.ObjectId = objectId;
			// Components made for a symbol get its number of connections (medium still undefined), named as the symbol names them, else A1, A2, ...
			var namen = symbol?.Symbol.Anschlüsse.ToArray() ?? new string[0];
			while (bauteil.Anschlüsse.Count < (anzahlAnschlüsse ?? 0))
			{
				bauteil.Anschlüsse.Add(new Anschluss { Name = namen.ElementAtOrDefault(bauteil.Anschlüsse.Count) ?? "A" + (bauteil.Anschlüsse.Count + 1), Einbauteil = bauteil });
			}
			return bauteil;
		}
	}

	/// <summary>Prefixes of component ids per symbol.</summary>
	public partial interface IBauteilPrefixRepository
	{
		string TryGetPrefix(string symbolId);
	}

	/// <summary>The calculation was stopped.</summary>
	public partial class AuslegungAbgebrochenException : Exception
	{
		public AuslegungAbgebrochenException(string message) : base(message)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Services.Events
{
	/// <summary>A component or section of a trade's network changed.</summary>
	public partial class BauteilOderTeilstreckenPropertyChangedEvent : Talrovel.Core.Hydraulic.Services.GewerkModel.GewerkAndDocumentEvent
	{
		public IRohrnetzBauteil Bauteil { get; set; }

		public Teilstrecken.Teilstrecke Teilstrecke { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Services.Exceptions
{
	/// <summary>A service failed; its result is not to be used.</summary>
	public partial class FatalServiceException : TalrovelException
	{
		public FatalServiceException(DitaText ditaText, IEnumerable<Exception> innerExceptions) : base(ditaText)
		{
			InnerExceptions = innerExceptions.ToArray();
		}

		public Exception[] InnerExceptions { get; }
	}

	/// <summary>A service ran with problems; its result may be used.</summary>
	public partial class NonFatalServiceException : TalrovelException
	{
		public NonFatalServiceException(DitaText ditaText, IEnumerable<Exception> innerExceptions) : base(ditaText)
		{
			InnerExceptions = innerExceptions.ToArray();
		}

		public Exception[] InnerExceptions { get; }
	}
}

// The component classes the trades register with the component factory, with their label categories.
namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher
{
	[BauteilLibrary.Attributes.BauteilRegistration(BeschriftungsId = "Verbraucher;Zapfstelle;Trinkwasser")]
	public partial class AuslaufVentilPwc { }
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Apparate
{
	[BauteilLibrary.Attributes.BauteilRegistration(BeschriftungsId = "Armatur;Wasserzähler;Trinkwasser")]
	public partial class Wasserzähler { }
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh
{
	[BauteilLibrary.Attributes.BauteilRegistration(BeschriftungsId = "Trinkwassererwärmer;Trinkwasser")]
	public partial class SpeicherTrinkwasserErwärmerMitZirkulation { }
}

namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.Verbraucher.Heizflächen
{
	[BauteilLibrary.Attributes.BauteilRegistration(BeschriftungsId = "Verbraucher;Heizkörper;Heizung")]
	public partial class VentilHeizkörper { }
}

namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.Erzeuger
{
	[BauteilLibrary.Attributes.BauteilRegistration(BeschriftungsId = "Wärmeerzeuger;Heizung")]
	public partial class WärmeErzeuger { }
}

namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.Verbraucher
{
	[BauteilLibrary.Attributes.BauteilRegistration(BeschriftungsId = "Verbraucher;Trinkwassererwärmer;Heizung")]
	public partial class TrinkwasserErwärmerHeizung { }
}

namespace Talrovel.Core.Hydraulic.Abwasser.Bauteile.Einbauteile
{
	[BauteilLibrary.Attributes.BauteilRegistration(BeschriftungsId = "Verbraucher;Entwässerungsgegenstand;Abwasser")]
	public partial class EntwässerungsObjekt { }
}
