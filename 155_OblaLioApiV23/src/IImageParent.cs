using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A document object that can hold images.
    /// </summary>
    public interface IImageParent : IDocObject
    {
        IImageParentMaster Master { get; }
        ICollection<IImage> Images { get; }
    }
}
