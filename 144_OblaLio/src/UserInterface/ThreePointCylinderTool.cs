/*
 * Provides a sketch tool that creates a cylinder from three clicks: start, end, then radius. A
 * ThreePtCylinderHandler does the work, and its CurrentState picks the hint shown at each step.
 * The cursor is loaded on first use from an embedded resource and shared by every instance, and
 * any snap message is added after the hint.
 */
using System.Windows.Forms;
using Reflection = System.Reflection;

namespace OblaLio.UserInterface
{
    internal class ThreePointCylinderTool : Sketch3dGeometryTool, IMiniToolbar, IHasToolHints, ISketchToolWithHints
    {
        readonly ThreePtCylinderHandler cylinderHandler;
        /// <summary>
        /// Static, so the cursor resource is loaded only once for every instance.
        /// </summary>
        static ColorCursor cursor;

        public ThreePointCylinderTool(IInteractionWindow window)
            : base(window)
        {
            SetHandler(cylinderHandler = new ThreePtCylinderHandler(window));
        }
        protected override BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
        {
            return new CylinderOptionsPanel(panel, handler);
        }

        public override string OptionsPanelName
        {
            get { return Properties.Resources.SketchCylinderOptionsTitle; }
        }
        public override Cursor Cursor
        {
            get
            {
                if (cursor == null)
                {
                    cursor = new ColorCursor(Reflection.Assembly.GetExecutingAssembly(), "OblaLio.Resources.CylinderTool.cur");
                }
                return cursor.Cursor;
            }
        }

        string snapMessage;
        /// <summary>
        /// Overwrites the previous message; an empty or null value adds nothing to the hint.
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
                // States 0, 1 and 2 map to the start, end and radius hints; any other state falls
                // back to the status text.
                if (cylinderHandler.CurrentState == 0)
                    hint = Properties.HintResources.CylinderToolClickStart;
                if (cylinderHandler.CurrentState == 1)
                    hint = Properties.HintResources.CylinderToolClickEnd;
                if (cylinderHandler.CurrentState == 2)
                    hint = Properties.HintResources.CylinderToolClickRadius;

                if (!string.IsNullOrEmpty(snapMessage))
                {
                    return hint + " " + snapMessage;
                }
                return hint;
            }
        }

        public override string CommandName
        {
            get { return "ThreePointCylinder"; }
        }
    }
}
