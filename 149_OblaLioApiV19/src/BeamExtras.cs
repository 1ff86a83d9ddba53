/*
 * Exposes a beam's section, path, type and display settings as properties of the Beam wrapper.
 * Each accessor that touches Subject runs inside RemoteObject.Result or RemoteObject.Execute on
 * any thread, with Read access for reads and Write access for writes. SectionProfile and
 * SectionProperties both reach section data through GetBeamProfileAspect, and each returns an
 * empty list or null when that aspect is absent. Path direction is shared state: IsReversed writes
 * the flag that Shape reads through GetCorrectedPath.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19 {
  public partial class Beam {
    public DocObject SectionSource {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return DocObject.Wrap(Subject.SectionSource);
        });
      }
    }

    /// <summary>
    /// The angle is stored as the subject's Orientation, and the getter and setter pass it through
    /// unchanged.
    /// </summary>
    public double SectionAngle {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return Subject.Orientation;
        });
      }
      set {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
          Subject.Orientation = value;
        });
      }
    }

    /// <summary>
    /// Both directions map the three anchor kinds by name, and any other value falls back to
    /// Centroid. An unrecognised internal anchor therefore reads as Centroid, and an out-of-range
    /// enum value written here stores Centroid.
    /// </summary>
    public SectionAnchor SectionAnchor {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          switch (Subject.SectionAnchor) {
            case OblaLio.SectionAnchor.Centroid:      return SectionAnchor.Centroid;
            case OblaLio.SectionAnchor.ShearCenter:   return SectionAnchor.ShearCenter;
            case OblaLio.SectionAnchor.Location:      return SectionAnchor.Location;
            default:                                     return SectionAnchor.Centroid;
          }
        });
      }
      set {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
          switch (value) {
            case SectionAnchor.Centroid:     Subject.SectionAnchor = OblaLio.SectionAnchor.Centroid; break;
            case SectionAnchor.ShearCenter:  Subject.SectionAnchor = OblaLio.SectionAnchor.ShearCenter; break;
            case SectionAnchor.Location:     Subject.SectionAnchor = OblaLio.SectionAnchor.Location; break;
            default:                         Subject.SectionAnchor = OblaLio.SectionAnchor.Centroid; break;
          }
        });
      }
    }

    public PointUV AnchorLocation {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return PointUV.Wrap(Subject.AnchorLocation);
        });
      }
      set {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
          Subject.AnchorLocation = PointUV.Unwrap("value", value);
        });
      }
    }

    /// <summary>
    /// Returns the section face's loops as curve collections in XY, with the outer loop first and
    /// then each inner loop in the face's order. The result is an empty list when there is no
    /// profile aspect or no section face.
    /// </summary>
    public IList<ICollection<ITrimmedCurve>> SectionProfile {
      get {
        return RemoteObject.Result<IList<ICollection<ITrimmedCurve>>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          var aspect = GetBeamProfileAspect(Subject);
          if (aspect is null) return EmptyList<ICollection<ITrimmedCurve>>.Default;

          var face = aspect.GetSectionFace(out OblaLio.Geometry.IFrame frame);
          if (face is null)
            return EmptyList<ICollection<ITrimmedCurve>>.Default;

          // Inverting the transform to the section frame gives the mapping that brings the loops'
          // curves into XY.
          var transToXY = OblaLio.Geometry.Matrix.CreateTransformToFrame(frame).Inverse;
          var loops = face.Loops;
          var result = new List<ICollection<ITrimmedCurve>>(loops.Count);

          // Because of the break, only the first outer loop is taken, so it sits at index 0 when
          // one exists. A face with no outer loop yields only inner loops.
          foreach (var loop in loops) {
            if (loop.IsOuter) {
              result.Add(GetLoop(loop, transToXY));
              break;
            }
          }

          // A second pass appends the inner loops after the outer one.
          foreach (var loop in loops) {
            if (!loop.IsOuter)
              result.Add(GetLoop(loop, transToXY));
          }

          return result;
        });
      }
    }

    /// <summary>
    /// Converts each fin of the loop into a CurveSegment over its edge's transformed curve.
    /// </summary>
    static ICollection<ITrimmedCurve> GetLoop(OblaLio.Modeler.ILoop loop, OblaLio.Geometry.Matrix transToXY) {
      return CollectionHelper.ConvertAll<OblaLio.Modeler.IFin, ITrimmedCurve>(loop.Fins, fin => {
        var curve = fin.Edge;
        // The edge must cast to the geometry trimmed-curve type, otherwise the cast throws
        // InvalidCastException.
        var trimmedCurve = OblaLio.Geometry.TrimmedCurve.Create((OblaLio.Geometry.ITrimmedCurve)curve, transToXY);
        // The segment is reversed when exactly one of fin and edge is reversed. A reversed fin on
        // a reversed edge gives false, and a reversed fin on an unreversed edge gives true.
        bool reversed = fin.IsReversed != curve.IsReversed;
        return new CurveSegment(trimmedCurve, reversed);
      });
    }

    /// <summary>
    /// Returns null when the section source has no profile aspect or the aspect has no beam
    /// properties. Otherwise it returns a snapshot whose HasOverriddenValues comes from the
    /// aspect's custom-properties flag.
    /// </summary>
    public SectionProperties SectionProperties {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          var aspect = GetBeamProfileAspect(Subject);
          if (aspect is null)
            return (SectionProperties)null;

          BeamProperties props = aspect.BeamProperties;
          if (props is null)
            return (SectionProperties)null;

          return new SectionProperties(props, aspect.HasCustomBeamProperties);
        });
      }
    }

    /// <summary>
    /// Writing this flag also changes Shape, which reverses the path through GetCorrectedPath while
    /// the flag is set.
    /// </summary>
    public bool IsReversed {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return Subject.IsPathReversed;
        });
      }
      set {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
          Subject.IsPathReversed = value;
        });
      }
    }

    public bool IsRigid {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return Subject.IsRigid;
        });
      }
      set {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
          Subject.IsRigid = value;
        });
      }
    }

    /// <summary>
    /// Shared by SectionProfile and SectionProperties to reach the profile aspect of the beam's
    /// section source.
    /// </summary>
    internal static BeamProfileAspect GetBeamProfileAspect(OblaLio.IBeam subject) {
      return BeamProfileAspect.GetBeamProfileAspect(subject.SectionSource);
    }

    /// <summary>
    /// Hides the base Parent with the Part type, and the cast throws if the base parent is not a
    /// Part.
    /// </summary>
    public new Part Parent {
      get { return (Part)base.Parent; }
    }

    IPart IBeam.Parent {
      get { return Parent; }
    }

    public ICollection<IDocObject> ShapeSource {
      get {
        return RemoteObject.Result<ICollection<IDocObject>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          var beam = Subject;
          // The path source is cast to IHasDeterminants and the beam to IEvaluation, and either
          // cast throws if that interface is absent. The determinants are evaluated in the beam's
          // own context.
          return DocObjectGeneral.Wrap(((IHasDeterminants)beam.PathSource).Determinants(((IEvaluation)beam).Context));
        });
      }
    }

    public Frame SectionFrame {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return Frame.Wrap(Subject.SectionFrame);
        });
      }
    }

    public BeamType Type {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return Subject.BeamType.ToExternal();
        });
      }
      set {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
          Subject.BeamType = value.ToInternal();
        });
      }
    }

    /// <summary>
    /// Uses the path corrected for IsReversed rather than the raw stored path. The explicit
    /// interface Shape members in this class all return this value.
    /// </summary>
    public ITrimmedCurve Shape {
      get {
        return RemoteObject.Result<ITrimmedCurve>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return TrimmedCurve.Wrap(Subject.GetCorrectedPath());
        });
      }
    }

    ITrimmedGeometry IHasTrimmedGeometry.Shape {
      get { return Shape; }
    }

    IHasLayer IHasVisibility.Master {
      get { return this; }
    }

    public bool? GetVisibility(IAppearanceContext context) {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
        return VisibilityHelper.GetVisible(Subject, context);
      });
    }

    public void SetVisibility(IAppearanceContext context, bool? visible) {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
        VisibilityHelper.SetVisible(Subject, context, visible);
      });
    }

    public bool IsVisible(IAppearanceContext context) {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
        return VisibilityHelper.IsVisible(Subject, context);
      });
    }

    public Layer Layer {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return LayerHelper.GetLayer(Subject);
        });
      }
      set {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
          LayerHelper.SetLayer(Subject, value);
        });
      }
    }

    /// <summary>
    /// Always null, because the beam supplies no default visibility of its own.
    /// </summary>
    public bool? DefaultVisibility {
      get { return null; }
    }

    public System.Drawing.Color? GetColor(IAppearanceContext context) {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
        return ColorHelper.GetColor(Subject, context);
      });
    }

    public void SetColor(IAppearanceContext context, System.Drawing.Color? color) {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
        ColorHelper.SetColor(Subject, context, color);
      });
    }

    public string Name {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return NameHelper.GetName(Subject);
        });
      }
      set {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
          NameHelper.SetName(Subject, value);
        });
      }
    }

    public DocumentMaterial Material {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return DocumentMaterial.Wrap(((OblaLio.IHasMaterial)Subject).OverrideMaterial);
        });
      }
      // The material is unwrapped and checked against the beam's context before it replaces the
      // override, so the assignment runs only after that check returns.
      set {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
          var beam = Subject;
          IMaterial material = DocumentMaterial.Unwrap("value", value);
          MaterialHelper.CheckContext(beam, material, "value");
          ((OblaLio.IHasMaterial)beam).OverrideMaterial = material;
        });
      }
    }

    IShape IHasShape.Shape {
      get { return Shape; }
    }

    ICurveShape IHasCurveShape.Shape {
      get { return Shape; }
    }

    public bool CanSuppress {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return SuppressHelper.CanSuppress(Subject);
        });
      }
    }

    public bool IsSuppressed {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return SuppressHelper.GetIsSuppressed(Subject);
        });
      }
      set {
        // The write here is run under Write access.
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
          SuppressHelper.SetIsSuppressed(Subject, value);
        });
      }
    }
  }
}
