/*
 * Reads one S record into a main group, a group and a description, and writes those three back as
 * an S line.
 */
using System.Collections.Generic;

namespace Talrovel.Core.Datanorm.Converter
{
    class Warengruppe
    {
        public string Bezeichnung { get; private set; }

        public string Hauptwarengruppe { get; private set; }

        public string Warengr { get; private set; }

        public void LoadD4(string record)
        {
            var items = record.Split(';');
            Hauptwarengruppe = items[2];
            Warengr = items[4];
            // When the group field is empty the description comes from the fourth field. Otherwise
            // it comes from the sixth.
            Bezeichnung = string.IsNullOrEmpty(Warengr) ? items[3] : items[5];
        }

        public string AsD5()
        {
            var items = new List<string>(new[] { "S", Hauptwarengruppe, Warengr, Bezeichnung });

            return string.Join(";", items);
        }
    }
}
