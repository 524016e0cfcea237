// Stand-in for the CAD interface Talrovel.Core.CadApi: the object filter and the transaction the schema generator (043) uses.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi.GraphicPrimitives;

namespace Talrovel.Core.CadApi
{
	/// <summary>Which objects of a drawing to take (the default filter takes all).</summary>
	public partial class CadFilter
	{
	}

	public partial class CadDrawing
	{
		public CadFilter CreateFilter() => new CadFilter();
	}

	public partial class CadObjectCollection
	{
		public IEnumerable<CadGraphicObject> GetCadObjects(CadFilter filter) => this.ToArray();
	}

	/// <summary>Changes to a drawing made as one step (the stand-in applies them at once).</summary>
	public partial class CadTransaction : IDisposable
	{
		public CadTransaction(CadDrawing drawing)
		{
		}

		public void CommitTransaction()
		{
		}

		public void Dispose()
		{
		}
	}
}
