// Stand-in for the CAD interface Talrovel.Core.CadApi: what the converter part (035) calls: a code section that
// stops redraws and actions while open (the stand-in draws nothing), and a data block read as text.
using System;
using System.Text;

namespace Talrovel.Core.CadApi.CodeSections
{
	public partial class DisableRedrawAndActionsSection : IDisposable
	{
		public DisableRedrawAndActionsSection(IDrawing drawing)
		{
		}

		public void Dispose()
		{
		}
	}
}

namespace Talrovel.Core.CadApi.GraphicPrimitives
{
	public partial class CadEntityData
	{
		/// <summary>The data block as UTF-8 text, null when there is none.</summary>
		public string GetBinaryDataAsString()
		{
			var bytes = GetBinaryByteArray();
			return bytes == null ? null : Encoding.UTF8.GetString(bytes);
		}
	}
}
