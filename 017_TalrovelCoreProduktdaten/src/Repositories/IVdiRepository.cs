/*
 * Maps a sheet number, manufacturer name, revision-date text and TGA number to a DatanormLink.
 */
using Talrovel.Common.Domaintypes;

namespace Talrovel.Core.Produktdaten.Repositories
{
    public interface IVdiRepository
    {
        DatanormLink TryGetDatanormLink(int blattNummer, string herstellerName, string revisionsDatum, string tgaNummer);
    }
}
