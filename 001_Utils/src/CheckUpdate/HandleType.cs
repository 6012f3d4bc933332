/*
 * Five outcome values; None, being first, is the default zero.
 */
namespace CheckUpdate
{
    /// <summary>
    /// 文件比对后的处理方式
    /// </summary>
    public enum HandleType
    {
        None,
        Same,
        Cover,
        Added,
        Ddelete
    }
}
