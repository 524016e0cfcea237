// Stand-in for the maker's Talrovel.Core.ProjectAndApplicationData (outside code): the property of the project's cover
// sheet whose postcode the waste-water calculation takes the rainfall of.
namespace Talrovel.Core.ProjectAndApplicationData.ProjectData
{
	public partial class ProjektDeckblatt
	{
		public Liegenschaft Liegenschaft { get; set; } = new Liegenschaft();
	}

	public partial class Liegenschaft
	{
		public string Postleitzahl { get; set; }
	}
}
