// Stand-in for the entity model Talrovel.Core.EntityModel: what the quick-fix plug-in (057) calls: the entity
// repository contract, messages about faulty entities (with their markers), the arrow marker's position and text,
// the network errors of the entity model.
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Enities.MarkerEntities;
using Teigha.Geometry;

namespace Talrovel.Core.EntityModel
{
	/// <summary>The entities of a drawing.</summary>
	public partial interface ICadEntityRepository
	{
		CadEntity GetEntity(string handle);
		IEnumerable<CadEntity> GetEntities(IEnumerable<string> handles);
		IEnumerable<T> GetEntities<T>(BoundingBoxFilter filter = null) where T : CadEntity;
	}

	/// <summary>No filter (the stand-in's entity lists take none).</summary>
	public sealed partial class BoundingBoxFilter
	{
	}

	public partial class EntityRepository : ICadEntityRepository
	{
		public IEnumerable<CadEntity> GetEntities(IEnumerable<string> handles)
			=> handles.Select(GetEntity).Where(e => e != null).ToArray();

		IEnumerable<T> ICadEntityRepository.GetEntities<T>(BoundingBoxFilter filter) => GetEntities<T>();
	}

	/// <summary>A message about faulty entities of the drawing (their handles; an arrow position for a point).</summary>
	public partial class EntityError : Message
	{
		public EntityError(Talrovel.Common.Exceptions.DitaText ditaText, MessageLevel level, params string[] errorHandels) : base(ditaText, level)
		{
			ErrorHandels = errorHandels;
		}

		public string[] ErrorHandels { get; }

		public string ErrorHandle => ErrorHandels.FirstOrDefault();

		public System.Windows.Media.Media3D.Point3D? ArrowPosition { get; set; }

		/// <summary>Whether the markers are shown now.</summary>
		public bool MarkersShown { get; private set; }

		/// <summary>Shows the markers of the faulty entities, or takes them away when shown.</summary>
		public void ToggleMarkers(ICadEntityRepository entityRepository)
		{
			MarkersShown = !MarkersShown;
			foreach (var entity in entityRepository.GetEntities(ErrorHandels))
			{
				entity.Markers.RemoveAll(m => m is ErrorMarkerEntity);
				if (MarkersShown) entity.AddMarkerEntity(new ErrorMarkerEntity());
			}
		}
	}
}

namespace Talrovel.Core.EntityModel.Enities.MarkerEntities
{
	using Talrovel.Core.CadApi.CadFormat;

	/// <summary>The marker of a faulty entity.</summary>
	public partial class ErrorMarkerEntity : MarkerEntity
	{
		public ErrorMarkerEntity() : base(CadColors.Red)
		{
		}
	}

	/// <summary>An arrow with a text pointing at a position.</summary>
	public partial class ArrowMarkerEntity
	{
		public Point3d MarkerPosition { get; set; }
		public string Text { get; set; }
	}
}

namespace Talrovel.Core.EntityModel.Pipework.Errors
{
	using Talrovel.Common.Exceptions;

	/// <summary>A connection of a network entity has no pipe.</summary>
	public partial class NichtVerbundenerRohrnetzAnschlussError : EntityError
	{
		public NichtVerbundenerRohrnetzAnschlussError(DitaText ditaText, params string[] errorHandels) : base(ditaText, MessageLevel.Error, errorHandels)
		{
		}
	}

	/// <summary>A network entity without any connection.</summary>
	public partial class RohrnetzEntityWithoutConnectionsError : EntityError
	{
		public RohrnetzEntityWithoutConnectionsError(DitaText ditaText, params string[] errorHandels) : base(ditaText, MessageLevel.Error, errorHandels)
		{
		}
	}
}

namespace Talrovel.Core.CadApi.TeighaExtensions
{
	public static partial class QuickfixesTeighaExtensions
	{
		/// <summary>The point as typed on the command line ("x,y,z").</summary>
		public static string AsCommandParameter(this Point3d point)
			=> string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", point.X, point.Y, point.Z);
	}
}
