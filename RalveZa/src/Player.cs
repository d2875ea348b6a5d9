/*
 * Plays a sound file on another thread and returns at once.
 */
using System.Media;

namespace RalveZa
{
  public static class Player
  {
    /// <summary>
    /// 播放提示音
    /// </summary>
    public static void PlayFile(string path)
    {
      new SoundPlayer(path).Play();
    }
  }
}
