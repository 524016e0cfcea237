/*
 * Presents a safety valve from VDI 3805 sheet 2 data as an IHeizungsSicherheitsVentil. Only
 * Sicherheitsventil sub-records whose Einsatzbereich equals 1 are used, and each one becomes a
 * point on two curves over the same settings: response pressure in bar and maximum heat generator
 * output in kW. Both curves are built together the first time either getter finds its field null,
 * and they are kept afterwards. The valve reports no Kvs and a zero maximum flow, and it refuses
 * pressure-loss calculation.
 */
namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt02
{
    using System;
    using System.Linq;
    using Talrovel.Common.Domaintypes;
    using Talrovel.Common.Domaintypes.Hydraulik;
    using Talrovel.Common.Domaintypes.Thermodynamik;
    using Talrovel.Core.Produktdaten.Anschlüsse;
    using Talrovel.Core.Produktdaten.HeizungsArmaturen;
    using Talrovel.Core.Produktdaten.RohreFormstücke;
    using Talrovel.VDI3805.Blatt02.Records;
    using Sicherheitsventil = Talrovel.VDI3805.Blatt02.Records.Sicherheitsventil;

    public class HeizungsSicherheitsVentilAdapter : HeizungsArmaturAdapterBase, IHeizungsSicherheitsVentil
    {
        /// <summary>
        /// This is the Einsatzbereich value that GetTypspezifischeDaten filters on; records with
        /// any other value are ignored.
        /// </summary>
        private const int GrundwertEinsatzbereichSicherheitsventilAnWärmeerzeuger = 1;
        private IGeometrieAnschlussDaten anschlussDaten;
        private IKennlinieFürEinstellbaresVentil<Druck> ansprechdruckKennlinie;
        private IKennlinieFürEinstellbaresVentil<Leistung> maximaleHeizleistungWärmeerzeugerKennlinie;

        public HeizungsSicherheitsVentilAdapter(DatanormLink datanormLink, ArmaturenGrunddaten bauteildaten, string hersteller)
            : base(datanormLink, bauteildaten, hersteller)
        {
        }

        public override KvWert? KvsWert => null;
        /// <summary>
        /// Always throws InvalidOperationException, with Beschreibung in the message, so callers
        /// must not ask this valve type for a pressure loss.
        /// </summary>
        public override DruckVerlust BerechneDruckverlust(Volumenstrom auslegungsVolumenstrom)
            => throw new InvalidOperationException("Interner Fehler: Für das Sicherheitsventil " + Beschreibung + " kann kein Druckverlust berechnet werden.");

        /// <summary>
        /// Built from connection 0 on first access and then cached in the field.
        /// </summary>
        public IGeometrieAnschlussDaten AnschlussDaten => anschlussDaten
            ?? (anschlussDaten = new GeometrieAnschlussDatenAdapter(GetAnschlussDaten(0)));

        public override Volumenstrom MaximalerVolumenstrom => Volumenstrom.Zero;


        public IKennlinieFürEinstellbaresVentil<Druck> AnsprechdruckKennlinie
        {
            get
            {
                if (ansprechdruckKennlinie == null)
                {
                    CreateKennlinien();
                }

                return ansprechdruckKennlinie;
            }
        }

        public IKennlinieFürEinstellbaresVentil<Leistung> MaximaleHeizleistungWärmeerzeugerKennlinie
        {
            get
            {
                if (maximaleHeizleistungWärmeerzeugerKennlinie == null)
                {
                    CreateKennlinien();
                }

                return maximaleHeizleistungWärmeerzeugerKennlinie;
            }
        }

        /// <summary>
        /// Sets both fields in one pass, so a call from either getter also fills the other curve.
        /// The conversions FromBar/InBar and FromKW/InKW mean the raw record values are read as bar
        /// and kW.
        /// </summary>
        private void CreateKennlinien()
        {
            this.ansprechdruckKennlinie = new KennlinieFürEinstellbareVentile<Druck>(
                GetAnsprechdruckKennlinienPunkte(),
                Druck.FromBar,
                value => value.InBar,
                Produktname);

            this.maximaleHeizleistungWärmeerzeugerKennlinie = new KennlinieFürEinstellbareVentile<Leistung>(
                CreateMaximaleHeizleistungWärmeerzeugerKennlinienPunkte(),
                Leistung.FromKW,
                value => value.InKW,
                Produktname);
        }

        /// <summary>
        /// Both point builders share the I-setting fields and differ only in Value, so the two
        /// curves line up setting by setting.
        /// </summary>
        private KennlinienPunkt[] GetAnsprechdruckKennlinienPunkte() =>
            GetTypspezifischeDaten().Select(td => new KennlinienPunkt { EinstellungAlphanumerisch = td.EinstellungIAlphanumerisch, EinstellungNumerisch = td.EinstellungINumerisch, SchritteEinstellung = td.SchrittweiteDerEinstellungI, Value = td.Ansprechdruck }).ToArray();

        private KennlinienPunkt[] CreateMaximaleHeizleistungWärmeerzeugerKennlinienPunkte() =>
            GetTypspezifischeDaten().Select(td => new KennlinienPunkt { EinstellungAlphanumerisch = td.EinstellungIAlphanumerisch, EinstellungNumerisch = td.EinstellungINumerisch, SchritteEinstellung = td.SchrittweiteDerEinstellungI, Value = td.MaximaleHeizleistungWärmeerzeuger }).ToArray();

        /// <summary>
        /// If no record has Einsatzbereich 1, an empty array is returned.
        /// </summary>
        private Sicherheitsventil[] GetTypspezifischeDaten()
        {
            // only take Sicherheitsventil with GV Einsatzbereich = 1 = Sicherheitsventil an Wärmeerzeuger
            var records = Bauteildaten.SubRecords.OfType<Sicherheitsventil>()
                .Where(sv => sv.Einsatzbereich == GrundwertEinsatzbereichSicherheitsventilAnWärmeerzeuger).ToArray();

            // TD E might be descending in numerical order in VDI, hence proper sorting needed for interpolate values korrekt berechnen zu können
            if (records.Length > 0 && records.Last().Ansprechdruck > records.First().Ansprechdruck)
            {
                // Only the end points are compared: when the last Ansprechdruck exceeds the first,
                // the whole order is flipped, e.g. 3, 6, 10 becomes 10, 6, 3. The records are not
                // sorted in any other way, and an empty or single-record array stays as it is.
                records = records.Reverse().ToArray();
            }

            return records;
        }
    }
}
