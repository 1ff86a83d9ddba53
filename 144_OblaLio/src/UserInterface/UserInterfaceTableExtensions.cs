/*
 * Two extension helpers for tables in an interaction window: one finds the cell under the mouse
 * cursor, the other fills a translucent rectangle over each selected cell. Hit testing intersects
 * the cursor ray with the table's plane in model space. It then maps the point into table
 * coordinates with TransformFromModel and asks the grid for the column, row and cell. Drawing goes
 * the other way: it builds each cell outline in table coordinates and maps it to the model with
 * TransformToModel.
 */
using OblaLio.Geometry;
using OblaLio.Annotations;
using System.Drawing;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public static class UserInterfaceTableExtensions
    {
        public static bool TryGetTableCellUnderCursor(this ITable table, IInteractionWindow window, out TableCell cell)
        {
            ILine cursorLine = window.SelectedView.CursorRay.Ray;
            // The plane passes through the frame origin and is spanned by the model transform's X
            // and Y axes, so it lies in the table face in model coordinates.
            var modelTablePlane = new Plane(table.Frame.Origin, table.TransformToModel.DirX, table.TransformToModel.DirY);
            if (modelTablePlane.TryGetPointInPlane(cursorLine, out Point3D pointOnTable))
            {
                var p = table.TransformFromModel * pointOnTable; //convert to table coordinates
                var grid = table.Grid;
                int columnNumber, rowNumber;
                if (grid.TryGetTableCellByPoint(p, out columnNumber, out rowNumber))
                {
                    if (grid.TryGetTableCell(columnNumber, rowNumber, out cell))
                    {
                        return true;
                    }
                }
            }
            // Reached when the ray gives no point in the plane, the point falls in no cell, or the
            // grid cannot return the cell; cell is always null on a false result.
            cell = null;
            return false;
        }

        // Draw the selected cells of the table
        public static void DrawTableSelection(this SelectionInTable selectionInTable, IGraphics render)
        {
            // Check the selection is valid before we attempt selection color, nothing to draw
            if (!selectionInTable.IsValid)
            {
                // IsValid is checked first, so Table and Grid are only read for a valid selection.
                return;
            }

            ITable table = selectionInTable.Table;
            ITableGrid grid = table.Grid;

            List<TableCell> cells = selectionInTable.SelectedCells;
            if (cells.Count == 0)
            {
                return;
            }

            // Draw the matching cells 
            foreach (TableCell cell in cells)
            {
                // Five points are used, because the last one returns to the origin and closes the
                // outline.
                Point3D[] selectionBoundary = new Point3D[5];

                grid.TryGetColumnAndRowByCell(cell, out int columnNumber, out int rowNumber);

                Point3D origin = grid.CellOrigin(columnNumber, rowNumber);
                double width = grid.CellWidth(columnNumber, rowNumber);
                double height = grid.CellHeight(columnNumber, rowNumber);

                // Corners are built in table coordinates: start at the cell origin, go up by the
                // height, across by the width, then down, and back to the origin.
                selectionBoundary[0] = origin;
                selectionBoundary[1] = selectionBoundary[0];
                selectionBoundary[1].Y += height;
                selectionBoundary[2] = selectionBoundary[1];
                selectionBoundary[2].X += width;
                selectionBoundary[3] = selectionBoundary[0];
                selectionBoundary[3].X += width;
                selectionBoundary[4] = selectionBoundary[0];

                // The offsets are applied before the model transform, so on a rotated table the
                // rectangle still follows the cell's own axes.
                selectionBoundary[0] = table.TransformToModel * selectionBoundary[0];
                selectionBoundary[1] = table.TransformToModel * selectionBoundary[1];
                selectionBoundary[2] = table.TransformToModel * selectionBoundary[2];
                selectionBoundary[3] = table.TransformToModel * selectionBoundary[3];
                selectionBoundary[4] = table.TransformToModel * selectionBoundary[4];

                // Blue close to Sketch
                render.FillRectangle(selectionBoundary, Color.FromArgb(80, 167, 176, 201), true, false);
            }
        }
    }
}
