/*
 * Validates one accessory rule file against Datanorm articles and the known manufacturers. For
 * each rule it checks the links of the accessory pieces the rule creates, the article numbers
 * named in its 'datanorm' conditions combined with its single manufacturer, and every manufacturer
 * condition; links listed in DatanormRepository.DatanormLinksToIgnore are never reported. Errors
 * come back with a header line naming the file.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Partslist.Services;
using Talrovel.Common.Partslist.Services.Accessories;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Partslist.Extensions;
using Talrovel.Core.Products;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Talrovel.Core.Partslist.Services.Zubehör;

public class ZubehörValidationService
{
    private const string ArtikelNummerKey = "datanorm";
    private const string HerstellerKey = "manufacturer";
    private IDictionary<DatanormLink, Datanorm.Model.Artikel> _artikelDictionary;
    private readonly IDatanormRepository _datanormRepository;
    private readonly IUnfilteredProductData _productData;

    public ZubehörValidationService(IDatanormRepository datanormRepository, IUnfilteredProductData productData)
    {
        _datanormRepository = datanormRepository;
        _productData = productData;
    }

    private Regel[] LoadRegeln(string[] zubehörFiles) => XmlRegelReader.LoadRegeln(zubehörFiles, false).ToArray();

    public IEnumerable<string> ValidateZubehörRegeln(string filename)
    {
        _artikelDictionary = _datanormRepository.GetArtikelDictionary();
        var errors = new List<string>();
        var warnings = new List<string>();
        foreach (var regel in LoadRegeln(new[] { filename }))
        {
            ValidateRegel(regel, errors, warnings);
        }

        if (errors.Any())
        {
            errors.Insert(0, Path.GetFileName(filename) + " -->");
        }

        return errors;
    }

    private void ValidateRegel(Regel regel, List<string> errors, List<string> warnings)
    {
        // The rule is asked for its accessory pieces at quantity one only to read their links.
        foreach (var dnl in regel.CreateZubehörStücke(decimal.One).Select(z => z.DatanormLink))
        {
            if (!_artikelDictionary.ContainsKey(dnl))
            {
                if (!Datanorm.Model.DatanormRepository.DatanormLinksToIgnore.Contains(dnl.ToString()))
                {
                    errors.Add($"Regel '{regel.Id}': Fehler in den articles. Der DatanormLink '{dnl}' existiert nicht.");
                }
            }
        }

        // Values of all conditions with field 'datanorm' are article numbers and those with field
        // 'manufacturer' are manufacturer ids, flattened across conditions.
        var artNrs = regel.Conditions.Where(c => c.field == ArtikelNummerKey).SelectMany(c => c.value).ToArray();
        var hersteller = regel.Conditions.Where(c => c.field == HerstellerKey).SelectMany(c => c.value).ToArray();
        // Article numbers are only checkable with exactly one manufacturer: none or several give
        // an error and the numbers are not looked up. Example: numbers X and Y with manufacturer H
        // give the links (H, X) and (H, Y).
        if (artNrs.Any())
        {
            if (hersteller.Length == 0)
            {
                errors.Add($"Regel '{regel.Id}': Fehler in den conditions. Es fehlt die Angabe des manufacturers, da mindestens ein DatanormLink in den conditions angegeben ist.");
            }
            else if (hersteller.Length > 1)
            {
                errors.Add($"Regel '{regel.Id}': Fehler in den conditions. Es darf nur ein manufacturer angegeben sein, da mindestens ein DatanormLink in den conditions angegeben ist.");
            }
            else
            {
                var herstellerId = hersteller[0];
                foreach (var artNr in artNrs)
                {
                    var dnl = new DatanormLink(herstellerId, artNr);
                    if (!_artikelDictionary.ContainsKey(dnl))
                    {
                        if (!Datanorm.Model.DatanormRepository.DatanormLinksToIgnore.Contains(dnl.ToString()))
                        {
                            errors.Add($"Regel '{regel.Id}': Fehler in den conditions. Der DatanormLink '{dnl}' existiert nicht.");
                        }
                    }
                }
            }
        }

        // Each manufacturer id must appear in HerstellerListe, whether or not article numbers were
        // given; with two ids both are checked here as well.
        foreach (var herstellerId in hersteller)
        {
            if (_productData.HerstellerRepository.HerstellerListe.All(h => h.HerstellerId != herstellerId))
            {
                errors.Add($"Regel '{regel.Id}': Fehler in den conditions. Der manufacturer '{herstellerId}' ist unbekannt.");
            }
        }
    }
}
