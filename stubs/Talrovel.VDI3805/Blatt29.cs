// Stand-in for the maker's Talrovel.VDI3805 (outside code): the records of VDI 3805 part 29 (pipes and
// fittings) that the product adapters read.
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Records;

namespace Talrovel.VDI3805.Blatt29.Records
{
	/// <summary>Product element of a pipe system; Produktkennung 1 = pipe, 2 = fitting.</summary>
	public partial class Produktelemetdaten : Bauteildaten
	{
		[Feld(1)] public int? Produktkennung { get; set; }
		[Feld(2)] public string Produktname { get; set; }
		[Feld(3)] public string Nennweitensystem { get; set; }
	}

	[Unter(typeof(Produktelemetdaten))]
	public partial class Einsatzbereiche : Vdi3805Record
	{
		[Feld(1)] public int? IndexEinsatzbereich { get; set; }
	}

	/// <summary>Cross-section of a pipe (mm, °C, hPa).</summary>
	[Unter(typeof(Produktelemetdaten))]
	public partial class QuerschnittsbezogeneRohrdaten : Vdi3805Record
	{
		[Feld(1)] public string Nennmaß { get; set; }
		[Feld(2)] public double? Außendurchmesser { get; set; }
		[Feld(3)] public double? Wanddicke { get; set; }
		[Feld(4)] public double? BiegeradiusSonst { get; set; }
		[Feld(5)] public double? BiegeradiusMitKern { get; set; }
		[Feld(6)] public double? MaxBetriebstemperatur { get; set; }
		[Feld(7)] public double? MaxBetriebsdruck { get; set; }

		public new Produktelemetdaten ParentRecord => (Produktelemetdaten)((Vdi3805Record)this).ParentRecord;
	}

	[Unter(typeof(QuerschnittsbezogeneRohrdaten))]
	public partial class AbmessungsbezogeneRohrAnschlussdaten : Vdi3805Record
	{
	}

	/// <summary>Delivered and usable length of a pipe (m).</summary>
	[Unter(typeof(QuerschnittsbezogeneRohrdaten))]
	public partial class LängenbezogeneRohrdaten : Vdi3805Record
	{
		[Feld(1)] public double? Lieferlänge { get; set; }
		[Feld(2)] public double? NutzbareRohrlänge { get; set; }

		public new QuerschnittsbezogeneRohrdaten ParentRecord => (QuerschnittsbezogeneRohrdaten)((Vdi3805Record)this).ParentRecord;
	}

	/// <summary>Shell of a pipe: inner roughness (mm).</summary>
	[Unter(typeof(QuerschnittsbezogeneRohrdaten))]
	public partial class SchalenbezogeneRohrdaten : Vdi3805Record
	{
		[Feld(1)] public double? RauhigkeitsbeiwertInnen { get; set; }
	}

	/// <summary>One layer of the shell (mm, W/(m·K)).</summary>
	[Unter(typeof(SchalenbezogeneRohrdaten))]
	public partial class SchichtbezogeneRohrdaten : Vdi3805Record
	{
		[Feld(1)] public double? AußendurchmesserSchicht { get; set; }
		[Feld(2)] public double? WanddickeSchicht { get; set; }
		[Feld(3)] public double? WärmeleitfähigkeitSchicht { get; set; }
	}

	/// <summary>Dimensions of a fitting (°C, hPa, inner radius flag 1/0, branch angle in degrees).</summary>
	[Unter(typeof(Produktelemetdaten))]
	public partial class AbmessungsbezogeneFormstückdaten : Vdi3805Record
	{
		[Feld(1)] public string Bennenung { get; set; }
		[Feld(2)] public int? Typ { get; set; }
		[Feld(3)] public double? MaxBetriebstemperatur { get; set; }
		[Feld(4)] public double? MaxBetriebsdruck { get; set; }
		[Feld(5)] public double? FormstückMitInnenradius { get; set; }
		[Feld(6)] public double? Winkel { get; set; }
	}

	/// <summary>A flow path through a fitting: its short code, zeta value and the two connections by index.</summary>
	[Unter(typeof(AbmessungsbezogeneFormstückdaten))]
	public partial class AbmessungsbezogeneFormstückAnschlussdaten : Vdi3805Record
	{
		[Feld(1)] public string Kurzzeichen { get; set; }
		[Feld(2)] public double? ZetaWert { get; set; }
		[Feld(3)] public Vdi3805Verweis IndexAnschlussVon { get; set; }
		[Feld(4)] public Vdi3805Verweis IndexAnschlussNach { get; set; }
	}
}

namespace Talrovel.VDI3805.Blatt29.Records
{
	/// <summary>A sheet 29 TGA number with the dimension records above it.</summary>
	public partial class Blatt29TgaNummer : Services.TgaNummerInfo
	{
		public AbmessungsbezogeneFormstückdaten AbmessungsbezogeneFormstückdaten => TgaNummer?.GetVorfahr<AbmessungsbezogeneFormstückdaten>();

		public LängenbezogeneRohrdaten LängenbezogeneRohrdaten => TgaNummer?.GetVorfahr<LängenbezogeneRohrdaten>();
	}
}

namespace Talrovel.VDI3805.Blatt29.Interfaces { internal static class NamespaceAnker { } }
