/*
 * Represents a mesh placed through a transform instance, with its typed Original, Master, Parent
 * and moniker taken from the layered base occurrence. Almost every mesh property, along with the
 * transform, material, fill style and suppress state, reads from and writes to Master, so edits
 * made through this occurrence land on the master mesh.
 */
namespace OblaLio {
  using OblaLio.Collections;
  using OblaLio.Geometry;

  public class MeshOcc : LayeredTransformOcc, IMeshOcc {
    public MeshOcc(ITransformInstance instance, IMesh original)
      : base(instance, original) { 
    }

    /// <summary>
    /// Hides the base property with an IMesh cast, which throws if the base holds something other
    /// than a mesh.
    /// </summary>
    public new IMesh Original {
      get { return (IMesh)base.Original; }
    }

    public new IMesh Master {
      get { return (IMesh)base.Master; }
    }

    /// <summary>
    /// Resolves the moniker against the caller's context, whereas Moniker uses this occurrence's
    /// own Context.
    /// </summary>
    public IMoniker<IMesh> GetTargetMoniker(IEvalContext sourceContext) {
      return this.GetMoniker<IMesh>(sourceContext);
    }

    public IMoniker<IMesh> Moniker {
      get {
        return this.GetMoniker<IMesh>(this.Context);
      }
    }

    public IMeshDef Definition {
      get { return this.Master.Definition; }
    }

    public new IPart Parent {
      get {
        return (IPart)base.Parent;
      }
      // Re-parenting an occurrence is not supported, so this setter always throws.
      set {
        throw Occurrence.ErrorNotSupported;
      }
    }

    public Pair<int, ColorValue>[] FacetColor {
      get { return Master.FacetColor; }
      set { Master.FacetColor = value; }
    }

    /// <summary>
    /// Passes this occurrence as the original, so the new occurrence layers on top of it; the cast
    /// throws unless the instance is an ITransformInstance.
    /// </summary>
    public override IOccurrence CreateOccurrence(IInstance instance) {
      return new MeshOcc((ITransformInstance)instance, this);
    }

    public Matrix MasterTransform {
      get { return this.Master.MasterTransform; }
    }

    public void Transform(Matrix transform) {
      ((ITransformable)this.Master).Transform(transform);
    }

    public IMaterial OverrideMaterial {
      get { return ((IHasMaterial)this.Master).OverrideMaterial; }
      set { ((IHasMaterial)this.Master).OverrideMaterial = value; }
    }

    public IMaterial EffectiveMaterial {
      get { return ((IHasMaterial)this.Master).EffectiveMaterial; }
    }

    /// <summary>
    /// Explicit implementation, so it is reachable only through an IHasFillStyle reference.
    /// </summary>
    FillStyle? IHasFillStyle.OverrideFillStyle {
      get { return ((IHasFillStyle)this.Master).OverrideFillStyle; }
      set { ((IHasFillStyle)this.Master).OverrideFillStyle = value; }
    }

    public int EdgeColor {
      get { return Master.EdgeColor; }
      set { Master.EdgeColor = value; }
    }

    public RenderingStyle RenderingStyle {
      get { return Master.RenderingStyle; }
      set { Master.RenderingStyle = value; }
    }

    public FinishStyle FinishStyle {
      get { return Master.FinishStyle; }
      set { Master.FinishStyle = value; }
    }

    public bool CanSuppress {
      get { return ((IHasSuppressState)this.Master).CanSuppress; }
    }

  }
}
