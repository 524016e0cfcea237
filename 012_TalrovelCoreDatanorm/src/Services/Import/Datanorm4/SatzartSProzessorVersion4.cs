/*
 * Turns version 4 S records into Warengruppe entries whose ids come from the shared WarengruppenId
 * counter. An empty field 4 marks a main group, keyed by field 2 and described by field 3.
 * Otherwise the record is a subgroup, keyed by field 4 and described by field 5, and it is
 * recorded in the context with its main group key so the parent can be resolved later.
 */
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Services.Import.Datanorm4;

public class SatzartSProzessorVersion4 : Datanorm5.SatzartSProzessorVersion5
{
	public SatzartSProzessorVersion4()
	{
		SatzArt = "S";
		Version = DatanormFileVersion.Version4;
	}

	public override void ImportRecord(string record, Hersteller hersteller, object? context)
	{
		var felder = record.Split(';');

		var hauptWarengruppe = felder[2];
		var warengruppe = felder[4];
		long? parentId = null;
        var removeHauptWarengruppe = false;

		string bezeichnung;
		if (string.IsNullOrEmpty(warengruppe))
		{
			bezeichnung = hauptWarengruppe;
		}
		else
		{
			bezeichnung = warengruppe;
			removeHauptWarengruppe = true;
        }

        var warengruppenObject = new Warengruppe
		{
			HerstellerId = hersteller.HerstellerId,
			KurzBezeichnung = bezeichnung,
			Bezeichnung = string.IsNullOrEmpty(felder[4]) ? felder[3] : felder[5],
			ParentWarengruppeId = parentId,
			WarengruppeId = ++WarengruppenId
		};

		DatenSätze.Add(warengruppenObject);

		if (removeHauptWarengruppe)
		{
			// For subgroup records the context must be a Dictionary<Warengruppe, string>;
			// otherwise the null result throws NullReferenceException on Add.
			var dictionary = (context as Dictionary<Warengruppe, string>)!;
			dictionary.Add(warengruppenObject, hauptWarengruppe);
		}
	}
}
