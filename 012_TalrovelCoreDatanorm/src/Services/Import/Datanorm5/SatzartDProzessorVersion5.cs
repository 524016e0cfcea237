/*
 * Turns a version 5 D record into a DimensionsSatz for the given manufacturer and collects it in
 * the processor's DatenSätze.
 */
using System;
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Services.Import.Datanorm5
{
    public class SatzartDProzessorVersion5 : SatzartProzessor
    {
        public SatzartDProzessorVersion5() : base("D", DatanormFileVersion.Version5)
        {
        }

        public override void ImportRecord(string record, Hersteller hersteller, object context)
        {
            var felder = record.Split(';');

            // Padding to six fields turns missing trailing fields into null, so indexes up to 5
            // never go out of range, and any extra fields are dropped. A null or unknown value in
            // field 4 makes Enum.Parse throw.
            Array.Resize(ref felder, 6);

            var datensatz = new DimensionsSatz()
            {
                HerstellerId = hersteller.HerstellerId,
                ArtikelNr = string.IsNullOrEmpty(felder[2]) ? null : felder[2],
                Unterkennzeichen = (Unterkennzeichen)Enum.Parse(typeof(Unterkennzeichen), felder[4]),
                Text =felder[5],

            };

            DatenSätze.Add(datensatz);
        }
    }
}
