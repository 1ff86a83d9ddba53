using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.ContextMenu
{
    [Extension(typeof(ITable))]
    internal class TableContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            var table = e.Target as ITable; // the target can be the whole table (if use selects the table), or just one table cell
            while (table != null)
            {
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                {
                    return;
                }
                
                // Implicitly, we are on this table in the sense that we have selected a table cell or the table itself.  This
                // could be two different tables (in the case where one table.Parent==the other table) so we need to make sure
                // this table is the object we want to go to the UI, and this table will be the closest one to selection.
                int count = ListHelper.Filter<IEvaluation, ITable>(window.RootContext.Selection).Count;
                if (count != 1) // multiple tables are selected
                {
                    IList<IAnnotationSelectionHandle> handles = ListHelper.Filter<IEvaluation, IAnnotationSelectionHandle>(window.RootContext.Selection);
                    if (handles.Count != 1) // the table being displayed is not part of the selection
                        return;
                    if (handles[0].Parent != table) // the table being displayed is not part of the selection
                        return;
                }
                int i = 0; // the insertion point for specific table menu commands
                if (!table.IsImplicit)
                {
                    if ((table.DataSource != null) && (table.DataSource is IHoleTable))
                    {
                        e.InsertMenuItem(i++, "ShowHoleChart");
                        e.InsertMenuItem(i++, "ShowHoleTable");
                        e.InsertMenuSeparator(i++);
                    }
                    e.InsertSubMenu(i++, UICommandHelper.MakeSubMenu("InsertSubmenu", new[] { "InsertColumnsToLeft", "InsertColumnsToRight", "InsertRowsAbove", "InsertRowsBelow" }));
                    e.InsertMenuItem(i++, "DeleteColumns");
                    e.InsertMenuItem(i++, "DeleteRows");
                    e.InsertMenuSeparator(i++);
                    if (table.DataSource == null)
                    {
                        e.InsertMenuItem(i++, "MergeCells");
                        e.InsertMenuItem(i++, "UnmergeCells");
                    }
                    if (table.DataSource != null)
                    {
                        if (table.DataSource is IBillOfMaterials)
                        {
                            e.InsertMenuItem(i++, "SortBillOfMaterialsByColumn");
                        }
                        if (table.DataSource is IBillOfMaterials || table.DataSource is IHoleTable)
                        {
                            e.InsertMenuItem(i++, "SplitTable");
                        }
                    }
                }
                e.InsertMenuItem(i++, "TableSaveAs");
                e.InsertMenuSeparator(i++);
                return;
            }
        }
    }
}
