using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Helper class to support the LayerEditorPanel (clears the list selection on a background click)
    /// </summary>
    class LayerItemPanel : ItemPanel
    {
        /// <summary>
        /// the layer editor panel that owns this item panel
        /// </summary>
        readonly LayerEditorPanel editor;

        /// <summary>
        /// Layers itempanel that exists to wire up background clicks to the layer editor panel's ClearListSelection (unselect all)
        /// </summary>
        /// <param name="editor">layer editor panel instance</param>
        public LayerItemPanel(LayerEditorPanel editor)
        {
            // Held so that background clicks can reach the editor's ClearListSelection.
            this.editor = editor;
        }

        /// <summary>
        /// mouse down, but if not clicked on a layer, clear the selection
        /// </summary>
        /// <param name="e">mouse event args</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            //if nothing is here (no header/panel)
            if (HitTest(e.X, e.Y) == null)
            {
                // A null hit test means the click landed on empty space, so the editor's list
                // selection is cleared.
                editor.ClearListSelection();
            }


            // The base handler still runs afterwards, so normal item-click behaviour is kept when
            // an item is hit.
            base.OnMouseDown(e);
        }
    }
}
