/*
 * Loads product data by DatanormLink: typed lookups for pipes, fittings, adapters and several
 * fitting groups, plus generic lookups for any IProdukt type, one at a time or in batches.
 */
using Talrovel.Common.Domaintypes;
using System.Collections.Generic;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.Repositories
{
    public interface ITechnischeDatenRepository
    {
        /// <summary>
        /// Takes no links and is constrained to reference types implementing IProdukt.
        /// </summary>
        IEnumerable<TProdukt> GetAlleProdukte<TProdukt>() where TProdukt : class, IProdukt;
        IEnumerable<IRohr> GetRohre(IEnumerable<DatanormLink> datanormLinks);
        IEnumerable<IFormstück> GetFormstücke(IEnumerable<DatanormLink> datanormLinks);
        /// <summary>
        /// The params array lets callers pass zero or more EinzelwiderstandsKurzzeichen values; if
        /// they pass none, an empty array is used.
        /// </summary>
        IEnumerable<IAdapter> GetAdapters(IEnumerable<DatanormLink> datanormLinks, params EinzelwiderstandsKurzzeichen[] einzelwiderstandsKurzzeichen);
        Armaturen.IEntnahmeArmatur GetEntnahmeArmatur(DatanormLink datanormLink);
        IEnumerable<Armaturen.IMessZähleinrichtung> GetMessZähleinrichtungen(IEnumerable<DatanormLink> datanormLinks);
        IEnumerable<Armaturen.IApparat> GetApparate(IEnumerable<DatanormLink> datanormLinks);
        IEnumerable<IArmatur> GetTrinkwasserArmaturen(IEnumerable<DatanormLink> datanormLinks);
        IArmatur GetTrinkwasserArmatur(DatanormLink datanormLink);
        IEnumerable<Armaturen.IDrosselArmatur> GetDrosselArmaturen(IEnumerable<DatanormLink> datanormLinks);
        IEnumerable<Armaturen.IArmaturMitNennweitenAbhängigenDruckverlust> GetArmaturenMitNennweitenAbhängigenDruckverlust(IEnumerable<DatanormLink> datanormLinks);
        /// <summary>
        /// A non-generic variant that takes the product type at runtime as System.Type and returns
        /// it as IProdukt.
        /// </summary>
        IProdukt GetProdukt(DatanormLink datanormLink, System.Type type);
        /// <summary>
        /// Unlike the batch version, this generic has no class constraint.
        /// </summary>
        TProdukt GetProdukt<TProdukt>(DatanormLink datanormLink) where TProdukt : IProdukt;
        IEnumerable<TProdukt> GetProdukte<TProdukt>(IEnumerable<DatanormLink> datanormLinks) where TProdukt : class, IProdukt;
    }
}
