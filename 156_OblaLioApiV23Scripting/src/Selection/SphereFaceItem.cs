/*
 * Pairs a design face with the sphere given at construction; the origin and radius are read from
 * that stored sphere, not from the face.
 */
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Selection
{
	public class SphereFaceItem : FaceItem, ISphereFaceItem
	{
		internal SphereFaceItem(IDesignFace face, Geometry.Sphere sphere)
				: base(face)
		{
			Sphere = sphere;
		}

		public OblaLio.Api.V23.Geometry.Sphere Sphere { get; }

		public Geometry.Point Origin
		{
			get { return Sphere.Frame.Origin; }
		}

		public double Radius
		{
			get { return Sphere.Radius; }
		}
	}
}
