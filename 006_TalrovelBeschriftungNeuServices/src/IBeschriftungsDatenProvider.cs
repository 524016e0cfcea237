/*
 * Data source for labeling: builds label and preview texts from a format string and Angaben, and
 * lists the Merkmale for an object type and label id. It also maps object types to model types,
 * validates label ids per Gewerk, and lists object types and storage options.
 */
namespace Talrovel.Beschriftung.Neu.Services
{
    using System;
    using System.Collections.Generic;

    using Talrovel.Beschriftung.Neu.Model.Types;
    using Talrovel.Beschriftung.Shared.Model;

    /// <summary>
    /// Provider for meta data, such as attributes and available texts
    /// </summary>
    public interface IBeschriftungsDatenProvider
    {
        string GetBeschriftungsText(
            object bauteil,
            IEnumerable<BeschriftungsAngabe> beschriftungsAngaben,
            string formatString,
            bool istErgebnisVerfügbar);

        string GetBeschriftungsVorschauText(Type objektTyp, IEnumerable<BeschriftungsAngabe> beschriftungsAngaben, string formatString);

        IEnumerable<BeschriftungsVariable> GetAvailableBeschriftungsMerkmale(Type objektTyp, string beschriftungsId);

        Type GetBeschriftungsModelType(Type typDesZuBeschriftendenObjekts);

        /// <summary>
        /// Same signature as on IBeschriftungsKategorienProvider.
        /// </summary>
        bool IstBeschriftungsTypIdGültigInGewerk(string beschriftungsTypId, string gewerkId);

        IEnumerable<string> GetAvailableBeschriftungsObjectTypes();

        IEnumerable<BeschriftungsSettingSpeicherOption> GetBeschriftungsTypSpeicherOptionen(string beschriftungsTypId);
    }
}
