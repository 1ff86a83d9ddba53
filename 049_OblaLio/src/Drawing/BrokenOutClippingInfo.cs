namespace OblaLio.Drawing
{
	using System.Collections.Generic;
	using OblaLio.Geometry;
	using OblaLio.Modeler;

	/// <summary>
	/// Represents clipping information for a "Broken out" section, used by the ClipCSGNode tree. Specifically, 
	/// it takes into account the different between non-planar and planar sections.
	/// </summary>
	public struct BrokenOutClippingInfo
	{
		/// <summary>
		/// Gets or sets which-half information which describes how the broken-out surface parameterized. For non-planar sections, the
		/// edge to cross-section data is embedded within the broken out section.
		/// </summary>
		public ICrossSectionInfo CrossSectionInfo
		{
			// For non-planar sections, the mapping from edges to the cross-section is carried in
			// this data.
			get;
			set;
		}

		/// <summary>
		/// The plane used to generate the flat surface.
		/// </summary>
		public IPlane Plane
		{
			// Describes the flat surface of a planar broken-out section.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the sheet body used to broken out a surface.
		/// </summary>
		public ISolidBody SheetBody
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the trajectory, which specifies the curve profile of a non-planar broken out section.
		/// </summary>
		public ITrimmedCurve Trajectory
		{
			// Gives the curve profile along which a non-planar broken-out surface runs.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the edge to surface mapping.
		/// </summary>
		public IDictionary<IEdge, ISurface> EdgeToSurface
		{
			// Maps each edge to the surface it belongs to. Since this is a struct, copies share
			// this dictionary by reference.
			get;
			set;
		}
	}
}
