using System;
using Talrovel.Common.Domaintypes;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt40
{
    /// <summary>
    /// Factory of the products of separators (sheet 40). Their adapters are not part of this build: the VDI
    /// record reader here carries no fields of this sheet, so no such record reaches this factory.
    /// </summary>
    public class AbscheiderAnalgenAdapterFactory
    {
        public IProdukt CreateAdapter(DatanormLink datanormLink, Talrovel.VDI3805.Blatt40.Records.Produktelementdaten bauteildaten, Talrovel.VDIErweiterungen.Model.BlattErweiterungsDaten erweiterungsDaten, string hersteller)
        {
            throw new NotSupportedException($"{datanormLink}: Produkte dieses VDI-3805-Blatts werden nicht unterstützt.");
        }
    }
}
