using System.Collections.Generic;
using System.Xml.Serialization;

namespace Talrovel.Studio.Hydraulic.Shared.Layermodel.Data
{
	/// <summary>
	/// Entries of a layer mapping table (root of a *.layermapping.xml file).
	/// </summary>
	[XmlRoot("LayerMappings")]
	public class LayerMappings
	{
		[XmlElement("LayerMapping")]
		public List<LayerMapping> LayerMapping { get; set; } = new List<LayerMapping>();
	}

	/// <summary>
	/// One layer of a mapping table: its DenCAD name and the user's name, colour, line type and
	/// line weight for it.
	/// </summary>
	public class LayerMapping
	{
		public string DenCadLayerId { get; set; }

		public string UserDefinedLayerId { get; set; }

		public string UserSelectedColorId { get; set; }

		public string UserSelectedLineTypeId { get; set; }

		public LineWeight UserSelectedLineWeightId { get; set; }
	}
}
