using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
  public partial class Beam {

    /// <summary>
    /// The section's loops in the XY plane (as V19's SectionProfile): the outer loop first when
    /// present, then the inner loops in face order; empty with no profile aspect or section face.
    /// </summary>
    public IList<ICollection<ITrimmedCurve>> SectionProfile {
      get {
        return RemoteObject.Result<IList<ICollection<ITrimmedCurve>>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          var aspect = BeamProfileAspect.GetBeamProfileAspect(Subject.SectionSource);
          if (aspect is null) return EmptyList<ICollection<ITrimmedCurve>>.Default;

          var face = aspect.GetSectionFace(out OblaLio.Geometry.IFrame frame);
          if (face is null)
            return EmptyList<ICollection<ITrimmedCurve>>.Default;

          var transToXY = OblaLio.Geometry.Matrix.CreateTransformToFrame(frame).Inverse;
          var loops = face.Loops;
          var result = new List<ICollection<ITrimmedCurve>>(loops.Count);

          foreach (var loop in loops) {
            if (loop.IsOuter) {
              result.Add(GetLoop(loop, transToXY));
              break;
            }
          }

          foreach (var loop in loops) {
            if (!loop.IsOuter)
              result.Add(GetLoop(loop, transToXY));
          }

          return result;
        });
      }
    }

    /// <summary>
    /// Each fin becomes one segment in loop order, reversed when exactly one of fin and edge is.
    /// </summary>
    static ICollection<ITrimmedCurve> GetLoop(OblaLio.Modeler.ILoop loop, OblaLio.Geometry.Matrix transToXY) {
      return CollectionHelper.ConvertAll<OblaLio.Modeler.IFin, ITrimmedCurve>(loop.Fins, fin => {
        var curve = fin.Edge;
        var trimmedCurve = OblaLio.Geometry.TrimmedCurve.Create((OblaLio.Geometry.ITrimmedCurve)curve, transToXY);
        bool reversed = fin.IsReversed != curve.IsReversed;
        return new CurveSegment(trimmedCurve, reversed);
      });
    }

    public System.Drawing.Color? GetColor(IAppearanceContext context) {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
        return ColorHelper.GetColor(Subject, context);
      });
    }

    /// <summary>
    /// This is null when the beam has no profile aspect or the aspect has no beam properties.
    /// </summary>
    public SectionProperties SectionProperties {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          var aspect = BeamProfileAspect.GetBeamProfileAspect(Subject.SectionSource);
          if (aspect is null)
            return (SectionProperties)null;

          BeamProperties props = aspect.BeamProperties;
          if (props is null)
            return (SectionProperties)null;

          return new SectionProperties(props, aspect.HasCustomBeamProperties);
        });
      }
    }

    public bool IsRigid {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return Subject.IsRigid;
        });
      }
    }

    public DocumentMaterial Material {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return DocumentMaterial.Wrap(((OblaLio.IHasMaterial)Subject).OverrideMaterial);
        });
      }
    }

    /// <summary>
    /// Setting this flips the direction reported by Shape, which is built through GetCorrectedPath.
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

    /// <summary>
    /// The part whose profile is swept along the path; null when the beam has none.
    /// </summary>
    public Part SectionSource {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          var source = Subject.SectionSource;
          return source == null ? null : Part.Wrap(source);
        });
      }
    }

    /// <summary>
    /// Where the section is attached to the path; the members have the same numbers as the program's own.
    /// </summary>
    public SectionAnchor SectionAnchor {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return (SectionAnchor)(int)Subject.SectionAnchor;
        });
      }
    }

    /// <summary>
    /// The point of the section put on the path when the anchor is a location.
    /// </summary>
    public PointUV AnchorLocation {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return PointUV.Wrap(Subject.AnchorLocation);
        });
      }
    }

    public new Part Parent {
      get { return (Part)base.Parent; }
    }

    IPart IBeam.Parent {
      get { return Parent; }
    }

    /// <summary>
    /// This casts PathSource to IHasDeterminants and throws if it does not implement it.
    /// </summary>
    public ICollection<IDocObject> ShapeSource {
      get {
        return RemoteObject.Result<ICollection<IDocObject>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          var beam = Subject;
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

    /// <summary>
    /// Kinds the conversion does not know fall back to Beam in both directions.
    /// </summary>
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
    /// This is null when the path cannot be obtained, and it is already reversed when
    /// IsPathReversed is set.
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
    /// A beam declares no default visibility.
    /// </summary>
    public bool? DefaultVisibility {
      get { return null; }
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
