/*
 * A pickbox plugin for the selection tool that switches upselection from bodies to components
 * while the tool is selecting components.
 */
using System.Linq.Expressions;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Drawing;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface

{
    public class SelectionToolPickboxPlugin : PickboxPlugin
    {
        public SelectionToolPickboxPlugin(SelectionTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate) : base(tool, pickBoxFilter, showDelegate, true)
        {
            this.tool = tool;
        }

        protected override UpselectMode NeedUpselectMode
        {
            get
            {
                // In any other tool mode the base class decides the upselect mode.
                if(tool.ToolMode == SelectionToolMode.SelectComponents)
                    return UpselectMode.BodiesToComponents;
                return base.NeedUpselectMode;
            }
        }
        private readonly SelectionTool tool;
    }
}
