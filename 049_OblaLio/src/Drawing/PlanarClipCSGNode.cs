/*
 * Clips against the plane it was built with, building each clip body from that plane sized to the
 * given box; CanReorder lets this node change places with any other node.
 */
namespace OblaLio.Drawing
{
	using System;
	using OblaLio.Modeler;
	using OblaLio.Section;

	internal sealed class PlanarClipCSGNode : Disposable, IClipCSGNode
	{
		private readonly OblaLio.Geometry.IPlane plane;

		public PlanarClipCSGNode(OblaLio.Geometry.IPlane plane)
		{
			this.plane = plane;
		}

		public OblaLio.Modeler.ISolidBody CreateClipBody(OblaLio.Geometry.Box box)
		{
			return PlanarSection.CreateSectionClipBody(this.plane, box);
		}

		/// <summary>
		/// Ten, which is above the general node's 1.
		/// </summary>
		public int Precedence
		{
			get { return 10; }
		}

		public bool TryCombine(IClipCSGNode inner, out IClipCSGNode combined)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool CanReorder(IClipCSGNode inner)
		{
			return true;
		}

		public OblaLio.Modeler.ISolidBody CreateClipBody(OblaLio.Geometry.Box box, ISolidBody inner, bool nondestructive)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
