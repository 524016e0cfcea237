/*
 * Builds Langtext entries from version 5 T records, each carrying one text line in field 5;
 * consecutive records that share a text number are joined with newlines into one Langtext.
 */
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Services.Import.Datanorm5;

public class SatzartTProzessorVersion5 : SatzartProzessor
{

	private const int Langtextnr = 2;
	private const int Langtext1 = 5;

	/// <summary>
	/// Kept across calls so that continuation records extend the text opened earlier.
	/// </summary>
	private Langtext? _activeLangtext;

	public SatzartTProzessorVersion5(): base("T", DatanormFileVersion.Version5)
	{
	}

	public override void ImportRecord(string record, Hersteller hersteller, object? context)
	{
		var felder = record.Split(';');

		var langtextnummer = felder[Langtextnr];
		var langtext = felder[Langtext1];


		if (_activeLangtext == null || _activeLangtext.LangtextNr != langtextnummer)
		{
			_activeLangtext = new Langtext { LangtextNr = langtextnummer, LangText = langtext, HerstellerId = hersteller.HerstellerId };
			DatenSätze.Add(_activeLangtext);
		}
		else
		{
			_activeLangtext.LangText += "\n" + langtext;
		}
	}
}
