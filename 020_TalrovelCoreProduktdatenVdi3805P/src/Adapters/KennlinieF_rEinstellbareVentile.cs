using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Exceptions;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.HeizungsArmaturen;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters
{
    /// <summary>
    /// Keeps valve settings mapped to curve values in the reverse of the input order, so the first
    /// entry is the last point supplied and the last entry the first.
    /// </summary>
    public class KennlinieFürEinstellbareVentile<TValue> : IKennlinieFürEinstellbaresVentil<TValue>
    {
        /// <summary>
        /// Settings closer than this are treated as equal when a numeric setting is looked up, so
        /// rounding from interpolated steps still hits an exact point.
        /// </summary>
        private const double EinstellungsTolerance = 0.0001;
        private readonly Func<double, TValue> _toDomain;
        private readonly Func<TValue, double> _fromDomain;
        private readonly string _produktname;
        protected Dictionary<VentilEinstellung, TValue> _kennlinie;

        /// <summary>
        /// Die Reihenfolge der Werte folgt auf- und absteigender Einstellung. 
        /// </summary>
        public Dictionary<VentilEinstellung, TValue> Kennlinie => _kennlinie;
        public IEnumerable<VentilEinstellung> Einstellungen => Kennlinie.Keys;

        /// <summary>
        /// The curve is built once here; conversions between domain values and doubles go through
        /// the two delegates, so they must be inverses of each other for lookups to round-trip.
        /// </summary>
        public KennlinieFürEinstellbareVentile(KennlinienPunkt[] kennlinienPunkte, Func<double, TValue> toDomain, Func<TValue, double> fromDomain, string produktname)
        {
            _toDomain = toDomain;
            _fromDomain = fromDomain;
            _produktname = produktname;

            this.CreateKennlinie(kennlinienPunkte);
        }

        private void CreateKennlinie(KennlinienPunkt[] kennlinienPunkte)
        {
            var kennlinie      = new Dictionary<VentilEinstellung, TValue>();
            // Only the first point is stored in previous and it is never moved on, so every later
            // point is compared against the first one, not against its direct predecessor.
            KennlinienPunkt previous = null;

            // Jede Einstellung (außer die 0-Einstellung für alphanumerische Einstellungen) hat immer einen Wert. Zusätzliche KennlinienPunkt mit isManuellePerformancerDaten = true haben keinen Value.
            for (int i = 0; i < kennlinienPunkte.Length; i++)
            {
                var kp = kennlinienPunkte[i];
                // Every point must carry a value; a missing one stops the whole curve instead of
                // leaving a gap.
                if (!kp.Value.HasValue)
                {
                    throw new InvalidProductDataException(DitaText.Create_Deprecated("Interner Fehler: Produkt " + _produktname + ". ", $"Fehler in der Kennlinie. Wert erwartet."));
                }

                if (previous == null)
                {
                    // Das Ventil ist in der Standardeinstellung maximal geöffnet, in aufsteigender Reihenfolge ist der Wert der Kennlinie somit streng monoton fallend.
                    previous = kp;
                }
                else if (kp.Value.Value > previous.Value.Value)
                {
                    throw new InvalidProductDataException(DitaText.Create_Deprecated("Interner Fehler: Produkt " + _produktname + ". ", $"Fehler in der Kennlinie. Es wird eine streng monoton fallende Kennlinie erwartet."));
                }

                VentilEinstellung einstellung;
                // Numeric points become real settings and may add intermediate steps; alphanumeric
                // points are added as they are.
                if (kp.EinstellungNumerisch.HasValue)
                {
                    einstellung = new VentilEinstellung(kp.EinstellungNumerisch.Value, false, kp.IsStufenloseEinstellung);
                    // Dictionary.Add throws on a duplicate setting, so two points, or an
                    // intermediate step and a point, with the same setting abort construction.
                    kennlinie.Add(einstellung, _toDomain(kp.Value.Value));

                    // Bei stufenlosen Ventilen liegt IMMER exakt EIN Kennlinienpunkt vor(ansonsten ist die numerische Einstellung auf 0 und wird an anderer Stelle behandelt)
                    // Es werden immer zwei Slider-Produktdaten Eintragungen vorgenommen - das ist hier unerheblich
                    if (!kp.IsStufenloseEinstellung)
                    {
                        // Gestufte Einstellungen müssen zur zweifelsfreien Identifikation eine Definition der Anzahl der Inkremente in positiver Richtung haben, SchritteEinstellung.
                        // Beim Schritt von Einstellung zu Einstellung werden unterschiedlich viele Schritte gemacht (= inkremente), um die Einstellung numerisch zu bestimmen wird der Absolutwert verwendet.
                        double inkrementeAbsolut = Math.Abs(kp.SchritteEinstellung.Value);

                        // Der nächste Kennlinienpunkt bei abgestimmten Ventilen.
                        KennlinienPunkt kpNext = kennlinienPunkte.Length > i + 1 ? kennlinienPunkte[i + 1] : null;

                        if (kpNext != null)
                        {
                            if (!kpNext.EinstellungNumerisch.HasValue)
                            {
                                throw new InvalidProductDataException(DitaText.Create_Deprecated("Interner Fehler: Produkt " + _produktname + ". ", $"Fehler in der Kennlinie. Es wird ein numerischer Kennliniepunkt erwartet."));
                            }

                            // Der Interpolationswert nimmt zu steigt oder ab, wenn aufeinanderfolgende Einstellungen zu- / abnehmen
                            bool steigend = kpNext.EinstellungNumerisch > kp.EinstellungNumerisch;

                            // Die Änderung der Werte muss durch die Anzahl der Inkremente zur nächsten Einstellung geteilt werden.
                            double wertdeltaGesamt = kpNext.Value.Value - kp.Value.Value;

                            // Example: points at 1 and 2 with step 0.25 and values 100 and 60 add
                            // 1.25, 1.5 and 1.75 with values 90, 80 and 70.
                            double einstellungAktuell = kp.EinstellungNumerisch.Value;

                            // The 0.001 margin keeps the next real point from also being added as
                            // a step when the double sum lands just below it.
                            for (double inkremente = inkrementeAbsolut; inkremente < Math.Abs(kpNext.EinstellungNumerisch.Value - kp.EinstellungNumerisch.Value) - 0.001; inkremente += inkrementeAbsolut)
                            {
                                einstellungAktuell += steigend ? inkrementeAbsolut : -inkrementeAbsolut;
                                einstellung = new VentilEinstellung(einstellungAktuell, true, false);
                                // The step value is linear between the two neighbouring points;
                                // the same formula serves rising and falling settings because the
                                // ratio keeps its sign.
                                kennlinie.Add(einstellung, _toDomain(kp.Value.Value + wertdeltaGesamt * ((einstellungAktuell - kp.EinstellungNumerisch.Value) / (kpNext.EinstellungNumerisch.Value - kp.EinstellungNumerisch.Value))));
                            }
                        }
                    }
                }
                else
                {
                    einstellung = new VentilEinstellung(kp.EinstellungAlphanumerisch);
                    kennlinie.Add(einstellung, _toDomain(kp.Value.Value));
                }
            }

            // Rebuilt from scratch so the reversed order is the insertion order that Kennlinie,
            // First and Last rely on.
            _kennlinie = new Dictionary<VentilEinstellung, TValue>();

            // Kennlinienpunkte sind aufsteigend alphanumerisch und numerisch sowie absteigend mit umkehrung der Rangfolge der alphanumerischen Einstellung
            // Ventile sind in der Standardeinstellung voll geöffnet, hier wird entgegengesetzt sortiert - einstellung nach absteigenden Zahlen
            foreach (var einstellung in kennlinie.Keys.Reverse())
            {
                _kennlinie.Add(einstellung, kennlinie[einstellung]);
            }
        }

        /// <summary>
        /// Turns a setting into a number: numeric settings return themselves, alphanumeric ones are
        /// placed by counting steps from the nearest pair of numeric settings.
        /// </summary>
        public double GetVentilEinstellungAsNumerisch(VentilEinstellung ventilEinstellung)
        {
            if (ventilEinstellung.IsNumerisch)
            {
                return ventilEinstellung.EinstellungNumerisch.Value;
            }

            // An alphanumeric setting must be a key of the curve, so equality of VentilEinstellung
            // decides the lookup.
            if (!Kennlinie.TryGetValue(ventilEinstellung, out var yWert))
            {
                throw new InvalidProductDataException(DitaText.Create_Deprecated("Interner Fehler: Produkt " + _produktname + ". ", $"Ventileinstellung ist nicht in der Kennlinie enthalten."));
            }

            // With a single entry there is no numeric neighbour, so the curve value itself is
            // returned as the number.
            if (Kennlinie.Count == 1)
            {
                // Das Ventil hat nur die alphanumerische Auslegung
                return _fromDomain(yWert);
            }

            var einstellungen = Kennlinie.Keys.ToList();
            int indexVentilEinstellung = einstellungen.FindIndex(v => v == ventilEinstellung);

            VentilEinstellung vorherige = null;
            VentilEinstellung nächste = null;
            int inkremente = 0;
            // Searches towards the start first; the step count becomes the distance from the first
            // numeric setting found.
            for (int i = indexVentilEinstellung - 1; i >= 0; i--)
            {
                PrüfeNumerischeEinstellung(ref vorherige, ref nächste, ref inkremente, einstellungen[i]);
                if (nächste != null)
                {
                    break;
                }
            }

            // Der Fall trifft zu, wenn die gesuchte Einstellung die größte ist.
            if (nächste == null)
            {
                vorherige = null;
                inkremente = 0;
                // Searches towards the end when nothing lies before; the count is negated because
                // the setting then lies on the other side of the numeric pair.
                for (int i = indexVentilEinstellung + 1; i < einstellungen.Count; i++)
                {
                    PrüfeNumerischeEinstellung(ref vorherige, ref nächste, ref inkremente, einstellungen[i]);
                    if (nächste != null)
                    {
                        break;
                    }
                }

                inkremente = -inkremente;
            }

            // Bei ventilen gleiches Typs, hier sollten eigentlich alle Ventile vorliegen, sollte dieser Fehler nie auftreten.
            if (nächste == null)
            {
                throw new InvalidOperationException("Es konnte kein numerischer Wert für die Ventileinstellung ermittelt werden.");
            }

            // Das Ergebnis ist die mit der Kennlinie verglichene positive Differenz der beiden bekannten numerischen Ventileinstellungen multipliziert mit den aufgewendeten inkrementen.
            // Diese bauen sich aus doublewerten auf, daher müssen sie auch im Code als Doublewerte behandelt werden.
            return vorherige.EinstellungNumerisch.Value + (inkremente * Math.Abs(nächste.EinstellungNumerisch.Value - vorherige.EinstellungNumerisch.Value));
        }

        /// <summary>
        /// Returns the curve value for a setting; numeric settings between two points are
        /// interpolated linearly.
        /// </summary>
        public TValue GetYWert(VentilEinstellung ventilEinstellung)
        {
            // Nicht-numerische Einstellungen oder Einstellungen die genau in die Kennlinie zeigen.
            if (!ventilEinstellung.IsNumerisch)
            {
                // Nicht-numerische Einstellungen müssen exakt der Hashcode der Kennlinie entsprechen (größerer Zusatzaufwand bei absteigender Sortierung,
                // die Verwendung der integrierten Hashcode - funktionen daher aber einfacher)
                if (!Kennlinie.TryGetValue(ventilEinstellung, out var value))
                {
                    throw new InvalidProductDataException(DitaText.Create_Deprecated("Interner Fehler: Produkt " + _produktname + ". ", $"Ventileinstellung ist nicht in der Kennlinie enthalten."));
                }

                return value;
            }

            // Suche des Intervalls: Der erste Eintrag mit einer Einstellung oberhalb der gewählten
            var numerischeEinstellungenNachAbsteigenderEinstellung = Kennlinie.Keys.Where(e => e.IsNumerisch).OrderBy(e => e.EinstellungNumerisch).ToArray();
            VentilEinstellung vorhergehenderKennlinienPunkt = null;
            for (int i = 0; i < numerischeEinstellungenNachAbsteigenderEinstellung.Length; i++)
            {
                var kennlinienPunkt = numerischeEinstellungenNachAbsteigenderEinstellung.ElementAt(i);

                // Da durch die Keys sortiert wird muss einer der Einträge stimmen - nämlich der der am letzten gefunden wird.
                if (kennlinienPunkt.EinstellungNumerisch >= ventilEinstellung.EinstellungNumerisch)
                {
                    if (Math.Abs(kennlinienPunkt.EinstellungNumerisch.Value - ventilEinstellung.EinstellungNumerisch.Value) < EinstellungsTolerance)
                    {
                        return Kennlinie[kennlinienPunkt];
                    }

                    // A request below the smallest numeric setting has no lower point to
                    // interpolate from and is rejected.
                    if (vorhergehenderKennlinienPunkt == null)
                    {
                        throw new InvalidProductDataException(DitaText.Create_Deprecated("Interner Fehler: Produkt " + _produktname + ". ", $"Ventileinstellung ist nicht in der Kennlinie enthalten."));
                    }

                    // Interpolation des Wertes
                    double kzBeginnNachVentilEinstellung = ventilEinstellung.EinstellungNumerisch.Value - vorhergehenderKennlinienPunkt.EinstellungNumerisch.Value;

                    // Der Interpolationswert nimmt zu steigt oder ab, wenn aufeinanderfolgende Einstellungen zu- / abnehmen
                    double interpolation = kzBeginnNachVentilEinstellung / (kennlinienPunkt.EinstellungNumerisch.Value - vorhergehenderKennlinienPunkt.EinstellungNumerisch.Value);

                    // Interpolation runs on doubles via _fromDomain and converts back once, so
                    // TValue needs no arithmetic.
                    double yKoordinateGefunden = _fromDomain(Kennlinie[vorhergehenderKennlinienPunkt]) + ((_fromDomain(Kennlinie[kennlinienPunkt]) - _fromDomain(Kennlinie[vorhergehenderKennlinienPunkt])) * interpolation);
                    return _toDomain(yKoordinateGefunden);
                }

                vorhergehenderKennlinienPunkt = kennlinienPunkt;
            }

            // Reached only when the request is above every numeric setting; no extrapolation is
            // done.
            throw new InvalidProductDataException(DitaText.Create_Deprecated("Interner Fehler: Produkt " + _produktname + ". ", $"Ventileinstellung ist nicht in der Kennlinie enthalten."));
        }

        /// <summary>
        /// Walks the curve in stored order and returns the first setting whose value reaches the
        /// requested value; nearest, prev and forceHitValue choose between that setting, its
        /// predecessor or an interpolated setting.
        /// </summary>
        public VentilEinstellung GetVentilEinstellung(TValue value, bool nearest = false, bool prev = false, bool forceHitValue = false)
        {
            VentilEinstellung previous = null;
            for (int i = 0; i < Kennlinie.Keys.Count; i++)
            {
                var ventilEinstellung = Kennlinie.Keys.ElementAt(i);

                if (_fromDomain(Kennlinie[ventilEinstellung]) >= _fromDomain(value))
                {
                    // Zwischenschritte muss im Bedarfsfall metrisch suberechnet werden
                    bool isIntermediateStep = previous != null && previous.IsStufenloseEinstellung && ventilEinstellung.IsStufenloseEinstellung;

                    // Numerische mit angeforderten exakten Werten werden metrisch interpoliert um den exakten wert zu treffen
                    bool isHitValue = previous != null && previous.IsNumerisch && ventilEinstellung.IsNumerisch;

                    // weitere Prüfungen der zu verwendenden Werte
                    if (!isIntermediateStep && !(forceHitValue && isHitValue))
                    {
                        if (previous == null || !nearest)
                        {
                            if (prev && previous != null)
                            {
                                return previous;
                            }

                            return ventilEinstellung;
                        }

                        double wertAbweichtungOberhalb = Math.Abs(_fromDomain(Kennlinie[ventilEinstellung]) - _fromDomain(value));
                        double wertAbweichtungUnterhalb = Math.Abs(_fromDomain(Kennlinie[previous]) - _fromDomain(value));

                        // On a tie the earlier setting wins.
                        if (wertAbweichtungOberhalb < wertAbweichtungUnterhalb)
                        {
                            return ventilEinstellung;
                        }

                        return previous;
                    }

                    // lineare Interpolation der Zwischenschritte
                    double deltaValue = _fromDomain(Kennlinie[ventilEinstellung]) - _fromDomain(Kennlinie[previous]);
                    double lineareInterpolation = (_fromDomain(value) - _fromDomain(Kennlinie[previous])) / deltaValue;
                    // Between two stepless or, with forceHitValue, two numeric settings, a new
                    // setting is interpolated so its value matches the request exactly.
                    return new VentilEinstellung(previous.EinstellungNumerisch.Value + (lineareInterpolation * (ventilEinstellung.EinstellungNumerisch.Value - previous.EinstellungNumerisch.Value)), true, true);
                }

                previous = ventilEinstellung;
            }

            // No value reaches the request; with nearest the last setting is returned instead of
            // an error.
            if (!nearest)
            {
                throw new InvalidProductDataException(DitaText.Create_Deprecated(string.Format("Das Ventil kann nicht auf den geforderten Wert eingestellt werden. Der maximale Wert beträgt: {0:F3}.", _fromDomain(Kennlinie.Last().Value)), ""));
            }

            return Kennlinie.Keys.LastOrDefault();
        }

        public TValue MinimalerYWert => Kennlinie.First().Value;

        public TValue MaximalerYWert => Kennlinie.Last().Value;

        /// <summary>
        /// Advances the neighbour search by one setting: an alphanumeric one resets the found pair,
        /// intermediate steps are skipped, and steps are counted until the first numeric setting is
        /// found.
        /// </summary>
        internal static void PrüfeNumerischeEinstellung(ref VentilEinstellung nächsteNumerischeEinstellung, ref VentilEinstellung überNächsteNumerischeEinstellung, ref int schritte, VentilEinstellung zuPrüfendeVentilEinstellung)
        {
            if (!zuPrüfendeVentilEinstellung.IsNumerisch)
            {
                nächsteNumerischeEinstellung = null;
                überNächsteNumerischeEinstellung = null;
            }

            // Intermediate steps are ignored entirely so they add no steps and are never used as
            // reference points.
            if (zuPrüfendeVentilEinstellung.IsZwischenschritt)
            {
                return;
            }

            // Vorhergehende oder nächste nummerische Einstellung werden immer inkrementiert wenn der aktuelle Wert nicht numerisch ist
            // Wurde eine numerische Einstellung gefunden bei der noch nicht wie Schritte gezählt wurden muss inkrementiert werden.
            if (nächsteNumerischeEinstellung == null)
            {
                schritte++;
            }

            // Es wird immer die erste numerische Einstellung überprüft und danach untersucht ob noch eine weitere vorliegt.
            if (zuPrüfendeVentilEinstellung.IsNumerisch)
            {
                if (nächsteNumerischeEinstellung == null)
                {
                    nächsteNumerischeEinstellung = zuPrüfendeVentilEinstellung;
                }
                else
                {
                    überNächsteNumerischeEinstellung = zuPrüfendeVentilEinstellung;
                }
            }
        }
    }
}
