using System.Collections;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	/// <summary>
	/// 	<para>
	/// ISymbolDesign objects are used to draw or create Symbols by WeldSymbol, FinishingSymbol and ContourSymbol classes. They are a form of List&lt;ITrimmedCurve&gt; objects with the additional information required for those Symbols.
	/// </para>
	/// <para>The Format of returned SymbolDesigns are set in the settings for each type of SymbolDesign. They can be fetched using <see cref="M:OblaLio.Annotations.WeldSymbol.GetSymbolDesign" />, <see cref="M:OblaLio.Annotations.FinishingSymbol.GetSymbolDesign(System.Nullable{OblaLio.Annotations.FinishingSymbol})" /> or <see cref="M:OblaLio.Annotations.ContourSymbol.GetSymbolDesign" />. 
	/// </para>
	/// 	<para>Symbol Designs should only be used to create or draw symbols.</para>
	/// </summary>
	/// <seealso cref="T:System.Collections.Generic.IList`1" />
	public interface ISymbolDesign : IList<ITrimmedCurve>, ICollection<ITrimmedCurve>, IEnumerable<ITrimmedCurve>, IEnumerable
	{
		/// <summary>
		/// Gets the weld symbol.
		/// </summary>
		/// <value>The weld symbol.</value>
		WeldSymbol WeldSymbol { get; }

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns>ISymbolDesign.</returns>
		ISymbolDesign Clone { get; }

		/// <summary>
		/// Gets the mirrored.
		/// </summary>
		/// <value>The mirrored version of this instance.</value>
		ISymbolDesign Mirror { get; }

		/// <summary>
		/// Scales the specified scale factor.
		/// </summary>
		/// <param name="scale">The scale factor</param>
		/// <returns>ISymbolDesign.</returns>
		ISymbolDesign Scale(double scale);

		/// <summary>
		/// Transforms the specified transform.
		/// </summary>
		/// <param name="transform">The transform.</param>
		/// <returns>Transformed version of this symbol design.</returns>
		/// 
		/// <remarks>Only Uniform scaling and motion are currently supported.</remarks>
		ISymbolDesign Transform(Matrix transform);

		/// <summary>
		/// Gets the bounding box.
		/// </summary>
		/// <value>The bounding box of the symbol design.</value>
		Box BoundingBox { get; }

		/// <summary>
		/// Gets the alignment point.
		/// </summary>
		/// <value>The alignment point of the symbol design.</value>
		Point3D AlignmentPoint { get; }

		/// <summary>
		/// Gets all ITrimmedCurves in this symbol design as Point3D objects.
		/// </summary>
		/// <value>The polylines that make up the symbol.</value>
		IEnumerable<Point3D[]> Polylines { get; }

		/// <summary>
		/// Gets Point3D array comprising all of the ITrimmedCurves in this symbol design.
		/// </summary>
		/// <value>The points in the polylines.</value>
		IEnumerable<Point3D> Points { get; }

		/// <summary>
		/// Gets the poly polylines.
		/// </summary>
		/// <value>The poly polylines that make up the symbol.</value>
		ICollection<ICollection<Point3D[]>> PolyPolylines { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is symmetrical. (No mirroring required)
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is symmetrical; otherwise, <c>false</c>.
		/// </value>
		bool IsSymmetrical { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is empty.
		/// </summary>
		bool IsEmpty { get; }

		/// <summary>
		/// Gets the secondary symbol.
		/// </summary>
		/// <value>The secondary symbol.</value>
		ISymbolDesign SecondarySymbol { get; }

		/// <summary>
		/// Transforms the secondary symbol.
		/// </summary>
		/// <param name="transform">The transform.</param>
		void TransformSecondarySymbol(Matrix transform);
	}
}
