using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// An annotation note with rich text, visibility and layout settings.
    /// </summary>
    public interface INote : IBlockAnnotation, IRichText, IHasText, IHasVisibility {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<INote> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to notes.
        /// </summary>
        Note Master { get; }
        INote Original { get; }
        INote GetOccurrence(IList<Instance> pathToMaster);
        INote GetOccurrence(Instance instance);
        INote GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// The new keyword hides the inherited Parent so that an annotation parent is returned.
        /// </summary>
        new IAnnotationParent Parent { get; }
        INote Copy();

        AnnotationSpace AnnotationSpace { get; set; }
        NoteCurvature Curvature { get; set; }
        TextFit TextFit { get; set; }
        bool IsMirrored { get; set; }
        double LineSpacing { get; set; }
    }
}
