using System.Linq.Expressions;
using OblaLio.Business.Mouse;
using OblaLio.ClientRules;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Hex;
using OblaLio.ModelTree;
using OblaLio.Modeler;
using OblaLio.DocObjectModel.Statistics;
using OblaLio.FacetedGeometry;
using OblaLio.Mesh;
using OblaLio.Drawing;
using OblaLio.DocObjectModel;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface

{
    public class SelectionToolPickboxPlugin : PickboxPlugin
    {
        public SelectionToolPickboxPlugin(SelectionTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate) : base(tool, pickBoxFilter, showDelegate, true)
        {
            this.tool = tool;
        }

        /// <summary>
        /// In component-selection mode, box picks are widened to whole components. Every other mode
        /// keeps the base behaviour.
        /// </summary>
        protected override UpselectMode NeedUpselectMode
        {
            get
            {
                if(tool.ToolMode == SelectionToolMode.SelectComponents)
                    return UpselectMode.Components;
                return base.NeedUpselectMode;
            }
        }
        private readonly SelectionTool tool;
    }
}
