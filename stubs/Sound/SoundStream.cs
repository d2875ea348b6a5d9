// Stand-in for the sound library and sound card behind djt's player: it opens a WAV stream by URL,
// reads its length from the header, moves the position on the clock at the set tempo while it
// plays, seeks, holds the volume and the output device, and tells when the end is reached. It
// makes no sound.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Sound
{
  public static class SoundCard
  {
    public static readonly string[] Devices = { "Default device", "Speakers", "Headphones" };

    /// The current output device, 1-based.
    public static int Device { get; private set; } = 1;

    public static bool SetDevice(int device)
    {
      if (device < 1 || device > Devices.Length)
      {
        return false;
      }
      Device = device;
      return true;
    }
  }

  public class SoundStream : IDisposable
  {
    private readonly Timer _timer;
    private double _position;
    private DateTime _since;
    private bool _playing;
    private int _tempo;

    public event Action Ended;

    /// Seconds.
    public double Length { get; }

    public int Volume { get; set; } = 100;

    private SoundStream(double length)
    {
      Length = length;
      _timer = new Timer(_ => CheckEnd(), null, 100, 100);
    }

    /// Opens a WAV stream; null when the URL can't be read or holds no WAV.
    public static SoundStream Open(string url)
    {
      HttpWebRequest request = null;
      try
      {
        request = (HttpWebRequest)WebRequest.Create(url);
        request.KeepAlive = false;
        byte[] header = new BinaryReader(request.GetResponse().GetResponseStream()).ReadBytes(44);
        if (header.Length < 44 || Encoding.ASCII.GetString(header, 0, 4) != "RIFF" || Encoding.ASCII.GetString(header, 8, 4) != "WAVE")
        {
          return null;
        }
        return new SoundStream(BitConverter.ToInt32(header, 40) / (double)BitConverter.ToInt32(header, 28));
      }
      catch
      {
        return null;
      }
      finally
      {
        // Only the header is read: the rest of the stream is dropped with the connection.
        request?.Abort();
      }
    }

    /// Percent faster (negative: slower) than the recording.
    public int Tempo
    {
      get => _tempo;
      set
      {
        lock (this)
        {
          _position = Position;
          _since = DateTime.Now;
          _tempo = value;
        }
      }
    }

    /// Seconds from the start.
    public double Position
    {
      get
      {
        lock (this)
        {
          double moved = _playing ? (DateTime.Now - _since).TotalSeconds * (100 + _tempo) / 100 : 0;
          return Math.Min(Length, _position + moved);
        }
      }
      set
      {
        lock (this)
        {
          _position = Math.Max(0, Math.Min(Length, value));
          _since = DateTime.Now;
        }
      }
    }

    public void Play()
    {
      lock (this)
      {
        _since = DateTime.Now;
        _playing = true;
      }
    }

    public void Pause()
    {
      lock (this)
      {
        _position = Position;
        _playing = false;
      }
    }

    private void CheckEnd()
    {
      lock (this)
      {
        if (!_playing || Position < Length)
        {
          return;
        }
        _playing = false;
      }
      Ended?.Invoke();
    }

    public void Dispose()
    {
      lock (this)
      {
        _playing = false;
      }
      _timer.Dispose();
    }
  }
}
