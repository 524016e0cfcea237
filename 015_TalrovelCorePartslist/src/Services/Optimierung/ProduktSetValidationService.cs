/*
 * Checks product-set definition files: each set's own link must exist in the Datanorm article
 * dictionary and every component's link must resolve to product data. Messages are collected per
 * file, and ProduktSetCollection reads the sets from one or more XML files through
 * DataContractSerializer.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.Products;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Talrovel.Core.Partslist.Services.Optimierung;

public class ProduktSetValidationService
{
    private readonly IUnfilteredProductData _productData;
    private readonly IDatanormRepository _datanormRepository;
    private IDictionary<DatanormLink, Artikel> _artikelDictionary;

    public ProduktSetValidationService(IUnfilteredProductData productData, IDatanormRepository datanormRepository)
    {
        _productData = productData;
        _datanormRepository = datanormRepository;
    }

    public IEnumerable<string> ValidateSetRegeln(string filename)
    {
        // The article dictionary is fetched again on every call.
        _artikelDictionary = _datanormRepository.GetArtikelDictionary();
        var errors = new List<string>();
        foreach (var set in new ProduktSetCollection(filename))
        {
            ValidateProduktSet(set, errors);
        }
        if (errors.Any())
        {
            // The header goes first only when there is at least one message, so a valid file
            // yields an empty sequence.
            errors.Insert(0, $"{Path.GetFileName(filename)} -->");
        }

        return errors;
    }

    private void ValidateProduktSet(ProduktSet produktSet, List<string> messages)
    {
        // A set without a link is reported here as well, before the lookup is made.
        if (produktSet.DatanormLink is null || !_artikelDictionary.ContainsKey(produktSet.DatanormLink))
        {
            messages.Add($"Produktset '{produktSet.Name}': Der DatanormLink '{produktSet.DatanormLink}' existiert nicht.");
        }

        foreach (var bestandteil in produktSet.ProduktSetBestandteile)
        {
            try
            {
                // The result is not used; the call only serves to raise ProduktNotFoundException
                // for a missing component, and any other exception propagates out of validation.
                _productData.TechnischeDatenRepository.GetProdukte<Produktdaten.IProdukt>(new[] { bestandteil.DatanormLink });
            }
            catch (Produktdaten.Exceptions.ProduktNotFoundException)
            {
                messages.Add($"Produktset '{produktSet.Name}': Der DatanormLink {bestandteil.DatanormLink} des Bestandteils '{bestandteil.Name}' verweis auf einen Artikel, der in keiner VDI-Datei existiert.");
            }
        }
    }
}

public class ProduktSetCollection : IEnumerable<ProduktSet>
{
    private readonly string[] _fileNames;
    /// <summary>
    /// The files are read only when first enumerated, and the loaded list is then reused by every
    /// later enumeration.
    /// </summary>
    private readonly Lazy<List<ProduktSet>> _items;

    public ProduktSetCollection(params string[] fileNames)
    {
        _fileNames = fileNames;

        _items = new Lazy<List<ProduktSet>>(() => LoadProduktSets(_fileNames));
    }

    public IEnumerator<ProduktSet> GetEnumerator() => _items.Value.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

    internal IEnumerable<ProduktSet> LoadProduktSet(string produktSetFileName)
    {
        using (var streamReader = new XmlTextReader(produktSetFileName))
        {
            // With the resolver set to null, no external DTDs or entities are fetched while
            // reading.
            streamReader.XmlResolver = null;
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(IEnumerable<ProduktSet>));
            return (IEnumerable<ProduktSet>)serializer.ReadObject(streamReader);
        }
    }

    /// <summary>
    /// Sets are appended in file order; an exception from any file stops loading.
    /// </summary>
    internal List<ProduktSet> LoadProduktSets(IEnumerable<string> fileNames)
    {
        var result = new List<ProduktSet>();
        foreach (var fileName in fileNames)
        {
            result.AddRange(LoadProduktSet(fileName));
        }

        return result;
    }
}
