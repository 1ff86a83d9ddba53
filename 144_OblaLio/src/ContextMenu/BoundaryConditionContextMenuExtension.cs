/*
 * A base class for object context menus, plus the boundary condition menu built on it. Subclasses
 * implement MenuOpening and may call PopulateSelectionSubmenu and PopulateMenuFooter. They pass
 * one index by ref, so each item lands after the previous one. The footer adds a separator and
 * Delete only when CanDelete is true, which the base never is. The boundary condition extension,
 * registered through the attribute for INominalBoundaryCondition, turns CanDelete on.
 */
using System.Windows.Forms;
using OblaLio.Drawing;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.ContextMenu
{
    internal abstract class BaseContextMenuExtension : IObjectContextMenu
    {
        public abstract void MenuOpening(MenuEventArgs e);

        /// <summary>
        /// Call into this in the implementation of MenuOpening for anything that wants to have the standard
        ///  select sub menu populated
        /// </summary>
        public virtual void PopulateSelectionSubmenu(
          IEvaluation eval,
          ToolStripMenuItem selectSubmenuItem,
          ref int index)
        {
            // The default selection submenu leaves out SelectBody.
            AddUpselectItems(eval, selectSubmenuItem, ref index, false);
        }

        public virtual void PopulateMenuFooter(IEvaluation eval, ContextMenuStrip menu, ref int index)
        {
            if (CanDelete)
            {
                UICommandHelper.AddMenuSeparator(menu, index++);
                UICommandHelper.AddMenuItem(menu, index++, "Delete");
            }
        }

        protected virtual bool CanDelete
        {
            get { return false;
            }
        }

        /// <summary>
        /// Items go in this order: SelectComponent, then SelectBody if requested, block volume
        /// items when the meshing flag is on, then midsurface source and view items.
        /// InverseSelection and a separator come last, and index ends one past the separator.
        /// </summary>
        protected void AddUpselectItems(
          IEvaluation eval,
          ToolStripMenuItem selectSubmenuItem,
          ref int index,
          bool addBodyItem)
        {
            UICommandHelper.AddMenuItem(selectSubmenuItem, index++, "SelectComponent");
            if (addBodyItem)
                UICommandHelper.AddMenuItem(selectSubmenuItem, index++, "SelectBody");
            if (IncubatorOptions.MelmedexMeshingIntegration)
                ContextMenuHelper.TryAddSelectBlockVolume(eval, selectSubmenuItem, ref index);
            ContextMenuHelper.TryAddSelectMidsurfaceSource(eval, selectSubmenuItem, ref index);
            ContextMenuHelper.TryAddSelectViewItem(eval, selectSubmenuItem, ref index);
            UICommandHelper.AddMenuItem(selectSubmenuItem, index++, "InverseSelection");
            UICommandHelper.AddMenuSeparator(selectSubmenuItem, index++);
        }
    }

    [Extension(typeof(INominalBoundaryCondition))]
    internal class BoundaryConditionContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (e.Target is INominalBoundaryCondition)
                return;
        }

        protected override bool CanDelete
        {
            get { return true; }
        }
    }
}
