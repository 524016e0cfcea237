/*
 * Collects the texts of an article's dimension records with the given Unterkennzeichen and joins
 * them with newlines, giving an empty string when none match.
 */
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Extensions;

public static class ArtikelExtensions
{
	public static string GetDimensionstext(this Artikel artikel, Unterkennzeichen unterkennzeichen)
	{
		var dimensionsTexte = artikel.DimensionsSaetze.Where(d => d.Unterkennzeichen == unterkennzeichen).Select(d => d.Text);
		return string.Join("\n", dimensionsTexte);
	}
}
