/*
 * Drives the pull tool's scale action: it scales the selected objects about an anchor point taken
 * from the secondary selection, optionally along one direction. TryCreate builds a puller only
 * when an anchor and a non-empty set of objects exist. SetupHandles then places one
 * ScaleBodyHandle, located by TryGetHandleLocation. Pull turns the handle's value into a
 * ScaleCommand using the stored origin, objects and direction.
 */
namespace OblaLio.UserInterface
{
  using System;
  using System.Collections.Generic;
  using OblaLio.Collections;
  using OblaLio.Commands;
  using OblaLio.Drawing;
  using OblaLio.Geometry;
  using OblaLio.Modeler;

  /// <summary>
  /// A <see cref="BasePuller" /> implementation for the Scale <see cref="BasePuller.Action" />.
  /// </summary>
  internal class ScalePuller : BasePuller
  {
    private readonly Point3D origin;
    private readonly ICollection<IEvaluation> objects;
    private Direction? direction;

    public ScalePuller(PullTool tool, Point3D origin, Direction? direction, ICollection<IEvaluation> objects)
      : base(tool)
    {
      this.origin = origin;
      this.direction = direction;
      this.objects = objects;
    }

    /// <summary>
    /// Try to create a <see cref="ScalePuller" /> instance.
    /// </summary>
    /// <param name="tool">The <see cref="PullTool" /> instance.</param>
    /// <returns>
    /// A <see cref="ScalePuller" /> instance if the scale action is possible; <c>null</c> otherwise.
    /// </returns>
    public static new ScalePuller TryCreate(PullTool tool)
    {
      Direction? direction = null;
      // The anchor also yields the scale direction, which stays null when the secondary selection
      // gives none.
      Point3D? origin = PullScaleHelper.TryGetScaleAnchorPoint(tool.SelectionCache.SecondarySelectedPoints, tool.SelectionCache.SecondarySelection, out direction);
      if (!origin.HasValue)
        return null;
      ICollection<IEvaluation> objects;
      if (!PullScaleHelper.GetObjectsToScale(tool.SelectionCache.Selection, out objects))
        return null;
      // Success with zero objects still yields null, so a returned puller always has something to
      // scale.
      if (objects.Count > 0)
        return new ScalePuller(tool, origin.Value, direction, objects);
      return null;
    }

    /// <inheritdoc />
    public override void SetupHandles()
    {
      base.SetupHandles();
      Point3D handleLocation;
      // When no location distinct from the origin is found, no handle is added, and SelectedHandle
      // then returns null.
      if (!TryGetHandleLocation(CurrentContext, this.objects, this.origin, this.direction, out handleLocation))
        return;
      this.Handles.Add(new ScaleBodyHandle(this.Window, this.origin, handleLocation));
    }

    /// <summary>
    /// Try to get the location for a <see cref="ScaleBodyHandle" />.
    /// </summary>
    /// <param name="context">The <see cref="IInteractionContext" /></param>
    /// <param name="objects">The <see cref="IEvaluation" />s.</param>
    /// <param name="origin">The anchor point, used as the center of scaling.</param>
    /// <param name="direction">
    /// The <see cref="Direction" /> of the selection, or <c>null</c> if there is no direction.
    /// </param>
    /// <param name="handleLocation">The <see cref="Point3D" /> to create scale handle at.</param>
    /// <returns><c>true</c> if the location can be found; <c>false</c> otherwise.</returns>
    public static bool TryGetHandleLocation(IInteractionContext context, ICollection<IEvaluation> objects, Point3D origin, Direction? direction, out Point3D handleLocation)
    {
      OrientedBox selectionBox = OrientedBox.GetSelectionBox(context, objects, Frame.World, true);
      if (selectionBox.IsEmpty)
        return TryGetHelper.Failed(out handleLocation);
      Point3D target;
      INominalBody nominalBody;
      IMesh mesh;
      // The target point is the box center of the first nominal body, else of the first mesh, else
      // of the first bounded object; it sets the probe line's direction when none is given.
      if (objects.Filter<INominalBody>().TryGetFirstMember(out nominalBody))
        target = OrientedBox.GetSelectionBox(context, nominalBody.Collection<IEvaluation>(), Frame.World, true).Center;
      else if (objects.Filter<IMesh>().TryGetFirstMember(out mesh))
        target = OrientedBox.GetSelectionBox(context, mesh.Collection<IEvaluation>(), Frame.World, true).Center;
      else
        target = OrientedBox.GetSelectionBox(context, ((IEvaluation)objects.Filter<IBounded>().GetFirstMember()).Collection(), Frame.World, true).Center;
      if (direction.HasValue)
      {
        // The first guess lies half the selection box diameter from the origin: along the
        // direction if there is one, otherwise beyond the box center on the side away from the
        // origin.
        handleLocation = origin + direction.Value * selectionBox.Box.Diameter / 2.0;
      }
      else
      {
        handleLocation = selectionBox.Center + (selectionBox.Center - origin).Direction * selectionBox.Box.Diameter / 2.0;
      }
      // Only if the guess coincides with the origin, it is replaced by box corners in turn until
      // one differs.
      foreach (Point3D corner in selectionBox.Corners)
      {
        if (handleLocation != origin)
          break;
        handleLocation = corner;
      }
      double farthestDistance = 0.0;
      Point3D? farthestPoint = null;
      ILine line;
      if (direction.HasValue)
        line = new Line(origin, direction.Value);
      else if (origin == target)
        line = new Line(origin, Direction.DirX);
      else
        line = new LineSegment(origin, target).Line;
      if (nominalBody != null)
      {
        ISubDivBody body = nominalBody.Form.Body as ISubDivBody;
        if (body == null)
        {
          // Only faceted bodies, not subdivision bodies, are hit-tested; the hit farthest from the
          // origin wins, and a later hit must be farther by more than DoubleAccuracy to replace an
          // earlier one.
          foreach (ISelectedGeometry selectedGeometry in ((IBodyWithFacesInternal) nominalBody.Form.Body).SelectGeometry(line, null, Accuracy.LengthAccuracy, false))
          {
            Point3D point = selectedGeometry.Point;
            double magnitude = (point - origin).Magnitude;
            if (!farthestPoint.HasValue || magnitude > farthestDistance + Accuracy.DoubleAccuracy)
            {
              farthestPoint = point;
              farthestDistance = magnitude;
            }
          }
        }
      }
      // Hits very close to the origin are ignored: with a box diameter of 10 the hit must be more
      // than 0.05 away.
      if (farthestPoint.HasValue && farthestDistance > 0.005 * selectionBox.Box.Diameter)
        handleLocation = farthestPoint.Value;
      return handleLocation != origin;
    }

    /// <inheritdoc />
    public override IInteractionHandler SelectedHandle
    {
      get
      {
        if (this.Handles.Count == 0)
          return null;
        return this.Handles.GetFirstMember<IInteractionHandler>();
      }
    }

    /// <inheritdoc />
    public override string Text
    {
      get
      {
        return Properties.Resources.PullActionScaleBody;
      }
    }

    /// <inheritdoc />
    public override ICommand Pull(IInteractionHandler handle, double scale, PullResults pullResults)
    {
      // For a driven handle with scale below 1, the value is remapped: 0.5 becomes 1 / (1 - 0.5) =
      // 2, and 0.75 becomes 4.
      if (((ScaleBodyHandle)handle).IsDriven && Accuracy.LengthIsPositive(1.0 - scale))
        scale = 1.0 / (1.0 - scale);
      // Only the absolute value of the scale reaches the command, and the hole preservation
      // setting comes from the tool options.
      return new ScaleCommand(this.Tool.Window, CurrentContext, this.objects, this.origin, Math.Abs(scale), this.direction, this.Tool.Options.ScalePreserveHoles, null);
    }

    /// <inheritdoc />
    public override PullAction Action
    {
      get
      {
        return PullAction.Scale;
      }
    }
  }
}
