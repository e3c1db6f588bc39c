namespace Selrevik.IGenerate
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum SerType { Access, SqlServer, MySql, Oracle }
}
