/*
 * Builds pivot dimensions for an edge pull and feeds edited values back into the drag. TryCreate
 * takes the moving point and drag transform from the focused pull-edge handle, and the fixed ends
 * from the first two handles' other ends. CreateDimensions adds two length dimensions and one
 * angle dimension around the moving point. SetValue asks the edited dimension for a move and hands
 * it to the focused handle. The stored handle stands in when the tool has no focused pull-edge
 * handle.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  internal partial class PivotEdgePullerDimensioningScheme : DimensioningScheme
  {
    private Point3D end1;
    private Point3D end2;
    private Point3D movingPoint;
    private Matrix dragTransformation;
    private SelectablePullEdgeHandle selectedHandle;
    private PivotLengthDimension lengthDimension1;
    private PivotLengthDimension lengthDimension2;
    private PivotAngleDimension angularDimension;
    private PullTool tool;

    private PivotEdgePullerDimensioningScheme(RootUIObject rootObject, Point3D end1, Point3D end2, Point3D movingPoint, Matrix dragTransformation, PullTool tool, SelectablePullEdgeHandle selectedHandle)
      : base(rootObject)
    {
      this.end1 = end1;
      this.end2 = end2;
      this.movingPoint = movingPoint;
      this.dragTransformation = dragTransformation;
      this.tool = tool;
      this.selectedHandle = selectedHandle;
    }

    public static PivotEdgePullerDimensioningScheme TryCreate(RootUIObject rootObject, ICollection<IInteractionHandler> handles, PullTool tool)
    {
      if (handles == null || handles.Count == 0)
        return null;

      Matrix dragTransformation = Matrix.Identity;
      Point3D? movingPoint = null;
      Point3D? end1 = null;
      Point3D? end2 = null;

      SelectablePullEdgeHandle focusedHandle = tool.FocusedHandle as SelectablePullEdgeHandle;
      if (focusedHandle == null)
        return null;

      // Only handles with an other end count, and the scan stops at the second of them. The
      // focused handle must therefore be among those first two, or no moving point is found and
      // null is returned.
      foreach(IInteractionHandler handle in handles)
      {
        SelectablePullEdgeHandle pullEdgeHandle = handle as SelectablePullEdgeHandle;
        if (pullEdgeHandle != null)
        {
          if (pullEdgeHandle.Info.OtherEnd != null)
          {
            if (pullEdgeHandle == focusedHandle)
            {
              movingPoint = pullEdgeHandle.Transformation * pullEdgeHandle.Location;
              dragTransformation = pullEdgeHandle.Transformation;
            }


            if (end1 == null)
              end1 = pullEdgeHandle.Info.OtherEnd;
            else if (end2 == null)
            {
              end2 = pullEdgeHandle.Info.OtherEnd;
              break;
            }
          }
        }
      }

      // A scheme is made only when Plane.Create yields a plane through the two ends and the moving
      // point.
      if (end1 != null && end2 != null && movingPoint != null &&
          Plane.Create((Point3D)end1, (Point3D)end2, (Point3D)movingPoint) != null)
      {
        return new PivotEdgePullerDimensioningScheme(
          rootObject,
          (Point3D)end1,
          (Point3D)end2,
          (Point3D)movingPoint,
          dragTransformation,
          tool,
          focusedHandle);
      }
      return null;
    }

    private SelectablePullEdgeHandle FocusedHandle
    {
      get { return (tool.FocusedHandle as SelectablePullEdgeHandle) ?? selectedHandle; }
    }

    public void CreateDimensions(RootUIObject rootObject)
    {
      angularDimension = null;
      lengthDimension1 = null;
      lengthDimension2 = null;

      IPlane plane = Plane.Create(end1, end2, movingPoint);
      if (plane == null)
        return;

      bool informational = (FocusedHandle == null);

      lengthDimension1 = new PivotLengthDimension(rootObject, movingPoint, end1, informational);
      lengthDimension2 = new PivotLengthDimension(rootObject, movingPoint, end2, informational);
      // The angle is measured at the moving point from end1 towards end2, about the plane's
      // normal.
      angularDimension = new PivotAngleDimension(rootObject, plane.DirZ, movingPoint, end1, end2, informational);

      AddDimension(lengthDimension1);
      AddDimension(lengthDimension2);
      AddDimension(angularDimension);
    }

    protected override void SetValue(Object senderObject, UIDimension.DimensionChangedEventArgs e)
    {
      if (!(tool.ActivePuller is PivotEdgePuller))
      {
        return;
      }

      PivotDimension senderDimension = senderObject as PivotDimension;
      SelectablePullEdgeHandle handle = FocusedHandle;

      // The handle's other end must be one of the two fixed ends, because that point tells the
      // dimension which side is moving.
      if (senderDimension == null || handle == null ||
          (handle.Info.OtherEnd != end1 && handle.Info.OtherEnd != end2))
      {
        return;
      }

      double? move = senderDimension.GetLengthChange(e.NewValue, (Point3D)handle.Info.OtherEnd, dragTransformation);
      if (move != null)
      {
        double moveValue = (double)move;
        IHasAxis cylinderAxis = ((IDesignEdge)handle.Edge).ModelerEdge.Curve as IHasAxis;
        // This applies to a length change on an edge whose curve has an axis. When, in the radial
        // plane, the pick and the other end lie on opposite sides of the axis, the move is scaled
        // by radius over chord. For diametrically opposite ends the chord is twice the radius, so
        // the move is halved.
        if (cylinderAxis != null && !(senderDimension is PivotAngleDimension))
        {
          Plane radialPlane = new Plane(cylinderAxis.Origin, cylinderAxis.Direction);
          Point3D selectionPointProjectedToRadialPlane = radialPlane.ProjectPoint(handle.Info.Location).Point;
          Point3D otherEndProjectedToRadialPlane = radialPlane.ProjectPoint((Point3D)handle.Info.OtherEnd).Point;
          Vector selectionPointToOtherEnd = selectionPointProjectedToRadialPlane - otherEndProjectedToRadialPlane;
          Vector centerToSelectionPoint = selectionPointProjectedToRadialPlane - cylinderAxis.Origin;
          Vector centerToOtherEnd = otherEndProjectedToRadialPlane - cylinderAxis.Origin;
          if (Vector.Dot(centerToSelectionPoint, centerToOtherEnd) < 0)
          {
            moveValue *= (centerToSelectionPoint.Magnitude / selectionPointToOtherEnd.Magnitude);
          }
        }
        handle.GoToValueInDrag(moveValue);
      }
    }
  }
}
