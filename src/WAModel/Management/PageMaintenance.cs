using System;

namespace QuasaLia.WAModel.Management
{
    /// <summary>
    /// One home page text block, keyed by its location name.
    /// </summary>
    public class PageMaintenance
    {
        public string LocationName { get; set; }
        public string Content { get; set; }
        public string LastUpdatedBy { get; set; }
        public DateTime LastUpdatedTime { get; set; }
    }
}
