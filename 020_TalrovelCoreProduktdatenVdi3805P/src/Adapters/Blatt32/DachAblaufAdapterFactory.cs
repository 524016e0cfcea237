using System;
using Talrovel.Common.Domaintypes;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt32
{
    /// <summary>
    /// Factory of the products of roof drains (sheet 32). Their adapters are not part of this build: the VDI
    /// record reader here carries no fields of this sheet, so no such record reaches this factory.
    /// </summary>
    public class DachAblaufAdapterFactory
    {
        public IProdukt CreateAdapter(DatanormLink datanormLink, Talrovel.VDI3805.Blatt32.Records.Produktelementdaten bauteildaten, string hersteller)
        {
            throw new NotSupportedException($"{datanormLink}: Produkte dieses VDI-3805-Blatts werden nicht unterstützt.");
        }
    }
}
