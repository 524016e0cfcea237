namespace Talrovel.Beschriftung.Neu.Services
{
    using Talrovel.Core.PipeNetwork.Model.Bauteile;

    /// <summary>
    /// This repository is responsible to manage the beschriftbaren Objekte
    /// </summary>
    public interface IBeschriftbareObjekteRepository
    {
        /// <summary>
        /// Returns null-style "try" result when the handle is unknown; the flag restricts
        /// pipe-section lookup to its longest pipe.
        /// </summary>
        IBeschriftbar TryGetBeschriftbaresObjekt(string handle, bool nurLängstesTeilstreckenRohr = false);

        bool IstZuBeschriftendesObjekt(IBeschriftbar beschriftbaresObjekt);

        /// <summary>
        /// Shows whether design results exist, so result-based label values can be shown.
        /// </summary>
        bool IstErgebnisVerfügbar { get; }
    }
}
