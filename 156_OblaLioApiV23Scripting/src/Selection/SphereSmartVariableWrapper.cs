/*
 * Presents a face held in a script smart variable as a sphere face item; the sphere is read again
 * from the face's surface shape on each access and is null if that geometry is not a sphere.
 */
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Selection
{
	public class SphereSmartVariableWrapper : FaceSmartVariableWrapper, ISphereFaceItem
	{
		internal SphereSmartVariableWrapper(IScriptSmartVariable smartVariable)
			: base(smartVariable)
		{
		}

		public Geometry.Sphere Sphere
		{
			get { return (Face.Shape as Geometry.ISurfaceShape).Geometry as Geometry.Sphere; }
		}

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
