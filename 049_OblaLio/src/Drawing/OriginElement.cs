/*
 * Represents the evaluated origin of a drawing view, whose model position comes from relationships
 * stored on its definition rather than on the evaluation itself. The static Create overloads
 * return the view's existing origin when it has one; otherwise they build a definition and
 * evaluate it in the view's context. Determinant queries and detachment all work through those
 * same relationships, so replacing them changes what the origin depends on.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Drawing {
  /// <summary>
  /// The origin of a drawing view is the model position that corresponds
  /// to the drawing view's origin.
  /// </summary>
  public class OriginElement : ViewElement, IOriginElement {
    public static IOriginElement Create(IDrawingView parent) {
      Argument.IsNotNull("parent", parent);

      if (parent.Origin != null) {
        return parent.Origin;
      }

      return new OriginElementDef(parent.Definition).GetEvaluation(parent.Context);
    }

    public static IOriginElement Create(IDrawingView parent, Point3D modelPosition) {
      Argument.IsNotNull("parent", parent);

      // An existing origin is returned unchanged, so modelPosition is ignored whenever the view
      // already has one.
      if (parent.Origin != null) {
        return parent.Origin;
      }

      return new OriginElementDef(parent.Definition, modelPosition).GetEvaluation(parent.Context);
    }

    protected internal OriginElement(IEvalContext context, IOriginElementDef def)
        : base(context, def) { }

    public IMoniker<IOriginElement> GetTargetMoniker(IEvalContext sourceContext) {
      return base.GetMoniker<IOriginElement>(sourceContext);
    }
    public IMoniker<IOriginElement> Moniker {
      get { return GetMoniker<IOriginElement>(this.Context); }
    }

    public new IOriginElementDef Definition {
      get { return (IOriginElementDef)base.Definition; }
    }

    public ICollection<IOriginViewRelationship> Relationships {
      // Reads and writes go straight to the definition.
      get { return this.Definition.Relationships; }
      set { this.Definition.Relationships = value; }
    }

    public Point3D ModelOrigin {
      get {
        // Only the first relationship decides the position, because the loop returns on its first
        // pass; with no relationships the result is Point3D.Origin.
        foreach (var relationship in this.Relationships) {
          return relationship.ModelOrigin(this);
        }
        return Point3D.Origin;
      }
    }

    public override bool DeterminedBy<TEvaluation>(TEvaluation determinant) {
      return ViewRelationshipHelper.DeterminedBy(this.Relationships, determinant);
    }

    public override IEnumerable<TEvaluation> Determinants<TEvaluation>() {
      foreach (var relationship in this.Relationships) {
        foreach (var determinant in relationship.Determinants<TEvaluation>(this)) {
          yield return determinant;
        }
      }
    }

    public override void DetachFromDeterminant<TEvaluation>(TEvaluation determinant) {
      // Only drawing views can be detached; any other determinant raises NotSupportedException.
      if (determinant is IDrawingView) {
        IList<IOriginViewRelationship> relationships;
        // The new list is written back and Update runs only when the helper reports a change.
        if (ViewRelationshipHelper.DetachDeterminantFromRelationships(this.Relationships, determinant, this, out relationships)) {
          this.Relationships = relationships;
          Update();
        }
      } else {
        throw new NotSupportedException();
      }
    }
  }
}
