/*
 * Document-wide counterpart of the per-gewerk converter: CanConvert decides whether Execute runs.
 */
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Studio.Hydraulic.Converter
{
    public interface IHydraulicDocumentConverter
    {
        bool CanConvert(IDwgDocument dwgDocument);

        void Execute(IDwgDocument dwgDocument);
    }
}
