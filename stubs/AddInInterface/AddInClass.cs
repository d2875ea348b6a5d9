// Stand-in for the screen-reader host's add-in interface: the host sets hostFunction and calls
// Start; the add-in's start class derives from AddInClass.
using System.Collections.Generic;

namespace ZDCloudAddInInterface
{
  public delegate int HostFunction(int function, int flag, Dictionary<string, string> properties, out Dictionary<string, string> backProperties);

  public abstract class AddInClass
  {
    public HostFunction hostFunction;

    public abstract void Start(int startType, string args);
  }
}
