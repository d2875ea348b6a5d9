namespace RalveZa
{
  /// <summary>
  /// 课程分类
  /// </summary>
  public class Categories
  {
    public string Name;
    public string Cid;
  }

  /// <summary>
  /// 一页课程；nextpage 为 0 表示没有下一页，prevpage 为 0 表示在第一页
  /// </summary>
  public class SoundList
  {
    public ItemList[] itemlist;
    public int nextpage;
    public int prevpage;
  }

  /// <summary>
  /// 课程
  /// </summary>
  public class ItemList
  {
    public string Name;
    public string url;
  }
}
