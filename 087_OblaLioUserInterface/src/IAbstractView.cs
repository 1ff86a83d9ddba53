using Preview;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface.DxUI;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Abstract view provides interface that allows to get rendering, extract call data and custom appearance data for selection and current evaluation
    /// </summary>
    public interface IAbstractView : IDeleteStateProvider, IHasVisualOverrideProvider
    {
        PersistentId PersistentId { get; }

        IDocument Document { get; }

        /// <summary>
        /// Returns <see cref="HiddenLineContext"/> for this view
        /// </summary>
        /// <returns><see cref="HiddenLineContext"/></returns>
        HiddenLineContext HiddenLineContext { get; }
        
        /// <summary>
        /// returns <see cref="WireFrameContext"/>
        /// </summary>
        WireFrameContext WireFrameContext { get; }

        /// <summary>
        /// The post-processing context differs depending on whether the view has a 3D rotation.
        /// </summary>
        IPostProcessingRenderingContext GetPostProcessingContext(bool has3drotation);

        /// <summary>
        /// Rendering list reflects changes to the model state made since last Scene update. Colors,
        /// style, position,visibility are updated for rendering objects as well as view dependent state,
        /// that for current version is <see cref="CrossCutState"/>.
        /// </summary>
        /// <returns><see cref="RenderList"/> that represents current rendering state of the view
        /// or null if view does not support rendering.
        /// </returns>
        RenderList GetRenderList(RenderListBuildData data);

        /// <summary>
        /// Removes <see cref="RenderList"/> associated with this view if any.
        /// </summary>
        void ClearRenderList();

        double LineStyleScale { get; }

        /// <summary>
        /// The path gives the component chain from rootPart to the part, so one part can be dimmed
        /// in one occurrence and not in another.
        /// </summary>
        bool IsPartDimmed(IPart part, IComponent[] path, IPart rootPart);

        /// <summary>
        /// Gets <see cref="IsSkipCrossCutProvider"/>
        /// </summary>
        IsSkipCrossCutProvider IsSkipCrossCutProvider { get; }

        /// <summary>
        /// Returns true for an area section view and gives its plane in the root part's master
        /// space; the plane is not to be relied on when false is returned.
        /// </summary>
        bool IsAreaSectionView(out IPlane planeInRootPartMasterSpace);
        
        /// <summary>
        /// When true, only bodies are rendered in this view.
        /// </summary>
        bool RenderBodiesOnly { get; }
        
        /// <summary>
        /// Indicates whether this is <see cref="RenderViewSpaceAnnotations"/> this view
        /// </summary>
        /// <value><c>true</c> if <see cref="RenderViewSpaceAnnotations"/> this view, otherwise <c>false</c>.</value>
        bool RenderViewSpaceAnnotations {get;}

        /// <summary>
        /// The transform that places the view's content in its parent (a drawing view's instance
        /// transform, a scene's world transform).
        /// </summary>
        Matrix Transform { get; }
    }
}
