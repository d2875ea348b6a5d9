/*
 * Add-in entry point: Start runs the main window's message loop and blocks until it closes.
 */
using System.Windows.Forms;
using ZDCloudAddInInterface;

namespace RalveZa
{
  /// <summary>
  /// 插件入口：宿主调用 Start 打开主窗口
  /// </summary>
  public class AddIn : AddInClass
  {
    public override void Start(int startType, string args)
    {
      Application.Run(new MainWindow(this, startType, args));
    }
  }
}
