/*
 * Carries no data; BauteilPropertyEditorViewModel reacts to it by rebuilding its property grid
 * from the current selection.
 */
namespace Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor
{
  public class GlobalRefreshPropertyGridEvent : Talrovel.Studio.Engine.Events.GlobalEvent
  {
    #region constructor

    public GlobalRefreshPropertyGridEvent()
    {
    }
    #endregion
  }
}
