/*
 * Pick-box plugin for the share-prep tool. It passes the target of each point in the box selection
 * to the tool's OnPickBoxSelect, and ignores the original selection.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal class SharePrepPickboxPlugin : PickboxPlugin
    {
        private readonly SharePrepTool tool;

        public SharePrepPickboxPlugin(SharePrepTool tool, PickBoxFilter pickBoxFilter,
            ShowPickboxDelegate showDelegate) : base(tool, pickBoxFilter, showDelegate, true)
        {
            this.tool = tool;
        }

        protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection,
            ICollection<SelectionPoint> pickboxSelection)
        {
            tool.OnPickBoxSelect(pickboxSelection.Select(selection => selection.Target).ToList());
        }
    }
}
