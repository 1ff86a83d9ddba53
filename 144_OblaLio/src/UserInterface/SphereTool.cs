/*
 * Provides a sketch tool that creates a sphere through a SphereHandler and can be used in three
 * section modes. The cursor is loaded on first use from an embedded resource and shared by every
 * instance. The hint text follows the handler's state: click the center, then the radius, with any
 * snap message added at the end.
 */
using System.Windows.Forms;
using Reflection = System.Reflection;

namespace OblaLio.UserInterface
{
    internal class SphereTool : Sketch3dGeometryTool, IMiniToolbar, IHasToolHints, ISketchToolWithHints
    {
        readonly SphereHandler sphereHandler;
        /// <summary>
        /// Static, so the resource is loaded once and then reused by every instance.
        /// </summary>
        static ColorCursor cursor;

        public SphereTool(IInteractionWindow window)
            : base(window)
        {
            SetHandler(sphereHandler = new SphereHandler(window));
        }

        public override SectionMode SupportedModes => SectionMode.ObjectPlane | SectionMode.FaceCuttingPlane | SectionMode.CurveTangentPlane;
        protected override BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
        {
            return new SphereOptionsPanel(panel, handler);
        }

        public override string OptionsPanelName
        {
            get { return Properties.Resources.SketchSphereOptionsTitle; }
        }
        public override Cursor Cursor
        {
            get
            {
                if (cursor == null)
                {
                    cursor = new ColorCursor(Reflection.Assembly.GetExecutingAssembly(), "OblaLio.Resources.SphereTool.cur");
                }
                return cursor.Cursor;
            }
        }

        string snapMessage;
        /// <summary>
        /// Replaces the stored message instead of adding to it, despite the method's name.
        /// </summary>
        public void AppendSnapMessage(string message)
        {
            snapMessage = message;
        }

        public string Hint
        {
            get
            {
                string hint = GraphicsSceneContext.StatusText.GetStatusText();
                // States 0 and 1 choose the hint; any other state keeps the status text.
                if (sphereHandler.CurrentState == 0)
                    hint = Properties.HintResources.SphereToolClickCenter;
                if (sphereHandler.CurrentState == 1)
                    hint = Properties.HintResources.SphereToolClickRadius;

                if (!string.IsNullOrEmpty(snapMessage))
                {
                    return hint + " " + snapMessage;
                }
                return hint;
            }
        }

        public override string CommandName
        {
            get { return "Sphere"; }
        }
    }

}
