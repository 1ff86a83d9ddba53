/*
 * Wraps internal topology objects for the public API, with Vertex as a subtype. Unwrap holds the
 * deleted check: it returns null for a null wrapper and throws for a deleted subject, and the
 * private Subject accessors send their member reads through it. Public members read the model
 * inside RemoteObject.Result with read access on any thread. Vertex adds its position, adjacent
 * faces and edges, the owning shell, a precision clamped to zero, and bounding and spatial
 * queries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.Api.V19.Modeler
{
  public class Topology : Base
  {
    internal Topology(ITopology subject) : base(subject)
    {
    }

    internal new ITopology RawSubject
    {
      get { return (ITopology)base.RawSubject; }
    }

    /// <summary>
    /// Goes through Unwrap, so reading it for a deleted topology throws.
    /// </summary>
    ITopology Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static new Topology Wrap(ITopology subject)
    {
      // Base.CreateWrapper supplies the wrapper for the subject; the cast assumes the result is a
      // Topology.
      return (Topology)Base.CreateWrapper(subject);
    }

    internal new static ICollection<Topology> Wrap(ICollection<ITopology> subjects)
    {
      return subjects.ToArray(subject => Topology.Wrap(subject));
    }

    internal new static IList<Topology> Wrap(IList<ITopology> subjects)
    {
      return subjects.ToArray(subject => Topology.Wrap(subject));
    }

    internal static new ITopology Unwrap(string argName, Topology wrapper)
    {
      // A null wrapper is returned as null rather than throwing.
      if (wrapper == null)
        return null;
      
      ITopology subject = wrapper.RawSubject;
      // Checked on every unwrap, so a wrapper still held after its subject was deleted fails here,
      // with the given argument name.
      if (subject.IsDeleted)
        throw Argument.ObjectIsNotDeletedViolation(argName);

      return subject;
    }

    internal static new ICollection<ITopology> Unwrap(string argName, ICollection<Topology> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static new IList<ITopology> Unwrap(string argName, IList<Topology> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "reviewed comment argument is never seen")]
    public bool IsDeleted
    {
      // Reads RawSubject rather than Subject, because Subject throws for a deleted subject and
      // this property has to report that state.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => RawSubject.IsDeleted); }
    }

    public Body Body
    {
      // The body is cast to ISolidBody; a body of any other kind throws InvalidCastException.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Body.Wrap((ISolidBody)this.Subject.Body)); }
    }

    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    [Extension(typeof(ITopology))]
    internal class Creator : WrapperCreator<object, Base>
    {
      /// <summary>
      /// The Extension attribute ties this creator to ITopology; the cast throws
      /// InvalidCastException for any other subject.
      /// </summary>
      public override Base CreateWrapper(object subject)
      {
        return new Topology((ITopology)subject);
      }
    }
  }

  [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
  public class Vertex : Topology, IBounded, ISpatial
  {
    internal Vertex(IVertex subject) : base(subject)
    {
    }

    internal new IVertex RawSubject
    {
      get { return (IVertex)base.RawSubject; }
    }

    IVertex Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static new Vertex Wrap(IVertex subject)
    {
      return (Vertex)Topology.Wrap(subject);
    }

    internal new static ICollection<Vertex> Wrap(ICollection<IVertex> subjects)
    {
      return subjects.ToArray(subject => Vertex.Wrap(subject));
    }

    internal new static IList<Vertex> Wrap(IList<IVertex> subjects)
    {
      return subjects.ToArray(subject => Vertex.Wrap(subject));
    }

    internal static new IVertex Unwrap(string argName, Vertex wrapper)
    {
      // A null wrapper stays null and a deleted vertex throws, as in Topology.Unwrap; the cast
      // then narrows the result to IVertex.
      return (IVertex)Topology.Unwrap(argName, wrapper);
    }

    internal new static ICollection<IVertex> Unwrap(string argName, ICollection<Vertex> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal new static IList<IVertex> Unwrap(string argName, IList<Vertex> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    public Point Position
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Point.Wrap(Subject.Position)); }
    }

    public ICollection<Face> Faces
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Face.Wrap(Subject.Faces)); }
    }

    public ICollection<Edge> Edges
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Edge.Wrap(Subject.Edges)); }
    }

    /// <summary>
    /// Gets the shell the vertex belongs to
    /// </summary>
    public Shell Shell
    {
      get
      {
        // Takes the vertex's first face and returns the first shell of that face's body that
        // contains the face. A vertex with no faces, or a face that no shell contains, gives null.
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          ICollection<IFace> faces = Subject.Faces;
          if (faces.Count > 0)
          {
            IFace face = faces.GetFirstMember();
            // The face's body is cast to IBodyWithFacesInternal to reach its shells.
            foreach (IShell shell in ((IBodyWithFacesInternal)face.Body).Shells)
            {
              if (shell.Faces.Contains(face))
                return Shell.Wrap(shell);
            }
          }
          return null;
        });
      }
    }

    public double Precision
    {
      get
      {
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          // A tolerance below Accuracy.LinearResolution is reported as 0. For example, a tolerance
          // of half the linear resolution returns 0, while a tolerance at or above it is returned
          // unchanged.
          double tolerance = Subject.Precision;
          if (tolerance < Accuracy.LinearResolution)
            return 0;
          return tolerance;
        });
      }
    }

    /// <summary>
    /// Gets the bounding box around a point.
    /// </summary>
    /// <returns>The bounding box</returns>
    public Box GetBoundingBox(Matrix trans)
    {
      // Uses tight set to false.
      return GetBoundingBox(trans, false);
    }

    /// <summary>
    /// Gets the bounding box around a point.
    /// </summary>
    /// <param name="tight">Should the bounding box be as tight as possible (defaults to false)</param>
    /// <returns>The bounding box</returns>
    public Box GetBoundingBox(Matrix trans, bool tight)
    {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BoundedHelper.GetBoundingBox(Subject, trans, tight));
    }

    /// <summary>
    /// Calculates extreme point for 3 orthogonal directions.
    /// </summary>
    public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
    {
      // All three directions must be non-zero and pairwise perpendicular, and these checks run
      // before the model is read.
      Argument.DirectionIsNotZero("dirA", dirA);
      Argument.DirectionIsNotZero("dirB", dirB);
      Argument.DirectionIsNotZero("dirC", dirC);
      Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
      Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
      Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);

      // A vertex is a single point, so its extreme point for any directions is its own position.
      return this.Position;
    }

    Point ISpatial.ProjectPoint(Point point)
    {
      // An explicit interface member, reachable only through ISpatial; it passes the unwrapped
      // vertex to SpatialHelper.
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SpatialHelper.ProjectPoint(Subject, point));
    }

    public bool ContainsPoint(Point point)
    {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SpatialHelper.ContainsPoint(Subject, point));
    }
    
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    [Extension(typeof(IVertex))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        // The cast throws InvalidCastException for any subject that is not an IVertex.
        return new Vertex((IVertex)subject);
      }
    }
  }
}
