/*
 * Routes screen input for the curvature analysis tool: a press goes straight to the tool's Click,
 * and the per-move click override does nothing, so the tool acts once per press.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    ///     Handles the 2D screen inputs for the <see cref = "AnalysisCurvatureTool" />.
    /// </summary>

    internal class AnalysisCurvatureToolHandler : AbstractClickInteractionHandler
    {
        public AnalysisCurvatureToolHandler(IInteractionWindow interactionWindow, AnalysisCurvatureTool tool) : base(interactionWindow)
        {
            this.tool = tool;
        }

        #region Overrides

        public override void StartClick(ILine cursorRay) 
        {
            this.tool.Click();
        }

        public override void Click(ILine cursorRay) 
        { }

        public override MouseOperation MouseOperation
        {
            get
            {
                // Wherever the base class would report Draw, the framework sees Select instead;
                // every other mode passes through unchanged.
                if (base.MouseOperation == MouseOperation.Draw)
                {
                    return MouseOperation.Select;
                }

                return base.MouseOperation;
            }
        }

        #endregion

        private readonly AnalysisCurvatureTool tool;
    }
}
