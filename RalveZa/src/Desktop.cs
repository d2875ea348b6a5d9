using System;
using System.Diagnostics;

namespace RalveZa
{
  public static class Desktop
  {
    /// <summary>
    /// Hands a folder, a URL or a file to the desktop. Off Windows it goes to xdg-open itself,
    /// since Mono's Process.Start does not reach it; the code's backslash paths are turned round.
    /// </summary>
    public static void Open(string target)
    {
      if (Environment.OSVersion.Platform != PlatformID.Unix)
      {
        Process.Start(target);
        return;
      }
      if (!target.Contains("://"))
      {
        target = target.Replace('\\', '/');
      }
      Process.Start(new ProcessStartInfo("xdg-open", "\"" + target.Replace("\"", "\\\"") + "\"") { UseShellExecute = false });
    }
  }
}
