/*
 * Exposes the labeling categories and checks whether a label type id is listed for a given Gewerk
 * id.
 */
namespace Talrovel.Beschriftung.Neu.Services
{
    using System.Collections.Generic;

    using Talrovel.Beschriftung.Neu.Model.Types;

    /// <summary>
    /// Provider for the Beschriftungs-Kategorien 
    /// </summary>
    public interface IBeschriftungsKategorienProvider
    {
        IEnumerable<BeschriftungsKategorie> BeschriftungsKategorien { get; }

        bool IstBeschriftungsTypIdGültigInGewerk(string beschriftungsTypId, string gewerkId);
    }
}
