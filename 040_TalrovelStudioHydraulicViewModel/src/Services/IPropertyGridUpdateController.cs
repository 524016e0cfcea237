/*
 * Property grid contract: a caching counter raised and lowered with bool results, and a lookup
 * from a Bauteil symbol id to a ProduktFolgen id.
 */
using Talrovel.Core.Hydraulic.UI.Common.BauteilDarstellung.Services;
// ReSharper disable InconsistentNaming

namespace Talrovel.Studio.Hydraulic.ViewModels.Services
{
    public interface IPropertyGridUpdateController
    {
        bool IncrementCachingCounter();
        bool DecrementCachingCounter();

        string GetProduktFolgenId(string bauteilSymbolId);
    }
}
