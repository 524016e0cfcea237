// Stand-in for the maker's Talrovel.VDI3805 (outside code): the records of VDI 3805 part 2 (heating
// valves) that the product adapters read.
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Records;

namespace Talrovel.VDI3805.Blatt02.Records
{
	/// <summary>Valve base data: product name and Kvs (m³/h).</summary>
	public partial class ArmaturenGrunddaten : Bauteildaten
	{
		[Feld(1)] public string Produktname { get; set; }
		[Feld(2)] public double? KVs { get; set; }
		[Feld(3)] public int? Nennweite { get; set; }
	}

	/// <summary>Kv per setting; Dpmax in hPa.</summary>
	[Unter(typeof(ArmaturenGrunddaten))]
	public partial class TypspezifischeDatenA : Vdi3805Record
	{
		[Feld(1)] public double? EinstellungANumerisch { get; set; }
		[Feld(2)] public string EinstellungAAlphanumerisch { get; set; }
		[Feld(3)] public double? SchrittweiteDerEinstellung { get; set; }
		[Feld(4)] public double? Kv { get; set; }
		[Feld(5)] public double? Dpmax { get; set; }
	}

	/// <summary>Set differential pressure (hPa) per setting.</summary>
	[Unter(typeof(ArmaturenGrunddaten))]
	public partial class TypspezifischeDatenB : Vdi3805Record
	{
		[Feld(1)] public double? EinstellungNumerisch { get; set; }
		[Feld(2)] public string EinstellungAlphanumerisch { get; set; }
		[Feld(3)] public double? SchritteEinstellung { get; set; }
		[Feld(4)] public double? SollWertDp { get; set; }
	}

	/// <summary>Kv (m³/h) and largest flow (m³/h) per setting.</summary>
	[Unter(typeof(ArmaturenGrunddaten))]
	public partial class TypspezifischeDatenC : Vdi3805Record
	{
		[Feld(1)] public double? EinstellungNumerisch { get; set; }
		[Feld(2)] public string EinstellungAlphanumerisch { get; set; }
		[Feld(3)] public double? SchritteEinstellung { get; set; }
		[Feld(4)] public double? KvWert { get; set; }
		[Feld(5)] public double? MaximalerVolumenstrom { get; set; }
	}

	/// <summary>Set value per setting.</summary>
	[Unter(typeof(ArmaturenGrunddaten))]
	public partial class TypspezifischeDatenD : Vdi3805Record
	{
		[Feld(1)] public double? EinstellungNumerisch { get; set; }
		[Feld(2)] public string EinstellungAlphanumerisch { get; set; }
		[Feld(3)] public double? SchritteEinstellung { get; set; }
		[Feld(4)] public double? Sollwert { get; set; }
	}

	/// <summary>Safety valve: area of use (1 = at the heat generator), set pressure (bar) and largest generator output (kW) per setting.</summary>
	[Unter(typeof(ArmaturenGrunddaten))]
	public partial class Sicherheitsventil : Vdi3805Record
	{
		[Feld(1)] public int? Einsatzbereich { get; set; }
		[Feld(2)] public double? EinstellungINumerisch { get; set; }
		[Feld(3)] public string EinstellungIAlphanumerisch { get; set; }
		[Feld(4)] public double? SchrittweiteDerEinstellungI { get; set; }
		[Feld(5)] public double? Ansprechdruck { get; set; }
		[Feld(6)] public double? MaximaleHeizleistungWärmeerzeuger { get; set; }
	}
}
