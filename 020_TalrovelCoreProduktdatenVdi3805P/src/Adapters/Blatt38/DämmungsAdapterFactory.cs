using System;
using Talrovel.Common.Domaintypes;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt38
{
    /// <summary>
    /// Factory of the products of insulation (sheet 38). Their adapters are not part of this build: the VDI
    /// record reader here carries no fields of this sheet, so no such record reaches this factory.
    /// </summary>
    public class DämmungsAdapterFactory
    {
        public IProdukt CreateAdapter(DatanormLink datanormLink, Talrovel.VDI3805.Blatt38.Records.DaemmungsGrunddaten bauteildaten, Talrovel.VDIErweiterungen.Model.BlattErweiterungsDaten erweiterungsDaten, string hersteller)
        {
            throw new NotSupportedException($"{datanormLink}: Produkte dieses VDI-3805-Blatts werden nicht unterstützt.");
        }
    }
}
