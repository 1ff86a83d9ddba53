/*
 * Provides the shared base for rectangle tools that draw either from two points or from three
 * points, with the draw mode fixed at construction. The constructor installs a RectangleHandler or
 * a ThreePtRectangleHandler to match the mode, and the private CenterRectangle and
 * CreateRectangleAsGroup properties forward to whichever of the two is present. The command
 * callbacks are static and are registered once through InitializeUICommands, so they act on the
 * active window's active tool rather than on a particular instance. That tool is cast to
 * RectangleTool or ThreePointRectangleTool, and the group option applies only to the
 * RectangleTool.
 */
using System;
using System.Collections.Generic;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class RectangleToolBase : SketchCurveTool, IMiniToolbar
    {
        /// <summary>
        /// Readonly and set only in the constructor, so CommandName and the handler type stay in
        /// step for the tool's whole lifetime.
        /// </summary>
        private readonly RectangleDrawMode drawMode;

        public override string CommandName
        {
            get
            {
                // ThreePoint maps to "ThreePointRectangle"; TwoPoint, and any other value, for
                // example one cast from an out-of-range int, map to "Rect".
                switch (drawMode)
                {
                    case RectangleDrawMode.TwoPoint:
                        return "Rect";
                    case RectangleDrawMode.ThreePoint:
                        return "ThreePointRectangle";
                    default:
                        return "Rect";
                }
            }
        }

        /// <summary>
        /// This is an iterator, so OverrideLabel runs only when enumeration begins.
        /// </summary>
        protected override IEnumerable<string> GetSpecificOptions()
        {
            OverrideLabel("CenterRectangle", Properties.Resources.DrawFromCenter);
            yield return "CenterRectangle";
        }

        /// <summary>
        /// Both commands are registered with enable true, and no call in this class passes false
        /// for them.
        /// </summary>
        public static void InitializeUICommands()
        {
            UICommands.UICommandHelper.SetCommandHandlers("CenterRectangle",
                CenterRectangle_Execute, CenterRectangle_Update, true);
            UICommands.UICommandHelper.SetCommandHandlers("CreateRectangleAsGroup",
                CreateRectangleAsGroup_Execute, CreateRectangleAsGroup_Update, true);
        }

        protected override BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
        {
            return new RectangleOptionsPanel(panel, handler);
        }


        /// <summary>
        /// When the handler is neither rectangle handler type, the getter returns false and the
        /// setter does nothing.
        /// </summary>
        private bool CenterRectangle
        {
            get
            {
                if (handler is RectangleHandler rectHandler)
                    return rectHandler.CenterRectangle;

                return handler is ThreePtRectangleHandler threePtRectHandler && threePtRectHandler.CenterRectangle;
            }

            set
            {
                if (handler is RectangleHandler rectHandler)
                {
                    rectHandler.CenterRectangle = value;
                    return;
                }

                if (handler is ThreePtRectangleHandler threePtRectHandler)
                    threePtRectHandler.CenterRectangle = value;
            }
        }

        private bool CreateRectangleAsGroup
        {
            get
            {
                if (handler is RectangleHandler rectHandler)
                    return rectHandler.CreateRectangleAsGroup;

                return handler is ThreePtRectangleHandler threePtRectHandler && threePtRectHandler.CreateRectangleAsGroup;
            }

            set
            {
                if (handler is RectangleHandler rectHandler)
                {
                    rectHandler.CreateRectangleAsGroup = value;
                    return;
                }

                if (handler is ThreePtRectangleHandler threePtRectHandler)
                    threePtRectHandler.CreateRectangleAsGroup = value;
            }
        }

        /// <summary>
        /// On disable, CenterRectangle is switched off explicitly. On enable nothing extra happens,
        /// and the Update callback decides the state.
        /// </summary>
        protected override void InitializeCommands(bool enable)
        {
            base.InitializeCommands(enable);
            if (!enable)
            {
                UICommand uiCommand = UICommands.UICommandHelper.GetValidatedUICommand("CenterRectangle");
                if (uiCommand != null)
                    uiCommand.Enabled = false;
            }
        }


        /// <summary>
        /// As a static handler it has no instance, so it looks up the active window's tool. When
        /// that tool casts to RectangleTool, that branch wins and the three-point branch is
        /// skipped.
        /// </summary>
        private static void CenterRectangle_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow is null)
                return;

            RectangleTool activeTool = activeWindow.ActiveTool as RectangleTool;
            ThreePointRectangleTool threePointRectTool = activeWindow.ActiveTool as ThreePointRectangleTool;

            if (activeTool is null && threePointRectTool is null)
                return;

            if (activeTool != null)
            {
                activeTool.CenterRectangle = !activeTool.CenterRectangle;
                return;
            }

            threePointRectTool.CenterRectangle = !threePointRectTool.CenterRectangle;
        }

        /// <summary>
        /// Disables the command when there is no active window or no matching tool. Otherwise it is
        /// enabled only for the TwoPoint and ThreePoint modes, and Checked mirrors the tool's
        /// setting.
        /// </summary>
        private static void CenterRectangle_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow is null)
            {
                uiCommand.Enabled = false;
                return;
            }

            RectangleTool activeTool = activeWindow.ActiveTool as RectangleTool;
            ThreePointRectangleTool threePointRectTool = activeWindow.ActiveTool as ThreePointRectangleTool;

            if (activeTool is null && threePointRectTool is null)
            {
                uiCommand.Enabled = false;
                return;
            }

            if (activeTool != null)
            {
                uiCommand.Enabled = activeTool.drawMode == RectangleDrawMode.TwoPoint || activeTool.drawMode == RectangleDrawMode.ThreePoint;
                uiCommand.Checked = activeTool.CenterRectangle;
                return;
            }

            uiCommand.Enabled = threePointRectTool.drawMode == RectangleDrawMode.TwoPoint || threePointRectTool.drawMode == RectangleDrawMode.ThreePoint;
            uiCommand.Checked = threePointRectTool.CenterRectangle;
        }

        /// <summary>
        /// Only a RectangleTool can toggle grouping; for any other active tool, including
        /// ThreePointRectangleTool, this returns without doing anything.
        /// </summary>
        private static void CreateRectangleAsGroup_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow is null)
                return;

            RectangleTool activeTool = activeWindow.ActiveTool as RectangleTool;
            if (activeTool is null)
                return;

            activeTool.CreateRectangleAsGroup = !activeTool.CreateRectangleAsGroup;
        }

        /// <summary>
        /// Because the lookup is only for RectangleTool, the group command stays disabled while a
        /// ThreePointRectangleTool is active.
        /// </summary>
        private static void CreateRectangleAsGroup_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow is null)
            {
                uiCommand.Enabled = false;
                return;
            }

            RectangleTool activeTool = activeWindow.ActiveTool as RectangleTool;
            if (activeTool is null)
            {
                uiCommand.Enabled = false;
                return;
            }

            uiCommand.Enabled = activeTool.drawMode == RectangleDrawMode.TwoPoint || activeTool.drawMode == RectangleDrawMode.ThreePoint;
            uiCommand.Checked = activeTool.CreateRectangleAsGroup;
        }


        /// <summary>
        /// Creates a new rectangle tool.
        /// </summary>
        /// <param name="interactionWindow">The window with which this tool is associated.</param>
        /// <param name="mode">0 for 2 point, 1 for 3 point.</param>
        public RectangleToolBase(IInteractionWindow interactionWindow, int mode)
            : this(interactionWindow, (RectangleDrawMode)mode) { }

        /// <summary>
        /// Creates a new rectangle tool.
        /// </summary>
        /// <param name="interactionWindow">The window with which this tool is associated.</param>
        /// <param name="drawMode">The draw mode for this tool.</param>
        public RectangleToolBase(IInteractionWindow interactionWindow, RectangleDrawMode drawMode) : base(interactionWindow)
        {
            this.drawMode = drawMode;
            // A mode other than TwoPoint or ThreePoint installs no handler, and then both
            // forwarding properties read false.
            switch (drawMode)
            {
                case RectangleDrawMode.TwoPoint:
                    SetHandler(new RectangleHandler(interactionWindow));

                    break;
                case RectangleDrawMode.ThreePoint:
                    SetHandler(new ThreePtRectangleHandler(interactionWindow));                   

                    break;
            }
        }

        /// <summary>
        /// Gets the draw mode for this tool.
        /// </summary>
        public RectangleDrawMode DrawMode => drawMode;

        /// <summary>
        /// The tool supplies no mini toolbar and never shows one on selection.
        /// </summary>
        public MiniToolbarBase MiniToolbarInstance => null;

        public bool DisplayedOnSelection(object selectedObject) => false;
    }
}
