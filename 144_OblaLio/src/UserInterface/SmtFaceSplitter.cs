/*
 * Narrows the general face splitter to sheet-metal work: it keeps one or more target faces for a
 * split edge and rejects splits that touch bend junctions. The Instance factories return null when
 * the edge or a target face lies on a bend junction. With a face collection, a curved edge is
 * still allowed when one of its faces has a bend junction. HitBendJunction does the junction
 * lookup for faces and edges, and GetAdjacentTargetFace finds which target face borders another
 * edge or edge point.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public class SmtFaceSplitter : FaceSplitter
  {
    readonly ICollection<INominalFace> targetNomFaces;

    public SmtFaceSplitter(INominalEdge nomEdge, Point3D point, INominalFace targetNomFace, FaceSplitter.RenderingStyle rendering)
      : base((IEvaluation)nomEdge, point, rendering)
    {
      // Wraps the single face in a collection so that both constructors share one field.
      this.targetNomFaces = CollectionHelper.Collection<INominalFace>(targetNomFace);
    }

    public SmtFaceSplitter(INominalEdge nomEdge, Point3D point, ICollection<INominalFace> targetNomFaces, FaceSplitter.RenderingStyle rendering)
      : base((IEvaluation)nomEdge, point, rendering)
    {
      this.targetNomFaces = targetNomFaces;
    }

    /// <summary>
    /// The first target in collection order; TargetPart is derived from this face too.
    /// </summary>
    public INominalFace TargetFace
    {
      get
      {
        return CollectionHelper.GetFirstMember<INominalFace>((IEnumerable<INominalFace>) this.targetNomFaces);
      }
    }

    public ICollection<INominalFace> TargetFaces
    {
      get
      {
        return CollectionHelper.AsReadOnly<INominalFace>(this.targetNomFaces);
      }
    }

    public IPart TargetPart
    {
      get
      {
        return ((IEvaluation) this.TargetFace).GetParent<IPart>();
      }
    }

    public INominalEdge Edge
    {
      get
      {
        // Null when the split target is not an edge.
        return this.Target as INominalEdge;
      }
    }

    public static SmtFaceSplitter Instance(INominalEdge nomEdge, Point3D point, INominalFace targetNomFace, FaceSplitter.RenderingStyle rendering)
    {
      // A bend junction on either the edge or the face rejects the split.
      if (HitBendJunction((IEvaluation) nomEdge) || HitBendJunction((IEvaluation) targetNomFace))
      {
        return (SmtFaceSplitter) null;
      }
      return new SmtFaceSplitter(nomEdge, point, targetNomFace, rendering);
    }

    public static SmtFaceSplitter Instance(INominalEdge nomEdge, Point3D point, ICollection<INominalFace> targetNomFaces, FaceSplitter.RenderingStyle rendering)
    {
      // TestAll is false when some target face is on a bend junction, so this branch runs when the
      // edge or any target face hits one.
      if (HitBendJunction((IEvaluation) nomEdge) ||
          CollectionHelper.TestAll<INominalFace>((IEnumerable<INominalFace>) targetNomFaces, (Converter<INominalFace, bool>) (f => !HitBendJunction((IEvaluation) f))) == false)
      {
        // An edge that simplifies to a straight line is rejected; a curved one goes on only when
        // one of its faces has a bend junction.
        if (CurveSimplifyHelper.SimplifyCurveToLine((IHasCurve) ((IDesignEdge) nomEdge).ModelerEdge) != null)
        {
          return (SmtFaceSplitter) null;
        }
        INominalFace nomFace = (INominalFace) null;
        foreach (INominalFace face in nomEdge.Faces)
        {
          ISheetMetalJunction junction;
          if (SheetMetalHelper.TryGetBendJunction((IEvaluation) face, out junction))
          {
            nomFace = face;
            break;
          }
        }
        if (nomFace == null)
        {
          return (SmtFaceSplitter) null;
        }
      }
      return new SmtFaceSplitter(nomEdge, point, targetNomFaces, rendering);
    }

    /// <summary>
    /// Only faces and edges are looked up; any other evaluation, and junctions of a type other than
    /// Bend, give false.
    /// </summary>
    public static bool HitBendJunction(IEvaluation eval)
    {
      ISheetMetalJunction iSheetMetalJunction = (ISheetMetalJunction) null;
      INominalFace nomFace = eval as INominalFace;
      if (nomFace != null)
      {
        iSheetMetalJunction = SheetMetalJunctionGeometry.Find(nomFace);
      }
      else
      {
        INominalEdge nomEdge = eval as INominalEdge;
        if (nomEdge != null)
        {
          iSheetMetalJunction = SheetMetalJunctionGeometry.Find(nomEdge);
        }
      }
      if (iSheetMetalJunction == null || iSheetMetalJunction.Type != SheetMetalJunctionType.Bend)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Returns the first face of the other edge that is also a target, or null if none is.
    /// </summary>
    public INominalFace GetAdjacentTargetFace(INominalEdge otherNomEdge)
    {
      foreach (INominalFace face in (IEnumerable<INominalFace>) otherNomEdge.Faces)
      {
        if (this.targetNomFaces.Contains(face))
        {
          return face;
        }
      }
      return (INominalFace) null;
    }

    /// <summary>
    /// Same search, over the faces of the edge point's parent.
    /// </summary>
    public INominalFace GetAdjacentTargetFace(IEdgePoint otherEdgePoint)
    {
      foreach (INominalFace face in (IEnumerable<INominalFace>) otherEdgePoint.Parent.Faces)
      {
        if (this.targetNomFaces.Contains(face))
        {
          return face;
        }
      }
      return (INominalFace) null;
    }
  }
}
