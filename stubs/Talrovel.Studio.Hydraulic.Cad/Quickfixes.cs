// Stand-in for the maker's CAD part of the hydraulics Talrovel.Studio.Hydraulic.Cad: the drawing errors the
// quick-fix plug-in (057) repairs and the commands it runs on them (storey frames, building data, riser symbols,
// Z coordinates, pipes); the commands that need the user in the drawing do nothing here.
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Studio.Hydraulic.Cad.Entities.Building;

namespace Talrovel.Studio.Hydraulic.Cad.Errors
{
	public partial class BezugsEtageError : EntityError { public BezugsEtageError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class StrangsymbolOhneEtagenZuordnungError : EntityError { public StrangsymbolOhneEtagenZuordnungError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class GeschosshoeheNullError : EntityError { public GeschosshoeheNullError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class DeckendickeNullError : EntityError { public DeckendickeNullError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class StrangsymbolOhneVerbindungError : EntityError { public StrangsymbolOhneVerbindungError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class ReferencePointError : EntityError { public ReferencePointError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class ZUngleich0RohrnetzEntitiesError : EntityError { public ZUngleich0RohrnetzEntitiesError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class ZUngleich0RohrsegmentsError : EntityError { public ZUngleich0RohrsegmentsError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class EntityErrorWithEraseEntityFix : EntityError { public EntityErrorWithEraseEntityFix(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class EntityErrorWithSmartEraseEntityFix : EntityError { public EntityErrorWithSmartEraseEntityFix(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class UebereinanderliegendeEntitiesError : EntityError { public UebereinanderliegendeEntitiesError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class NoSimplePolygonError : EntityError { public NoSimplePolygonError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class NichtVerbundeneRohrnetzAnschluesseError : EntityError { public NichtVerbundeneRohrnetzAnschluesseError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class KurzschlussErrorMessage : EntityError { public KurzschlussErrorMessage(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }
	public partial class KreuzstückErrorMessage : EntityError { public KreuzstückErrorMessage(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { } }

	/// <summary>Several storeys carry the same number (chosen by the user or automatically).</summary>
	public partial class MehrfachVergebeneEtagenNummerError : EntityError
	{
		public MehrfachVergebeneEtagenNummerError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { }

		public bool ManuelleAuswahl { get; set; }
	}
}

namespace Talrovel.Studio.Hydraulic.Cad.Commands
{
	using Talrovel.Studio.EntityModel.Commands;

	public partial class SmartEraseEntityCommand
	{
		/// <summary>Entities to erase (their handles join SelectedHandles).</summary>
		public List<CadEntity> SelectedEntities { get; } = new List<CadEntity>();

		public override void ExecuteNonInteractive()
		{
			SelectedHandles = SelectedHandles.Concat(SelectedEntities.Select(e => e.Handle)).Distinct().ToArray();
			EraseSelectedHandles();
		}
	}

	/// <summary>Draws a storey frame (the user draws it).</summary>
	public partial class ErstelleEtagenRahmenCommand : CadEntityCommand
	{
	}

	/// <summary>Opens the building data editor (a dialog; none here), typed as EditBuilding.</summary>
	[Talrovel.Studio.Engine.CommandModel.CommandRegistration("EditBuilding", Hidden = true)]
	public partial class EditiereGebaudeDatenCommand : CadEntityCommand
	{
	}

	/// <summary>Copies a riser symbol into the target storeys.</summary>
	public partial class KopiereStrangSymbolCommand : CadEntityCommand
	{
		public List<CadEntity> SelectedEntities { get; } = new List<CadEntity>();

		public IEnumerable<EtagenEntity> ZielEtagen { get; set; }
	}
}

namespace Talrovel.Studio.Hydraulic.Cad.Commands.Hidden
{
	using Talrovel.Core.CadApi.GraphicPrimitives;
	using Talrovel.Studio.EntityModel.Commands;
	using Teigha.Geometry;

	/// <summary>Sets the Z coordinate of the network components to 0.</summary>
	public partial class SetRohrnetzEntitiesZCoordinateToZeroCommand : CadEntityCommand
	{
		public RohrnetzEntity[] RohrnetzEntities { get; set; } = new RohrnetzEntity[0];

		public override void ExecuteNonInteractive()
		{
			foreach (var entity in RohrnetzEntities)
			{
				var block = (CadBlockReference)entity.GetCadObject();
				block.Position = new Point3d(block.Position.X, block.Position.Y, 0);
				entity.UpdateDrawing();
			}
		}
	}

	/// <summary>Sets the Z coordinates of the pipe segments to 0.</summary>
	public partial class SetRohrsegmentsZCoordinateToZeroCommand : CadEntityCommand
	{
		public RohrsegmentEntity[] RohrsegmentEntities { get; set; } = new RohrsegmentEntity[0];

		public override void ExecuteNonInteractive()
		{
			foreach (var entity in RohrsegmentEntities)
			{
				var line = (CadLine)entity.GetCadObject();
				line.StartPoint = new Point3d(line.StartPoint.X, line.StartPoint.Y, 0);
				line.EndPoint = new Point3d(line.EndPoint.X, line.EndPoint.Y, 0);
				entity.UpdateDrawing();
			}
		}
	}
}
