namespace OblaLio.Api.V9.Display
{
  using System.Collections.Generic;
  using System.Linq;
  using OblaLio.Api.V9.Geometry;
  using OblaLio.Api.V9.Modeler;
  using OblaLio.Collections;

  /// <summary>
  /// Represents a collection of triangles by their vertices.
  /// </summary>
  public class MeshPrimitive : Primitive
  {
    /// <summary>
    /// Registers this creator for the host mesh type, so wrapping returns a MeshPrimitive.
    /// </summary>
    [Extension(typeof(OblaLio.Display.MeshPrimitive))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new OblaLio.Api.V9.Display.MeshPrimitive((OblaLio.Display.MeshPrimitive)subject);
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MeshPrimitive"/> class. 
    /// Creates the mesh from a list of points describing the vertices and a list of Facets describing triangles.
    /// </summary>
    /// <param name="vertices">List of rendered vertices.</param>
    /// <param name="normal">Normal direction for the triangles.</param>
    /// <param name="facets">List of of not rendered vertices and triangle indexes into the vertices list that define the faces of the mesh.</param>
    /// <returns>The newly-created mesh primitive.</returns>
    /// <remarks>To create mesh with different normal directions and colors for each vertex, see <see cref="MeshPrimitive.Create(IList{FacetVertex}, ICollection{Facet})"/></remarks>
    public static MeshPrimitive Create(IList<Point> vertices, Direction normal, ICollection<Facet> facets)
    {
      // The single normal and point list are passed as they are to the remote static, which builds
      // the host mesh.
      return Static.CreateMeshPrimitive(vertices, normal, facets);
    }

    /// <summary>
    /// Creates a new mesh using data contained in FacetVertices.
    /// </summary>
    /// <param name="vertices">The FacetVertices.</param>
    /// <param name="facets">The collection of facets.</param>
    /// <returns>The newly-created mesh.</returns>
    public static MeshPrimitive Create(IList<FacetVertex> vertices, ICollection<Facet> facets)
    {
      // This overload takes each vertex's own data from its FacetVertex rather than one shared
      // normal.
      return Static.CreateMeshPrimitive(vertices, facets);
    }

    /// <summary>
    /// Only reached through the creator or the remote static; the subject must be a host mesh
    /// primitive.
    /// </summary>
    internal MeshPrimitive(OblaLio.Display.MeshPrimitive subject) : base(subject) { }

    internal new OblaLio.Display.MeshPrimitive RawSubject { get { return (OblaLio.Display.MeshPrimitive)base.RawSubject; } }

    /// <summary>
    /// Resolves to the raw host mesh; it is null only when the wrapper itself is null.
    /// </summary>
    private OblaLio.Display.MeshPrimitive Subject { get { return Unwrap("this", this); } }

    internal new static MeshPrimitive Wrap(OblaLio.Display.MeshPrimitive subject) { return (MeshPrimitive)Primitive.Wrap(subject); }

    /// <summary>
    /// Builds a new array of wrappers, so the result is a snapshot of the source collection.
    /// </summary>
    internal new static ICollection<MeshPrimitive> Wrap(ICollection<OblaLio.Display.MeshPrimitive> subjects) { return subjects.ToArray(delegate (OblaLio.Display.MeshPrimitive subject) { return Wrap(subject); }); }

    internal new static IList<MeshPrimitive> Wrap(IList<OblaLio.Display.MeshPrimitive> subjects) { return subjects.ToArray(delegate (OblaLio.Display.MeshPrimitive subject) { return Wrap(subject); }); }

    /// <summary>
    /// Casts the host primitive returned by Primitive.Unwrap; null passes through unchanged.
    /// </summary>
    internal new static OblaLio.Display.MeshPrimitive Unwrap(string argName, MeshPrimitive wrapper) { return (OblaLio.Display.MeshPrimitive)Primitive.Unwrap(argName, wrapper); }

    internal new static ICollection<OblaLio.Display.MeshPrimitive> Unwrap(string argName, ICollection<MeshPrimitive> wrappers) { return wrappers.ToArray(delegate (MeshPrimitive wrapper) { return Unwrap(argName, wrapper); }); }

    internal new static IList<OblaLio.Display.MeshPrimitive> Unwrap(string argName, IList<MeshPrimitive> wrappers) { return wrappers.ToArray(delegate (MeshPrimitive wrapper) { return Unwrap(argName, wrapper); }); }
  }
}
