/*
 * Delegates that map modeler bodies, edges and faces to ObjectId values, plus one that returns a
 * default font name.
 */
namespace OblaLio
{
	public delegate ObjectId GetBodyObjectId(Modeler.ISolidBody solidBody);

	public delegate string GetDefaultFontName();

	public delegate ObjectId GetEdgeObjectId(Modeler.IEdge modelerEdge);

	public delegate ObjectId GetFaceObjectId(Modeler.IFace modelerFace);
}
