// Stand-in for the CAD interface Talrovel.Core.CadApi: what the converter part (035) calls: a code section that
// stops redraws and actions while open (the stand-in draws nothing; the drawing raises no object events, so the
// program does not react to each change), and a data block read as text.
using System;
using System.Text;

namespace Talrovel.Core.CadApi.CodeSections
{
	public partial class DisableRedrawAndActionsSection : IDisposable
	{
		private readonly CadDrawing _drawing;

		public DisableRedrawAndActionsSection(IDrawing drawing)
		{
			_drawing = drawing.Drawing;
			_drawing.ActionsDisabled++;
		}

		public void Dispose()
		{
			_drawing.ActionsDisabled--;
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
