using System;
using Talrovel.Common.Domaintypes;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt1000
{
    /// <summary>
    /// Factory of the products of manifolds (sheet 1000). Their adapters are not part of this build: the VDI
    /// record reader here carries no fields of this sheet, so no such record reaches this factory.
    /// </summary>
    public class VerteilerAdapterFactory
    {
        public IProdukt CreateAdapter(DatanormLink datanormLink, Talrovel.VDI3805.Blatt1000.Records.VerteilerGrunddaten bauteildaten, string hersteller)
        {
            throw new NotSupportedException($"{datanormLink}: Produkte dieses VDI-3805-Blatts werden nicht unterstützt.");
        }
    }
}
