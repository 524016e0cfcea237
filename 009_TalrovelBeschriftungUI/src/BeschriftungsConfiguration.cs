/*
 * Only DefaultBeschriftungsStyle is a DataMember, so data-contract serialization includes only
 * that property.
 */
using System.Runtime.Serialization;

namespace Talrovel.Beschriftung.UI
{
	[DataContract]
	public class BeschriftungsConfiguration
	{
		[DataMember]
		public string DefaultBeschriftungsStyle { get; set; }
	}
}
