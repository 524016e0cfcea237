// Stand-in for the CAD entity model (Talrovel.Core.EntityModel): namespaces the labelling UI (009) imports.
namespace Talrovel.Core.EntityModel.Pipework { internal static class BeschriftungUINamespaceAnchor { } }
namespace Talrovel.Core.EntityModel.Enities.SystemData { internal static class BeschriftungUINamespaceAnchor { } }
namespace Talrovel.Core.EntityModel.Enities.PipeworkEntities { internal static class BeschriftungUINamespaceAnchor { } }
namespace Talrovel.Core.EntityModel.Enities.Pipework { internal static class BeschriftungUINamespaceAnchor { } }
namespace Talrovel.Core.EntityModel.Enities.Pipework.SchemaZeichnung { internal static class BeschriftungUINamespaceAnchor { } }
namespace Talrovel.Core.EntityModel.Enities.Pipework.Plaene { internal static class BeschriftungUINamespaceAnchor { } }
namespace Talrovel.Core.EntityModel.Enities.Components { internal static class BeschriftungUINamespaceAnchor { } }
namespace Talrovel.Core.EntityModel.Enities.Components.ConnectionPoints { internal static class BeschriftungUINamespaceAnchor { } }

namespace Talrovel.Core.EntityModel.Beschriftung
{
	public partial class BeschriftungsSetting : System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>Whether objects of the type are labelled by default.</summary>
		public bool IsByDefaultEnabled { get; set; }

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
	}
}

namespace Talrovel.Core.EntityModel.Enities.MarkerEntities
{
	public partial class BoundingLine2dMarkerEntity
	{
		public BoundingLine2dMarkerEntity() : this(Talrovel.Core.CadApi.CadFormat.CadColors.ByLayer)
		{
		}
	}
}

namespace Talrovel.Core.EntityModel
{
	public partial class EntityError
	{
		/// <summary>A message with its text about one entity.</summary>
		public EntityError(string text, Enities.CadEntity entity, string messageId, Talrovel.Common.UiServices.Messages.MessageLevel level)
			: this(new Talrovel.Common.Exceptions.DitaText(messageId, text), level, entity?.Handle)
		{
		}
	}
}

namespace Talrovel.Core.EntityModel.Pipework.Entities
{
	/// <summary>The entities of the pipe network (pipes and components) can carry a label; its state is read from the object's entity data and saved with the entity.</summary>
	public abstract partial class RohrnetzBaseEntity : Talrovel.Core.EntityModel.Beschriftung.IBeschriftbareEntity
	{
		private Talrovel.Core.EntityModel.Beschriftung.BeschriftungsProvider _beschriftung;

		public Talrovel.Core.EntityModel.Beschriftung.BeschriftungsProvider Beschriftung
		{
			get
			{
				if (_beschriftung == null)
				{
					_beschriftung = new Talrovel.Core.EntityModel.Beschriftung.BeschriftungsProvider { BeschrifteteEntity = this };
					_beschriftung.ReadEntityData(GetCadObject().Data);
				}
				return _beschriftung;
			}
		}
	}
}
