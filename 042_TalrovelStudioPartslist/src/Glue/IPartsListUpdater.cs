/*
 * Contract for querying parts-list state and triggering its calculation or saving.
 */
namespace Talrovel.Studio.Partslist.Glue
{
    public interface IPartsListUpdater
    {
        bool CanUpdate { get; }
        bool ExistsPartsListFile { get; }
        bool IsCalculated { get; }
        void Save();
        void Calculate();
    }
}
