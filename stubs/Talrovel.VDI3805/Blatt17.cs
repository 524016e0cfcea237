// Stand-in for the maker's Talrovel.VDI3805 (outside code): the records of VDI 3805 part 17
// (drinking-water valves) that the product adapters read.
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Records;

namespace Talrovel.VDI3805.Blatt17.Records
{
	/// <summary>Valve base data: product name, Kvs (m³/h), nominal width, flow (kg/h).</summary>
	public partial class VentilGrunddaten : Bauteildaten
	{
		[Feld(1)] public string Produktname { get; set; }
		[Feld(2)] public double? KvsWert { get; set; }
		[Feld(3)] public int? Nennweite { get; set; }
		[Feld(4)] public double? Durchfluss { get; set; }
	}

	/// <summary>Kv (m³/h) per numeric setting.</summary>
	[Unter(typeof(VentilGrunddaten))]
	public partial class TypspezifischeDatenA : Vdi3805Record
	{
		[Feld(1)] public double? EinstellungNumerisch { get; set; }
		[Feld(2)] public double? KvWertEinstellung { get; set; }
	}

	/// <summary>Tap: design flow (l/min) and least flow pressure (bar).</summary>
	[Unter(typeof(VentilGrunddaten))]
	public partial class TypspezifischeDatenB : Vdi3805Record
	{
		[Feld(1)] public double? Berechnungsdurchfluss { get; set; }
		[Feld(2)] public double? Mindestfließdruck { get; set; }
	}

	/// <summary>Backflow preventer: flow (l/h) and differential pressure (hPa).</summary>
	[Unter(typeof(VentilGrunddaten))]
	public partial class TypspezifischeDatenC : Vdi3805Record
	{
		[Feld(1)] public double? Massenstrom { get; set; }
		[Feld(2)] public double? Differenzdruck { get; set; }
	}

	/// <summary>Pressure reducer: outlet pressure (bar) per setting.</summary>
	[Unter(typeof(VentilGrunddaten))]
	public partial class TypspezifischeDatenE : Vdi3805Record
	{
		[Feld(1)] public double? EinstellungENumerisch { get; set; }
		[Feld(2)] public double? ZahlDerSchritteDerEinstellungE { get; set; }
		[Feld(3)] public double? AusgangsseitigerDruck { get; set; }
	}

	/// <summary>Water meter: nominal size (m³/h) and differential pressure at Qp (bar).</summary>
	[Unter(typeof(VentilGrunddaten))]
	public partial class TypspezifischeDatenF : Vdi3805Record
	{
		[Feld(1)] public double? NenngrößeWasserzähler { get; set; }
		[Feld(2)] public double? DifferenzdruckBeiQp { get; set; }
	}

	/// <summary>Measuring device: largest flow (m³/h) and differential pressure (bar).</summary>
	[Unter(typeof(VentilGrunddaten))]
	public partial class TypspezifischeDatenG : Vdi3805Record
	{
		[Feld(1)] public double? MaximalerDurchfluss { get; set; }
		[Feld(2)] public double? MaximalerDifferenzdruck { get; set; }
	}

	/// <summary>Safety valve: largest generator output (kW), nominal heater volume (l).</summary>
	[Unter(typeof(VentilGrunddaten))]
	public partial class TypspezifischeDatenI : Vdi3805Record
	{
		[Feld(1)] public double? MaximaleHeizleistungWärmeerzeuger { get; set; }
		[Feld(2)] public double? NennvolumenTrinkwassererwärmer { get; set; }
	}

	/// <summary>Ring-line valve: flow through (l/h) and differential pressure through (hPa).</summary>
	[Unter(typeof(VentilGrunddaten))]
	public partial class TypspezifischeDatenJ : Vdi3805Record
	{
		[Feld(1)] public double? DurchflussImDurchgang { get; set; }
		[Feld(2)] public double? DruckdifferenzImDurchgang { get; set; }
	}
}
