/*
 * Provides three helpers. A value-info wrapper reports its own long name and passes everything
 * else to a base value info. An abstract vector handle is sized from viewport height and pixel
 * size, hit-tested as a sphere, and dragged through subclass UpdateDragLocation calls that redraw
 * the scene. A vector kept as spherical coordinates in a frame can have its length and angles
 * edited and be turned back into a vector.
 */
#region Using directives

using System;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Numeric;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

#endregion

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Only LongName comes from the constructor; the short name, formatting, parsing, comparison,
  /// validity and unit conversions all forward to baseValueInfo.
  /// </summary>
  public class DummyValueInfo<TValue> : ValueInfo<TValue>
  {
    private readonly string name;
    private readonly ValueInfo<TValue> baseValueInfo;
    public DummyValueInfo(string name, ValueInfo<TValue> baseValueInfo)
    {
      this.name = name;
      this.baseValueInfo = baseValueInfo;
    }
    public override string LongName
    {
      get { return name; }
    }

    public override string ShortName
    {
      get { return baseValueInfo.ShortName; }
    }

    public override string Format(TValue value, IUnits units)
    {
      return baseValueInfo.Format(value, units);
    }

    public override bool TryParse(string valueString, IUnits units, out TValue value)
    {
      return baseValueInfo.TryParse(valueString, units, out value);
    }

    public override int Compare(TValue valueA, TValue valueB)
    {
      return baseValueInfo.Compare(valueA, valueB);
    }

    public override bool IsValid(TValue value)
    {
      return baseValueInfo.IsValid(value);
    }

    public override TValue ConvertTo(TValue systemValue, IUnits units)
    {
      return baseValueInfo.ConvertTo(systemValue, units);
    }

    public override TValue ConvertFrom(TValue userValue, IUnits units)
    {
      return baseValueInfo.ConvertFrom(userValue, units);
    }
  }
  public abstract class VectorHandle : AbstractHandle, ICustomRender
  {
    protected Point3D location;
    protected bool selected;

    /// <summary>
    /// Five degrees expressed in radians, about 0.0873.
    /// </summary>
    protected const double snapThreshold = 5*Math.PI/180;

    public VectorHandle(IInteractionWindow window, Point3D location) : base(window)
    {
      this.location = location;
    }

    public Point3D Location
    {
      get { return location; }
    }

    public abstract Point3D HandleLocation { get; }

    /// <summary>
    /// Half a percent of the graphics height scaled by pixelSize, e.g. height 800 and pixelSize
    /// 0.01 give 0.04; the cylinder and sphere sizes are fractions or multiples of this.
    /// </summary>
    public double Radius(double pixelSize)
    {
      return CurrentContext.ActiveGraphics.Height * 0.005 * pixelSize;
    }

    public double ThinCylinderRadius(double pixelSize)
    {
      return Radius(pixelSize)*0.33;
    }

    public double ThickCylinderRadius(double pixelSize)
    {
      return Radius(pixelSize)*0.50;
    }

    public double SphereRadius(double pixelSize)
    {
      // The sphere grows by 40% while the cursor is over the handle.
      return (selected ? 1.4 : 1) * Radius(pixelSize);
    }

    protected Color myGray = Color.FromArgb(130, 130, 130);

    /// <summary>
    /// Always reports the handle as drawn by itself.
    /// </summary>
    bool ICustomRender.Render(IGraphics graphics, double pixelSize, bool highLight)
    {
      DrawHandle(graphics, pixelSize);
      return true;
    }

    public abstract void DrawHandle(IGraphics graphics, double pixelSize);

    public override bool AbortMouseOperation()
    {
      return false;
    }

    public override void MouseDown(ILine cursorRay)
    {
      IsDragging = true;
      OnDragStarted(EventArgs.Empty);
    }

    /// <summary>
    /// Each move lets the subclass update its position, redraws the scene and raises Dragged.
    /// </summary>
    public override bool MouseMoved(ILine cursorRay)
    {
      UpdateDragLocation(cursorRay);
      Window.ActiveView.UpdateScene(UpdateSceneType.Scene, false, false);

      OnDragged(DragEventArgs.Empty);
      return false;
    }

    /// <summary>
    /// The final position is applied before IsDragging is cleared and completion is raised.
    /// </summary>
    public override void EndDrag(ILine cursorRay)
    {
      UpdateDragLocation(cursorRay);
      Window.ActiveView.UpdateScene(UpdateSceneType.Scene, false, false);

      IsDragging = false;
      OnMouseOperationCompleted(EventArgs.Empty);
    }

    /// <summary>
    /// Also sets selected as a side effect, which enlarges the sphere on the next draw; the hit
    /// tolerance factor is never below 1.
    /// </summary>
    public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
    {
      selected = CursorRay.IsSelectSpecialPoint(cursorRay, HandleLocation,
                                                  Math.Max(1.2*SphereRadius(graphics.PixelSize)/cursorRay.HitRadius, 1));
      return selected
               ? new SelectionHit(this, HandleLocation, cursorRay.Ray.ProjectPoint(HandleLocation).Param)
               : SelectionHit.Empty;
    }

    public abstract void UpdateDragLocation(ILine cursorRay);
  }

  public class SphericalCoordinatesVector
  {
    private IFrame frame;
    private double magnitude;
    private double theta;
    private double phi;

    /// <summary>
    /// The vector in the frame's spherical coordinates: its length, its angle from the frame's Z and
    /// the angle of its XY projection from the frame's X (zero for a vector along Z).
    /// </summary>
    public SphericalCoordinatesVector(IFrame frame, Vector vector)
    {
      this.frame = frame;
      magnitude = vector.Magnitude;
      double x = Vector.Dot(vector, frame.DirX);
      double y = Vector.Dot(vector, frame.DirY);
      double z = Vector.Dot(vector, frame.DirZ);
      // Clamping keeps Acos defined when rounding pushes the ratio just past ±1; a zero vector
      // gets theta 0.
      theta = magnitude > 0 ? Math.Acos(Math.Max(-1.0, Math.Min(1.0, z/magnitude))) : 0;
      // A vector along Z, or a zero vector, has no defined azimuth, so phi is 0.
      phi = (x == 0 && y == 0) ? 0 : Math.Atan2(y, x);
    }

    public IFrame Frame
    {
      get { return frame; }
    }

    public Vector Vector
    {
      get
      {
        // Inverse of the constructor, e.g. magnitude 2, theta π/2, phi 0 gives 2·DirX.
        return magnitude*
               (Math.Sin(theta)*Math.Cos(phi)*frame.DirX + Math.Sin(theta)*Math.Sin(phi)*frame.DirY +
                Math.Cos(theta)*frame.DirZ);
      }
    }

    public Direction AzmuthalDirection
    {
      // Unit direction in the frame's XY plane at angle phi from DirX.
      get { return new Direction(Math.Cos(phi)*frame.DirX + Math.Sin(phi)*frame.DirY); }
    }

    /// <summary>
    /// The frame's XY plane, in which phi is measured.
    /// </summary>
    public IPlane PhiPlane
    {
      get { return new Plane(Frame.Origin, Frame.DirX, Frame.DirY); }
    }

    /// <summary>
    /// The plane through Z and the azimuthal direction, in which theta is measured.
    /// </summary>
    public IPlane ThetaPlane
    {
      get { return new Plane(Frame.Origin, AzmuthalDirection, Frame.DirZ); }
    }

    public double Phi
    {
      get { return phi; }
      // The angle setters store values without wrapping or clamping; Vector uses them as given.
      set { phi = value; }
    }

    public double Theta
    {
      get { return theta; }
      set { theta = value; }
    }

    public double Magnitude
    {
      get { return magnitude; }
      set { magnitude = value; }
    }
  }
}
