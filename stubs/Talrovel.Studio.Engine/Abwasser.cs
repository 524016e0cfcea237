// Stand-in for the application engine Talrovel.Studio.Engine (outside code): the global event of a changed project
// cover sheet (the waste-water calculation controller (023) listens to it).
using Talrovel.Core.ProjectAndApplicationData.ProjectData;

namespace Talrovel.Studio.Engine.Events
{
	public partial class ProjektDeckblattChangedEvent
	{
		public ProjektDeckblatt ProjektDeckblatt { get; set; }

		public ProjektDeckblatt AlteProjektDeckblattDaten { get; set; }
	}
}
