using System;
using G = OblaLio.Geometry;

namespace OblaLio.Drawing
{
	/// <summary>
	/// The projected view that shows the bottom of its determinant view (placed below in third angle, above in first angle).
	/// </summary>
	[Serializable]
	public class Rotate270AroundXAxisRelationship : RotationalRelationship
	{
		public override G::Matrix Transformation
		{
			get { return Rotate270AroundXAxisMatrix; }
		}
	}
}
