// Stand-in for the maker's Talrovel.VDI3805 (outside code): the general records of VDI 3805 part 1
// (lead record, product main groups, component data, TGA numbers, article numbers, connections).
using System.Linq;
using Talrovel.VDI3805.Records;

namespace Talrovel.VDI3805.Blatt01
{
	public partial class Vorlaufdatensatz : Vdi3805Record
	{
		[Feld(1)] public int BlattNummer { get; set; }
		[Feld(2)] public string Herstellername { get; set; }
		/// <summary>yyyyMMdd</summary>
		[Feld(3)] public string Revisionsdatum { get; set; }
		[Feld(4)] public string Produktbezeichnung { get; set; }
	}

	[Unter(typeof(Vorlaufdatensatz))]
	public partial class ProduktHauptgruppeI : Vdi3805RecordIndexed
	{
		[Feld(2)] public string Produktbezeichnung { get; set; }

		public new Vorlaufdatensatz ParentRecord => (Vorlaufdatensatz)((Vdi3805Record)this).ParentRecord;
	}

	[Unter(typeof(ProduktHauptgruppeI))]
	public partial class ProduktHauptgruppeII : ProduktHauptgruppeI
	{
		public new ProduktHauptgruppeI ParentRecord => (ProduktHauptgruppeI)((Vdi3805Record)this).ParentRecord;
	}

	/// <summary>Component data, the base of each sheet's main record of a product.</summary>
	[Unter(typeof(ProduktHauptgruppeII))]
	public abstract partial class Bauteildaten : Vdi3805Record
	{
		public new ProduktHauptgruppeII ParentRecord => (ProduktHauptgruppeII)((Vdi3805Record)this).ParentRecord;
	}

	/// <summary>A TGA number below a product's data; its article numbers follow it.</summary>
	[Unter(typeof(Bauteildaten), typeof(Blatt29.Records.AbmessungsbezogeneFormstückdaten), typeof(Blatt29.Records.LängenbezogeneRohrdaten))]
	public partial class TgaNummer : Vdi3805Record
	{
		[Feld(1)] public string Nummer { get; set; }

		public Bauteildaten Produktelementdaten => GetVorfahr<Bauteildaten>();

		public ProduktHauptgruppeI ProduktHauptgruppeI
		{
			get
			{
				for (var r = ((Vdi3805Record)this).ParentRecord; r != null; r = r.ParentRecord)
				{
					if (r.GetType() == typeof(ProduktHauptgruppeI)) return (ProduktHauptgruppeI)r;
				}
				return null;
			}
		}
	}

	[Unter(typeof(TgaNummer))]
	public partial class Artikelnummern : Vdi3805Record
	{
		[Feld(1)] public string DatanormNummer { get; set; }

		public new TgaNummer ParentRecord => (TgaNummer)((Vdi3805Record)this).ParentRecord;
	}

	/// <summary>
	/// One connection of a product: its function (e.g. E/A or Eingang/Ausgang), form, connection kind,
	/// kind of diameter (DN/DA) with the diameters in mm, insertion depth (mm), DN text, whether it is a
	/// valve connection (0/1), and its position and outward direction (m).
	/// </summary>
	[Unter(typeof(Bauteildaten), typeof(Blatt29.Records.AbmessungsbezogeneFormstückdaten), typeof(Blatt29.Records.QuerschnittsbezogeneRohrdaten))]
	public partial class Anschlussdaten : Vdi3805RecordIndexed
	{
		[Feld(2)] public string Anschlussfunktion { get; set; }
		[Feld(3)] public string Anschlussform { get; set; }
		[Feld(4)] public string Verbindungsart { get; set; }
		[Feld(5)] public string VerbindungsdurchmesserAngabe { get; set; }
		[Feld(6)] public double? MinimalerVerbindungsdurchmesser { get; set; }
		[Feld(7)] public double? MaximalerVerbindungsdurchmesser { get; set; }
		[Feld(8)] public double? Einschubtiefe { get; set; }
		[Feld(9)] public string Dn { get; set; }
		[Feld(10)] public int? Armaturenanschluss { get; set; }
		[Feld(11)] public double? PositionX { get; set; }
		[Feld(12)] public double? PositionY { get; set; }
		[Feld(13)] public double? PositionZ { get; set; }
		[Feld(14)] public double? NormaleX { get; set; }
		[Feld(15)] public double? NormaleY { get; set; }
		[Feld(16)] public double? NormaleZ { get; set; }
	}
}

namespace Talrovel.VDI3805.Services
{
	using System.Collections.Generic;
	using Talrovel.VDI3805.Blatt01;

	public static partial class TgaNumberCalculationService
	{
		/// <summary>The TGA number under the component data whose article number is the given one.</summary>
		public static T GetTgaNummer<T>(Bauteildaten bauteildaten, string artikelnummer) where T : TgaNummerInfo, new()
		{
			var tga = FindeTgaNummer(bauteildaten, artikelnummer);
			return tga == null ? null : new T { TgaNummer = tga };
		}

		internal static TgaNummer FindeTgaNummer(Bauteildaten bauteildaten, string artikelnummer) =>
			bauteildaten.GetFlattenSubRecords().OfType<Artikelnummern>().FirstOrDefault(a => a.DatanormNummer == artikelnummer)?.ParentRecord;
	}

	/// <summary>A TGA number with the records above it, as a sheet reads them.</summary>
	public partial class TgaNummerInfo
	{
		public TgaNummer TgaNummer { get; set; }
	}

	public static partial class CalculateConnectionsService
	{
		/// <summary>
		/// The connections of an article: those on the way from its TGA number up to the component data,
		/// nearest first, in file order; without a TGA number those of the component data.
		/// </summary>
		public static IEnumerable<Anschlussdaten> GetConnections(Bauteildaten bauteildaten, string artikelnummer)
		{
			var tga = TgaNumberCalculationService.FindeTgaNummer(bauteildaten, artikelnummer);
			if (tga == null) return bauteildaten.SubRecords.OfType<Anschlussdaten>().ToArray();
			var result = new List<Anschlussdaten>();
			for (var r = ((Vdi3805Record)tga).ParentRecord; r != null; r = r.ParentRecord)
			{
				result.AddRange(r.SubRecords.OfType<Anschlussdaten>());
				if (r == bauteildaten) break;
			}
			return result;
		}
	}
}
