using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A dimension in an annotation plane.
    /// </summary>
    public interface IDimension : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IDimension> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to dimensions.
        /// </summary>
        Dimension Master { get; }
        IDimension Original { get; }
        IDimension GetOccurrence(IList<Instance> pathToMaster);
        IDimension GetOccurrence(Instance instance);
        IDimension GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// The new keyword hides the inherited Parent so that an annotation parent is returned.
        /// </summary>
        new IAnnotationParent Parent { get; }
    }
}
