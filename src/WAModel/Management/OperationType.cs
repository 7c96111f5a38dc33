namespace QuasaLia.WAModel.Management
{
    /// <summary>
    /// The kinds of operation an audit record tells of.
    /// </summary>
    public enum OperationType
    {
        页面操作
    }
}
