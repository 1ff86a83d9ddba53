using System;
using OblaLio.Geometry;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;
using DxWrapper;
using Vector2 = DxWrapper.Vector2;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Hold information about rectangular pick box.
  /// </summary>
  public class RectanglePickBox : PickBoxSelectorBase
  {
    private readonly PickBox.MatchMethod matchMethod;
    private readonly Point3D startVertex;
    private Point3D endVertex;
    private IPlane[] boundingPlanes;

    /// <summary>
    /// Initializes a new instance of RectanglePickBox
    /// </summary>
    public RectanglePickBox(
      IInteractionWindow window,
      IInteractionContext context,
      Point3D startVertex,
      Point3D endVertex,
      IPlane selectionPlane,
      GraphicsScene view,
      PickBox.MatchMethod matchMethod,
      PickboxFaceSelectionMethod faceSelectionMethod,
      PickboxSelectionMergeType mergeType)
      : base(window, context, selectionPlane, view, faceSelectionMethod, mergeType)
    {
      this.startVertex = startVertex;
      this.endVertex = endVertex;
      this.matchMethod = matchMethod;
    }

    /// <summary>
    /// Initializes a new instance of RectanglePickBox that infers its match method from the drag
    /// direction, picks faces automatically and replaces the selection (the first value of each).
    /// </summary>
    public RectanglePickBox(
      IInteractionWindow window,
      IInteractionContext context,
      Point3D startVertex,
      Point3D endVertex,
      IPlane selectionPlane,
      GraphicsScene view)
      : this(window, context, startVertex, endVertex, selectionPlane, view, PickBox.MatchMethod.Inferred, PickboxFaceSelectionMethod.Automatic, PickboxSelectionMergeType.Replace)
    {
    }

    /// <summary>
    /// Gets the start point.
    /// </summary>
    public override Point3D StartVertex => this.startVertex;

    /// <summary>
    /// Gets the end point.
    /// </summary>
    public override Point3D EndVertex => this.endVertex;

    /// <summary>
    /// Updates the end point.
    /// </summary>
    /// <param name="point">The point.</param>
    public override void Update(Point3D point)
    {
      this.endVertex = point;
      // Cleared so the bounding planes are rebuilt from the new corner on next use.
      this.boundingPlanes = (IPlane[]) null;
    }

    /// <summary>
    /// Gets points of the pick box.
    /// </summary>
    /// <returns>points</returns>
    public Point3D[] GetPolyline()
    {
      // Closed outline start, corner on DirX, end, corner on DirY, start. Slots 1, 3 and 4 are
      // filled below.
      Point3D[] point3DArray = new Point3D[5]
      {
        this.StartVertex,
        Point3D.Origin,
        this.EndVertex,
        Point3D.Origin,
        Point3D.Origin
      };
      point3DArray[4] = point3DArray[0];
      // Corner 1 is the end point projected onto the plane's X line through the start point.
      point3DArray[1] = new Line(point3DArray[0], ((IHasFrame) this.Plane).DirX).ProjectPoint(this.EndVertex).Point;
      // Corner 3 finishes the parallelogram. Example: start (0,0), end (4,3), corner 1 (4,0) give
      // corner 3 = (4,3) + (-4,0) = (0,3).
      point3DArray[3] = point3DArray[2] + (point3DArray[0] - point3DArray[1]);
      return point3DArray;
    }

    /// <summary>
    /// Gets a value indicating whether [partial select].
    /// </summary>
    /// <value>
    /// <c>true</c> if [partial select]; otherwise, <c>false</c>.
    /// </value>
    public override bool PartialSelect
    {
      get
      {
        switch (this.matchMethod)
        {
          case PickBox.MatchMethod.Full:
            return false;
          case PickBox.MatchMethod.Partial:
            return true;
          // With no fixed match method, drag direction decides: dragging toward screen-left
          // selects touched items, dragging toward screen-right selects only enclosed items.
          default:
            bool draggedLeft;
            if (this.Context.SketchingPlane != null)
            {
              // Two rays 100 pixels apart along the screen X axis, cast onto the section plane,
              // give the screen-right direction on the sketch plane.
              CursorRay cursorRay1 = new CursorRay(this.View, 0.0, 0.0, true);
              CursorRay cursorRay2 = new CursorRay(this.View, 100.0, 0.0, true);
              Point3D s;
              if (!((IHasSectionSiteReadOnly) this.View.HostWindow).SectionPlane.TryGetPointInPlane(cursorRay1.Ray, out s))
                return false;
              Point3D e;
              if (!((IHasSectionSiteReadOnly) this.View.HostWindow).SectionPlane.TryGetPointInPlane(cursorRay2.Ray, out e))
                return false;
              Direction dir = (e - s).Direction;
              Direction direction1 = ((IHasFrame) this.Plane).DirX;
              // The plane axes are turned to point screen-right, so the sign of the drag along
              // them shows left or right.
              if (Vector.Dot(direction1, dir) < 0.0)
                direction1 = -direction1;
              Direction direction2 = ((IHasFrame) this.Plane).DirY;
              if (Vector.Dot(direction2, dir) < 0.0)
                direction2 = -direction2;
              Direction vector = (this.EndVertex - this.StartVertex).Direction;
              double alongX = Vector.Dot(vector, direction1);
              double alongY = Vector.Dot(vector, direction2);
              // The plane axis closer to screen-right is the one whose sign is tested.
              draggedLeft = Vector.Dot(dir, direction1) >= Vector.Dot(dir, direction2) ? alongX < 0.0 : alongY < 0.0;
            }
            else
              draggedLeft = Vector.Dot(this.View.Projection * (this.EndVertex - this.StartVertex), Direction.DirX) < 0.0;
            return draggedLeft;
        }
      }
    }

    /// <summary>
    /// Gets the information.
    /// </summary>
    /// <param name="part">The part.</param>
    /// <param name="filter">The filter.</param>
    /// <returns></returns>
    public override PickBoxInfo GetPickBoxInfo(IPart part, PickBoxFilter filter)
    {
      PickBoxInfo pickBoxInfo = this.CreatePickBoxInfo(part, filter);
      pickBoxInfo.Type = PickBoxInfo.PickBoxType.Rectangle;
      pickBoxInfo.BoundingPlanes = this.BoundingPlanes;
      return pickBoxInfo;
    }

    private IPlane[] BoundingPlanes
    {
      get
      {
        if (this.boundingPlanes == null)
        {
          this.boundingPlanes = new IPlane[4];
          Point3D[] polyline = this.GetPolyline();
          // With no sketching plane, planes are built in screen space from the mid points of the
          // edges; otherwise in world space, with normals perpendicular to the screen depth and to
          // each edge direction.
          if (this.Context.SketchingPlane == null)
          {
            Transform4 transformViewProjScreen = this.View.TransformViewProjScreen;
            for (int index = 0; index < 4; ++index)
            {
              // The mid point of edge index to index+1; polyline[4] repeats the start so edge 3
              // closes the loop.
              Point3D point = polyline[index] + (polyline[index + 1] - polyline[index]) / 2.0;
              Direction dir = index % 2 == 0 ? Vector.Cross(Direction.DirZ, Direction.DirX).Direction : Vector.Cross(Direction.DirZ, Direction.DirY).Direction;
              this.boundingPlanes[index] = new Plane(transformViewProjScreen * point, dir);
            }
          }
          else
          {
            for (int index = 0; index < 4; ++index)
            {
              Point3D point = polyline[index] + (polyline[index + 1] - polyline[index]) / 2.0;
              Direction dir = index % 2 == 0 ? Vector.Cross(this.View.ScreenDirZ, ((IHasFrame) this.Plane).DirX).Direction : Vector.Cross(this.View.ScreenDirZ, ((IHasFrame) this.Plane).DirY).Direction;
              this.boundingPlanes[index] = new Plane(point, dir);
            }
          }
        }
        return this.boundingPlanes;
      }
    }

    /// <summary>
    /// Creates a bounding box of a rectangle in world coordinates
    /// </summary>
    /// <param name="bodyBoundingBox"></param>
    /// <param name="viewMatrix"></param>
    /// <returns>
    /// Box in world coordinates.
    /// </returns>
    /// <remarks>
    /// The box is used to identify which tightly fitting bodies in the world may be intersecting with the pickbox.
    /// </remarks>
    public Box GetPickBox(Box bodyBoundingBox, Matrix viewMatrix)
    {
      // The box depth grows with the distance to the body and with its size, with at least 1000
      // either side in view Z, so bodies at any depth in front of or behind the rectangle are
      // covered.
      double distance = (bodyBoundingBox.Center - this.StartVertex).Magnitude * 2.0;
      double depth = Math.Max(1000.0, distance + bodyBoundingBox.Diameter * 2.0);
      Vector vector = new Vector(0.0, 0.0, depth);
      return new Box(new Point3D[2]
      {
        viewMatrix * this.StartVertex + vector,
        viewMatrix * this.EndVertex - vector
      });
    }

    /// <summary>
    /// Creates a bounding box from the rectangle when view direction is included.
    /// </summary>
    /// <param name="viewMatrix"></param>
    /// <returns>
    /// Box of the rectangle.
    /// </returns>
    public override Box GetPickBox(Transform4 viewMatrix)
    {
      // The two remaining corners of the rectangle are projections of the end point onto the
      // start's X and Y lines on the plane.
      Point3D point = new Line(this.StartVertex, ((IHasFrame) this.Plane).DirX).ProjectPoint(this.EndVertex).Point;
      Point3D startVertex = this.StartVertex;
      Point3D endVertex = this.EndVertex;
      Point3D point2 = new Line(this.StartVertex, ((IHasFrame) this.Plane).DirY).ProjectPoint(this.EndVertex).Point;
      Point3D[] points = new Point3D[4]
      {
        viewMatrix * startVertex,
        viewMatrix * point,
        viewMatrix * endVertex,
        viewMatrix * point2
      };
      return new Box(points);
    }

    /// <summary>
    /// Calculates the new box when transformed in view space.
    /// </summary>
    /// <param name="box"></param>
    /// <param name="viewMatrix"></param>
    /// <returns>
    /// Box in view space.
    /// </returns>
    public Box GetBox(Box box, Transform4 viewMatrix)
    {
      Point3D[] corners = box.Corners;
      // All eight corners are transformed, not just min and max, so the result still encloses the
      // box under rotation.
      for (int index = 0; index < corners.Length; ++index)
        corners[index] = viewMatrix * corners[index];
      return new Box(corners);
    }

    private Vector2[] GetPickBoxOutline(IGraphics view)
    {
      Vector2 GetCorner(Point3D p)
      {
        view.Project(ref p);
        // Rounded to whole pixels, half away from zero, the same as the polygon outline.
        return new Vector2(Math.Round(p.X, MidpointRounding.AwayFromZero), Math.Round(p.Y, MidpointRounding.AwayFromZero));
      }
      Vector2[] vector2Array = new Vector2[5]
      {
        GetCorner(this.StartVertex),
        GetCorner(new Line(this.StartVertex, ((IHasFrame) this.Plane).DirX).ProjectPoint(this.EndVertex).Point),
        GetCorner(this.EndVertex),
        GetCorner(new Line(this.StartVertex, ((IHasFrame) this.Plane).DirY).ProjectPoint(this.EndVertex).Point),
        new Vector2()
      };
      // The first corner is repeated to close the drawn loop.
      vector2Array[4] = vector2Array[0];
      return vector2Array;
    }

    /// <summary>
    /// Renders the specified render.
    /// </summary>
    /// <param name="render">The render.</param>
    /// <param name="pixelSize">Size of the pixel.</param>
    /// <param name="highLight">if set to <c>true</c> [hight light].</param>
    /// <returns></returns>
    public override bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      Vector2[] pickBoxOutline = this.GetPickBoxOutline(render);
      ((GraphicsScene) render.OriginalScene).DrawPickBox(pickBoxOutline, this.PartialSelect);
      return true;
    }
  }
}
