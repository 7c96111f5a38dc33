namespace QuasaLia.WAModel.Management
{
    /// <summary>
    /// The home page blocks; each name is stored as the block's LocationName.
    /// </summary>
    public enum PageLocation
    {
        头部欢迎用语,
        中部了解更多用语,
        中部家庭价值观,
        中部家庭价值观详情,
        中部我们一起工作
    }
}
