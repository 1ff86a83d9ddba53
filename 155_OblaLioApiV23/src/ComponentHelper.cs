using OblaLio.Geometry;

namespace OblaLio.Api.V23
{
	static class ComponentHelper
	{
		/// <summary>
		/// Applies trans, given in occurrence space, to the master. The change is conjugated into
		/// master space as toMaster⁻¹·trans·toMaster and then pre-multiplied onto the master's
		/// transform; for an identity toMaster this is just trans·master.Transform.
		/// </summary>
		public static void Transform(OblaLio.IComponent component, Matrix trans)
		{
			Matrix toMaster = TransformOcc.GetTransformFromMaster(component);
			Matrix change_in_toMaster = toMaster.Inverse * trans * toMaster;
			OblaLio.IComponent master = Occurrence.GetMaster<OblaLio.IComponent>(component);
			// Order matters: pre-multiplying applies the change after the existing placement.
			master.Transform = change_in_toMaster * master.Transform;
		}
	}
}
