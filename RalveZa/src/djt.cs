/*
 * Lecture catalogue client and audio player. Catalogue calls build a route and post it with an
 * empty body to the server address, which is reread from the ini file on every call. The JSON
 * reply is then deserialized. Playback keeps one current SoundStream under a lock. Play installs
 * its stream only if its number from IncreaseFlag is still the latest, so a slow, older open never
 * replaces a newer one. Tempo and volume are held here and applied to every new stream.
 */
using System;
using System.IO;
using System.Threading;
using ForumCommon;
using Newtonsoft.Json;
using Sound;

namespace RalveZa
{
  /// <summary>
  /// 大讲堂：课程目录 (服务器地址为 zdcloud.ini 的 [djt] server) 与播放器
  /// </summary>
  public class djt
  {
    private readonly MainWindow _form;
    private SoundStream _stream;
    private int _flag;
    private int _tempo;
    private int _volume = 100;

    public event Action OnPlayStartedEvent;
    public event Action OnPlayStoppedEvent;

    public djt(MainWindow form)
    {
      _form = form;
    }

    // null when the server can't be read
    private T Get<T>(string route)
    {
      try
      {
        return JsonConvert.DeserializeObject<T>(Request.post(ini.Read("djt", "server", "", _form._iniPath) + route, ""));
      }
      catch
      {
        return default(T);
      }
    }

    public Categories[] GetCategories()
    {
      return Get<Categories[]>("lecture-categories.htm");
    }

    public SoundList GetLists(string cid, int page)
    {
      return Get<SoundList>($"lecture-list-cid-{cid}-page-{page}.htm");
    }

    /// <summary>
    /// 搜索；无结果 (或无法连接服务器) 时 itemlist 为空
    /// </summary>
    public SoundList Search(string keyword, int page)
    {
      // EscapeDataString leaves '-' as it is, but '-' separates the route's parts, so it is
      // escaped by hand: "a-b" becomes "a%2Db".
      return Get<SoundList>($"lecture-search-keyword-{Uri.EscapeDataString(keyword).Replace("-", "%2D")}-page-{page}.htm")
        ?? new SoundList { itemlist = new ItemList[0] };
    }

    /// <summary>
    /// 下载目录是否可用，不存在时创建
    /// </summary>
    public bool CheckDownloadFolder(string path)
    {
      try
      {
        // Only absolute paths are accepted. CreateDirectory also returns an existing folder, and
        // an invalid or denied path gives false.
        return Path.IsPathRooted(path) && Directory.CreateDirectory(path).Exists;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// 新的播放序号；只有最新序号的 Play 才会开始播放
    /// </summary>
    public int IncreaseFlag()
    {
      return Interlocked.Increment(ref _flag);
    }

    /// <summary>
    /// 打开并播放 URL，无法播放时返回 false
    /// </summary>
    public bool Play(string url, int flag)
    {
      // A superseded request returns true, so no error is reported for a play that a newer one
      // replaced.
      if (flag != _flag)
      {
        return true;
      }
      // The stream is opened outside the lock, so a slow open doesn't block Stop or another Play.
      // For that reason the flag is checked again below.
      SoundStream stream = SoundStream.Open(url);
      if (stream == null)
      {
        return false;
      }
      lock (this)
      {
        // Another IncreaseFlag may have come while the stream was opening. The unwanted stream is
        // closed here instead of being left to play.
        if (flag != _flag)
        {
          stream.Dispose();
          return true;
        }
        _stream?.Dispose();
        _stream = stream;
        stream.Tempo = _tempo;
        stream.Volume = _volume;
        // The end is reported on the UI thread, as DJT_PlayStopped touches controls.
        stream.Ended += () => _form.BeginInvoke(new Action(() =>
        {
          // An Ended from a stream that has already been replaced is ignored, so it can't stop the
          // newer one.
          if (_stream == stream)
          {
            Stop();
          }
        }));
        stream.Play();
      }
      // This is raised outside the lock, after the stream has started.
      OnPlayStartedEvent?.Invoke();
      return true;
    }

    public void Stop()
    {
      lock (this)
      {
        _stream?.Dispose();
        _stream = null;
      }
      // This is raised even when nothing was playing.
      OnPlayStoppedEvent?.Invoke();
    }

    public void Pause()
    {
      _stream?.Pause();
    }

    public void Resume()
    {
      _stream?.Play();
    }

    public void Forward(int seconds)
    {
      if (_stream != null)
      {
        _stream.Position += seconds;
      }
    }

    public void Backward(int seconds)
    {
      Forward(-seconds);
    }

    /// <summary>
    /// 播放进度 0-100
    /// </summary>
    public int GetProgress()
    {
      // Position and Length use the same unit: 30 of 120 gives 25, truncated to an int. A zero
      // Length gives 0 instead of dividing by zero.
      return _stream == null || _stream.Length == 0 ? 0 : (int)(_stream.Position * 100 / _stream.Length);
    }

    public void SetProgress(int progress)
    {
      if (_stream != null)
      {
        // This is the inverse of GetProgress: 50 with Length 120 sets Position to 60. progress
        // isn't checked against 0-100.
        _stream.Position = _stream.Length * progress / 100;
      }
    }

    /// <summary>
    /// 语速 (百分比，0 为原速，-50 至 100)
    /// </summary>
    public int tempo
    {
      get => _tempo;
      set
      {
        // The value is clamped, so 150 becomes 100 and -80 becomes -50. A playing stream gets it
        // at once, and later streams get it in Play.
        _tempo = Math.Max(-50, Math.Min(100, value));
        if (_stream != null)
        {
          _stream.Tempo = _tempo;
        }
      }
    }

    /// <summary>
    /// 音量 0-100，保存为 zdcloud.ini 的 [djt] volume
    /// </summary>
    public int Volume
    {
      get => _volume;
      set
      {
        // Unlike tempo, this isn't clamped, and every set rewrites the ini file.
        _volume = value;
        if (_stream != null)
        {
          _stream.Volume = value;
        }
        ini.Write("djt", "volume", value.ToString(), _form._iniPath);
      }
    }

    public string[] GetOutputDevice()
    {
      return SoundCard.Devices;
    }

    /// <summary>
    /// 当前输出设备，从 1 开始
    /// </summary>
    public int GetCurrentDevice()
    {
      return SoundCard.Device;
    }

    public bool SetOutputDevice(int device)
    {
      return SoundCard.SetDevice(device);
    }
  }
}
