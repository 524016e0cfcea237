/*
 * Builds Langtext entries from version 4 T records; consecutive records with the same text number
 * are appended to one text, separated by newlines.
 */
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Services.Import.Datanorm4;

public class SatzartTProzessorVersion4 : Datanorm5.SatzartTProzessorVersion5
{

	private const int Langtextnr = 2;
	private const int Langtext1 = 6;
	private const int Langtext2 = 9;
	
	private Langtext? _activeLangtext;

	public SatzartTProzessorVersion4()
	{
		SatzArt = "T";
		Version = DatanormFileVersion.Version4;
	}

	public override void ImportRecord(string record, Hersteller hersteller, object? context)
	{
		var felder = record.Split(';');

		var langtextnummer = felder[Langtextnr];
		var langtext1 = felder[Langtext1];
		var langtext2 = felder[Langtext2];

		// Fields 6 and 9 form two lines, and the second is appended only when it is non-empty.
		var langtext = !string.IsNullOrEmpty(langtext2) ? langtext1 + "\n" + langtext2 : langtext1;

        // Only the last text is compared, so a number that recurs after a different one starts a
        // new Langtext.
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
