/*
 * Lasso selection tool. The base class is set up for disjoint-polygon selection with inclusive
 * matching, and this type adds only its hint text and the lasso cursor.
 */
using System.Windows.Forms;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A tool that allows freehanded selection via a lasso.
    /// </summary>
    class LassoPickboxTool : BasePickboxTool, ICustomCursor
	{
		public LassoPickboxTool(IInteractionWindow window)
            : base(window, PickboxSelectionMode.DisjointPolygon, PickBox.MatchMethod.Inclusive)
		{
        }

        public override string Hint
        {
            get { return HintResources.LassoPickboxClickDrag; }
        }

        Cursor ICustomCursor.Cursor
        {
            get { return PickboxPlugin.LassoCursor; }
        }
	}
}
