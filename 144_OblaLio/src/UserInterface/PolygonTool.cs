using System;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Implements a tool for drawing regular polygons (the polygon handler: a centre, then a corner
    /// or edge midpoint, six sides to start with). Its options panel offers the internal radius
    /// choice ("PolygonInternalRadius": the dragged point is an edge midpoint, not a corner).
    /// </summary>
    internal class PolygonTool : SketchCurveTool
    {
        public PolygonTool(IInteractionWindow interactionWindow)
            : base(interactionWindow)
        {
            this.SetHandler(new PolygonHandler(interactionWindow));
        }

        public override string CommandName
        {
            get
            {
                return "Polygon";
            }
        }

        protected override BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
        {
            return new PolygonOptionsPanel(panel, handler);
        }

        /// <summary>
        /// The handlers find the active polygon tool through the active window, so they are
        /// registered once for every polygon tool.
        /// </summary>
        public static void InitializeUICommands()
        {
            UICommands.UICommandHelper.SetCommandHandlers("PolygonInternalRadius",
                PolygonInternalRadius_Execute, PolygonInternalRadius_Update, true);
        }

        private static void PolygonInternalRadius_Execute(object sender, UICommandEventArgs e)
        {
            if (InteractionWindow.ActiveWindow?.ActiveTool is PolygonTool tool && tool.handler is PolygonHandler polygonHandler)
                polygonHandler.UseInternalRadius = !polygonHandler.UseInternalRadius;
        }

        /// <summary>
        /// Enabled, and checked as the handler's choice, only while a polygon tool is active.
        /// </summary>
        private static void PolygonInternalRadius_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            PolygonHandler polygonHandler = (InteractionWindow.ActiveWindow?.ActiveTool as PolygonTool)?.handler as PolygonHandler;
            uiCommand.Enabled = polygonHandler != null;
            uiCommand.Checked = polygonHandler != null && polygonHandler.UseInternalRadius;
        }
    }
}
