/*
 * Turns G records into Graphic entries, keeping only the first per manufacturer, graphic id and
 * Anbindeart.
 */
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Services.Import.Datanorm5;

public class SatzartGProzessorVersion5 : SatzartProzessor
{
	public SatzartGProzessorVersion5() : base("G", DatanormFileVersion.Version5)
	{
	}

	public override void ImportRecord(string record, Hersteller hersteller, object? context)
	{
		var felder = record.Split(';');

		var graphic = new Graphic
		{
			GraphicId = felder[2],
			Anbindeart = felder[4],
			Filename = $"{felder[5]}.{felder[6]}",
			HerstellerId = hersteller.HerstellerId
		};

		// Linear scan over all graphics so far.
		if (!DatenSätze.OfType<Graphic>().Any(g => g.HerstellerId == graphic.HerstellerId && g.GraphicId == graphic.GraphicId && g.Anbindeart == graphic.Anbindeart))
		{
			DatenSätze.Add(graphic);
		}
	}
}
