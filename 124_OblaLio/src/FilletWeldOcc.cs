/*
 * Occurrence of a fillet weld under a transform instance. It narrows Original, Master, Moniker,
 * Definition and Parent from the WeldObjectOcc base to fillet-weld and part types.
 */
using OblaLio.Modeler;

namespace OblaLio {
  public class FilletWeldOcc : WeldObjectOcc, IFilletWeldOcc {
    public FilletWeldOcc(ITransformInstance instance, IWeldObject original) : base(instance, original) {
    }

    protected override IOccurrence CreateOccurrenceImpl(IInstance instance) {
      // The new occurrence's original is this occurrence, not the master, so nested instances
      // chain through each level. The instance must be an ITransformInstance or the cast throws.
      return new FilletWeldOcc((ITransformInstance)instance, this);
    }

    public new IFilletWeld Original {
      get {
        return (IFilletWeld)base.Original;
      }
    }

    public new IFilletWeld Master {
      get {
        return (IFilletWeld)base.Master;
      }
    }

    public new IMoniker<IFilletWeld> GetTargetMoniker(IEvalContext sourceContext) {
      return GetMoniker<IFilletWeld>(sourceContext);
    }

    public new IMoniker<IFilletWeld> Moniker {
      get {
        return GetMoniker<IFilletWeld>(Context);
      }
    }

    public new IFilletWeldDef Definition {
      get {
        return (IFilletWeldDef)base.Definition;
      }
    }

    public new IPart Parent {
      get {
        return (IPart)base.Parent;
      }
      set {
        // Occurrences cannot be given a new parent, so setting this always throws.
        throw Occurrence.ErrorNotSupported;
      }
    }
  }
}
