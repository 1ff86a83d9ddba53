using OblaLio.SheetMetal;
using Properties = OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Assigns a ReliefType to a set of edges or corners in a sheetmetal part.
    /// </summary>
    internal class SmtCornerReliefTool : SmtBaseAssignmentTool, IHasToolHints
    {
        public SmtCornerReliefTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new SmtCornerReliefHandler(window);
        }

        #region Class Members

        string IHasToolHints.Hint
        {
            get
            {
                return Properties.HintResources.SmtApplyActiveCornerReliefType;
            }
        }

        #endregion
    }
}
