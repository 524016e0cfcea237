// Stand-in for the maker's Talrovel.Common (outside code): the message texts (keys) the product-data
// parts (017-020) raise, a value cache that caches while a caching block is open, and the progress events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Common.Exceptions
{
	public partial class DitaText
	{
		public static DitaText KeineKennlinieFuerThermischesVentil(string produkt) => new DitaText(nameof(KeineKennlinieFuerThermischesVentil), produkt);
		public static DitaText KennlinieKonnteNichtErzeugtWerden(string produkt, string fehler) => new DitaText(nameof(KennlinieKonnteNichtErzeugtWerden), produkt, fehler);
		public static DitaText KeinVolumenstromFuerBauteilHinterlegt(string bauteil) => new DitaText(nameof(KeinVolumenstromFuerBauteilHinterlegt), bauteil);
		public static DitaText KeinFliessdruckFuerBauteilHinterlegt(string bauteil) => new DitaText(nameof(KeinFliessdruckFuerBauteilHinterlegt), bauteil);
		public static DitaText KeinZetaWertFuerFormstueckAngegeben() => new DitaText(nameof(KeinZetaWertFuerFormstueckAngegeben));
		public static DitaText KeinEindeutigerZetaWertFuerFormstueck() => new DitaText(nameof(KeinEindeutigerZetaWertFuerFormstueck));
		public static DitaText KeinZetaWertFuerFormstueckMitAnschlussSituation(string anschlussSituation) => new DitaText(nameof(KeinZetaWertFuerFormstueckMitAnschlussSituation), anschlussSituation);
		public static DitaText KvWertFuerVentilKannNichtEingestelltWerden(string kvWert) => new DitaText(nameof(KvWertFuerVentilKannNichtEingestelltWerden), kvWert);
		public static DitaText NegativerDruckverlustFuerRueckflussverhinderer() => new DitaText(nameof(NegativerDruckverlustFuerRueckflussverhinderer));
		public static DitaText NegativerDruckverlustInRingleitungsArmatur() => new DitaText(nameof(NegativerDruckverlustInRingleitungsArmatur));
		public static DitaText KeinProduktFuerHerstellerIdUndArtikelnummerGefunden(string herstellerId, string artikelnummer) => new DitaText(nameof(KeinProduktFuerHerstellerIdUndArtikelnummerGefunden), herstellerId, artikelnummer);
		public static DitaText KeinePassendeAdapterKombinationGefunden(string anschluss1, string anschluss2) => new DitaText(nameof(KeinePassendeAdapterKombinationGefunden), anschluss1, anschluss2);
		public static DitaText KeinePassendeKupplungGefunden(string anschluss) => new DitaText(nameof(KeinePassendeKupplungGefunden), anschluss);
		public static DitaText SucheAdapterkombinationTimeout() => new DitaText(nameof(SucheAdapterkombinationTimeout));
		public static DitaText KeinPassendesFormstueckGefunden() => new DitaText(nameof(KeinPassendesFormstueckGefunden));
		public static DitaText FalscherProduktTypFuerHerstellerIdArtikelnummer(string link, string gefunden, string erwartet) => new DitaText(nameof(FalscherProduktTypFuerHerstellerIdArtikelnummer), link, gefunden, erwartet);
	}
}

namespace Talrovel.Common.Collections
{
	public partial class Cache<TKey, TValue>
	{
		private readonly Dictionary<TKey, TValue> _werte = new Dictionary<TKey, TValue>();
		private int _offeneBlöcke;

		public IDisposable CreateCachingBlock()
		{
			_offeneBlöcke++;
			return new Block(this);
		}

		public TValue GetValue(TKey key, Func<TValue> erzeuge)
		{
			if (_offeneBlöcke == 0) return erzeuge();
			if (!_werte.TryGetValue(key, out var wert))
			{
				wert = erzeuge();
				_werte[key] = wert;
			}
			return wert;
		}

		private sealed class Block : IDisposable
		{
			private Cache<TKey, TValue> _cache;

			public Block(Cache<TKey, TValue> cache) { _cache = cache; }

			public void Dispose()
			{
				if (_cache == null) return;
				if (--_cache._offeneBlöcke == 0) _cache._werte.Clear();
				_cache = null;
			}
		}
	}
}

namespace Talrovel.Common.UiServices.Progress
{
	public partial class ProgressEvent
	{
		public ProgressEvent(string text) { Text = text; }

		public string Text { get; }
	}

	public partial class ProgressManager
	{
		public event EventHandler<ProgressEvent> Progress;

		public void PublishProgress(ProgressEvent progressEvent) => Progress?.Invoke(this, progressEvent);
	}

	public partial interface IProgressIndicator
	{
		IDisposable Show(string text);
	}
}

namespace Talrovel.Common { internal static class NamespaceAnker { } }

namespace Talrovel.Common.Extensions { internal static class NamespaceAnker { } }

namespace Talrovel.Common.Services.Data { internal static class NamespaceAnker { } }
