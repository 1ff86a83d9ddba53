using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// Provides access to geometry in the context of an interaction window (as V20's is written),
    /// with what V14's tool plumbing uses: mapping scene geometry into the context.
    /// </summary>
    public class InteractionContext : RemoteObject
    {
        /// <summary>
        /// Owning window.
        /// </summary>
        readonly IInteractionWindow window;
        /// <summary>
        /// Null means the context follows the window's active root, re-resolved on every access
        /// through ActiveContextRoot; non-null pins the context to this root.
        /// </summary>
        readonly IEvaluation contextRoot;

        internal InteractionContext(IInteractionWindow window, IEvaluation contextRoot)
        {
            this.window = window;
            this.contextRoot = contextRoot;
        }

        /// <summary>
        /// A pinned root always wins; otherwise the active root is computed fresh, so a following
        /// context tracks edits to the active part or section.
        /// </summary>
        internal IEvaluation ContextRoot =>
            contextRoot ?? ActiveContextRoot;

        /// <summary>
        /// Resolution order is section site first, then the tail of the current part instance path,
        /// then the window's own object.
        /// </summary>
        IEvaluation ActiveContextRoot
        {
            get
            {
                var sectionSite = window.GetSectionSite();
                if (sectionSite != null)
                    return sectionSite.Parent;

                var path = window.CurrentPartInstancePath;
                if (ListHelper.TryGetTail(path, out var i))
                    return Occurrence.GetEquivalentOccurrence(path, i.Source);

                return window.Object;
            }
        }

        /// <summary>
        /// Inverse of the scene transform: a point in the scene goes through this to land in the
        /// context, and TransToScene takes it back.
        /// </summary>
        internal OblaLio.Geometry.Matrix TransToContext => TransToScene.Inverse;

        /// <summary>
        /// Master-to-occurrence transform of the current root.
        /// </summary>
        internal OblaLio.Geometry.Matrix TransToScene => TransformOcc.GetTransformFromMaster(ContextRoot);

        /// <summary>
        /// Returns a transformed copy, so the argument is left untouched; null input gives null.
        /// </summary>
        internal TGeometry GeometryToContext<TGeometry>(TGeometry geom) where TGeometry : class, IGeometry
        {
            if (geom == null)
                return null;
            return (TGeometry)geom.CreateTransformedCopy(TransToContext);
        }
    }
}
