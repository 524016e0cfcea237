// Stand-in for the CAD part Talrovel.Studio.CadApi: what the converter part (035) calls: the drawing settings kept
// in a file of the project archive, and the program version a drawing was last edited with.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	/// <summary>The drawing settings of a document.</summary>
	public partial class DrawingInfo : Talrovel.Core.CadApi.DrawingInfos.DrawingInfo
	{
		/// <summary>Reads the drawing type from a settings file (element or attribute DrawingType).</summary>
		public void LoadFromFile(string fileName)
		{
			var root = XElement.Load(fileName);
			var value = (string)root.DescendantsAndSelf("DrawingType").FirstOrDefault() ?? (string)root.Attribute("DrawingType");
			if (value != null)
			{
				DrawingType = (Talrovel.Core.CadApi.DrawingInfos.DrawingType)Enum.Parse(typeof(Talrovel.Core.CadApi.DrawingInfos.DrawingType), value, true);
			}
		}
	}

	public partial class DocumentProperties
	{
		/// <summary>Version of the program that last saved the drawing (null: not recorded).</summary>
		public Version LastEditedApplicationVersion { get; set; }
	}

	public partial interface IDwgDocument
	{
		DocumentProperties DocumentProperties { get; }
	}

	public partial class DwgDocument
	{
		public DocumentProperties DocumentProperties => CadDocument.Properties;
	}
}
