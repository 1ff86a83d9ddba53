namespace OblaLio.Modeler
{
  using System.Collections.Generic;
	using OblaLio.Collections;

	/// <summary>
	/// Result of a modeler operation: success flag, messages and the topology involved.
	/// </summary>
	public interface IModelerStatus
  {
    bool IsSuccess { get; set; }

    string Message { get; set; }

    bool IsDefaultMessage { get; }

    string DebugMessage { get; set; }

    /// <summary>
    /// All faces added with AddFace methods
    /// </summary>
    ICollection<IFace> Faces { get; }

    /// <summary>
    /// All edges added with AddEdge methods
    /// </summary>
    ICollection<IEdge> Edges { get; }

    /// <summary>
    /// All vertices added with AddVertex methods
    /// </summary>
    ICollection<IVertex> Vertices { get; }

    /// <summary>
    /// Adds a face to the status
    /// </summary>
    void AddFace(IFace face);

   /// <summary>
    /// Adds an edge to the status
    /// </summary>
    void AddEdge(IEdge edge);
	/// <summary>
	/// Adds a vertex to the status
	/// </summary>
	void AddVertex(IVertex vertex);
	/// <summary>
	/// Automatically adds all faces, fins, edges and vertices from a body to the status
	/// </summary>
	void AddBody(ISolidBody body);
	/// <summary>
	/// Automatically adds all edges from a fin to the status
	/// </summary>
	void AddFin(IFin fin);
    /// <summary>
    /// Automatically adds all fins and edges from a loop to the status
    /// </summary>
    void AddLoop(ILoop loop);

    /// <summary>
    /// Add a topology item to the status automatically failing for incorrectly sided edge and vertices
    /// </summary>
    /// <param name="item"></param>
    /// <returns>true if the object is valid and was added to the status successfully</returns>
    bool AddTopology(ITopology item);

    /// <summary>
    /// Add a topology item form a particular modeler to the status automatically failing for incorrectly sided edge and vertices
    /// </summary>
    /// <returns>true if the object is valid and was added to the status successfully</returns>
    /// <remarks>Used by the interop only.</remarks>
    bool AddTopology(int key, ModelerImplementation modeler);
  }
}
