/*
 * Declares how callers look up manufacturer records, logos and VDI 3805 sheets, and how a sheet
 * number plus catalog name resolves to a manufacturer id used for Datanorm links and neutral
 * checks.
 */
using System.Collections.Generic;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.HerstellerLibrary.Model;
using System.Windows.Media.Imaging;

namespace Talrovel.Core.HerstellerLibrary.Contracts
{
    public interface IHerstellerRepository
    {
        IEnumerable<HerstellerInfo> HerstellerListe { get; }
        HerstellerInfo TryGetHersteller(string herstellerId);

        BitmapImage GetHerstellerLogo(HerstellerInfo hersteller);

        // for datanorm
        string TryGetHerstellerId(int blattNummer, string herstellerKatalogName);

        DatanormLink CreateDatanormLink(int blattNummer, string herstellerKatalogName, string artikelNummer);
        bool IsNeutralerHerstellerKatalog(int blattNummer, string herstellerKatalogName);
        bool IsNeutraleHerstellerId(string herstellerId);
        string UnbekannterHerstellerText { get; }

        /// <summary>
        /// A null id selects the sheets of every manufacturer.
        /// </summary>
        IEnumerable<Vdi3805Blatt> GetVdi3805Blätter(string herstellerId = null);
    }
}
