// Stand-in for MediaPortal (the host program): the plug-in imports MediaPortal.Configuration and calls nothing in it.
namespace MediaPortal.Configuration
{
  public static class Config
  {
  }
}
