using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using Box = OblaLio.Geometry.Box;
using DxWrapper;
using Vector2 = DxWrapper.Vector2;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Selection polygon.
  /// </summary>
  public class PolygonPickBox : PickBoxSelectorBase
  {
    private IList<Point3D> vertices;
    private readonly bool closePolygon;

    /// <summary>
    /// Initializes a new instance of PolygonPickBox.
    /// </summary>
    public PolygonPickBox(
      IInteractionWindow window,
      IInteractionContext context,
      ICollection<Point3D> vertices,
      IPlane selectionPlane,
      GraphicsScene view,
      bool closePolygon,
      PickboxFaceSelectionMethod faceSelectionMethod,
      PickboxSelectionMergeType mergeType)
      : base(window, context, selectionPlane, view, faceSelectionMethod, mergeType)
    {
      // Copied so later Update calls do not change the caller's collection.
      this.vertices = new List<Point3D>((IEnumerable<Point3D>)vertices);
      this.closePolygon = closePolygon;
    }

    /// <summary>
    /// Gets a value indicating whether [partial select].
    /// </summary>
    /// <value>
    /// <c>true</c> if [partial select]; otherwise, <c>false</c>.
    /// </value>
    public override bool PartialSelect => false;

    /// <summary>
    /// Gets or sets the vertices.
    /// </summary>
    /// <value>
    /// The vertices.
    /// </value>
    public IList<Point3D> Vertices
    {
      // Callers get a read-only view; writes go through Update or the setter, and the setter
      // stores the given list itself rather than a copy.
      get => ListHelper.AsReadOnly<Point3D>(this.vertices);
      set => this.vertices = value;
    }

    /// <summary>
    /// Gets the start point.
    /// </summary>
    public override Point3D StartVertex => this.vertices.Count == 0 ? Point3D.Origin : this.vertices[0];

    /// <summary>
    /// Gets the end point.
    /// </summary>
    public override Point3D EndVertex => this.vertices.Count == 0 ? Point3D.Origin : this.vertices[this.vertices.Count - 1];

    /// <summary>
    /// Gets the information.
    /// </summary>
    /// <param name="part">The part.</param>
    /// <param name="filter">The filter.</param>
    /// <returns></returns>
    public override PickBoxInfo GetPickBoxInfo(IPart part, PickBoxFilter filter)
    {
      PickBoxInfo pickBoxInfo = this.CreatePickBoxInfo(part, filter);
      pickBoxInfo.Type = PickBoxInfo.PickBoxType.Polygon;
      // Polygon regions are built from the vertices as they stand now; later Update calls do not
      // change this info.
      pickBoxInfo.PolygonPoints = PickBoxHelper.CreatePolygonRegions(this.Context, this.View, this.vertices, this.Plane);
      return pickBoxInfo;
    }

    /// <summary>
    /// Updates the specified point.
    /// </summary>
    /// <param name="point">The point.</param>
    public override void Update(Point3D point)
    {
      this.vertices.Add(point);
    }

    /// <summary>
    /// Updates the specified points.
    /// </summary>
    /// <param name="points">The points.</param>
    public override void Update(IList<Point3D> points)
    {
      CollectionHelper.AddRange<Point3D>((ICollection<Point3D>) this.vertices, (IEnumerable<Point3D>) points);
    }

    /// <summary>
    /// Updates the last vertex.
    /// </summary>
    /// <param name="cursorRay">The cursor ray.</param>
    /// <param name="point">The point.</param>
    public void UpdateLastVertex(ICursorRay cursorRay, Point3D point)
    {
      // Needs an anchor vertex. The second vertex is added as the live one, and after that the
      // live last vertex is replaced instead of adding a new one per mouse move.
      if (this.vertices.Count == 0)
        return;
      if (this.vertices.Count == 1)
        this.vertices.Add(point);
      else
        this.vertices[this.vertices.Count - 1] = point;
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
      Vector2[] outlinePolygon = this.GetPickBoxOutlinePolygon(render);
      // A single projected point cannot form a line, so nothing is drawn until there are two
      // vertices.
      if (outlinePolygon.Length > 1)
        ((GraphicsScene) render.OriginalScene).DrawPickPolygon(outlinePolygon, this.PartialSelect);
      return true;
    }

    private Vector2[] GetPickBoxOutlinePolygon(IGraphics view)
    {
      // Fewer than two vertices give no outline; Render checks the length and skips drawing.
      if (this.vertices.Count < 2)
        return OblaLio.Collections.EmptyArray<Vector2>.Default;
      // One extra slot when closed, to repeat the first point. Example: 4 vertices closed give 5
      // screen points.
      Vector2[] vectorArray = new Vector2[this.closePolygon ? this.vertices.Count + 1 : this.vertices.Count];
      int index = 0;
      foreach (Point3D point in (IEnumerable<Point3D>) this.vertices)
      {
        Point3D p = point;
        view.Project(ref p);
        // Rounds half away from zero to whole pixels. Example: 2.5 becomes 3 and -2.5 becomes -3.
        vectorArray[index++] = new Vector2(Math.Round(p.X, MidpointRounding.AwayFromZero), Math.Round(p.Y, MidpointRounding.AwayFromZero));
      }
      if (this.closePolygon)
        vectorArray[this.vertices.Count] = vectorArray[0];
      return vectorArray;
    }

    /// <summary>
    /// Creates a bounding box from the polygon when view direction is included.
    /// </summary>
    /// <param name="viewMatrix">The view matrix.</param>
    /// <returns>
    /// Box of the polygon.
    /// </returns>
    public override Box GetPickBox(Transform4 viewMatrix)
    {
      // An empty polygon gives Box.Empty.
      Box pickBox = Box.Empty;
      foreach (Point3D vertex in this.vertices)
      {
        Point3D point3D = viewMatrix * vertex;
        pickBox += point3D;
      }
      return pickBox;
    }
  }
}
