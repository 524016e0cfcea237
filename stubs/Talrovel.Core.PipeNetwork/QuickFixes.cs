// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork: the errors the quick fixes of the hydraulic
// views (041) repair.
using System;
using System.Collections.Generic;
using Talrovel.Common.Exceptions;

namespace Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions
{
	public partial class InvalidBauteilException
	{
		public IEnumerable<IRohrnetzBauteil> RohrnetzBauteile => Bauteile;
	}

	/// <summary>A component attribute that does not fit; the handler adjusts it.</summary>
	public partial class InvalidBauteilMerkmalException : InvalidBauteilException
	{
		public InvalidBauteilMerkmalException(IEnumerable<IRohrnetzBauteil> errorObjects, DitaText ditaText, Action<IRohrnetzBauteil> bauteilMerkmalAnpassenHandler = null, Exception innerException = null)
			: base(errorObjects, ditaText, innerException)
		{
			BauteilMerkmalAnpassenHandler = bauteilMerkmalAnpassenHandler;
		}

		public Action<IRohrnetzBauteil> BauteilMerkmalAnpassenHandler { get; }
		public string DisplayNameAktion { get; set; }
		public string DescriptionAktion { get; set; }
	}

	/// <summary>The product of a component is not valid.</summary>
	public partial class UngültigesBauteilProduktException : InvalidBauteilException
	{
		public UngültigesBauteilProduktException(IEnumerable<IRohrnetzBauteil> errorObjects, DitaText ditaText, Exception innerException = null)
			: base(errorObjects, ditaText, innerException)
		{
		}
	}

	public partial class InvalidPumpeException : InvalidBauteilException
	{
		public InvalidPumpeException(IEnumerable<IRohrnetzBauteil> errorObjects, DitaText ditaText, Exception innerException = null)
			: base(errorObjects, ditaText, innerException)
		{
		}
	}
}

namespace Talrovel.Core.PipeNetwork.Model.Exceptions
{
	/// <summary>A component of the network has no drawing object.</summary>
	public partial class MissingDrawingObjectException : TalrovelException
	{
		public MissingDrawingObjectException(DitaText ditaText, string bauteilSymbolId) : base(ditaText)
		{
			BauteilSymbolId = bauteilSymbolId;
		}

		public string BauteilSymbolId { get; }
	}
}
