using System;
using Talrovel.Common.Domaintypes;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt20
{
    /// <summary>
    /// Factory of the products of water heaters (sheet 20). Their adapters are not part of this build: the VDI
    /// record reader here carries no fields of this sheet, so no such record reaches this factory.
    /// </summary>
    public class TrinkwasserErwärmerAdapterFactory
    {
        public IProdukt CreateAdapter(DatanormLink datanormLink, Talrovel.VDI3805.Blatt20.Records.Kenngrößen bauteildaten, Talrovel.VDIErweiterungen.Model.Blatt20.Blatt20ErweiterungsDaten erweiterungsDaten, string hersteller)
        {
            throw new NotSupportedException($"{datanormLink}: Produkte dieses VDI-3805-Blatts werden nicht unterstützt.");
        }
    }
}
