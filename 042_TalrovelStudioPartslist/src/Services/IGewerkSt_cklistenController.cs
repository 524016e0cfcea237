/*
 * Contract for building a Stückliste asynchronously from a gewerkId and for fetching one
 * synchronously.
 */
using Talrovel.Common.Partslist.Model;

namespace Talrovel.Studio.Partslist.Services
{
    using System.Threading.Tasks;

    public interface IGewerkStücklistenController
    {
        Task<Stückliste> CreateStücklisteAsync(string gewerkId);
        Stückliste GetPartsList();
    }
}
