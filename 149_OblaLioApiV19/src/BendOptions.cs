using System;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// Options returned from a <see cref="SheetMetalBendHandler"/> when a bend is created.
  /// </summary>
  public class BendOptions
  {
    /// <summary>
    /// Null for any of these values means the handler leaves that value unspecified.
    /// </summary>
    private readonly Double? radius;
    private readonly Double? angle;
    private readonly Double? veeDieWidth;
    private readonly Double? bendAllowance;
    /// <summary>
    /// Default means no direction is requested, which is different from Inside or Outside.
    /// </summary>
    private readonly BendOptions.BendDirection direction;

    /// <summary>
    /// Bend Direction.
    /// </summary>
    public enum BendDirection
    {
      /// <summary>
      /// Inside.
      /// </summary>
      Inside,
      /// <summary>
      /// Outside.
      /// </summary>
      Outside,
      /// <summary>
      /// Default.
      /// </summary>
      Default
    };

    /// <summary>
    /// Bend Radius.
    /// </summary>
    public Double? Radius
    {
      get { return this.radius; }
    }

    /// <summary>
    /// Bend Angle.
    /// </summary>
    public Double? Angle
    {
      get { return this.angle; }
    }

    /// <summary>
    /// Vee Die Width.
    /// </summary>
    public Double? VeeDieWidth
    {
      get { return this.veeDieWidth; }
    }

    /// <summary>
    /// Bend Allowance.
    /// </summary>
    public Double? BendAllowance
    {
      get { return this.bendAllowance; }
    }

    /// <summary>
    /// Bending Direction.
    /// </summary>
    public BendOptions.BendDirection Direction
    {
      get { return this.direction; }
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="radius">Bend radius to be applied for the bend</param>
    /// <param name="angle">Angle applied for the bend</param>
    /// <param name="veeDieWidth">V die width for the bend</param>
    /// <param name="bendAllowance">Bend allowance</param>
    /// <param name="direction">Bend direction</param>
    public BendOptions( Double? radius, Double? angle, Double? veeDieWidth, Double? bendAllowance, BendOptions.BendDirection direction = BendDirection.Default )
    {
      // Values are stored unchecked, so negative or zero values reach the bend command unchanged.
      this.radius = radius;
      this.angle = angle;
      this.veeDieWidth = veeDieWidth;
      this.bendAllowance = bendAllowance;
      this.direction = direction;
    }
  }
}
