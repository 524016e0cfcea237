using System.Collections.Generic;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;

namespace Talrovel.Core.Produktdaten
{
    /// <summary>
    /// A product of the technical data, found by its Datanorm link.
    /// </summary>
    public interface IProdukt
    {
        string Produktname { get; }
        string Beschreibung { get; }
        DatanormLink DatanormLink { get; }
        int Blattnummer { get; }
    }

    /// <summary>
    /// Product with a temperature limit that may depend on the medium.
    /// </summary>
    public interface IProduktMitMaximalerBetriebsTemperatur
    {
        Temperatur? TryGetMaximaleBetriebsTemperatur(Medium medium);
    }

    /// <summary>
    /// Product with a pressure limit that may depend on the medium.
    /// </summary>
    public interface IProduktMitMaximalemBetriebsDruck
    {
        Druck? TryGetMaximalerBetriebsDruck(Medium medium);
    }

    /// <summary>
    /// A valve or fitting of the water and heating networks.
    /// </summary>
    public interface IArmatur : IProdukt, RohreFormstücke.IProduktMitAnschlüssen
    {
        KvWert? KvsWert { get; }
    }

    /// <summary>
    /// Source of products, e.g. one VDI 3805 catalogue.
    /// </summary>
    public interface ITechnischeDatenProvider
    {
        IEnumerable<IProdukt> GetAlleProdukte();
        IEnumerable<IProdukt> TryGetProdukte(DatanormLink datanormLink);
    }

    /// <summary>
    /// Value of a settable valve as a function of its setting.
    /// </summary>
    public interface IKennlinieFürEinstellbaresVentil<TValue>
    {
        IEnumerable<VentilEinstellung> Einstellungen { get; }
        TValue MinimalerYWert { get; }
        TValue MaximalerYWert { get; }
        TValue GetYWert(VentilEinstellung ventilEinstellung);
        VentilEinstellung GetVentilEinstellung(TValue value, bool nearest = false, bool prev = false, bool forceHitValue = false);
        double GetVentilEinstellungAsNumerisch(VentilEinstellung ventilEinstellung);
    }
}
