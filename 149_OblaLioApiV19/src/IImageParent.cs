/*
 * Parent holding images; its master form lists concrete Image objects instead of IImage
 * occurrences.
 */
using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19 {
    public interface IImageParent : IDocObject {
        IImageParentMaster Master { get; }
        ICollection<IImage> Images { get; }
    }
    
    public interface IImageParentMaster : IImageParent {
        ICollection<Image> Images { get; }
    }
}
