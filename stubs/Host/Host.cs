// Stand-in for the screen-reader host: loads the add-in DLL from its addins\ralveza folder,
// answers hostFunction (3 downloads a file, 4 shows what it downloaded, 5 prints what it was asked
// to speak) and calls the add-in's start on an STA thread with the argument from its command line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using ZDCloudAddInInterface;

namespace Host
{
  public static class Program
  {
    private static readonly List<string> Downloaded = new List<string>();

    public static void Main(string[] args)
    {
      Assembly addIn = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "addins", "ralveza", "RalveZa.dll"));
      var start = (AddInClass)Activator.CreateInstance(addIn.GetTypes().First(t => t.IsSubclassOf(typeof(AddInClass))));
      start.hostFunction = HostFunction;
      var thread = new Thread(() => start.Start(0, args.Length > 0 ? args[0] : ""));
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
      thread.Join();
    }

    private static int HostFunction(int function, int flag, Dictionary<string, string> properties, out Dictionary<string, string> backProperties)
    {
      backProperties = new Dictionary<string, string>();
      switch (function)
      {
        case 3:
          string file = Path.Combine(properties["path"], properties["fileName"]);
          using (var client = new WebClient())
          {
            client.DownloadFile(properties["url"], file);
          }
          lock (Downloaded)
          {
            Downloaded.Add(file);
          }
          Console.WriteLine($"host: downloaded {file}");
          break;
        case 4:
          lock (Downloaded)
          {
            Console.WriteLine($"host download manager: {Downloaded.Count} file(s)\n  " + string.Join("\n  ", Downloaded));
          }
          break;
        case 5:
          Console.WriteLine($"host speaks: {properties["text"]}");
          break;
      }
      return 0;
    }
  }
}
