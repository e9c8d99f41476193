using System;

namespace RPM2_Utilities
{
    /// <summary>
    /// Interface for ChildObject
    /// </summary>
    public interface IChildObject
    {
        /// <summary>
        /// Parent Object
        /// </summary>
        IErrorModelBase ParentObject { get; set; }
    }
}
