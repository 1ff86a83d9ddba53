using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// A relationship that holds a group of faces or edges of a body together (composite face or
	/// edge relationship); it follows the body when the body is transformed.
	/// </summary>
	public interface ICompositeRelationship : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasAxis, IHasOrigin, IHasDirection
	{
		new void Update();

		void Transform(Matrix trans);
	}
}
