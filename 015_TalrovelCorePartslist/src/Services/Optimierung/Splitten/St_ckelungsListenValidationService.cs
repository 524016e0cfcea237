/*
 * Validates all splitting-list files below a directory: StückelungsListenRepository loads and
 * checks them, then every entry's manufacturer and article id must name a Datanorm article.
 * StückelungsListenVonDatei pairs a file path with the lists read from it.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Datanorm.Contracts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Talrovel.Core.Partslist.Services.Optimierung.Splitten;

public class StückelungsListenVonDatei
{
    public string StückelungsListenDatei { get; }
    public StückelungsListe[] StückelungsListen { get; }

    public StückelungsListenVonDatei(string stückelungsListenDatei, StückelungsListe[] stückelungsListen)
    {
        StückelungsListenDatei = stückelungsListenDatei;
        StückelungsListen = stückelungsListen;
    }
}

public class StückelungsListenValidationService
{
    private readonly IDatanormRepository _datanormRepository;
    private IDictionary<DatanormLink, Datanorm.Model.Artikel> _artikelDictionary;

    public StückelungsListenValidationService(IDatanormRepository datanormRepository)
    {
        _datanormRepository = datanormRepository;
    }

    public IEnumerable<string> ValidateStückelungsListen(string stückelungsListenVerzeichnis)
    {
        if (_artikelDictionary == null)
        {
            _artikelDictionary = _datanormRepository.GetArtikelDictionary();
        }

        // The search includes subdirectories and takes every file ending in '.stückelung'.
        var stückelungsListenDateien = Directory.GetFiles(stückelungsListenVerzeichnis, "*.stückelung", SearchOption.AllDirectories).ToArray();
        var result = new List<string>();

        // Any exception, including the combined message thrown by the repository for missing
        // fields or duplicates, becomes the only result; messages already gathered are discarded.
        try
        {
            var stückelungsListenRepository = new StückelungsListenRepository(stückelungsListenDateien);
            foreach (var dateiMitStückelungsListen in stückelungsListenRepository.StückelungsListenDateien)
            {
                result.AddRange(ValidateStückelungsListenVonDatei(dateiMitStückelungsListen.StückelungsListenDatei, dateiMitStückelungsListen.StückelungsListen));
            }
        }
        catch (Exception ex)
        {
            return new[] { ex.Message };
        }

        return result;
    }

    private IEnumerable<string> ValidateStückelungsListenVonDatei(string dateiName, IEnumerable<StückelungsListe> stückelungsListen)
    {
        var result = new List<string>();
        foreach (var stückelungsListe in stückelungsListen)
        {
            result.AddRange(ValidateStückelungsListeVonDatei(dateiName, stückelungsListe));
        }

        return result;
    }

    /// <summary>
    /// Yields one message per entry whose link has no article; AddRange consumes it immediately
    /// inside the try, so lookup exceptions are caught too.
    /// </summary>
    private IEnumerable<string> ValidateStückelungsListeVonDatei(string dateiName, StückelungsListe stückelungsListe)
    {
        foreach (var stückelung in stückelungsListe.Stückelung)
        {
            // Entries reaching here have a non-blank manufacturer and article id, because the
            // repository rejects others during construction.
            var datanormLink = new DatanormLink(stückelung.Hersteller, stückelung.ArtikelId);
            if (_datanormRepository.TryGetArtikel(datanormLink) == null)
            {
                yield return $"Es gibt keinen Artikel mit dem Datanormlink '{datanormLink}'. Datei: {dateiName}";
            }
        }
    }
}
