/*
 * A tree control for the boundary-conditions panel that limits Ctrl and Shift multi-selection to
 * compatible boundary-condition nodes and raises markup link clicks when several nodes are
 * selected. OnMouseDown lets the base class handle the click first, then checks each selected node
 * against the first one with IsAllowed and drops or replaces nodes. OnMouseUp reads the cell
 * recorded at mouse down, takes the href target from its text and raises OnMarkupLinkClick. The
 * drag overrides have empty bodies, so the base drag handling never runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.AdvTree;
using System.Windows.Forms;


namespace OblaLio
{
    /// <summary>
    /// Tree control for boundary conditions right panel
    /// </summary>
    internal class BoundaryConditionsTree : JournalAdvTree
    {
        /// <summary>
        /// Cell under the pointer at mouse down, recorded only while something is selected;
        /// OnMouseUp reads it and clears it.
        /// </summary>
        private Cell mouseDownCell;

        public BoundaryConditionsTree()
            : base()
        {
            // Passes the runtime type name, so a subclass passes its own name rather than this
            // class's.
            Initialize(this.GetType().Name);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
        }


        /// <summary>
        /// This override and the two below do not call base, which turns off the base class's
        /// drag-over, drop and drag-start handling.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {

        }


        protected override void OnDragDrop(DragEventArgs drgevent)
        {


        }


        protected override void OnNodeDragStart(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Two nodes may be selected together only when both are BoundaryConditionNodes under the
        /// same parent, both are the result (no X, Y or Z component: NotApplicable), and both share the same BcProperty.
        /// </summary>
        private bool IsAllowed(Node n, Node m)
        {
            // Each cast gives null for any node that is not a BoundaryConditionNode, and a null
            // fails the check below.
            BoundaryConditionNode bcnNode = n as BoundaryConditionNode;
            BoundaryConditionNode bcnNode1 = m as BoundaryConditionNode;
            // Any one failed condition rejects the pair: a different type, a different parent, a
            // vector component on either node, or a different BcProperty.
            if (bcnNode1 == null || bcnNode == null || bcnNode1.Parent != bcnNode.Parent || (bcnNode.BcVectorComponent != BoundaryConditionNode.BcNodeComponent.NotApplicable || bcnNode1.BcVectorComponent != BoundaryConditionNode.BcNodeComponent.NotApplicable) || bcnNode.BcProperty != bcnNode1.BcProperty)
            {
                return false;
            }
            return true;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // With nothing selected, the click keeps whatever the base class did.
            if (SelectedNodes.Count > 0)
            {
                mouseDownCell = GetCellAt(e.X, e.Y);
                Node nodeAt = this.GetNodeAt(e.X, e.Y);
                // A click on empty space under Ctrl falls back to the last selected node; under
                // Shift with at least two selected it falls back to the second one; otherwise
                // nothing more is done.
                if (nodeAt == null)
                {
                    if (OblaLio.UserInterface.ModifierKeyHelper.IsPressed(Keys.Control))
                    {
                        nodeAt = SelectedNodes[SelectedNodes.Count - 1];
                    }
                    else if (OblaLio.UserInterface.ModifierKeyHelper.IsPressed(Keys.Shift) && SelectedNodes.Count > 1)
                    {
                        nodeAt = SelectedNodes[1];
                    }
                    if(nodeAt == null)
                    {
                        return;
                    }
                }
                // The base class has already applied the Ctrl-click, so an incompatible node here
                // replaces the whole selection with that node alone. A compatible Ctrl-click keeps
                // the base result.
                if (OblaLio.UserInterface.ModifierKeyHelper.IsPressed(Keys.Control) && !IsAllowed(SelectedNodes[0], nodeAt))
                {
                    SelectedNodes.Clear();
                    SelectedNodes.Add(nodeAt);
                }
                else
                {
                    if(OblaLio.UserInterface.ModifierKeyHelper.IsPressed(Keys.Shift))
                    {
                        // The selection is copied before it is cleared, because the filter below
                        // needs the old contents.
                        var tempNodeList = new Node[SelectedNodes.Count];
                        SelectedNodes.CopyTo(tempNodeList);
                        SelectedNodes.Clear();
                        // Example: the selection is A and B (same parent and property) and C (an X
                        // component), and the user Shift-clicks D, which is compatible with A. The
                        // selection becomes A and B, and C is dropped. If the first node is not
                        // compatible with the clicked node, only the clicked node stays selected.
                        Node refNode = tempNodeList.First();
                        if (IsAllowed(refNode, nodeAt))
                        { 
                            SelectedNodes.AddRange(
                                tempNodeList.Where(n => IsAllowed(refNode, n)).ToArray());
                        }
                        else
                        {
                            SelectedNodes.Add(nodeAt);
                        }
                    }
                }
            }
        }


        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Acts only when more than one node is selected; the base mouse-up still runs
            // afterwards in every case.
            if (mouseDownCell != null && SelectedNodes.Count > 1)
            {
                // Takes the first space-separated token that starts with href=, so a path that
                // contains a space is cut at the space.
                string href = mouseDownCell.Text.Split(' ').Where(s => s.StartsWith("href=")).FirstOrDefault();
                if (!string.IsNullOrEmpty(href))
                {
                    // Strips the href= prefix, anything from the closing bracket on, and every quote,
                    // so href="a/b">text gives the path a/b.
                    string path = href.Substring(5).Split('>')[0].Replace("\"", string.Empty);
                    // The link name is passed as empty, and only the extracted path is carried.
                    OnMarkupLinkClick(
                        mouseDownCell,
                        new MarkupLinkClickEventArgs(string.Empty, path));
                }
                mouseDownCell = null;
            }

            base.OnMouseUp(e);
        }
    }
}
