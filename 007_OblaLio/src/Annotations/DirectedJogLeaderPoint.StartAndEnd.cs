/*
 * Defines two leader points that mark a leader's start jog and its end jog. Each is built from a
 * definition that is evaluated in the parent leader's context and then inserted into the parent's
 * point list. The two classes mirror each other. They differ only in the definition and moniker
 * types they expose and in which of the parent's terminator indexes they report as their
 * determinant index. The location-based factories insert a zero-offset point first, then try to
 * move it.
 */
namespace OblaLio.Annotations
{
  using OblaLio;
  using OblaLio.Geometry;

  public class StartDirectedJogLeaderPoint : DirectedJogLeaderPoint, OblaLio.Annotations.IStartDirectedJogLeaderPoint, IHasMoniker<IStartDirectedJogLeaderPoint>
  {
    /// <summary>
    /// Builds a definition from the parent's definition with the given offset, evaluates it in the
    /// parent's context, and inserts the result into parent.Points at index. The returned object is
    /// the same instance the parent now holds, so index must be acceptable to that list's Insert.
    /// </summary>
    public static IStartDirectedJogLeaderPoint Create(ILeader parent, int index, Direction offsetDirection, double distance)
    {
      Argument.IsNotNull("parent", parent);

      IStartDirectedJogLeaderPoint leaderPoint = new StartDirectedJogLeaderPointDef((IDefinition)parent.Definition, offsetDirection, distance).GetEvaluation(parent.Context);
      parent.Points.Insert(index, (IAnnotationLeaderPoint)leaderPoint);
      return leaderPoint;
    }

    public static IStartDirectedJogLeaderPoint Create(ILeader parent, int index, Point3D location)
    {
      Argument.IsNotNull("parent", parent);

      // A zero direction and 0.0 distance give a placeholder that already sits in the leader
      // before TrySetPoint repositions it. Whatever TrySetPoint returns, the point stays inserted
      // and is returned.
      IStartDirectedJogLeaderPoint leaderPoint = StartDirectedJogLeaderPoint.Create(parent, index, Direction.Zero, 0.0);
      ((IAbstractJogLeaderPoint)leaderPoint).TrySetPoint(location);
      return leaderPoint;
    }

    protected internal StartDirectedJogLeaderPoint(IEvalContext context, IStartDirectedJogLeaderPointDef def)
      : base(context, (IDirectedJogLeaderPointDef)def)
    {
    }

    public IMoniker<IStartDirectedJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
    {
      return this.GetMoniker<IStartDirectedJogLeaderPoint>(sourceContext);
    }

    public IMoniker<IStartDirectedJogLeaderPoint> Moniker
    {
      get
      {
        return this.GetMoniker<IStartDirectedJogLeaderPoint>(this.Context);
      }
    }

    /// <summary>
    /// The cast cannot fail for instances built here, because the constructor only accepts an
    /// IStartDirectedJogLeaderPointDef.
    /// </summary>
    public new IStartDirectedJogLeaderPointDef Definition
    {
      get
      {
        return (IStartDirectedJogLeaderPointDef)base.Definition;
      }
    }

    /// <summary>
    /// Returns -1 when there is no parent; otherwise returns the parent's start terminator index.
    /// </summary>
    public static int GetDeterminantIndex(ILeader parent)
    {
      if (parent == null)
        return -1;

      return parent.StartTerminatorIndex;
    }

    public override int DeterminantIndex
    {
      get
      {
        return StartDirectedJogLeaderPoint.GetDeterminantIndex(this.Parent);
      }
    }
  }

  public class EndDirectedJogLeaderPoint : DirectedJogLeaderPoint, IEndDirectedJogLeaderPoint, IHasMoniker<IEndDirectedJogLeaderPoint>
  {
    public static IEndDirectedJogLeaderPoint Create(ILeader parent, int index, Direction offsetDirection, double distance)
    {
      Argument.IsNotNull("parent", parent);

      IEndDirectedJogLeaderPoint leaderPoint = new EndDirectedJogLeaderPointDef((IDefinition)parent.Definition, offsetDirection, distance).GetEvaluation(parent.Context);
      parent.Points.Insert(index, (IAnnotationLeaderPoint)leaderPoint);
      return leaderPoint;
    }

    public static IEndDirectedJogLeaderPoint Create(ILeader parent, int index, Point3D location)
    {
      Argument.IsNotNull("parent", parent);

      // Same placeholder-then-move order as the start variant: the point is inserted before
      // TrySetPoint runs.
      IEndDirectedJogLeaderPoint leaderPoint = EndDirectedJogLeaderPoint.Create(parent, index, Direction.Zero, 0.0);
      ((IAbstractJogLeaderPoint)leaderPoint).TrySetPoint(location);
      return leaderPoint;
    }

    protected internal EndDirectedJogLeaderPoint(IEvalContext context, IEndDirectedJogLeaderPointDef def)
      : base(context, (IDirectedJogLeaderPointDef)def)
    {
    }

    public IMoniker<IEndDirectedJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
    {
      return this.GetMoniker<IEndDirectedJogLeaderPoint>(sourceContext);
    }

    public IMoniker<IEndDirectedJogLeaderPoint> Moniker
    {
      get
      {
        return this.GetMoniker<IEndDirectedJogLeaderPoint>(this.Context);
      }
    }

    public new IEndDirectedJogLeaderPointDef Definition
    {
      get
      {
        return (IEndDirectedJogLeaderPointDef)base.Definition;
      }
    }

    /// <summary>
    /// Returns -1 when there is no parent; otherwise returns the parent's end terminator index
    /// rather than the start one.
    /// </summary>
    public static int GetDeterminantIndex(ILeader parent)
    {
      if (parent == null)
        return -1;

      return parent.EndTerminatorIndex;
    }

    public override int DeterminantIndex
    {
      get
      {
        return EndDirectedJogLeaderPoint.GetDeterminantIndex(this.Parent);
      }
    }
  }
}
