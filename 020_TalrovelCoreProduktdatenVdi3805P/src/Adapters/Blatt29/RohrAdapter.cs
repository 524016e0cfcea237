/*
 * Presents a VDI 3805 Blatt 29 pipe as IRohr, built from one length record plus its cross-section
 * parent and that parent's first dimension-related connection record. Geometry getters convert the
 * raw millimetre, metre, degree and hPa values into unit types and throw MissingDataException,
 * naming Beschreibung, when a required value is absent. Layer data comes from the first shell
 * subrecord and is cached. The cached layers feed the thermal-conductivity, wall and insulation
 * properties and the specific heat loss. Inlet and outlet connections are looked up by function
 * name on first use and cached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using AutoMapper;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Exceptions;
using Talrovel.Common.Physics.Thermodynamik;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt29.Records;
using Talrovel.VDI3805.Services;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29
{
    /// <summary>
    /// Holds the records it was built from; the cached fields below fill lazily on first read.
    /// </summary>
    internal class RohrAdapter : RohrSystemAdapter, IRohr
    {
        private double? _spezifischerWärmeverlustInWProMK;
        private RohrMaterialSchicht[] _rohrSchichten;
        private Talrovel.Core.Produktdaten.RohreFormstücke.IGeometrieAnschlussDaten _eingang;
        private Talrovel.Core.Produktdaten.RohreFormstücke.IGeometrieAnschlussDaten _ausgang;

        /// <summary>
        /// The base class receives the grandparent of the length record, which the getters below
        /// read as Bauteildaten.
        /// </summary>
        public RohrAdapter(DatanormLink datanormLink, LängenbezogeneRohrdaten längenbezogeneRohrdaten, string hersteller)
            : base(datanormLink, längenbezogeneRohrdaten.ParentRecord.ParentRecord, hersteller)
        {
            LängenbezogeneRohrdaten = längenbezogeneRohrdaten;
            QuerschnittsbezogeneRohrdaten = längenbezogeneRohrdaten.ParentRecord;
            // First() throws if the cross-section record has no
            // AbmessungsbezogeneRohrAnschlussdaten subrecord, so such a pipe cannot be built.
            AbmessungsbezogeneRohrAnschlussdaten = QuerschnittsbezogeneRohrdaten.SubRecords.OfType<AbmessungsbezogeneRohrAnschlussdaten>().First();
        }

        public LängenbezogeneRohrdaten LängenbezogeneRohrdaten { get; private set; }

        public QuerschnittsbezogeneRohrdaten QuerschnittsbezogeneRohrdaten { get; private set; }

        public AbmessungsbezogeneRohrAnschlussdaten AbmessungsbezogeneRohrAnschlussdaten { get; private set; }

        public override string Produktname
        {
            get { return Bauteildaten.Produktname; }
        }

        public override string Beschreibung
        {
            // Joins product name, nominal-size system and nominal size; the same text names the
            // record in every MissingDataException and is returned by ToString.
            get { return Bauteildaten.Produktname + ", " + Bauteildaten.Nennweitensystem + " " + QuerschnittsbezogeneRohrdaten.Nennmaß; }
        }

        protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten()
        {
            // Reading both properties means a pipe lacking either an inlet or an outlet throws
            // here.
            return new[] { Eingang, Ausgang };
        }

        public Durchmesser Aussendurchmesser
        {
            get
            {
                if (!QuerschnittsbezogeneRohrdaten.Außendurchmesser.HasValue)
                    throw new MissingDataException(Beschreibung, "Außendurchmesser");

                return Durchmesser.FromMilliMeter(QuerschnittsbezogeneRohrdaten.Außendurchmesser.Value);
            }
        }

        public virtual double InhaltInLiterProMeter
        {
            get
            {
                // One metre of pipe holds the inner cross-section in m² times one metre, and 1 m³
                // is 1000 litres; a 20 mm bore gives π·0.01² ≈ 3.14e-4 m², so about 0.314 L/m.
                return Innendurchmesser.Querschnitt.InM2 * 1000;
            }
        }

        public Durchmesser Innendurchmesser
        {
            get
            {
                if (!QuerschnittsbezogeneRohrdaten.Außendurchmesser.HasValue)
                    throw new MissingDataException(Beschreibung, "Außendurchmesser");

                if (!QuerschnittsbezogeneRohrdaten.Wanddicke.HasValue)
                    throw new MissingDataException(Beschreibung, "Wanddicke");

                // Subtracts the wall on both sides: 22 mm outside with 1 mm wall gives 20 mm
                // inside.
                return Durchmesser.FromMilliMeter(QuerschnittsbezogeneRohrdaten.Außendurchmesser.Value - 2 * QuerschnittsbezogeneRohrdaten.Wanddicke.Value);
            }
        }

        public int Nennweite
        {
            // int.Parse throws a FormatException when Nennmaß is not plain integer text.
            get { return int.Parse(QuerschnittsbezogeneRohrdaten.Nennmaß); }
        }

        public Länge RohrLänge
        {
            get
            {
                if (!LängenbezogeneRohrdaten.Lieferlänge.HasValue)
                    throw new MissingDataException(Beschreibung, "Lieferlänge");

                return Länge.FromMeter(LängenbezogeneRohrdaten.Lieferlänge.Value);
            }
        }

        public Länge NutzbareRohrLänge
        {
            get
            {
                if (!LängenbezogeneRohrdaten.NutzbareRohrlänge.HasValue)
                    throw new MissingDataException(Beschreibung, "NutzbareRohrlänge");

                return Länge.FromMeter(LängenbezogeneRohrdaten.NutzbareRohrlänge.Value);
            }
        }

        public Länge Rohrrauhigkeit
        {
            get
            {
                var schale = GetSchale();

                if (!schale.RauhigkeitsbeiwertInnen.HasValue)
                    throw new MissingDataException(Beschreibung, "RauhigkeitsbeiwertInnen");

                // The inner roughness value is taken as millimetres.
                return Länge.FromMilliMeter(schale.RauhigkeitsbeiwertInnen.Value);
            }
        }

        private SchalenbezogeneRohrdaten GetSchale()
        {
            // Only the first shell subrecord is used.
            var schale = QuerschnittsbezogeneRohrdaten.SubRecords.OfType<SchalenbezogeneRohrdaten>().FirstOrDefault();

            if (schale == null)
                throw new InvalidProductDataException(DitaText.Create_Deprecated("Fehler im VDI-Datensatz. Der Datensatz '" + Beschreibung + "' enthält keine schalenbezogenen Rohrdaten.",
                    "MSG_KeineSchalenBezogeneRohrdaten"));

            return schale;
        }

        public double SpezifischerWärmeverlustInWProMK
        {
            get
            {
                // Computed once, then cached for all later reads.
                if (_spezifischerWärmeverlustInWProMK == null)
                {
                    var schichten = GetSchichten();
                    const double anzahlMeterDummy = 1;
                    const double temperaturDifferenzInKDummy = 1;
                    // With a length of 1 m and a difference of 1 K, the resulting heat flow in
                    // watts equals the loss per metre and kelvin, so no division is needed.
                    _spezifischerWärmeverlustInWProMK = ThermodynamikBerechnung.BerechneWärmestrom(schichten, Länge.FromMeter(anzahlMeterDummy), new TemperaturDifferenz(temperaturDifferenzInKDummy)).InWatt;
                }
                return _spezifischerWärmeverlustInWProMK.Value;
            }
        }

        public Länge Wandstärke
        {
            get
            {
                if (!QuerschnittsbezogeneRohrdaten.Wanddicke.HasValue)
                    throw new MissingDataException(Beschreibung, "Wanddicke");

                return Länge.FromMilliMeter(QuerschnittsbezogeneRohrdaten.Wanddicke.Value);
            }
        }

        public RohrMaterialSchicht[] GetSchichten()
        {
            if (_rohrSchichten == null)
            {
                try
                {
                    // Only the first two layers are read; index 0 is treated as the pipe wall and
                    // index 1 as insulation.
                    var vdiSchichten = GetSchale().SubRecords.OfType<SchichtbezogeneRohrdaten>().ToArray();
                    _rohrSchichten = new RohrMaterialSchicht[vdiSchichten.Length];

                    var rohr = vdiSchichten[0];
                    // The inner radius is half the layer's outer diameter minus its wall: 22 mm
                    // outside with 1 mm wall gives 11 − 1 = 10 mm.
                    _rohrSchichten[0] = new RohrMaterialSchicht
                    {
                        InnenRadius = Länge.FromMilliMeter(rohr.AußendurchmesserSchicht.Value / 2 - rohr.WanddickeSchicht.Value),
                        Wanddicke = Länge.FromMilliMeter(rohr.WanddickeSchicht.Value),
                        Lambda = Wärmeleitfähigkeit.FromWattProMeterUndKelvin(rohr.WärmeleitfähigkeitSchicht.Value)
                    };

                    if (_rohrSchichten.Length > 1)
                    {
                        var dämmung = vdiSchichten[1];
                        _rohrSchichten[1] = new RohrMaterialSchicht
                        {
                            InnenRadius = _rohrSchichten[0].InnenRadius + _rohrSchichten[0].Wanddicke,
                            Wanddicke = Länge.FromMilliMeter(dämmung.WanddickeSchicht.Value),
                            Lambda = Wärmeleitfähigkeit.FromWattProMeterUndKelvin(dämmung.WärmeleitfähigkeitSchicht.Value)
                        };
                    }
                }
                catch (NullReferenceException exception)
                {
                    // Rethrows the NullReferenceException as a product-data error that names the
                    // record and keeps the original as inner exception.
                    throw new InvalidProductDataException(DitaText.Create_Deprecated("Fehler im VDI-Datensatz. Der Datensatz '" + Beschreibung + "' hat fehlerhafte schichtbezogene Rohrdaten.",
                        "MSG_KeineSchichtBezogeneRohrdaten"), exception);
                }
            }

            return _rohrSchichten;
        }

        public Wärmeleitfähigkeit MittlereWärmeleitfähigkeitRohr
        {
            get { return GetSchichten()[0].Lambda; }
        }

        public Länge WanddickeRohr
        {
            get { return GetSchichten()[0].Wanddicke; }
        }

        public Wärmeleitfähigkeit? MittlereWärmeleitfähigkeitDämmung
        {
            // A single layer means the pipe has no insulation, so this and WanddickeDämmung return
            // null.
            get { return GetSchichten().Length > 1 ? (Wärmeleitfähigkeit?)GetSchichten()[1].Lambda : null; }
        }

        public Länge? WanddickeDämmung
        {
            get { return GetSchichten().Length > 1 ? (Länge?)GetSchichten()[1].Wanddicke : null; }
        }

        public bool IsVorgedämmt
        {
            // True exactly when a second layer exists.
            get { return WanddickeDämmung != null; }
        }

        public string DaMals
        {
            // Formats outside diameter and wall in millimetres, for example "22x1"; it throws if
            // either value is missing.
            get { return String.Format("{0}x{1}", Aussendurchmesser.InMilliMeter, Wandstärke.InMilliMeter); }
        }

        public bool IsBiegbar
        {
            // A pipe counts as bendable as soon as either bending radius is given.
            get { return QuerschnittsbezogeneRohrdaten.BiegeradiusSonst != null || QuerschnittsbezogeneRohrdaten.BiegeradiusMitKern != null; }
        }

        public bool WirdGebogenVerlegtDefaultWert
        {
            // A missing radius counts as 0 and the larger one must not exceed 100: with 80 and no
            // core radius it gives true, and with 150 it gives false.
            get { return IsBiegbar && Math.Max(QuerschnittsbezogeneRohrdaten.BiegeradiusSonst ?? 0, QuerschnittsbezogeneRohrdaten.BiegeradiusMitKern ?? 0) <= 100; }
        }

        public override string ToString()
        {
            return Beschreibung;
        }

        protected override string GetFormteilBezeichnung()
        {
            return "Rohr";
        }

        public override string EinzelwiderstandsKurzzeichenAsString { get { return "-"; } }

        public IGeometrieAnschlussDaten Anschluss1
        {
            get { return Eingang; }
        }

        public IGeometrieAnschlussDaten Anschluss2
        {
            get { return Ausgang; }
        }

        public IGeometrieAnschlussDaten Eingang
        {
            get
            {
                if (_eingang == null)
                {
                    // Matches the enum's name text against each connection's Anschlussfunktion
                    // string and takes the first match.
                    _eingang = TryGetAnschluss(AnschlussFunktion.Eingang);
                    if (_eingang == null)
                        throw new MissingDataException(Beschreibung, "Eingang");
                }
                return _eingang;
            }
        }

        public IGeometrieAnschlussDaten Ausgang
        {
            get
            {
                if (_ausgang == null)
                {
                    _ausgang = TryGetAnschluss(AnschlussFunktion.Ausgang);
                    if (_ausgang == null)
                        throw new MissingDataException(Beschreibung, "Ausgang");
                }
                return _ausgang;
            }
        }

        private IGeometrieAnschlussDaten TryGetAnschluss(AnschlussFunktion anschlussFunktion)
        {
            var eingangAnschluss = GetAnschlüsse().ToArray()
                .FirstOrDefault(a => a.Anschlussfunktion == anschlussFunktion.ToString());
            return eingangAnschluss == null ? null : new GeometrieAnschlussDatenAdapter(eingangAnschluss);
        }

        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations",
            Justification = "AbstractVdiAdapter wirft keine Exceptions aus diesem Kontext.")]
        public Temperatur? MaximaleBetriebsTemperatur
        {
            get
            {
                // The stored value is read as degrees Celsius.
                return QuerschnittsbezogeneRohrdaten.MaxBetriebstemperatur == null
                           ? (Temperatur?) null
                           : Temperatur.FromGradC(QuerschnittsbezogeneRohrdaten.MaxBetriebstemperatur.Value);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations",
            Justification = "AbstractVdiAdapter wirft keine Exceptions aus diesem Kontext.")]
        public Druck? MaximalerBetriebsDruck
        {
            get
            {
                // The stored value is read as hectopascals.
                return QuerschnittsbezogeneRohrdaten.MaxBetriebsdruck == null
                           ? (Druck?) null
                           : Druck.FromHPa(QuerschnittsbezogeneRohrdaten.MaxBetriebsdruck.Value);
            }
        }

        public Temperatur? TryGetMaximaleBetriebsTemperatur(Medium medium)
        {
            // The medium is ignored; the same limit holds for every medium.
            return MaximaleBetriebsTemperatur;
        }

        public Druck? TryGetMaximalerBetriebsDruck(Medium medium)
        {
            return MaximalerBetriebsDruck;
        }
    }
}
