// Stand-in for MediaPortal (the host program): only the members of MediaPortal.GUI.Library that the plug-in uses.
namespace MediaPortal.GUI.Library
{
  public class GUIWindow
  {
    public virtual int GetID { get; set; }
  }

  public interface ISetupForm
  {
    string PluginName();
    string Description();
    string Author();
    void ShowPlugin();
    bool CanEnable();
    int GetWindowId();
    bool DefaultEnabled();
    bool HasSetup();
    bool GetHome(out string strButtonText, out string strButtonImage,
                 out string strButtonImageFocus, out string strPictureImage);
  }

  public interface IPlugin
  {
    void Start();
    void Stop();
  }

  public class Action
  {
    /// <summary>
    /// Only sixteen names exist here, so a mapping to any other action name, such as ACTION_RED,
    /// matches no member; MediaPortal's own enum has many more.
    /// </summary>
    public enum ActionType
    {
      ACTION_MOVE_LEFT,
      ACTION_MOVE_RIGHT,
      ACTION_MOVE_UP,
      ACTION_MOVE_DOWN,
      ACTION_PAGE_UP,
      ACTION_PAGE_DOWN,
      ACTION_SELECT_ITEM,
      ACTION_PREVIOUS_MENU,
      ACTION_CONTEXT_MENU,
      ACTION_SHOW_INFO,
      ACTION_PLAY,
      ACTION_PAUSE,
      ACTION_STOP,
      ACTION_VOLUME_UP,
      ACTION_VOLUME_DOWN,
      ACTION_VOLUME_MUTE
    }

    public Action(ActionType type, float x, float y)
    {
      Type = type;
    }

    public ActionType Type { get; }
  }

  public static class GUIGraphicsContext
  {
    public delegate void OnActionHandler(Action action);

    // The host registers here for the actions that plug-ins send.
    public static event OnActionHandler OnNewAction;

    public static void OnAction(Action action)
    {
      OnNewAction?.Invoke(action);
    }
  }
}
