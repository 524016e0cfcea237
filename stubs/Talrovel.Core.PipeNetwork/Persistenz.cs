// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork: what the persistence part (037) calls of the
// exception about components: it can name several components, and whether the component may be deleted.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Exceptions;

namespace Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions
{
	public partial class InvalidBauteilException
	{
		public InvalidBauteilException(IRohrnetzBauteil errorObject, DitaText ditaText, Exception innerException = null)
			: this(new[] { errorObject }, ditaText, innerException)
		{
		}

		public InvalidBauteilException(IEnumerable<IRohrnetzBauteil> errorObjects, DitaText ditaText, Exception innerException = null)
			: base(ditaText, innerException)
		{
			Bauteile = errorObjects.ToArray();
			Bauteil = Bauteile.FirstOrDefault() as RohrnetzBauteil;
		}

		public IRohrnetzBauteil[] Bauteile { get; } = new IRohrnetzBauteil[0];

		public virtual bool CanDeleteBauteil { get; set; } = true;
	}
}
