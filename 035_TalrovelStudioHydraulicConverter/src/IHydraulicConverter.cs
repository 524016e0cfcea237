/*
 * Contract for a per-gewerk drawing conversion: CanConvert decides whether Execute runs for that
 * document and gewerk.
 */
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Core.Hydraulic.Services.GewerkModel;

namespace Talrovel.Studio.Hydraulic.Converter
{
    public interface IHydraulicConverter
    {
        bool CanConvert(IDwgDocument dwgDocument, IGewerk gewerk);

        void Execute(IDwgDocument dwgDocument, IGewerk gewerk);
    }
}
