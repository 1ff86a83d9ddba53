/*
 * Extension helpers over a part. They test or move a design curve between sketch and drafting
 * containers, list coordinate systems and custom named views, and look up a part's objects by an
 * id string. The curve helpers first require that the curve's parent is a part sketch container
 * belonging to the given part, and otherwise throw ArgumentException. Find parses the id, then
 * scans components, bodies and their children, sketch curves, meshes and datums in that order. It
 * compares each item's master id and returns the first match, or null.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Modeler;
using Modeler = OblaLio.Modeler;
using OblaLio.Api.V19.Geometry;
using InternalMath = OblaLio.Geometry;
using OblaLio.Api.V19.Internal;
using Line = OblaLio.Api.V19.Geometry.Line;
using OblaLio.Api.V19.Extensibility;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Collections;
using System;
using System.Collections.Concurrent;

namespace OblaLio.Api.V19
{
  using OblaLio.Api.V19.Modeler;

  internal static class PartHelper
  {
    #region Edge Curves
    public static bool IsSketchCurve(this OblaLio.IPart subject, IDesignCurve desCurve)
    {
      var isd = DesignCurveGeneral.Unwrap("desCurve", desCurve).Parent as OblaLio.Sketch.IPartSketchCurveContainer;
      if (isd is null || isd.Parent != subject)
        throw DesignCurveDoesNotBelongToPart("desCurve");
      // A sketch container gives true and a drafting container gives false.
      return !isd.IsDraftingSketch;
    }

    public static void SetSketchCurve(this OblaLio.IPart subject, IDesignCurve desCurve, bool isSketchCurve)
    {
      var subjDesCurve = DesignCurveGeneral.Unwrap("desCurve", desCurve);
      var isd = subjDesCurve.Parent as OblaLio.Sketch.IPartSketchCurveContainer;
      if (isd is null || isd.Parent != subject)
        throw DesignCurveDoesNotBelongToPart("desCurve");
      var isDrafting = !isSketchCurve;
      // Nothing changes when the curve already sits in the requested kind of container.
      if (isd.IsDraftingSketch == isDrafting)
        return;
      var containerType = isDrafting ? OblaLio.Sketch.SketchCurveContainerType.Drafting : OblaLio.Sketch.SketchCurveContainerType.Sketch;
      // Reparenting moves the curve into the sketch or drafting container of this part that
      // SketchHelper.DemandSketch returns, with a null second argument.
      subjDesCurve.Parent = OblaLio.Sketch.SketchHelper.DemandSketch(subject, null, containerType);
    }

    private static System.Exception DesignCurveDoesNotBelongToPart(string argName)
    {
      return new System.ArgumentException("The design curve does not belong to this part.", argName);
    }
    #endregion

    #region Cordinate Systems
    public static System.Collections.Generic.ICollection<OblaLio.ICoordinateSystem> GetCoordinateSystems(this OblaLio.IPart subject)
    {
      // Every child coordinate system is collected through a LazyList, whose List is returned.
      // Unlike named views, no IsDummyObject filter is applied here.
      var list = new LazyList<OblaLio.ICoordinateSystem>();
      foreach (OblaLio.ICoordinateSystem csys in ((IEvaluation)subject).GetChildren<OblaLio.ICoordinateSystem>())
        list.Add(csys);
      return list.List;
    }

    public static bool IsDummyObject(OblaLio.ICoordinateSystem csys)
    {
      return csys.IsDefault;
    }
    #endregion

    #region Named Views

    public static System.Collections.Generic.ICollection<INamedView> GetNamedViews(this OblaLio.IPart subject)
    {
      var list = new LazyList<INamedView>();
      foreach (INamedView namedView in ((IEvaluation)subject).GetChildren<INamedView>())
      {
        if (!IsDummyObject(namedView))
          list.Add(namedView);
      }
      return list.List;
    }

    public static bool IsDummyObject(INamedView namedView)
    {
      // A view counts as a dummy when it is not custom or is an occurrence, so GetNamedViews keeps
      // only custom views that are not occurrences.
      return !namedView.IsCustom || namedView is IOccurrence;
    }

    #endregion

    public static IEvaluation Find(this OblaLio.IPart part, string id)
    {
      OblaLio.ObjectId objectId = OblaLio.ObjectId.Empty;
      try
      {
        // The id is first read as a plain integer, so "42" becomes ObjectId(0, 42). If that
        // throws, the invariant-string conversion of ObjectId is tried, and null is returned when
        // both fail.
        objectId = new ObjectId(0, Convert.ToInt32(id));
      }
      catch (Exception)
      {
        try
        {
          objectId = (ObjectId)StringHelper.ConvertFromInvariantString(typeof(ObjectId), id);
        }
        catch (Exception)
        {
          return null;
        }
      }
      foreach (var comp in part.Components)
      {
        var master = Occurrence.GetMaster<OblaLio.IComponent>(comp);

        if (((IEvaluation)master).Id == objectId)
          return comp;
      }
      foreach (var orgBody in part.WalkAllBodies)
      {
        var master = Occurrence.GetMaster<INominalBody>(orgBody);

        foreach (var body in ((IEvaluation)orgBody).GetChildren<IEvaluation>())
        {
          // Exceptions while resolving masters are swallowed, so one failing item does not stop
          // the search of the rest.
          try
          {
            var mbody = Occurrence.GetMaster<IEvaluation>(body);

            if (((IEvaluation)master).Id == objectId)
              return orgBody;

            if (mbody.Id == objectId)
              return body;
          }
          catch (Exception)
          {
          }
        }
      }
      foreach (var orgCurve in part.WalkChildren<OblaLio.Sketch.ISketchCurveContainer>())
      {
        try
        {
          foreach (var curve in orgCurve.SketchCurves)
          {
            var master = Occurrence.GetMaster<OblaLio.Sketch.ISketchCurve>(curve);

            if (((IEvaluation)master).Id == objectId)
              return curve;
          }
        }
        catch (Exception)
        {
        }
      }
      foreach (var orgMesh in part.Meshes)
      {
        try
        {
          var master = Occurrence.GetMaster<OblaLio.IMesh>(orgMesh);

          if (((IEvaluation)master).Id == objectId)
            return orgMesh;
        }
        catch (Exception)
        {
        }
      }
      foreach (var datum in part.WalkChildren<OblaLio.IDatumBase>())
      {
        try
        {
          var mdatum = Occurrence.GetMaster<OblaLio.IDatumBase>(datum);

          if (((IEvaluation)mdatum).Id == objectId)
            return datum;
        }
        catch (Exception)
        {
        }
      }

      // Reached when no scanned object has the requested id.
      return null;
    }

  }
}
