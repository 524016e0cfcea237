/*
 * Declares parameterless delegate types through which report code can request ProjektDeckblatt
 * project data and a MaterialConfiguration.
 */
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;

namespace Talrovel.Core.Partslist.Report
{
    public delegate ProjektDeckblatt GetProjectData();
    public delegate MaterialConfiguration GetMaterialConfiguration();
}
