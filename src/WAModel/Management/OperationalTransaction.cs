using System;

namespace QuasaLia.WAModel.Management
{
    /// <summary>
    /// One audit record of a staff member's operation.
    /// </summary>
    public class OperationalTransaction
    {
        public string LoginName { get; set; }
        public string OperationType { get; set; }
        public string OperationDescription { get; set; }
        public string OperationResult { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
