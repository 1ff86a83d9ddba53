/*
 * A session command that shows or hides the results legend inside a committed Transaction.
 */
using ApolloAdapter;
using OblaLio.Commands;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class ShowResult : ICommand
    {
        /// <summary>
        /// Chosen at construction: true shows the legend, false hides it.
        /// </summary>
        private bool bShow;

        public ShowResult(bool show)
        {
            bShow = show;
        }

        public string Name
        {
            get
            {
                return nameof(ShowResult);
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            using (var defaultEvaluationMode = new Transaction())
            {
                ApplicationHelper.Instance.ShowSrLegend(bShow);
                // Showing also forces the color mode to Coloring, while hiding leaves the current
                // color mode untouched.
                if (bShow)
                {
                    SrResult.Instance.ColorMode = VisualizationTool.DisplayColorMode.Coloring;
                }
                defaultEvaluationMode.Commit();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get
            {
                return false;
            }
        }
    }
}
