/*
 * Shows a single editable linear distance dimension for the turn profile tool. The dimension
 * measures either between two offset-related faces of a body or along a face normal for a given
 * distance. Each Update first removes existing dimensions, then adds one new dimension and gives
 * focus to its text. A null input clears the dimensions and returns false. Edits made in the
 * dimension are passed on through the public ValueChanged delegate. The dimension type turns off
 * reanchoring.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
  internal class TurnProfileToolDimension : UIDimension
  {
    #region Constructors

    public TurnProfileToolDimension(UIObject parent, IUIDimensionGeometry dimensionGeometry)
        : base(parent, true, dimensionGeometry, true)
    {
    }

    #endregion

    public override bool AllowReanchoring
    {
      get
      {
        return false;
      }
    }
  }

  internal class TurnProfileToolDimensioningScheme : DimensioningScheme
  {
    UIDimension dimension;

    /// <summary>
    /// This is a public delegate field, not an event, so any holder can replace or invoke it.
    /// </summary>
    public EventHandler<ValueChangedEventArgs<double>> ValueChanged;
    public TurnProfileToolDimensioningScheme(RootUIObject rootObject)
      : base(rootObject)
    {
    }

    public void Reset()
    {
      RemoveAllDimensions();
    }

    public bool Update(INominalBody nomBody, IOffsetRelationship offsetRelationship)
    {
      if (nomBody == null || offsetRelationship == null)
      {
        Reset();
        return false;
      }

      RemoveAllDimensions();
      INominalFace firstOccurence, secondOccurence;
      // The relationship's faces are mapped to their equivalent occurrences in nomBody before
      // their modeler faces are read.
      firstOccurence = Occurrence.GetEquivalentOccurrence<INominalFace>(nomBody, offsetRelationship.FirstFace);
      secondOccurence = Occurrence.GetEquivalentOccurrence<INominalFace>(nomBody, offsetRelationship.SecondFace);
      IFace firstFace = firstOccurence.ModelerFace;
      IFace secondFace = secondOccurence.ModelerFace;
      Point3D firstPoint;
      Point3D secondPoint;
      // The boolean result of GetOffsetPoints is ignored, so the dimension is drawn from whichever
      // point pair it returns.
      GetOffsetPoints(firstFace, secondFace, Math.Abs(offsetRelationship.Offset), out firstPoint, out secondPoint);
      dimension = CreateLinearDistanceDimension(firstPoint, secondPoint);

      AddDimension(dimension);
      return true;
    }

    /// <summary>
    /// The first try takes the first face's midpoint and projects it onto the first face (A), then
    /// onto the second face (B), then back onto the first face (C). It returns the pair C and B
    /// when their distance matches the offset. Otherwise it projects A onto the second surface (D)
    /// and returns A and D, reporting whether that pair matches. Both out points are set in every
    /// case. For example, with parallel planes 5 apart, the squared distance of 25 minus 5² is
    /// zero, so the method returns true.
    /// </summary>
    public static bool GetOffsetPoints(IFace firstFace, IFace secondFace, double expectedOffset, out Point3D p1, out Point3D p2)
    {
      Point3D firstMidPoint = firstFace.MidPoint();
      ISurfaceEvaluation onFirstSurfaceOnSecondSurface = firstFace.ProjectPoint(firstMidPoint);
      ISurfaceEvaluation onFirstSurfaceOnSecondSurfaceOnFirst = secondFace.ProjectPoint(onFirstSurfaceOnSecondSurface.Point);
      ISurfaceEvaluation onSecondSurfaceOnFirstSurface = firstFace.ProjectPoint(onFirstSurfaceOnSecondSurfaceOnFirst.Point);
      p1 = onSecondSurfaceOnFirstSurface.Point;
      p2 = onFirstSurfaceOnSecondSurfaceOnFirst.Point;
      var diffSq = (onFirstSurfaceOnSecondSurfaceOnFirst.Point - onSecondSurfaceOnFirstSurface.Point).MagnitudeSquared; ;
      // Squared lengths are compared, so a negative expectedOffset would give the same result as
      // its absolute value.
      if (Geometry.Accuracy.LengthSquaredIsZero(diffSq - expectedOffset * expectedOffset))
        return true;
      onSecondSurfaceOnFirstSurface = secondFace.ProjectPointToSurface(onFirstSurfaceOnSecondSurface.Point);
      p1 = onFirstSurfaceOnSecondSurface.Point;
      p2 = onSecondSurfaceOnFirstSurface.Point;
      // The check uses the distance squared of the second pair.
      diffSq = (p2 - p1).MagnitudeSquared;
      return Geometry.Accuracy.LengthSquaredIsZero(diffSq - expectedOffset * expectedOffset);
    }

    public bool Update(INominalFace nomFace, double distance)
    {
      if (nomFace == null)
      {
        Reset();
        return false;
      }

      RemoveAllDimensions();

      ILine normalLine = FaceGeometry.NormalLine(nomFace.ModelerFace);
      Point3D point = normalLine.Origin;
      // The target point is the normal line's origin offset by distance times the line's
      // direction. For example, a distance of 2 places it 2 direction lengths from the origin.
      Point3D tempPoint = point + normalLine.Direction * distance;
      dimension = CreateLinearDistanceDimension(point, tempPoint);

      AddDimension(dimension);
      return true;
    }

    protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
    {
      // The dimension's change arguments are passed on with the scheme, not the dimension, as
      // sender. Nothing is raised when no handler is set.
      if (ValueChanged != null)
        ValueChanged(this, e);
    }

    protected override void AddDimension(UIDimension dimensionTmp)
    {
      base.AddDimension(dimensionTmp);
      // Focus is given to the new dimension's text, so the user can type a value straight after it
      // appears.
      rootObject.SetFocus(dimensionTmp.DimensionText);
    }

    private UIDimension CreateLinearDistanceDimension(Point3D startPoint, Point3D endPoint)
    {
      ShortestDistanceUIDimensionGeometry dimensionGeo = new ShortestDistanceUIDimensionGeometry(startPoint);
      TurnProfileToolDimension dimension = new TurnProfileToolDimension(rootObject, dimensionGeo);
      // Setting IsInformational to false keeps the dimension editable. Setting DrawRuler to false
      // hides the ruler.
      dimension.IsInformational = false;
      dimension.TargetPoint = endPoint;
      dimension.DrawRuler = false;
      return dimension;
    }
  }
}
