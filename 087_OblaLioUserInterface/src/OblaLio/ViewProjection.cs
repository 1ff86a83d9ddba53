/*
 * Supplies the fixed standard view matrices (top, bottom, front, back, left, right, trimetric,
 * isometric), adjusted to the axis a document treats as up. The base views are built once in the
 * static constructor for a Z-up layout. Each instance stores one conversion matrix chosen from its
 * top-view direction, and every view property multiplies the base view by it. Instances come from
 * the Create methods, either from document settings or from an explicit direction, and
 * FixedInstance always uses Z.
 */
using OblaLio.Geometry;

namespace OblaLio {
  public partial class ViewProjection {
    /// <summary>
    /// These base views are for the Z-up layout; all instances share them, and nothing alters them
    /// after the static constructor.
    /// </summary>
    private static readonly Matrix top;
    private static readonly Matrix bottom;
    private static readonly Matrix front;
    private static readonly Matrix back;
    private static readonly Matrix left;
    private static readonly Matrix right;
    private static readonly Matrix trimetric;
    private static readonly Matrix isometric;
    /// <summary>
    /// These are the conversion matrices selected per top-view direction; the Z one is the
    /// identity, so Z-up views equal the base views.
    /// </summary>
    private static readonly Matrix yTopViewMatrix;
    private static readonly Matrix xTopViewMatrix;
    private static readonly Matrix zTopViewMatrix;
    private const double root2 = 1.4142135623730951;
    private const double root3 = 1.7320508075688772;
    private const double root6 = 2.4494897427831779;
    private readonly TopViewDirection topViewDirection;
    /// <summary>
    /// This matrix is chosen once in the constructor and applied on the right of every base view.
    /// </summary>
    private readonly Matrix topViewConversionMatrix;
    public static ViewProjection FixedInstance;

    private ViewProjection(TopViewDirection topViewDirection) {
      this.topViewDirection = topViewDirection;
      // The conversion turns the document's top-view axis onto the Z-up layout the fixed views are
      // made for; an axis that is not matched keeps the Z-up layout.
      switch (topViewDirection) {
        case TopViewDirection.Y:
          this.topViewConversionMatrix = ViewProjection.yTopViewMatrix;
          break;

        case TopViewDirection.X:
          this.topViewConversionMatrix = ViewProjection.xTopViewMatrix;
          break;

        default:
          this.topViewConversionMatrix = ViewProjection.zTopViewMatrix;
          break;
      }
    }

    public static ViewProjection Create(IEvalContext evalContext) {
      IDocumentSettings settings = DocumentSettings.GetDocumentSettings(evalContext);
      // A context with no settings gives null rather than a Z-up default, so callers must check
      // the result.
      if (settings == null) return null;
      return new ViewProjection(settings.TopViewDirection);
    }

    public static ViewProjection Create(TopViewDirection topViewDirection) {
      return new ViewProjection(topViewDirection);
    }

    public TopViewDirection TopViewDirection {
      get { return topViewDirection; }
    }

    /// <summary>
    /// The default section plane is the coordinate plane normal to the top-view axis: ZX for Y, XY
    /// for Z, YZ for X, and XY for any other value.
    /// </summary>
    public IPlane DefaultSectionPlane {
      get {
        switch (this.topViewDirection) {
          case TopViewDirection.Y:
            return OblaLio.Geometry.Plane.PlaneZX;

          case TopViewDirection.Z:
            return OblaLio.Geometry.Plane.PlaneXY;

          case TopViewDirection.X:
            return OblaLio.Geometry.Plane.PlaneYZ;
        }
        return OblaLio.Geometry.Plane.PlaneXY;
      }
    }

    public Matrix TopViewConversionMatrix {
      get { return this.topViewConversionMatrix; }
    }

    public Matrix Top {
      get { return ViewProjection.top * this.topViewConversionMatrix; }
    }

    public Matrix Bottom {
      get { return ViewProjection.bottom * this.topViewConversionMatrix; }
    }

    public Matrix Front {
      get { return ViewProjection.front * this.topViewConversionMatrix; }
    }

    public Matrix Back {
      get { return ViewProjection.back * this.topViewConversionMatrix; }
    }

    public Matrix Left {
      get { return ViewProjection.left * this.topViewConversionMatrix; }
    }

    public Matrix Right {
      get { return ViewProjection.right * this.topViewConversionMatrix; }
    }

    public Matrix Trimetric {
      get { return ViewProjection.trimetric * this.topViewConversionMatrix; }
    }

    public Matrix Isometric {
      get { return ViewProjection.isometric * this.topViewConversionMatrix; }
    }

    /// <summary>
    /// Returns the property matching the mode; a mode not listed gives the identity rather than a
    /// standard view.
    /// </summary>
    public Matrix GetViewMatrix(ViewProjectionMode mode) {
      switch (mode) {
        case ViewProjectionMode.Top:
          return this.Top;

        case ViewProjectionMode.Bottom:
          return this.Bottom;

        case ViewProjectionMode.Front:
          return this.Front;

        case ViewProjectionMode.Back:
          return this.Back;

        case ViewProjectionMode.Left:
          return this.Left;

        case ViewProjectionMode.Right:
          return this.Right;

        case ViewProjectionMode.Trimetric:
          return this.Trimetric;

        case ViewProjectionMode.Isometric:
          return this.Isometric;
      }
      return Matrix.Identity;
    }

    static ViewProjection() {
      // Each axis-aligned base view is the inverse of a rotation built from two directions, such
      // as X and Y for top or X and Z for front, with one direction negated for bottom, back and
      // left.
      Matrix rotationXY = Matrix.CreateRotation(Direction.DirX, Direction.DirY);
      ViewProjection.top = rotationXY.Inverse;
      Matrix rotationXMinusY = Matrix.CreateRotation(Direction.DirX, -Direction.DirY);
      ViewProjection.bottom = rotationXMinusY.Inverse;
      Matrix rotationXZ = Matrix.CreateRotation(Direction.DirX, Direction.DirZ);
      ViewProjection.front = rotationXZ.Inverse;
      Matrix rotationXMinusZ = Matrix.CreateRotation(-Direction.DirX, Direction.DirZ);
      ViewProjection.back = rotationXMinusZ.Inverse;
      Matrix rotationMinusYZ = Matrix.CreateRotation(-Direction.DirY, Direction.DirZ);
      ViewProjection.left = rotationMinusYZ.Inverse;
      Matrix rotationYZ = Matrix.CreateRotation(Direction.DirY, Direction.DirZ);
      ViewProjection.right = rotationYZ.Inverse;
      // Trimetric and isometric come straight from their direction pairs and are not inverted like
      // the axis-aligned views.
      ViewProjection.trimetric = Matrix.CreateRotation(new Direction(0.86602540378443871, -0.25, 0.43301270189221935), new Direction(0.5, 0.43301270189221935, -0.75));
      ViewProjection.isometric = Matrix.CreateRotation(new Direction(0.70710678118654746, -0.40824829046386302, 0.57735026918962573), new Direction(0.70710678118654746, 0.40824829046386302, -0.57735026918962573));
      // Quarter turns, HalfPi = pi/2, about X and about Y. They map the Y-up and X-up
      // layouts onto the Z-up base views.
      ViewProjection.yTopViewMatrix = Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin, Direction.DirX), AngleHelper.HalfPi);
      ViewProjection.xTopViewMatrix = Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin, Direction.DirY), -AngleHelper.HalfPi);
      ViewProjection.zTopViewMatrix = Matrix.Identity;
      // This must stay after the conversion matrices are assigned, because the constructor reads
      // zTopViewMatrix for the Z direction.
      ViewProjection.FixedInstance = new ViewProjection(TopViewDirection.Z);
    }
  }
}
