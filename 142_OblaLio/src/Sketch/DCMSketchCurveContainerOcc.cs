/*
 * Sketch curve container occurrences that pass nearly all state and actions through to the master
 * container and add only their own placement. The base class narrows the inherited Original,
 * Master and Definition to the container interfaces and builds the DCM plane transform from the
 * master's. It also reports no special visibility parent. The concrete class creates nested
 * occurrences only when a licence flag is on. It applies incoming transforms to the master after
 * converting them into the master's frame.
 */
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
  public abstract class DCMSketchCurveContainerOccBase : SketchOccBase, IDCMSketchCurveContainerOcc
  {
    protected DCMSketchCurveContainerOccBase(ITransformInstance instance, IDCMSketchCurveContainer original) : base(instance, original) { }

    public IDCMSketchCurveContainer Original => (IDCMSketchCurveContainer)base.Original;

    public IDCMSketchCurveContainer Master => (IDCMSketchCurveContainer)base.Master;

    public IDCMSketchCurveContainerDef Definition => (IDCMSketchCurveContainerDef)base.Definition;

    public Matrix TransformToDCMPlane
    {
      get
      {
        // Combines this occurrence's transform to the master with the master's own DCM plane
        // transform, so occurrence geometry reaches the same plane the master uses.
        return Master.TransformToDCMPlane * TransformToMaster;
      }
    }

    public SketchCurveContainerType SketchCurveContainerType
    {
      get
      {
        return Master.SketchCurveContainerType;
      }
    }

    public bool ActiveSketch
    {
      get
      {
        return Master.ActiveSketch;
      }
    }

    public VisibilityLinkageType LinkedVisibilityType
    {
      get
      {
        return ((IHasLinkedVisibility)Master).LinkedVisibilityType;
      }
    }

    /// <summary>
    /// Always false, paired with the null parent below, so only the linkage type read from the
    /// master shapes visibility.
    /// </summary>
    bool IHasLinkedVisibility.HasSpecialVisibilityParent
    {
      get
      {
        return false;
      }
    }

    IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
    {
      get
      {
        return null;
      }
    }

    public void Activate()
    {
      Master.Activate();
    }

    public void SetIsDrafting( bool value )
    {
      Master.SetIsDrafting( value );
    }
  }
    internal class DCMSketchCurveContainerOcc : DCMSketchCurveContainerOccBase
    {
        public DCMSketchCurveContainerOcc(ITransformInstance instance, IDCMSketchCurveContainer original) : base(instance, original) { }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // With the flag off, callers receive null instead of an occurrence and must handle
            // that.
            if (!License.Instance.IsSuperSketcherEnabled)
                return null;

            return new DCMSketchCurveContainerOcc((ITransformInstance)instance, this);
        }

        public Matrix IntermediateDragTransform { get; set; }

        public override void Transform(Matrix trans)
        {
            // Conjugating by TransformFromMaster rewrites trans from this occurrence's frame into
            // the master's frame before the master is moved.
            Matrix surfaceTransform = TransformFromMaster.Inverse * trans * TransformFromMaster;
            
            ((ITransformable)Master).Transform(surfaceTransform);
        }
    }
}
