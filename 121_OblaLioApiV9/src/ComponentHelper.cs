using OblaLio.Geometry;

namespace OblaLio.Api.V9
{
    internal static class ComponentHelper
    {
        /// <summary>
        /// Moves a component, given as master or occurrence, by a transformation in its own
        /// context: the change is taken to the master's context and applied after the master's
        /// placement.
        /// </summary>
        public static void Transform(OblaLio.IComponent component, Matrix trans)
        {
            Matrix toMaster = TransformOcc.GetTransformFromMaster(component);
            Matrix changeInToMaster = toMaster.Inverse * trans * toMaster;
            OblaLio.IComponent master = Occurrence.GetMaster<OblaLio.IComponent>(component);
            master.Transform = changeInToMaster * master.Transform;
        }
    }
}
