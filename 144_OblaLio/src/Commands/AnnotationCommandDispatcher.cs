using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs the annotation changes the ribbon's annotation commands ask for as one undoable command.
    /// </summary>
    public static class AnnotationCommandDispatcher
    {
        /// <summary>
        /// Gives the arrow of the preselected or selected dimension point, dimension curve, leader
        /// point or leader (in that order, as LeaderHelper reads their styles) the given style.
        /// Returns false, changing nothing, when the window's selection holds none of them.
        /// </summary>
        public static bool ExecuteTryChangeDimArrowStyle(IInteractionWindow window, PropertyPageLeaderArrowStyle style)
        {
            if (window == null)
                return false;
            IRootContext context = window.GetActiveContext<IRootContext>();
            if (context == null)
                return false;

            IExternalTerminalLeaderPoint leaderPoint;
            IDimensionLeaderPoint dimPoint;
            IDimensionCurveHandle dimCurve;
            ILeader leader;
            if (!LeaderHelper.ArrowStylesEnabled(context.Preselection, context.Selection, out leaderPoint, out dimPoint, out dimCurve, out leader))
                return false;

            LeaderTerminatorFillStyle fillStyle;
            LeaderTerminatorShape shape;
            ImportedLineStyles.GetShapeAndFillStyleFromCompositeStyle(style, out fillStyle, out shape);

            return Session.Current.ExecuteCommand("Arrow Style", () =>
            {
                if (dimPoint != null)
                {
                    IDimensionPresentation presentation = dimPoint.Parent.Parent;
                    if (dimPoint.Index == 0)
                    {
                        presentation.Arrow1FillStyle = fillStyle;
                        presentation.Arrow1Shape = shape;
                    }
                    else
                    {
                        presentation.Arrow2FillStyle = fillStyle;
                        presentation.Arrow2Shape = shape;
                    }
                }
                else if (dimCurve != null)
                {
                    IDimensionPresentation presentation = dimCurve.Parent;
                    presentation.Arrow1FillStyle = fillStyle;
                    presentation.Arrow1Shape = shape;
                    presentation.Arrow2FillStyle = fillStyle;
                    presentation.Arrow2Shape = shape;
                }
                else if (leaderPoint != null && leaderPoint.Index != 0)
                    leaderPoint.TerminatorStyle = new LeaderTerminatorStyle(shape, fillStyle);
                else if (leader != null)
                    leader.EndStyle = new LeaderTerminatorStyle(shape, fillStyle);
            });
        }
    }
}
