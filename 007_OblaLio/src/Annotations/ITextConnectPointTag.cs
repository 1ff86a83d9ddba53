using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Annotations
{
	/// <summary>
	/// 	<para>Defines a tag that connects a <see cref="T:OblaLio.IText" /> object on the stack to an external object.</para>
	/// </summary>
	[XmlFallback(typeof(StubTextConnectPointTag))]
	public interface ITextConnectPointTag : IAnnotationConnectPointTag
	{
		/// <summary>
		/// 	<para>Gets value indicating the edge to which this tag is connected.</para>
		/// </summary>
		/// <value>The edge.</value>
		TextConnectPointEdge Edge { get; }

		/// <summary>
		/// Gets the outward normal in frame.
		/// </summary>
		/// <value>The outward normal in frame.</value>
		Direction OutwardNormalInFrame { get; }

		/// <summary>
		/// 	<para>Provides a method to get the outer point, as defined by the edge to which this tag is attached, indexed by the optional range limits.</para>
		/// </summary>
		/// <param name="text">The instance of IText from which the point is derived.</param>
		/// <param name="point">The outer point of the edge.</param>
		/// <returns>
		///   <c>true</c> if the point has been defined, <c>false</c> otherwise.
		/// </returns>
		bool TryEvaluateOuterPoint(IText text, out Point3D point);

		/// <summary>
		/// 	<para>Provides a method to get the inner point, as defined by the edge to which this tag is attached, indexed by the optional range limits.</para>
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="point">The inner point of the edge.</param>
		/// <returns>
		///   <c>true</c> if the point has been retreived, <c>false</c> otherwise.
		/// </returns>
		bool TryEvaluateInnerPoint(IText text, out Point3D point);
		
	}
}
