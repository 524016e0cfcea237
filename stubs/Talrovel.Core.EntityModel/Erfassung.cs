// Stand-in for the entity model Talrovel.Core.EntityModel: what the capture part (036) reads of the entities: the
// symbol id and type name of an entity, the height of a connection and the section data taken over from X-data.
using System.Globalization;
using Talrovel.Core.EntityModel.Pipework.Entities;

namespace Talrovel.Core.EntityModel.Enities
{
	public partial class CadEntity
	{
		/// <summary>Symbol id (entity data "SymbolId"), null when it has none.</summary>
		public virtual string SymbolId => GetCadObject().Data.TryGetValue("SymbolId", out var id) ? id : null;

		public virtual string LocalizedEntityTypeName => GetType().Name;

		/// <summary>Writes the entity's data into the graphic object.</summary>
		public virtual void Save(Talrovel.Core.CadApi.GraphicPrimitives.CadGraphicObject cadObject) => Save();

		public virtual void UpdateDrawing(bool save)
		{
			if (save) Save();
			Repository?.Drawing.CadObjects.Update(GetCadObject());
		}
	}
}

namespace Talrovel.Core.EntityModel.Pipework.Entities
{
	public partial class CadEntityConnection
	{
		/// <summary>Height of the connection above the floor (floor plans).</summary>
		public double GeodaetischeHoehe { get; set; }
	}

	public partial struct CadSymbolId
	{
		public string Value => ToString();
	}

	public partial class TeilstreckenInfo
	{
		public bool DatenFuerKompletteTeilstreckeUebernehmen { get; set; }
		public double LaengeInMetern { get; set; }
		public int? AnzahlWinkel90Grad { get; set; }
		public int? AnzahlWinkel45Grad { get; set; }
	}
}
