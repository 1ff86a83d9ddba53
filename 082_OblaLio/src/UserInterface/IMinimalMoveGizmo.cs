using OblaLio.Geometry;
using OblaLio.UICommands;
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Current gizmo implementation only supports Interactive Move (i.e.: TranslateDynamicCommandControl)
    /// IMinimalMoveGizmo should be explicitly implemented by gizmo class for gizmos with special click behavior
    /// <see cref="TranslateGizmo.Click(ICursorRay, IGraphics)"/>
    /// </summary>
    public interface IMinimalMoveGizmo
    {
        /// <summary>
        /// Runs the gizmo's click against the scene at the cursor ray.
        /// </summary>
        void Click(ICursorRay cursorRay, IGraphics scene);
    }
}
