using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// An image placed in the document, with visibility, size and opacity.
    /// </summary>
    public interface IImage : IDocObject, IHasVisibility, ITransformable {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IImage> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to images.
        /// </summary>
        Image Master { get; }
        IImage Original { get; }
        IImage GetOccurrence(IList<Instance> pathToMaster);
        IImage GetOccurrence(Instance instance);
        IImage GetOccurrence(IDocObject companionOcc);

        string Source { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        /// <summary>
        /// The width-to-height ratio of the source image, whatever size it is set to.
        /// </summary>
        double TrueAspectRatio { get; }
        double Opacity { get; set; }
    }
}
