/*
 * Stands in for a drawing view with a fixed projection matrix and one root part, from which render
 * lists are built. Most members return neutral values: identity transform, empty PersistentId, no
 * dimming, no overrides, no cross-cut provider, and a view that cannot be reoriented. Document and
 * deletion state come from the root part, and GetRenderList asks DrawingViewHelper to build a new
 * list on every call.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml;
using OblaLio.UserInterface;

namespace OblaLio.Drawing {
  class PsuedoViewForGetRenderList : IAbstractView {
    Matrix       trans;
    IPart        rootPartMaster;

    /// <summary>
    /// The matrix given here serves both as Projection and as the source of LineStyleScale.
    /// </summary>
    public PsuedoViewForGetRenderList(IPart rootPartMaster, Matrix trans) {
      this.rootPartMaster = rootPartMaster;
      this.trans          = trans;
    }

    public Box GetSceneBox(Matrix trans) {
      throw new Exception("The method or operation is not implemented.");
    }

    public bool IsReorientable {
      get {
        return false;
      }
    }

    public Matrix Projection {
      get {
        return this.trans;
      }
      set {
        throw new Exception("The method or operation is not implemented.");
      }
    }

    public IEvaluation GetSelectionInViewSpace(IEvaluation eval) {
      return eval;
    }

    /// <summary>
    /// Returns the matrix unchanged, applying no scaling or margin whatever addMargin is.
    /// </summary>
    public Matrix GetAutoScaleMatrix(Matrix trans, bool addMargin) {
      return trans;
    }

    /// <summary>
    /// Animation requests are ignored, so the projection stays as it was constructed.
    /// </summary>
    public void AnimateProjectionCommand(Matrix newMatrix, bool autoscale) {}

    public void OnStopAnimateProjection() {}
    

    /// <summary>
    /// The view is placed in no parent: its transform is the identity.
    /// </summary>
    public Matrix Transform {
      get {
        return Matrix.Identity;
      }
    }

    public PersistentId PersistentId {
      get {
        return PersistentId.Empty;
      }
    }
    
    public IDocument Document {
      get {
        return rootPartMaster.Context.Document;
      }
    }

    public HiddenLineContext HiddenLineContext {
      get {
        throw new Exception("The method or operation is not implemented.");
      }
    }

    public WireFrameContext WireFrameContext {
      get {
        throw new Exception("The method or operation is not implemented.");
      }
    }

    public IPostProcessingRenderingContext GetPostProcessingContext(bool has3drotation) {
      throw new Exception("The method or operation is not implemented.");
    }

    public RenderList GetRenderList(RenderListBuildData data) {
      RenderList renderList = null;
      // Starts from a null list with the empty PersistentId, so nothing carries over between calls
      // and ClearRenderList has nothing to release.
      DrawingViewHelper.RebuildRenderList(Document, data, PersistentId, ref renderList);
      return renderList;
    }

    public void ClearRenderList() {
    }

    public IEnumerable<IDesignBody> WalkVisibleBodies(IPart rootPart) {
      // Yields every body of the given part, converted to IDesignBody, with no visibility
      // filtering.
      return Walk.Convert<INominalBody, IDesignBody>(rootPart.WalkAllBodies);
    }

    public bool IsPartDimmed(IPart part, IComponent[] path, IPart rootPart) {
      return false;
    }

    public IsSkipCrossCutProvider IsSkipCrossCutProvider {
      get {
        return null;
      }
    }

    public double LineStyleScale {
      get {
        // Line styles scale with the scale of the matrix passed to the constructor.
        return trans.Scale;
      }
    }

    public bool IsAreaSectionView(out IPlane planeInRootPartMasterSpace) {
      return TryGetHelper.Failed(out planeInRootPartMasterSpace);
    }

    public bool RenderBodiesOnly {
      get {
        return false;
      }
    }

    public bool RenderViewSpaceAnnotations {
      get {
        return true;
      }
    }

    public IHasVisualOverride VisualOverrides {
      get {
        return null;
      }
    }

    public bool IsDeleted {
      get {
        return rootPartMaster.IsDeleted;
      }
    }

    public bool IsDeletedOrDocumentRemoved {
      get {
        return rootPartMaster.IsDeletedOrDocumentRemoved;
      }
    }
  }
}
