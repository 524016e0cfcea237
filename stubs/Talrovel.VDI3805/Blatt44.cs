// Stand-in for the maker's Talrovel.VDI3805 (outside code): the records of VDI 3805 part 44 (apartment
// stations) that the product adapters read.
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Records;

namespace Talrovel.VDI3805.Blatt44.Records
{
	/// <summary>Station base data (bar, °C, largest hot-water draw in l/min, Kvs in m³/h).</summary>
	public partial class WohnungsUebergabeStationGrunddaten : Bauteildaten
	{
		[Feld(1)] public string Produktname { get; set; }
		[Feld(2)] public double? MaximalerBetriebsüberdruckTrinkwasserseitig { get; set; }
		[Feld(3)] public double? MaximalerBetriebsüberdruckHeizungsseitig { get; set; }
		[Feld(4)] public double? MaximalEinstellbareTrinkwarmwassertemperatur { get; set; }
		[Feld(5)] public double? MaximaleBetriebstemperaturHeizungsseitig { get; set; }
		[Feld(6)] public double MaximaleEntnahmeTrinkwarmwasser { get; set; }
		[Feld(7)] public double? KvsWert { get; set; }
	}

	/// <summary>An operating point: flow (l/h) and pressure loss (hPa).</summary>
	[Unter(typeof(WohnungsUebergabeStationGrunddaten))]
	public abstract partial class BetriebspunktTrinkwasserDruckverlust : Vdi3805Record
	{
		[Feld(1)] public double Massenstrom { get; set; }
		[Feld(2)] public double Druckverlust { get; set; }
	}

	public partial class BetriebspunktTrinkwasserDruckverlustKaltKalt : BetriebspunktTrinkwasserDruckverlust { }
	public partial class BetriebspunktTrinkwasserDruckverlustKaltWarm : BetriebspunktTrinkwasserDruckverlust { }
	public partial class BetriebspunktTrinkwasserDruckverlustZirkulationWarm : BetriebspunktTrinkwasserDruckverlust { }
	public partial class BetriebspunktDruckverlustHeizungPrimaer : BetriebspunktTrinkwasserDruckverlust { }
}
