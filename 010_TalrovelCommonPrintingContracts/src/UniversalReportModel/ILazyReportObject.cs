/*
 * Exposes a single object through a read-only Object property.
 */
namespace Talrovel.Common.Printing.Contracts.UniversalReportModel
{
    public interface ILazyReportObject
    {
        object Object { get; }
    }
}
