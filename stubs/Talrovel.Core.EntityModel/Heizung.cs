// Stand-in for the entity model Talrovel.Core.EntityModel: what the heating library (028) reads from heating-surface
// entities (the values the heat-load calculation assigned to a radiator or a surface heating circuit) and the
// entity repository it resolves from a document's container.
using System;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;

namespace Talrovel.Core.EntityModel.Heating.Heizflaechen
{
	/// <summary>The number of a heating surface in the heat-load calculation (document, storey, unit, room, index).</summary>
	public partial class HeizflaechenNummer
	{
		public Guid RootDocument { get; set; }
		public string Etage { get; set; }
		public string Einheit { get; set; }
		public string RaumNummer { get; set; }
		public int HeizflaechenIndex { get; set; }

		public override string ToString() => $"{Etage}.{Einheit}.{RaumNummer}.{HeizflaechenIndex}";
	}

	public enum HeizflaechenTyp
	{
		Heizkoerper,
		Flaechenheizung
	}

	public partial class HeizflaechenBasisEntity
	{
		public bool Zugeordnet { get; set; }
		public double Vorlauftemperatur { get; set; }
		public double Spreizung { get; set; }
		public double Leistung { get; set; }
		public string Beschreibung { get; set; }
		public HeizflaechenNummer HeizflaechenNummer { get; set; } = new HeizflaechenNummer();
		public HeizflaechenTyp HeizflaechenTyp { get; set; }
		public string RaumBezeichnung { get; set; }
		public double Wasserinhalt { get; set; }
		public double Zeta { get; set; }
		/// <summary>Pressure loss [Pa].</summary>
		public double Druckverlust { get; set; }
		/// <summary>Mass flow [kg/h].</summary>
		public double Massenstrom { get; set; }
	}

	/// <summary>A radiator of the heat-load calculation.</summary>
	public partial class HeizkoerperEntity : HeizflaechenBasisEntity
	{
		public HeizkoerperEntity(CadBlockReference blockReference) : base(blockReference)
		{
		}

		public string BDHHersteller { get; set; }
		public string BDHArtikelnummer { get; set; }
		public string BDHProdukt { get; set; }
		/// <summary>Dimensions [mm].</summary>
		public double Laenge { get; set; }
		public double Tiefe { get; set; }
		public double Hoehe { get; set; }
		public string VentilHersteller { get; set; }
		public string VentilRevisionsDatum { get; set; }
		public string VentilTgaNummer { get; set; }
	}

	/// <summary>A surface heating circuit of the heat-load calculation.</summary>
	public partial class FlaechenheizungEntity : HeizflaechenBasisEntity
	{
		public FlaechenheizungEntity(CadBlockReference blockReference) : base(blockReference)
		{
		}

		/// <summary>Circuit length [m].</summary>
		public double HeizkreisLaenge { get; set; }
		/// <summary>Inner diameter [mm].</summary>
		public double Innendurchmesser { get; set; }
		public double TeilungAufenthaltszone { get; set; }
		public double TeilungRandzone { get; set; }
	}
}

namespace Talrovel.Core.EntityModel
{
	/// <summary>The entities of a drawing, looked up by handle text.</summary>
	public partial class CadEntityRepository : EntityRepository
	{
		public CadEntityRepository(IDrawing drawing) : base(drawing.Drawing)
		{
		}

		public T GetEntity<T>(string handle) where T : Enities.CadEntity => GetEntity<T>(new CadHandle(handle));
	}
}
