// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic: the calculation errors the quick fixes of the
// hydraulic views (041) repair, and the quick-fix contracts the kernel hands its errors.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Exceptions;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;

namespace Talrovel.Core.Hydraulic.Teilstrecken.Exceptions
{
	public partial class InvalidTeilstreckenException
	{
		public bool CanDeleteTeilstrecken { get; set; } = true;
	}

	/// <summary>A component the sections need is missing in the drawing.</summary>
	public partial class FehlendesBauteilInTeilstreckenException : InvalidTeilstreckenException
	{
		public FehlendesBauteilInTeilstreckenException(IEnumerable<Teilstrecke> teilstrecken, string bauteilSymbolId, DitaText ditaText)
			: base(teilstrecken, ditaText)
		{
			BauteilSymbolId = bauteilSymbolId;
		}

		public string BauteilSymbolId { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Services.Exceptions
{
	/// <summary>A component must be added (the symbol to add is named).</summary>
	public partial class InvalidBauteilExceptionWithAddQuickFix : InvalidBauteilException
	{
		public InvalidBauteilExceptionWithAddQuickFix(IEnumerable<IRohrnetzBauteil> errorObjects, string bauteilSymbolId, DitaText ditaText)
			: base(errorObjects, ditaText)
		{
			BauteilSymbolId = bauteilSymbolId;
		}

		public string BauteilSymbolId { get; }
	}

	/// <summary>A component must be replaced by another symbol.</summary>
	public partial class InvalidBauteilExceptionWithReplaceQuickFix : InvalidBauteilException
	{
		public InvalidBauteilExceptionWithReplaceQuickFix(IEnumerable<IRohrnetzBauteil> errorObjects, string idOfNewSymbol, DitaText ditaText)
			: base(errorObjects, ditaText)
		{
			IdOfNewSymbol = idOfNewSymbol;
		}

		public string IdOfNewSymbol { get; }
		public string QuickfixDescription { get; set; }
	}

	/// <summary>A connection of a component has no pipe.</summary>
	public partial class NichtVerbundenerAnschlussException : InvalidBauteilException
	{
		public NichtVerbundenerAnschlussException(IEnumerable<IRohrnetzBauteil> errorObjects, System.Windows.Media.Media3D.Point3D? anschlussPosition, Medium medium, DitaText ditaText)
			: base(errorObjects, ditaText)
		{
			AnschlussPosition = anschlussPosition;
			Medium = medium;
		}

		public System.Windows.Media.Media3D.Point3D? AnschlussPosition { get; }
		public Medium Medium { get; }
	}

	/// <summary>A section attribute that does not fit; the handler adjusts it.</summary>
	public partial class InvalidTeilstreckenMerkmalException : Teilstrecken.Exceptions.InvalidTeilstreckenException
	{
		public InvalidTeilstreckenMerkmalException(IEnumerable<Teilstrecke> teilstrecken, DitaText ditaText, Action<Teilstrecke> teilstreckenMerkmalAnpassenHandler = null)
			: base(teilstrecken, ditaText)
		{
			TeilstreckenMerkmalAnpassenHandler = teilstreckenMerkmalAnpassenHandler;
		}

		public Action<Teilstrecke> TeilstreckenMerkmalAnpassenHandler { get; }
		public string DisplayNameAktion { get; set; }
		public string DescriptionAktion { get; set; }
	}

	/// <summary>Drawn bends that the calculation cannot take.</summary>
	public partial class InvalidBogenException : InvalidBauteilException
	{
		public InvalidBogenException(IEnumerable<IRohrnetzBauteil> errorObjects, DitaText ditaText) : base(errorObjects, ditaText)
		{
		}
	}

	/// <summary>A component drawn against the flow direction.</summary>
	public partial class BauteilNichtInFließrichtungException : InvalidBauteilException
	{
		public BauteilNichtInFließrichtungException(IEnumerable<IRohrnetzBauteil> errorObjects, DitaText ditaText) : base(errorObjects, ditaText)
		{
		}
	}

	public partial class InvalidAuslegungsOptionenException : TalrovelException
	{
		public InvalidAuslegungsOptionenException(DitaText ditaText) : base(ditaText)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Services.Auslegung.RohrFilter.Exceptions
{
	public partial class InvalidRohrfolgeException : TalrovelException
	{
		public InvalidRohrfolgeException(DitaText ditaText) : base(ditaText)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Exceptions
{
	public partial class UngültigeRegenspendeException : TalrovelException
	{
		public UngültigeRegenspendeException(DitaText ditaText) : base(ditaText)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Services.QuickFixes
{
	/// <summary>A quick fix working on components; the kernel hands it the faulty ones.</summary>
	public partial interface IRohrnetzBauteileQuickFix
	{
		IRohrnetzBauteileQuickFix SetBauteile(params IRohrnetzBauteil[] fehlerhafteBauteile);
	}

	public partial interface IDeleteDrawingObjectQuickfix : IRohrnetzBauteileQuickFix
	{
	}

	public partial interface IRotateBauteile180Quickfix : IRohrnetzBauteileQuickFix
	{
	}
}

namespace Talrovel.Core.Hydraulic.LayerColors
{
	public static partial class LayerMappingService
	{
		/// <summary>The CAD layer that carries the medium, null for none.</summary>
		public static string TryGetLayerIdOfMedium(Medium medium) => Medien.FirstOrDefault(m => m.Value == medium).Key;
	}
}

namespace Talrovel.Core.Hydraulic.Shared { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Core.Hydraulic.Shared.Contracts { internal static class HydraulicViewsNamespaceAnchor { } }
