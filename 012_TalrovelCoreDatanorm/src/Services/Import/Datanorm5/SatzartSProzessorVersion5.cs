/*
 * Turns version 5 S records into Warengruppe entries, numbering their ids on from a start value
 * set by SetWarengruppenStartId. A record with an empty field 2 is a main group named by field 1.
 * Otherwise it is a subgroup named by field 2, and it is also stored in the context dictionary
 * together with its main group number, so that the caller can link parents once the file has been
 * read.
 */
using System;
using System.Collections.Generic;
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Services.Import.Datanorm5
{
    public class SatzartSProzessorVersion5 : SatzartProzessor
    {
        /// <summary>
        /// Holds the last id handed out; each record pre-increments it, so with a start of 40 the
        /// first group gets 41 and the next 42.
        /// </summary>
        protected long WarengruppenId;

        public SatzartSProzessorVersion5() : base("S", DatanormFileVersion.Version5)
        {
         
        }

        public void SetWarengruppenStartId(long warengruppenId)
        {
            WarengruppenId = warengruppenId;
        }

        public override void ImportRecord(string record, Hersteller hersteller, object context)
        {
            var felder = record.Split(';');

            var warengruppenNummer = felder[1];
            var unterWarengruppenNummer = felder[2];
            long? warengruppenId = null;
            string kurzBezeichnung;
            var istUntergruppe = false;
            if (string.IsNullOrEmpty(unterWarengruppenNummer))
                kurzBezeichnung = warengruppenNummer;
            else
            {
                kurzBezeichnung = unterWarengruppenNummer;
                istUntergruppe = true;
            }

            var datensatz = new Warengruppe()
            {
                HerstellerId = hersteller.HerstellerId,
                KurzBezeichnung = kurzBezeichnung,
                Bezeichnung = felder[3],
                ParentWarengruppeId = warengruppenId,
                WarengruppeId = ++WarengruppenId
            };

            DatenSätze.Add(datensatz);

            if (istUntergruppe) // add key to find parent group
                ((Dictionary<Warengruppe, string>)context).Add(datensatz, warengruppenNummer);
        }
    }
}
