// Stand-in for the entity model Talrovel.Core.EntityModel: what the heating library (028) reads from heating-surface
// entities (the values the heat-load calculation assigned to a radiator or a surface heating circuit; a block with
// entity data "HeizflaechenTyp" carries them as entity data under the property names, the number as "storey.unit.room.index") and the entity repository it
// resolves from a document's container.
using System;
using System.Globalization;
using System.Linq;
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

		/// <summary>The heating surface of a block with heat-load data (entity data "HeizflaechenTyp"), else null.</summary>
		public static Enities.CadEntity FromHeizlastDaten(CadGraphicObject cadObject)
		{
			if (!(cadObject is CadBlockReference block) || !block.Data.TryGetValue(nameof(HeizflaechenTyp), out var typ)) return null;
			var heizflaechenTyp = (HeizflaechenTyp)Enum.Parse(typeof(HeizflaechenTyp), typ);
			HeizflaechenBasisEntity entity = heizflaechenTyp == HeizflaechenTyp.Flaechenheizung ? new FlaechenheizungEntity(block) : (HeizflaechenBasisEntity)new HeizkoerperEntity(block);
			entity.HeizflaechenTyp = heizflaechenTyp;
			foreach (var property in entity.GetType().GetProperties().Where(p => p.CanWrite && (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string))))
			{
				if (block.Data.TryGetValue(property.Name, out var value)) property.SetValue(entity, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
			}
			// The number as written ("storey.unit.room.index").
			if (block.Data.TryGetValue(nameof(HeizflaechenNummer), out var nummer))
			{
				var teile = nummer.Split('.');
				entity.HeizflaechenNummer = new HeizflaechenNummer { Etage = teile[0], Einheit = teile[1], RaumNummer = teile[2], HeizflaechenIndex = int.Parse(teile[3], CultureInfo.InvariantCulture) };
			}
			return entity;
		}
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
