namespace Talrovel.Core.HerstellerLibrary.Contracts
{
    /// <summary>
    /// Decides which manufacturers may be offered, based on the configured armatures.
    /// </summary>
    public interface IHerstellerFilter
    {
        /// <summary>
        /// returns true, when the given herstellerId matches against configured armaturs.
        /// </summary>
        bool IsAllowedHersteller(string herstellerId);
    }
}
