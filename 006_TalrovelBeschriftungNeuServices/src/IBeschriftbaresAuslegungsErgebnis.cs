/*
 * Queries on a design result: resolving a labelable object by handle, checking sections for
 * worst-case flow paths or dimension changes, and listing a component's sections.
 */
namespace Talrovel.Beschriftung.Neu.Services
{
    using System.Collections.Generic;

    using Talrovel.Core.Hydraulic.Teilstrecken;
    using Talrovel.Core.PipeNetwork.Model.Bauteile;

    public interface IBeschriftbaresAuslegungsErgebnis
    {
        IBeschriftbar TryGetBeschriftbaresObjekt(string handle);

        bool IstEnthaltenInUngünstigstenFließwegen(Teilstrecke teilstrecke);

        bool IstDimensionsSprung(Teilstrecke teilstrecke);

        IEnumerable<Teilstrecke> GetTeilstreckenVonBauteil(IRohrnetzBauteil bauteil);

        bool IstErgebnisVerfügbar { get; }
    }
}
