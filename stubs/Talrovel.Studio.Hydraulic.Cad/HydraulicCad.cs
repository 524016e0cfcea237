// Stand-in for the pipe-network CAD layer Talrovel.Studio.Hydraulic.Cad: riser symbols and storey frames as
// entities of the drawing (blocks with entity data "StrangId", resp. "Etage"/"Hoehe"; registered as entity
// factories by Register, which the host calls), the symbol exchange and the drawing validation. Plain.
using System.Globalization;
using System.Linq;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Studio.CadApi.DocumentHandling;
using Teigha.Geometry;

namespace Talrovel.Studio.Hydraulic.Cad.Entities
{
	/// <summary>A riser symbol.</summary>
	public partial class StrangEntity : RohrnetzBaseEntity
	{
		public StrangEntity(CadBlockReference blockReference) : base(blockReference)
		{
		}

		public string StrangId => GetCadObject().Data["StrangId"];
	}

	public static partial class HydraulicCadEntities
	{
		/// <summary>Adds the factories of riser symbols and storey frames to the entity repository.</summary>
		public static void Register()
		{
			if (EntityRepository.EntityFactories.Any(f => f.Method.DeclaringType == typeof(HydraulicCadEntities))) return;
			EntityRepository.EntityFactories.Insert(0, CreateEntity);
		}

		private static CadEntity CreateEntity(CadGraphicObject graphicObject)
		{
			if (!(graphicObject is CadBlockReference block)) return null;
			if (block.Data.ContainsKey("StrangId")) return new StrangEntity(block);
			if (block.Data.ContainsKey("Etage")) return new Building.EtagenEntity(block);
			return null;
		}
	}
}

namespace Talrovel.Studio.Hydraulic.Cad.Entities.Building
{
	/// <summary>A storey frame: number, height and reference point of a storey drawn in the plan.</summary>
	public partial class EtagenEntity : CadEntity
	{
		public EtagenEntity(CadBlockReference blockReference) : base(blockReference)
		{
		}

		public int FloorNr => int.Parse(GetCadObject().Data["Etage"], CultureInfo.InvariantCulture);

		public double Hoehe => GetCadObject().Data.TryGetValue("Hoehe", out var hoehe) ? double.Parse(hoehe, CultureInfo.InvariantCulture) : 0;

		public Point3d ReferencePoint => ((CadBlockReference)GetCadObject()).Position;
	}
}

namespace Talrovel.Studio.Hydraulic.Cad.Services.RohrnetzOptimierung.Rules
{
	/// <summary>Exchanges symbols of the drawing for newer ones of the symbol library.</summary>
	public partial class SymbolExchangeService
	{
		private readonly ICadDocument _cadDocument;

		public SymbolExchangeService(ICadDocument cadDocument)
		{
			_cadDocument = cadDocument;
		}

		/// <summary>Exchanges the symbols named in the mapping file; the stand-in has no symbol library, so none are exchanged.</summary>
		public void ExchangeMappedSymbols(string mappingFileName)
		{
		}

		/// <summary>Redraws the symbols (nothing to draw here).</summary>
		public void UpdateSymbolGraphics()
		{
			_cadDocument.RequestRedraw();
		}
	}
}

namespace Talrovel.Studio.Hydraulic.Cad.Services.DrawingValidation
{
	public partial interface IZeichnungsValidierungsService
	{
		void Validiere(string gewerkId);
	}
}
