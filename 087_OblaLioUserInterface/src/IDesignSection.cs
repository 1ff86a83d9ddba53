/*
 * Declares an assembly-level section: its plane, root part and hatch settings, body sections found
 * by design body or walked, and hit tests using the renderer and a cursor ray. Update tracking
 * comes as four change kinds (removal, addition, addition-or-removal-or-plane-change, and change),
 * each with a Last and a Current getter of DesignSectionUpdateState.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Class that contains the information about one assembly-level Design Section.
    /// </summary>
    public interface IDesignSection
    {
        int Count { get; }
        ICollection<INominalFace> GetConnectedFaceLoop(INominalFace startFace);
        SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay);
        SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay);
  
        /// <summary>
        /// IsEmpty and IsNull are separate properties; one does not stand for the other.
        /// </summary>
        bool IsEmpty { get; }
        bool IsNull { get; }
        IPlane SectionPlane { get; }
        IPart RootPart { get; }
  
        bool TryGetBodySection(IDesignBody body, out IBodySection bodySection);
        SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay);
        IEnumerable<IBodySection> WalkBodySections();
        IHatchSettings HatchSettings { get; }

        /// <summary>
        /// Takes a DesignSectionUpdateState, the same type that every update-state getter returns.
        /// </summary>
        void HintThatAssemblyGeometryIsUnchanged(DesignSectionUpdateState lastAdditionOrRemovalUpdateState);
        DesignSectionUpdateState GetLastBodySectionRemovalUpdateState();
        DesignSectionUpdateState GetCurrentBodySectionRemovalUpdateState();
        DesignSectionUpdateState GetLastBodySectionAdditionUpdateState();
        DesignSectionUpdateState GetCurrentBodySectionAdditionUpdateState();
        DesignSectionUpdateState GetLastBodySectionAdditionOrRemovalOrPlaneChangeUpdateState();
        DesignSectionUpdateState GetCurrentBodySectionAdditionOrRemovalOrPlaneChangeUpdateState();
        DesignSectionUpdateState GetLastBodySectionChangeUpdateState();
        DesignSectionUpdateState GetCurrentBodySectionChangeUpdateState();
    }
}
