/*
 * Compares two components of a redline context face by face and colours the differences.
 * GetPartsToCompare picks an old and a new component. GetChangedFaces tracks each old face's
 * moniker into the new part: survivors are sorted into moved, trimmed or changed, old faces
 * without survivors count as deleted, and new faces not reached from any old face count as
 * created. GetRedlineFaceColors then maps each category to a colour, keyed by instance path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// The five lists are null until Initialize is called, so a default value must be initialized
  /// before anything is added.
  /// </summary>
  public struct RedlineDiffResults
  {
    public List<INominalFace> Moved, Trimmed, Changed, Created, Deleted;
    public void Initialize()
    {
      Moved = new List<INominalFace>();
      Trimmed = new List<INominalFace>();
      Changed = new List<INominalFace>();
      Created = new List<INominalFace>();
      Deleted = new List<INominalFace>();
    }
  }

  public static class RedlineDiff
  {
    public static void GetPartsToCompare(IInteractionWindow window, out IComponent oldComponent, out IComponent newComponent)
    {
      oldComponent = null;
      newComponent = null;

      // Outside a redline root context both outputs stay null.
      var redlineContext = window.RootContext as IRedlineContext;
      if (redlineContext == null) return;

      var selection = redlineContext.SingleSelection;
      if (selection != null)
      {
        // A selected occurrence counts through its root instance when that instance is a
        // component.
        var selectedComponent = selection as IComponent ?? (selection as IOccurrence)?.RootInstance as IComponent;
        if (selectedComponent != null)
        {
          // A redline component fills the new slot, and any other component fills the old slot.
          if (selectedComponent is IRedlineComponent)
            newComponent = selectedComponent;
          else
            oldComponent = selectedComponent;
        }
      }
      // Missing slots are filled in root-component order: the new slot by the first redline
      // component other than the old one, the old slot by the first remaining component other than
      // the new one, which can itself be a redline component once the new slot is set.
      foreach (var component in redlineContext.RootPart.Components)
      {
        if (newComponent == null && component is IRedlineComponent && component != oldComponent)
          newComponent = component;
        else if (oldComponent == null && component != newComponent)
          oldComponent = component;
      }
    }

    public static ComponentsFacesColors GetRedlineFaceColors(IInteractionWindow window)
    {
      IComponent oldPartComponent; IComponent newPartComponent;
      GetPartsToCompare(window, out oldPartComponent, out newPartComponent);
      var colorMap = new ComponentsFacesColors();
      // Without both components the map is returned empty.
      if (oldPartComponent == null || newPartComponent == null) return colorMap;

      var result = GetChangedFaces(oldPartComponent, newPartComponent);
      // Colours are applied in this order, so a face listed in two categories keeps the later
      // colour; for example, a face both changed and moved ends yellow.
      SetColors(colorMap, result.Changed, Color.Blue);
      SetColors(colorMap, result.Created, Color.Green);
      SetColors(colorMap, result.Deleted, Color.Red);
      SetColors(colorMap, result.Moved, Color.Yellow);
      SetColors(colorMap, result.Trimmed, Color.OrangeRed);
      return colorMap;
    }

    static void SetColors(ComponentsFacesColors colorMap, ICollection<INominalFace> faces, Color color)
    {
      foreach (var faceOcc in faces)
      {
        EquatableByItemList<IComponent> path;
        INominalFace nominalFace;
        // An occurrence face is split into its master face and the component path leading to it,
        // while a plain face gets an empty path.
        var nomFaceOcc = faceOcc as INominalFaceOcc;
        if (nomFaceOcc == null)
        {
          nominalFace = faceOcc;
          path = new EquatableByItemList<IComponent>(EmptyList<IComponent>.Default);
        }
        else
        {
          nominalFace = nomFaceOcc.Master;
          var components = new List<IComponent>();
          foreach (var instance in nomFaceOcc.PathToMaster)
            components.Add(instance as IComponent);
          path = new EquatableByItemList<IComponent>(components);
        }
        
        FacesColors facesColors;
        // A FacesColors is created the first time a path is seen and reused afterwards.
        if (!colorMap.TryGetValue(path, out facesColors))
        {
          facesColors = new FacesColors();
          colorMap[path] = facesColors;
        }
        facesColors[nominalFace] = color;
      }
    }

    /// <summary>
    /// Try to determine the faces that have been changed between $R0 and $R1.  
    /// If the two parts are disjoint, the results will be identity and nothing will be reported.
    /// 
    /// Results are heuristic are not guaranteed to be complete.
    /// </summary>
    public static RedlineDiffResults GetChangedFaces(IComponent oldPartComponent, IComponent newPartComponent)
    {
      var oldPart = oldPartComponent.Source;
      var newPart = newPartComponent.Source;

      // Every face of every body walked in the old part contributes its moniker.
      var monikers = new List<IMoniker<INominalFace>>();
      foreach (var body in oldPart.WalkAllBodies)
        foreach (var face in body.Faces)
          monikers.Add(face.Moniker);

      var newSurvivors = new List<INominalFace>();

      var result = new RedlineDiffResults();
      result.Initialize();

      foreach (var oldFaceMoniker in monikers)
      {
        var singleFace = oldFaceMoniker.Resolve(oldPart.Context);
        var survivors = oldFaceMoniker.ResolveSurvivors(newPart.Context);
        // All survivors are recorded so the final pass can tell which new faces come from old
        // ones.
        newSurvivors.AddRange(survivors);
        var singleProps = new FaceGeoProperties(singleFace);
        if (survivors.Count == 0)
        {
          // An old face with no survivor is reported as deleted, as an occurrence under the old
          // component.
          result.Deleted.Add(oldPartComponent.GetOccurrence(singleFace));
        }
        else
        {
          foreach (var doubleFace in survivors)
          {
            // Survivors whose update state matches the old face are skipped as unchanged.
            if (doubleFace.UpdateState != singleFace.UpdateState)
            {
              var doubleProps = new FaceGeoProperties(doubleFace);
              // On a coincident surface the face counts as trimmed only when its bounding box,
              // area or centre of mass differs. Otherwise, an equal area marks it as moved, and
              // anything else counts as changed.
              if (Modeler.GeometryHelper.CoincidentSurfaces(doubleFace.ModelerFace, singleFace.ModelerFace))
              {
                if (!doubleProps.Equals(singleProps))
                  result.Trimmed.Add(newPartComponent.GetOccurrence(doubleFace));
              }
              else if (FacesEqualGeometry(singleFace.ModelerFace, doubleFace.ModelerFace))
                result.Moved.Add(newPartComponent.GetOccurrence(doubleFace));
              else
                result.Changed.Add(newPartComponent.GetOccurrence(doubleFace));
            }
          }
        }
      }
      foreach (var body in newPart.WalkAllBodies)
      {
        foreach (var face in body.Faces)
        {
          // Adding each created face to the survivor list keeps a face met again from being listed
          // twice.
          if (!newSurvivors.Contains(face))
          {
            result.Created.Add(newPartComponent.GetOccurrence(face));
            newSurvivors.Add(face);
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Faces count as geometrically equal when their areas agree within 0.00001 under
    /// Accuracy.WithinTolerance; shape and position are not compared.
    /// </summary>
    static bool FacesEqualGeometry(Modeler.IFace face1, Modeler.IFace face2)
    {
      if (!Accuracy.WithinTolerance(face1.Area, face2.Area, 0.00001))
        return false;
      return true;
    }

    /// <summary>
    /// Computes a face's bounding box, area and centre of mass lazily and caches each one, so each
    /// is evaluated at most once per instance and only when Equals reaches it.
    /// </summary>
    class FaceGeoProperties
    {
      public FaceGeoProperties(INominalFace nomFace)
      {
        this.nomFace = nomFace;
      }
      private Box? box;
      private double? area;
      Point3D? centerOfMass;
      private readonly INominalFace nomFace;

      public Box BoundingBox
      {
        get
        {
          if (!box.HasValue) box = nomFace.GetBoundingBox(Matrix.Identity);
          return box.Value;
        }
      }
      public double Area
      {
        get
        {
          if (!area.HasValue) area = nomFace.ModelerFace.Area;
          return area.Value;
        }
      }
      public Point3D CenterOfMass
      {
        get
        {
          if (!centerOfMass.HasValue) centerOfMass = nomFace.ModelerFace.GetCenterOfMass();
          return centerOfMass.Value;
        }
      }
      /// <summary>
      /// Equality needs equal bounding boxes, areas equal under Accuracy.EqualAreas and exactly
      /// equal centres of mass; it stops at the first mismatch, so later properties may never be
      /// computed.
      /// </summary>
      public override bool Equals(object obj)
      {
        var close = obj as FaceGeoProperties;
        if (close != null)
        {
            if (!BoundingBox.Equals(close.BoundingBox))
              return false;
            if (!Accuracy.EqualAreas(Area, close.Area))
              return false;
            if (CenterOfMass != close.CenterOfMass)
              return false;
            return true;
          }
        return false;
      }
      public override int GetHashCode()
      {
        // Hashing throws, so these objects cannot serve as keys in hashed collections.
        throw new InvalidOperationException();
      }
    }

  }
}
