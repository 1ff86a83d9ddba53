using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A document object that can hold custom objects defined by add-ins.
    /// </summary>
    public interface ICustomObjectParent : IDocObject
    {
        ICustomObjectParentMaster Master { get; }
        ICollection<ICustomObject> CustomObjects { get; }
    }
}
