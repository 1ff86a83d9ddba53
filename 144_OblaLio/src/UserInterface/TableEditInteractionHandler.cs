/*
 * Drives interactive editing of annotation tables in a view: creating a table by click-and-drag
 * sizing, creating one bound to a data source, moving, rotating and re-anchoring selected tables,
 * and, in cell-edit mode, resizing columns, rows or the whole table, selecting cell ranges,
 * reordering columns and rows, and editing cell text properties and clipboard content. On each
 * pointer event GetMousePosition hit-tests the selected tables into mousePositionInfo; OnMouseDown
 * turns that result into a pending action, resize flags or a dragger, and MouseMoved, EndDrag and
 * OnMouseUp apply or commit it. Render draws frames and rubber-band feedback from the same shared
 * fields, so the resize flags, selectionInTable and the dragger must be reset once a gesture ends.
 * The selection lives in the tables list; deleted tables are parked in deletedTables and return
 * once undeleted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;

using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Keeps per-tool state across pointer and keyboard events: the current gesture (action), the
    /// edit mode, the selected tables, the in-table cell selection and any pending create command.
    /// It also exposes the font, paragraph, clipboard and merge queries the owning tool reads.
    /// </summary>
    internal class TableEditInteractionHandler : AnnotationsEditInteractionHandler, IKeyboardHandler
    {
        /// <summary>
        /// Set to true by a tool to auto-create a table.
        /// </summary>
        bool createNewTable;
        /// <summary>
        /// Set only by CreateDataSourceTable once a bound table exists. From then on a left press
        /// aborts the tool, which completes the command and keeps the table; EndDrag does not
        /// commit the move; and OnMouseMove keeps feeding the cursor to the dragger so the table
        /// follows it without a button held.
        /// </summary>
        bool createNewTableWithDataSource;
        /// <summary>
        /// When non-null, OnMouseMove builds the bound table, but only inside its createNewTable
        /// branch, with no create command pending and once a framed annotation parent is found
        /// under the cursor.
        /// </summary>
        IEvaluation dataSource = null;
        /// <summary>
        /// Copied into the new table's Definition.DataSourceType in CreateDataSourceTable; stays
        /// null when the template constructor gets a data source that is neither a hole table nor a
        /// manufacturing curve table.
        /// </summary>
        string dataSourceType = null;
        /// <summary>
        /// Used only when the data source is an IBillOfMaterials; its AnchorPosition overrides the
        /// command's only when it differs from the enum's default value.
        /// </summary>
        BOMTableTemplate bomTableTemplate = null;

        /// <summary>
        /// Holds the active move, rotate or create dragger in its Dragger property. IsSet is
        /// checked before each Drag call, and setting Dragger to null ends the gesture after
        /// CompleteCommand has committed it.
        /// </summary>
        readonly AnnotationsDragger dragger;

        public TableEditInteractionHandler(IInteractionWindow window, bool createNewTable)
            : base(window)
        {
            // The dragger applies its moves through the window's session.
            dragger = new AnnotationsDragger(window);
            // When true, a click on empty space (OnMouseDown) calls CreateNewTable, and the next
            // mouse up applies and completes the sized table's command, then clears this flag.
            this.createNewTable = createNewTable;
        }

        /// <summary>
        /// The table shown for the data source is built on the first click; hole tables and
        /// manufacturing curve tables mark it with their chart type, a bill of materials leaves
        /// the type unset.
        /// </summary>
        public TableEditInteractionHandler(IInteractionWindow window, IEvaluation dataSource, BOMTableTemplate bomTableTemplate)
            : base(window)
        {
            dragger = new AnnotationsDragger(window);
            this.dataSource = dataSource;
            this.bomTableTemplate = bomTableTemplate;
            // IHoleTable is tested first, so a source that implements both interfaces is marked as
            // a hole chart.
            if (dataSource is IHoleTable)
                this.dataSourceType = HoleTable.HoleChartDataSourceType;
            else if (dataSource is IMfgCurveTable)
                this.dataSourceType = MfgCurveTable.MfgCurveTableChartDataSourceType;
        }

        /// <summary>
        /// As the data source form without a template, the table marked with the given data source type.
        /// </summary>
        public TableEditInteractionHandler(IInteractionWindow window, IEvaluation dataSource, string dataSourceType)
            : this(window, dataSource, (BOMTableTemplate)null)
        {
            // Runs after the chained constructor, so it replaces whatever type that constructor
            // derived from the source's interface, even with null.
            this.dataSourceType = dataSourceType;
        }

        /// <summary>
        /// MouseMoved and Update pass the vector EndPoint - StartPoint to the dragger as a total
        /// offset, not a step. For arrow-key nudges both start at the origin and only EndPoint is
        /// stepped; for SetAnchor, EndPoint is the drop point that GetNearestAnchor compares with
        /// the handle points.
        /// </summary>
        Point3D StartPoint;
        Point3D EndPoint;
        #region Class to manage selected tables and mouse ppsitiont info

        /// <summary>
        /// A List subclass whose own Add silently skips tables already deleted; calls made through
        /// the tables field, typed as this class, use it. Clear and RemoveAt only forward to the
        /// base list.
        /// </summary>
        class SelectedTablesList : List<SelectedTable>
        {
            public void Add(SelectedTable item)
            {
                if (item.Table.IsDeleted)
                    return;
                base.Add(item);
            }

            public new void Clear()
            {
                base.Clear();
            }

            public new void RemoveAt(int index)
            {
                base.RemoveAt(index);
            }
        }

        /// <summary>
        /// Wraps one selected table with its selection geometry: handle points, frame box, rotation
        /// line and anchor point. These depend on the view's pixel size, so they are computed
        /// lazily and recomputed on the first read after NeedsUpdate is set true; the handler sets
        /// it before rendering and on pointer events so zoom changes are picked up.
        /// </summary>
        public class SelectedTable
        {
            ITable table;
            Point3D[] handlePoints;
            Point3D[] frameBox;
            Point3D[] rotationLine;
            Point3D anchorPoint;

            public ITableGrid GetGrid { get { return table.Grid; } }

            public Point3D TableOrigin { get { return GetGrid.Origin; } }

            /// <summary>
            /// Grid origin is in table-local coordinates; multiplying by TransformToModel gives the
            /// same point in model space.
            /// </summary>
            public Point3D TableWorldOrigin { get { return table.TransformToModel * TableOrigin; } }
            bool needsUpdate = true;
            TableEditInteractionHandler tableEditInteractionHandler;

            public SelectedTable(ITable table, TableEditInteractionHandler tableEditInteractionHandler)
            {
                this.table = table;
                this.tableEditInteractionHandler = tableEditInteractionHandler;
            }

            /// <summary>
            /// Computes all four cached values in one pass and clears the flag, so repeated
            /// property reads within one event cost nothing. It needs the owning handler's Window
            /// and ActiveView to be available.
            /// </summary>
            public void UpdateSelectedTableInfo()
            {
                if (needsUpdate)
                {
                    OblaLio.Annotations.AnnotationHelper.GetSelectionHandlePoints(table, tableEditInteractionHandler.Window.ActiveView.PixelSize, out handlePoints, out frameBox, out rotationLine);
                    // The anchor point is derived from the handle points just computed, so this
                    // must follow the handle computation.
                    anchorPoint = OblaLio.Annotations.AnnotationHelper.GetAnchorPoint3D(table, handlePoints);
                    needsUpdate = false;
                }
            }

            public ITable Table
            {
                get
                {
                    return table;
                }
            }

            /// <summary>
            /// Indexed by (int)TextControlHandle: GetMousePosition tests indices from 0 up to, but
            /// not including, Body, and MouseDown reads the Rotate index as the rotation pivot.
            /// </summary>
            public Point3D[] HandlePoints
            {
                get
                {
                    UpdateSelectedTableInfo();
                    return handlePoints;
                }
            }

            public Point3D[] FrameBox
            {
                get
                {
                    UpdateSelectedTableInfo();
                    return frameBox;
                }
            }

            public Point3D[] RotationLine
            {
                get
                {
                    UpdateSelectedTableInfo();
                    return rotationLine;
                }
            }

            public Point3D AnchorPoint
            {
                get
                {
                    UpdateSelectedTableInfo();
                    return anchorPoint;
                }
            }

            /// <summary>
            /// Write-only; setting it true does not recompute anything until the next geometry
            /// property is read.
            /// </summary>
            public bool NeedsUpdate
            {
                set
                {
                    needsUpdate = value;
                }
            }
        }

        /// <summary>
        /// The tables currently under edit. Reads go through Tables or ITablesArray, which prune
        /// deleted entries first and move them into deletedTables.
        /// </summary>
        SelectedTablesList tables = new SelectedTablesList();

        /// <summary>
        /// Tables pruned because they became deleted; RemoveDeletedTablesFromSelected moves them
        /// back into the selection once IsDeleted turns false.
        /// </summary>
        List<SelectedTable> deletedTables = new List<SelectedTable>();

        /// <summary>
        /// Cursor point on the plane of the first non-deleted selected table (or TablePlane when
        /// none), refreshed at the start of most pointer handlers; GetMousePosition, the resize
        /// commits and the resize feedback all read it. mousePosInActivePlane is the same ray on
        /// TablePlane and is the origin given to new table frames.
        /// </summary>
        Point3D mousePos;
        Point3D mousePosInActivePlane;
        /// <summary>
        /// Int32.MinValue marks that no screen position has been recorded yet. OnMouseMove stores a
        /// new position only after the cursor moves more than 2 pixels on either axis, which
        /// throttles rubber-band cell selection.
        /// </summary>
        Point cursorPoint = new Point(Int32.MinValue, Int32.MinValue);
        /// <summary>
        /// Compared with the release position in OnMouseUp: under 3 pixels on both axes counts as a
        /// click, not a drag.
        /// </summary>
        Point lastMouseDownPoint = new Point(Int32.MinValue, Int32.MinValue);
        /// <summary>
        /// Exposed through Cursor; each update compares before assigning so the same cursor object
        /// is not reassigned on every move.
        /// </summary>
        Cursor currentCursor = Cursors.Default;

        /// <summary>
        /// The result of one hit test. Each successful GetMousePosition branch sets exactly one
        /// category (anchor, column, row, cell edge, height, width, left edge, interior edit, a
        /// handle, or move) together with the table and any column or row index, then returns.
        /// </summary>
        class MousePositionInfo
        {
            SelectedTable table;
            TextControlHandle handle;
            bool move;
            bool edit;
            bool row;
            bool column;
            bool cell;
            bool height;
            bool width;
            bool leftColumnWidth;
            bool anchor;
            int nColumn;
            int nRow;

            public MousePositionInfo()
            {
                ClearAll();
            }

            public SelectedTable Table
            {
                get
                {
                    return table;
                }

                set
                {
                    table = value;
                }
            }

            public TextControlHandle Handle
            {
                get
                {
                    return handle;
                }

                set
                {
                    handle = value;
                }
            }

            public bool Move
            {
                get
                {
                    return move;
                }

                set
                {
                    move = value;
                }
            }

            public bool Edit
            {
                get
                {
                    return edit;
                }

                set
                {
                    edit = value;
                }
            }

            public bool Row
            {
                get
                {
                    return row;
                }

                set
                {
                    row = value;
                }
            }

            public bool Column
            {
                get
                {
                    return column;
                }

                set
                {
                    column = value;
                }
            }

            public bool Cell
            {
                get
                {
                    return cell;
                }

                set
                {
                    cell = value;
                }
            }
            public bool Height
            {
                get
                {
                    return height;
                }

                set
                {
                    height = value;
                }
            }

            public bool Width
            {
                get
                {
                    return width;
                }

                set
                {
                    width = value;
                }
            }

            public bool LeftColumnWidth
            {
                get
                {
                    return leftColumnWidth;
                }

                set
                {
                    leftColumnWidth = value;
                }
            }


            public bool Anchor
            {
                get
                {
                    return anchor;
                }

                set
                {
                    anchor = value;
                }
            }

            public int ColumnNumber
            {
                get
                {
                    return nColumn;
                }

                set
                {
                    nColumn = value;
                }
            }

            public int RowNumber
            {
                get
                {
                    return nRow;
                }

                set
                {
                    nRow = value;
                }
            }

            /// <summary>
            /// Body serves as "no handle": MouseDown and OnMouseDown treat any other Handle value
            /// as a handle hit. Indices of -1 mean no column or row was resolved.
            /// </summary>
            public void ClearAll()
            {
                table = null;
                handle = TextControlHandle.Body;
                move = false;
                edit = false;
                row = column = cell = height = width = leftColumnWidth = false;
                nColumn = nRow = -1;
                anchor = false;
            }
        }

        /// <summary>
        /// Shared between the hover pass in OnMouseMove and the press and release handlers.
        /// MouseDown(ILine) does not hit-test again; it acts on whatever the last GetMousePosition
        /// call stored here.
        /// </summary>
        MousePositionInfo mousePositionInfo = new MousePositionInfo();
        /// <summary>
        /// Set when a press starts dragging a preselected table that is not in the selection.
        /// MouseMoved then takes points on that table's plane, and EndDrag or OnMouseUp clears it.
        /// </summary>
        ITable preselectedTable;
        /// <summary>
        /// Accepted by SetPreselectedCurvePoint only for a single selected table whose plane
        /// contains the point. The next left press moves that table's frame origin onto it as one
        /// completed command.
        /// </summary>
        ICurvePoint preselectedCurvePoint;
        /// <summary>
        /// Set when a press was consumed by view manipulation or by the curve-point move, so the
        /// matching OnMouseUp returns early once and does not treat the release as a click.
        /// </summary>
        bool skipNextMouseUp;
        #endregion

        #region Class for IFeedbackRenderer used to draw the table outlines when creating a preview table
        /// <summary>
        /// Draws the interior grid lines of the table being sized by click-and-drag. Each segment
        /// is built in table-local coordinates and mapped to model space with the new table's
        /// TransformToModel before drawing.
        /// </summary>
        class TablePreview
        {
            int nColumns;
            int nRows;
            Point3D[] hLine = new Point3D[2];
            Point3D[] vLine = new Point3D[2];
            Point3D[] line = new Point3D[2];

            /// <summary>
            /// A 1x1 table has no interior lines, so nothing is drawn unless at least one count
            /// reaches 2. Each anchor corner mirrors the others: the first two horizontal and first
            /// two vertical lines start one cell in from the corner, and the loops then add the
            /// remaining full-length lines. Worked example, TopRight with origin (0,0), 3 columns
            /// of width w, 2 rows of height h: horizontals run from (w,h) to (3w,h), from (w,0) to
            /// (3w,0), then from (0,-h) to (3w,-h).
            /// </summary>
            public void DrawTablePreview(IGraphics render, CreateTableCommand createTableCommand, float width, Color color)
            {
                if (createTableCommand.Columns < 2 && createTableCommand.Rows < 2)
                    return;

                nColumns = createTableCommand.Columns;
                nRows = createTableCommand.Rows;
                ITable drawnTable = createTableCommand.NewTable;
                Point3D tableOrigin = drawnTable.Grid.Origin;

                // The lines lie in the table's local XY plane, so Z stays 0 before the transform
                // lifts them into model space.
                hLine[0].Z = vLine[0].Z = vLine[1].Z = hLine[1].Z = 0;

                // Table grows right and downward from the frame origin: X offsets add ColumnsWidth
                // and Y offsets subtract RowsHeight.
                if (createTableCommand.AnchorPos == CreateTableCommand.CreateTableCommandAnchorPosition.TopRight)
                {
                    hLine[0].X = tableOrigin.X + createTableCommand.ColumnsWidth;
                    hLine[1].X = tableOrigin.X + (nColumns * createTableCommand.ColumnsWidth);
                    hLine[0].Y = hLine[1].Y = tableOrigin.Y + createTableCommand.RowsHeight;

                    vLine[0] = vLine[1] = tableOrigin;
                    vLine[1].Y = vLine[1].Y - ((nRows - 1) * createTableCommand.RowsHeight);

                    if (nColumns > 1)
                    {
                        line[0] = drawnTable.TransformToModel * hLine[0];
                        line[1] = drawnTable.TransformToModel * hLine[1];

                        render.DrawLine(line, width, color);
                    }

                    hLine[0].Y = hLine[0].Y - createTableCommand.RowsHeight;
                    hLine[1].Y = hLine[1].Y - createTableCommand.RowsHeight;
                    if (nColumns > 1)
                    {
                        line[0] = drawnTable.TransformToModel * hLine[0];
                        line[1] = drawnTable.TransformToModel * hLine[1];

                        render.DrawLine(line, width, color);
                    }
                    hLine[0].X = hLine[0].X - createTableCommand.ColumnsWidth;
                    // Runs nRows - 1 times, so together with the two lines above the preview shows
                    // one horizontal line per row boundary down to the bottom edge.
                    for (int i = 1; i < nRows; i++)
                    {
                        hLine[0].Y -= createTableCommand.RowsHeight;
                        hLine[1].Y -= createTableCommand.RowsHeight;
                        line[0] = drawnTable.TransformToModel * hLine[0];
                        line[1] = drawnTable.TransformToModel * hLine[1];

                        render.DrawLine(line, width, color);
                    }

                    if (nRows > 1)
                    {
                        line[0] = drawnTable.TransformToModel * vLine[0];
                        line[1] = drawnTable.TransformToModel * vLine[1];

                        render.DrawLine(line, width, color);
                    }
                    vLine[0].X = vLine[0].X + createTableCommand.ColumnsWidth;
                    vLine[1].X = vLine[1].X + createTableCommand.ColumnsWidth;
                    if (nRows > 1)
                    {
                        line[0] = drawnTable.TransformToModel * vLine[0];
                        line[1] = drawnTable.TransformToModel * vLine[1];

                        render.DrawLine(line, width, color);
                    }
                    vLine[0].Y = vLine[0].Y + createTableCommand.RowsHeight;
                    // Runs nColumns - 1 times, stepping each vertical line one column further to
                    // the right.
                    for (int i = 1; i < nColumns; i++)
                    {
                        vLine[0].X += createTableCommand.ColumnsWidth;
                        vLine[1].X += createTableCommand.ColumnsWidth;
                        line[0] = drawnTable.TransformToModel * vLine[0];
                        line[1] = drawnTable.TransformToModel * vLine[1];
                         
                        render.DrawLine(line, width, color);
                    }
                }
                else if (createTableCommand.AnchorPos == CreateTableCommand.CreateTableCommandAnchorPosition.BottomRight)
                {
                    // Table grows right and upward: the same construction as TopRight with the Y
                    // steps reversed.
                    hLine[0].X = tableOrigin.X + createTableCommand.ColumnsWidth;
                    hLine[1].X = tableOrigin.X + (nColumns * createTableCommand.ColumnsWidth);
                    hLine[1].Y = hLine[0].Y = tableOrigin.Y;

                    vLine[0] = vLine[1] = tableOrigin;
                    vLine[0].Y = vLine[0].Y + createTableCommand.RowsHeight;
                    vLine[1].Y = vLine[1].Y + (nRows * createTableCommand.RowsHeight);

                    if (nColumns > 1)
                    {
                        line[0] = drawnTable.TransformToModel * hLine[0];
                        line[1] = drawnTable.TransformToModel * hLine[1];

                        render.DrawLine(line, width, color);
                    }

                    hLine[0].Y = hLine[0].Y + createTableCommand.RowsHeight;
                    hLine[1].Y = hLine[1].Y + createTableCommand.RowsHeight;
                    if (nColumns > 1)
                    {
                        line[0] = drawnTable.TransformToModel * hLine[0];
                        line[1] = drawnTable.TransformToModel * hLine[1];

                        render.DrawLine(line, width, color);
                    }
                    hLine[0].X = hLine[0].X - createTableCommand.ColumnsWidth;
                    for (int i = 1; i < nRows; i++)
                    {
                        hLine[0].Y += createTableCommand.RowsHeight;
                        hLine[1].Y += createTableCommand.RowsHeight;
                        line[0] = drawnTable.TransformToModel * hLine[0];
                        line[1] = drawnTable.TransformToModel * hLine[1];

                        render.DrawLine(line, width, color);
                    }

                    if (nRows > 1)
                    {
                        line[0] = drawnTable.TransformToModel * vLine[0];
                        line[1] = drawnTable.TransformToModel * vLine[1];

                        render.DrawLine(line, width, color);
                    }
                    vLine[0].X = vLine[0].X + createTableCommand.ColumnsWidth;
                    vLine[1].X = vLine[1].X + createTableCommand.ColumnsWidth;
                    if (nRows > 1)
                    {
                        line[0] = drawnTable.TransformToModel * vLine[0];
                        line[1] = drawnTable.TransformToModel * vLine[1];

                        render.DrawLine(line, width, color);
                    }
                    vLine[0].Y = vLine[0].Y - createTableCommand.RowsHeight;
                    for (int i = 1; i < nColumns; i++)
                    {
                        vLine[0].X += createTableCommand.ColumnsWidth;
                        vLine[1].X += createTableCommand.ColumnsWidth;
                        line[0] = drawnTable.TransformToModel * vLine[0];
                        line[1] = drawnTable.TransformToModel * vLine[1];

                        render.DrawLine(line, width, color);
                    }
                }
                else if (createTableCommand.AnchorPos == CreateTableCommand.CreateTableCommandAnchorPosition.TopLeft)
                {
                    // Table grows left and downward: horizontal lines end nColumns - 1 widths to
                    // the left of the origin, and vertical lines step leftward from one column
                    // right of it.
                    hLine[0].X = tableOrigin.X;
                    hLine[1].X = tableOrigin.X - ((nColumns - 1) * createTableCommand.ColumnsWidth);
                    hLine[0].Y = hLine[1].Y = tableOrigin.Y + createTableCommand.RowsHeight;

                    vLine[0].X = vLine[1].X = tableOrigin.X + createTableCommand.ColumnsWidth;
                    vLine[0].Y = tableOrigin.Y;
                    vLine[1].Y = vLine[0].Y - ((nRows - 1) * createTableCommand.RowsHeight);

                    if (nColumns > 1)
                    {
                        line[0] = drawnTable.TransformToModel * hLine[0];
                        line[1] = drawnTable.TransformToModel * hLine[1];

                        render.DrawLine(line, width, color);
                    }

                    hLine[0].Y = hLine[0].Y - createTableCommand.RowsHeight;
                    hLine[1].Y = hLine[1].Y - createTableCommand.RowsHeight;
                    if (nColumns > 1)
                    {
                        line[0] = drawnTable.TransformToModel * hLine[0];
                        line[1] = drawnTable.TransformToModel * hLine[1];

                        render.DrawLine(line, width, color);
                    }
                    hLine[0].X = hLine[0].X + createTableCommand.ColumnsWidth;
                    for (int i = 1; i < nRows; i++)
                    {
                        hLine[0].Y -= createTableCommand.RowsHeight;
                        hLine[1].Y -= createTableCommand.RowsHeight;
                        line[0] = drawnTable.TransformToModel * hLine[0];
                        line[1] = drawnTable.TransformToModel * hLine[1];

                        render.DrawLine(line, width, color);
                    }

                    if (nRows > 1)
                    {
                        line[0] = drawnTable.TransformToModel * vLine[0];
                        line[1] = drawnTable.TransformToModel * vLine[1];

                        render.DrawLine(line, width, color);
                    }
                    vLine[0].X = vLine[0].X - createTableCommand.ColumnsWidth;
                    vLine[1].X = vLine[1].X - createTableCommand.ColumnsWidth;
                    if (nRows > 1)
                    {
                        line[0] = drawnTable.TransformToModel * vLine[0];
                        line[1] = drawnTable.TransformToModel * vLine[1];
                        
                        render.DrawLine(line, width, color);
                    }
                    vLine[0].Y = vLine[0].Y + createTableCommand.RowsHeight;
                    for (int i = 1; i < nColumns; i++)
                    {
                        vLine[0].X -= createTableCommand.ColumnsWidth;
                        vLine[1].X -= createTableCommand.ColumnsWidth;
                        line[0] = drawnTable.TransformToModel * vLine[0];
                        line[1] = drawnTable.TransformToModel * vLine[1];
                        
                        render.DrawLine(line, width, color);
                    }
                }
                else if (createTableCommand.AnchorPos == CreateTableCommand.CreateTableCommandAnchorPosition.BottomLeft)
                {
                    // Table grows left and upward: the TopLeft construction with Y steps reversed.
                    hLine[0].X = tableOrigin.X;
                    hLine[1].X = tableOrigin.X - ((nColumns - 1) * createTableCommand.ColumnsWidth);
                    hLine[0].Y = hLine[1].Y = tableOrigin.Y;

                    vLine[0].X = vLine[1].X = tableOrigin.X + createTableCommand.ColumnsWidth;
                    vLine[0].Y = tableOrigin.Y + createTableCommand.RowsHeight;
                    vLine[1].Y = vLine[0].Y + ((nRows - 1) * createTableCommand.RowsHeight);

                    if (nColumns > 1)
                    {
                        line[0] = drawnTable.TransformToModel * hLine[0];
                        line[1] = drawnTable.TransformToModel * hLine[1];

                        render.DrawLine(line, width, color);
                    }

                    hLine[0].Y = hLine[0].Y + createTableCommand.RowsHeight;
                    hLine[1].Y = hLine[1].Y + createTableCommand.RowsHeight;
                    if (nColumns > 1)
                    {
                        line[0] = drawnTable.TransformToModel * hLine[0];
                        line[1] = drawnTable.TransformToModel * hLine[1];

                        render.DrawLine(line, width, color);
                    }
                    hLine[0].X = hLine[0].X + createTableCommand.ColumnsWidth;
                    for (int i = 1; i < nRows; i++)
                    {
                        hLine[0].Y += createTableCommand.RowsHeight;
                        hLine[1].Y += createTableCommand.RowsHeight;
                        line[0] = drawnTable.TransformToModel * hLine[0];
                        line[1] = drawnTable.TransformToModel * hLine[1];

                        render.DrawLine(line, width, color);
                    }

                    if (nRows > 1)
                    {
                        line[0] = drawnTable.TransformToModel * vLine[0];
                        line[1] = drawnTable.TransformToModel * vLine[1];

                        render.DrawLine(line, width, color);
                    }
                    vLine[0].X = vLine[0].X - createTableCommand.ColumnsWidth;
                    vLine[1].X = vLine[1].X - createTableCommand.ColumnsWidth;
                    if (nRows > 1)
                    {
                        line[0] = drawnTable.TransformToModel * vLine[0];
                        line[1] = drawnTable.TransformToModel * vLine[1];

                        render.DrawLine(line, width, color);
                    }
                    vLine[0].Y = vLine[0].Y - createTableCommand.RowsHeight;
                    for (int i = 1; i < nColumns; i++)
                    {
                        vLine[0].X -= createTableCommand.ColumnsWidth;
                        vLine[1].X -= createTableCommand.ColumnsWidth;
                        line[0] = drawnTable.TransformToModel * vLine[0];
                        line[1] = drawnTable.TransformToModel * vLine[1];

                        render.DrawLine(line, width, color);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Non-null while a table is being sized interactively. OnMouseMove changes its Columns,
        /// Rows and AnchorPos and redraws the preview; OnMouseUp applies it once more and completes
        /// it, then clears it.
        /// </summary>
        Commands.CreateTableCommand createTableCommand = null;
        TablePreview tablePreview = null;

        /// <summary>
        /// Index of the column whose edge is being dragged, or -1. Any non-default value in this
        /// group makes GetMousePosition return at once, so the drag keeps its target while the
        /// cursor passes over other parts of the table.
        /// </summary>
        int columnChangingWidth = -1;
        int rowChangingHeight = -1;
        /// <summary>
        /// True when the column's left edge is dragged; the width is then measured from the right
        /// side and the column grows leftward.
        /// </summary>
        bool leftColumnChangingWidth = false;
        bool topRowChangingHeight = false;
        /// <summary>
        /// Set by the side and corner handles in Edit mode. OnMouseUp reads them to run
        /// ResizeTableCommand, and Render draws DrawTableResizeRectangle while they are set.
        /// </summary>
        bool allColumnsChangingWidth = false;
        bool allRowsChangingHeight = false;
        /// <summary>
        /// The cell range selected in Edit mode, drawn by Render and used by the property setters,
        /// copy, paste and delete. initialSelectionInTable is the fixed corner that a left-button
        /// drag extends from in OnMouseMove.
        /// </summary>
        SelectionInTable selectionInTable = null;
        SelectionInTable initialSelectionInTable = null;
        /// <summary>
        /// Index of a column or row selected alone by its header strip; releasing over a different
        /// header of the same kind moves it there. -1 when nothing is set up to move, including
        /// after a shift-extended header selection.
        /// </summary>
        int dragColumnIndex = -1;
        int dragRowIndex = -1;
        /// <summary>
        /// When true, IsEnabled drops the first entry of its undo snapshot and
        /// CreateDataSourceTable passes the flag on to CreateTableCommand.
        /// </summary>
        bool isCreateTableCommandCompressible;
        /// <summary>
        /// Snapshot of the undo step list taken when the handler is enabled; AbortTableEditTool
        /// compares its length with the current one to know how many steps to undo. Set to null on
        /// disable.
        /// </summary>
        private IList<string> initialUndoSteps;

        internal IList<string> InitialUndoSteps
        {
            get 
            {
                return initialUndoSteps; 
            }
        }

        /// <summary>
        /// Resets creation and resize state only; the selection, mode and dragger are left as they
        /// are.
        /// </summary>
        void Cleanup()
        {
            createTableCommand = null;
            tablePreview = null;
            columnChangingWidth = -1;
            rowChangingHeight = -1;
            leftColumnChangingWidth = false;
            topRowChangingHeight = false;
            allColumnsChangingWidth = false;
            allRowsChangingHeight = false;
        }

        /// <summary>
        /// Null whenever the active tool is not a TableEditTool.
        /// </summary>
        internal IPart SelectedPart
        {
            get
            {
                TableEditTool tableTool = Window.ActiveTool as TableEditTool;
                if (tableTool == null)
                    return null;
                return tableTool.SelectedPart;
            }
        }

        /// <summary>
        /// Returns null both when there is no data source and when it is not of the requested type.
        /// </summary>
        internal TEvaluation GetDataSource<TEvaluation>() where TEvaluation : class, IEvaluation
        {
            return this.dataSource as TEvaluation;
        }

        /// <summary>
        /// Passes a null view when the handler has no window.
        /// </summary>
        internal Cursor RotationCursor { get { return NoteDrawMethods.RotationCursor((Window == null) ? null : Window.ActiveView); } }

        Cursor columnsCursor = null;
        /// <summary>
        /// Loaded from the embedded cursor resource on first use and cached for the handler's
        /// lifetime; RowsCursor and CellsCursor follow the same pattern.
        /// </summary>
        Cursor ColumnsCursor
        {
            get
            {
                if (columnsCursor == null)
                    columnsCursor = ResourceHelper.LoadCursor(this, "OblaLio.Resources.TableColumnsCursor.cur");
                return columnsCursor;
            }
        }

        Cursor rowsCursor = null;
        Cursor RowsCursor
        {
            get
            {
                if (rowsCursor == null)
                    rowsCursor = ResourceHelper.LoadCursor(this, "OblaLio.Resources.TableRowsCursor.cur");
                return rowsCursor;
            }
        }

        Cursor cellsCursor = null;
        Cursor CellsCursor
        {
            get
            {
                if (cellsCursor == null)
                    cellsCursor = ResourceHelper.LoadCursor(this, "OblaLio.Resources.TableCellsCursor.cur");
                return cellsCursor;
            }
        }

        /// <summary>
        /// The current gesture. MouseDown, DragModeKeyDown and CreateDataSourceTable set it;
        /// EndDrag, OnMouseUp, MouseMoved and DragModeKeyUp return it to None. GetMousePosition
        /// also resets it to None whenever the cursor is inside a table.
        /// </summary>
        TableEditAction action = TableEditAction.None;

        enum TableEditAction
        {
            None,
            Move,
            Rotate,
            Edit,
            EditText,
            SetAnchor,
        }

        /// <summary>
        /// Drag works on whole tables (move, rotate, re-anchor, property changes to all selected
        /// tables); Edit works on cells of a single table (cell selection, column, row and table
        /// resizing, header reordering, text editing).
        /// </summary>
        enum EditMode
        {
            Drag,
            Edit
        }

        EditMode editMode = EditMode.Drag;

        EditMode Mode
        {
            set
            {
                if (editMode != value)
                {
                    editMode = value;
                }
            }
            get
            {
                return editMode;
            }
        }
        /// <summary>
        /// Button of the press in progress, None after release. OnMouseMove ignores movement with
        /// any other button held, and a Left value with a stored initialSelectionInTable makes the
        /// next move rebuild the cell selection.
        /// </summary>
        MouseButtons mouseButton = MouseButtons.None;

        public MouseButtons MouseButton
        {
            get { return mouseButton; }
        }

        /// <summary>
        /// Set false when the handler is enabled and true when it is disabled.
        /// </summary>
        bool justCreated;

        public bool JustCreated
        {
            get { return justCreated; }
        }

        /// <summary>
        /// When true, Render no longer pushes SelectedTables into the context selection.
        /// prehighlight is only ever cleared here and read through Prehighlight.
        /// </summary>
        bool syncSelection;
        bool prehighlight;
        #region Utility methods

        /// <summary>
        /// Shown only while at least one table is selected and the active tool implements
        /// IMiniToolbar.
        /// </summary>
        private void ShowMiniToolbar()
        {
            if (Tables.Count > 0)
            {
                IMiniToolbar miniToolbar = Window.ActiveTool as IMiniToolbar;
                if (miniToolbar != null)
                    Window.ShowMiniToolbar(miniToolbar);
            }
        }

        private void CloseMiniToolbar()
        {
            // Skipped when there is no active interaction window or the handler has lost its
            // window, since both are needed to close the toolbar.
            if ((InteractionWindow.ActiveWindow != null) && (Window != null))
                Window.CloseMiniToolbar();
        }

        /// <summary>
        /// Static, so it blocks re-entry from any handler instance while an abort is running; the
        /// finally block resets it so an exception does not leave it set.
        /// </summary>
        static private bool abortTableEditToolInProgress;

        /// <summary>
        /// Clears the command highlight list before the re-entry guard, so even a nested call
        /// clears it. Undo count: with 5 steps in the snapshot and 8 now, 3 steps are undone; with
        /// no snapshot or no growth it is 1.
        /// </summary>
        public void AbortTableEditTool(bool escapePressed = false)
        {
            if (Window == null)
                return;
            Window.ActiveView.ApplyCommandHighlightList.Clear();
            if (abortTableEditToolInProgress)
                return;

            if (InteractionWindow.ActiveWindow == null)
                return;
            try
            {
                abortTableEditToolInProgress = true;

                dragger.Dragger = null;
                int undoSteps = 1;
                IList<string> currentUndoSteps = UndoManagerBase.Instance.UndoSteps;
                if (InitialUndoSteps != null && currentUndoSteps.Count > InitialUndoSteps.Count)
                    undoSteps = currentUndoSteps.Count - this.InitialUndoSteps.Count;
                // For a data-source table the command is always completed, so a left click keeps
                // the table; only Escape then undoes every step since the handler was enabled and
                // drops the redo history.
                if (createNewTableWithDataSource)
                {
                    Window.Session.CompleteCommand(false, true);
                    if(escapePressed)
                    {
                        Session.Current.Undo(undoSteps);
                        UndoManagerBase.Instance.RemoveFutureSteps(null);
                    }
                }
                else
                {
                    // For an interactively sized table only Escape does anything: it completes the
                    // command and then undoes that one step, removing the table.
                    if(createNewTable && escapePressed)
                    {
                        Window.Session.CompleteCommand(false);
                        Session.Current.Undo(1);
                        UndoManagerBase.Instance.RemoveFutureSteps(null);
                    }
                }

                CloseMiniToolbar();

                // the test for this.Window being null is not redundant here
                // because this.Window may have become null when closing the
                // mini toolbar
                if ((InteractionWindow.ActiveWindow != null) && (Window != null))
                    ToolManager.Instance.CancelTool(Window.ActiveTool, Window);
            }
            finally
            {
                abortTableEditToolInProgress = false;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setting the current value again is a no-op. Enabling snapshots the undo history and
        /// takes over any grid selection held by the selected tables; disabling closes the toolbar
        /// and clears the context selection.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                if (value == this.IsEnabled)
                    return;

                base.IsEnabled = value;

                if (value)
                {
                    // The snapshot is the baseline AbortTableEditTool measures against; a step
                    // recorded before this point is never undone by Escape.
                    initialUndoSteps = UndoManagerBase.Instance.UndoSteps;

                    if (initialUndoSteps.Count > 0 && isCreateTableCommandCompressible)
                        initialUndoSteps.RemoveAt(0);

                    if (!createNewTable)
                    {
                        foreach (SelectedTable tablePair in Tables)
                        {
                            if (!tablePair.Table.IsDeleted)
                            {
                                // Clears any active cell left over from earlier editing before the
                                // grid selection is read.
                                tablePair.Table.SetActiveCell(-1, -1);
                                int firstColumn, firstRow, lastColumn, lastRow;
                                if (tablePair.Table.Grid.TryGetSelection(out firstColumn, out firstRow, out lastColumn, out lastRow))
                                {
                                    // With several tables selected, each one with a grid selection
                                    // replaces this value, so the last such table wins. The grid's
                                    // own selection is cleared and mouseButton set to Left, so the
                                    // next cursor movement of more than 2 pixels rebuilds
                                    // selectionInTable from it.
                                    initialSelectionInTable = new SelectionInTable(tablePair.Table, firstColumn, firstRow, lastColumn, lastRow);
                                    tablePair.Table.Grid.ClearSelection();
                                    mouseButton = MouseButtons.Left;
                                }
                            }
                        }
                        CurrentContext.ClearSelection();
                        UpdateAllSelectedTablesInfo();
                    }
                    justCreated = false;
                }
                else
                {
                    //IsEnabled is false: exit tool
                    initialUndoSteps = null;
                    CloseMiniToolbar();
                    // Clears the selection with SetSelectionCommand.SuspendValidation raised for
                    // the duration of the using block.
                    using (new SetFlag(Commands.SetSelectionCommand.SuspendValidation, true, true))
                    {
                        CurrentContext.ClearSelection();
                    }
                    justCreated = true;
                }
            }
        }

        public bool IsDragMode
        {
            get
            {
                return Mode == EditMode.Drag;
            }
        }

        public void ClearEditModeSelection()
        {
        }

        /// <summary>
        /// Gets an array of the currently selected tables.
        /// </summary>
        public ITable[] SelectedTables
        {
            get
            {
                return ITablesArray;
            }
        }


        /// <summary>
        /// In Drag mode, or with no cell range, the properties come from the whole selected tables.
        /// Otherwise they are merged over every cell of the range in the first selected table, and
        /// a cell covered by a merge contributes its anchor cell's properties instead.
        /// </summary>
        public override IFontProperties SelectionFontProperties
        {
            get
            {
                IFontProperties fontProperties = null;
                if ((Mode == EditMode.Drag) || (selectionInTable == null))
                {
                    AnnotationsEditTool.TryGetSelectionFontProperties(ITablesArray, out fontProperties);
                }
                else if (Mode == EditMode.Edit && this.Tables.Count > 0 && selectionInTable != null)
                {
                    ITableGrid grid = FirstSelectedTable.Table.Grid;
                    TableCell cell;
                    for (int i = selectionInTable.FirstColumn; i <= selectionInTable.LastColumn; i++)
                        for (int j = selectionInTable.FirstRow; j <= selectionInTable.LastRow; j++)
                            if (grid.TryGetTableCell(i, j, out cell))
                            {
                                // && binds tighter than ||: the cell is used as is when it is not
                                // merged; otherwise the lookup succeeds only if an anchor exists
                                // and can be read, and cell is then replaced by that anchor cell.
                                if (!cell.HorzMerge && !cell.VertMerge || grid.TryGetAnchor(i, j, out var anchorColumn, out var anchorRow) && grid.TryGetTableCell(anchorColumn, anchorRow, out cell))
                                {
                                    if (fontProperties == null)
                                        fontProperties = cell.Text.WholeTextIFontProperties;
                                    else
                                        cell.Text.MergeWholeTextIFontProperties(ref fontProperties);
                                }
                            }
                }

                return fontProperties;
            }
            set
            {
                // The table edit command is started before any cell is changed. Layout updates are
                // suspended per cell while the font is set, and the table is laid out once at the
                // end rather than after each cell.
                IFontProperties fontProperties = (IFontProperties)value;
                if ((Mode == EditMode.Drag) || (selectionInTable == null))
                {
                    Commands.EditTableCommand.Execute(ITablesArray);
                    AnnotationsEditTool.SetSelectionFontProperties(ITablesArray, fontProperties);
                }
                else if (Mode == EditMode.Edit && this.Tables.Count > 0 && selectionInTable != null)
                {
                    ITable table = FirstSelectedTable.Table;
                    ITableGrid grid = table.Grid;
                    Commands.EditTableCommand.Execute(new ITable[] { table });
                    for (int i = selectionInTable.FirstColumn; i <= selectionInTable.LastColumn; i++)
                        for (int j = selectionInTable.FirstRow; j <= selectionInTable.LastRow; j++)
                            if (grid.TryGetTableCell(i, j, out var cell))
                            {
                                if (!cell.HorzMerge && !cell.VertMerge || grid.TryGetAnchor(i, j, out var anchorColumn, out var anchorRow) && grid.TryGetTableCell(anchorColumn, anchorRow, out cell))
                                {
                                    using (TextHelper.DisabledLayoutUpdate(cell.Text))
                                        cell.Text.SetFontProperties(fontProperties);
                                }
                            }
                    table.UpdateAnnotationLayout();
                }

                UpdateScene();
            }
        }

        /// <summary>
        /// Same selection rules as SelectionFontProperties: whole tables in Drag mode or without a
        /// range, otherwise the merged properties of the range's cells, with covered cells replaced
        /// by their anchors.
        /// </summary>
        public override IParagraphProperties SelectionParagraphProperties
        {
            get
            {
                IParagraphProperties paragraphProperties = null;
                if ((Mode == EditMode.Drag) || (selectionInTable == null))
                {
                    AnnotationsEditTool.TryGetSelectionParagraphProperties(ITablesArray, out paragraphProperties);
                }
                else if (Mode == EditMode.Edit && this.Tables.Count > 0 && selectionInTable != null)
                {
                    ITableGrid grid = FirstSelectedTable.Table.Grid;
                    TableCell cell;
                    for (int i = selectionInTable.FirstColumn; i <= selectionInTable.LastColumn; i++)
                        for (int j = selectionInTable.FirstRow; j <= selectionInTable.LastRow; j++)
                            if (grid.TryGetTableCell(i, j, out cell))
                            {
                                if (!cell.HorzMerge && !cell.VertMerge || grid.TryGetAnchor(i, j, out var anchorColumn, out var anchorRow) && grid.TryGetTableCell(anchorColumn, anchorRow, out cell))
                                {
                                    if (paragraphProperties == null)
                                        paragraphProperties = cell.Text.WholeTextIParagraphProperties;
                                    else
                                        cell.Text.MergeWholeTextIParagraphProperties(ref paragraphProperties);
                                }
                            }
                }

                return paragraphProperties;
            }
            // The properties are written to every paragraph of each affected cell, not only to
            // selected text, inside one suspended-layout block per cell.
            set
            {
                IParagraphProperties paragraphProperties = (IParagraphProperties)value;
                if ((Mode == EditMode.Drag) || (selectionInTable == null))
                {
                    Commands.EditTableCommand.Execute(ITablesArray);
                    AnnotationsEditTool.SetSelectionParagraphProperties(ITablesArray, paragraphProperties);
                }
                else if (Mode == EditMode.Edit && this.Tables.Count > 0 && selectionInTable != null)
                {
                    ITable table = FirstSelectedTable.Table;
                    ITableGrid grid = table.Grid;
                    Commands.EditTableCommand.Execute(new ITable[] { table });
                    for (int i = selectionInTable.FirstColumn; i <= selectionInTable.LastColumn; i++)
                        for (int j = selectionInTable.FirstRow; j <= selectionInTable.LastRow; j++)
                            if (grid.TryGetTableCell(i, j, out var cell))
                            {
                                if (!cell.HorzMerge && !cell.VertMerge || grid.TryGetAnchor(i, j, out var anchorColumn, out var anchorRow) && grid.TryGetTableCell(anchorColumn, anchorRow, out cell))
                                {
                                    var text = cell.Text;
                                    using (TextHelper.DisabledLayoutUpdate(text))
                                    {
                                        foreach (ITextParagraph paragraph in text.Paragraphs)
                                            paragraph.Properties.SetParagraphProperties(paragraphProperties);
                                    }
                                }
                            }
                    table.UpdateAnnotationLayout();
                }

                UpdateScene();
            }
        }

        /// <summary>
        /// Follows the same Drag-versus-Edit split as the property setters, changing every selected
        /// table or only the range's cells and their merge anchors.
        /// </summary>
        public override void IncrementSelectionWidthFactor(double increment)
        {
            if ((Mode == EditMode.Drag) || (selectionInTable == null))
            {
                Commands.EditTableCommand.Execute(ITablesArray);
                AnnotationsEditTool.IncrementSelectionWidthFactor(ITablesArray, increment);
            }
            else if (Mode == EditMode.Edit && this.Tables.Count > 0 && selectionInTable != null)
            {
                ITable table = FirstSelectedTable.Table;
                ITableGrid grid = table.Grid;
                Commands.EditTableCommand.Execute(new ITable[] { table });
                for (int i = selectionInTable.FirstColumn; i <= selectionInTable.LastColumn; i++)
                    for (int j = selectionInTable.FirstRow; j <= selectionInTable.LastRow; j++)
                        if (grid.TryGetTableCell(i, j, out var cell))
                        {
                            if (!cell.HorzMerge && !cell.VertMerge || grid.TryGetAnchor(i, j, out var anchorColumn, out var anchorRow) && grid.TryGetTableCell(anchorColumn, anchorRow, out cell))
                            {
                                using (TextHelper.DisabledLayoutUpdate(cell.Text))
                                    cell.Text.IncrementWidthFactor(increment);
                            }
                        }
                table.UpdateAnnotationLayout();
            }

            UpdateScene();
        }

        public override bool HasSelection
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Clipboard
        /// <summary>
        /// Paste is offered only in Edit mode with exactly one table selected and Excel-format data
        /// on the clipboard.
        /// </summary>
        public override bool HasClipboard
        {
            get
            {
                if (Mode == EditMode.Edit && Tables.Count == 1)
                    return ClipboardHelper.HasExcelClipboardData();
                else
                    return false;
            }
        }

        /// <summary>
        /// Copies the whole grid, not just the selected range, as tab-separated text with rows
        /// ending in CRLF. Each cell is wrapped in quotes with inner quotes doubled; a row with
        /// cells a and say "hi" becomes "a", a tab, "say ""hi""" and CRLF.
        /// </summary>
        public override void CopyToClipboard()
        {
            if (Tables.Count != 1)
                return;
            ITable table = FirstSelectedTable.Table;
            ITableGrid grid = table.Grid;
            StringBuilder sb = new StringBuilder();
            foreach (TableRow row in grid.Rows)
            {
                int column = 0;
                foreach (TableCell cell in row.Cells)
                {
                    string text = "\"" + TextHelper.GetString(cell.Text).Replace("\"", "\"\"") + "\"";
                    sb.Append((column++ > 0 ? "\t" : "") + text);
                }
                sb.Append("\r\n");
            }

            DataObject dataObject;
            // An existing data object already carrying the application's own data is reused, so
            // those formats stay on the clipboard next to the text.
            if (!ClipboardHelper.TryGetDataObjectWithOblaLioDataFromClipboard(out dataObject))
                dataObject = new DataObject();
            dataObject.SetText(sb.ToString());
            try
            {
                OblaLio.Journal.JournalClipboard.SetDataObject(dataObject, true, 30, 100);
            }
            catch (ExternalException)
            {
            }
        }

        public override void CutToClipboard()
        {
        }

        /// <summary>
        /// The paste target's top-left cell is the active cell when there is one, else the top-left
        /// of selectionInTable, else cell (0,0).
        /// </summary>
        public override void PasteFromClipboard()
        {
            if (Tables.Count != 1)
                return;
            if (ClipboardHelper.HasExcelClipboardData())
            {
                object data;
                string clipboardText;
                if (!ClipboardHelper.TryGetExcelClipboardData(out data, out clipboardText))
                    return;

                ITable table = FirstSelectedTable.Table;
                ITableGrid grid = table.Grid;
                int firstColumn = 0;
                int firstRow = 0;
                if (table.ActiveColumn > -1 && table.ActiveRow > -1)
                {
                    firstColumn = table.ActiveColumn;
                    firstRow = table.ActiveRow;
                }
                else if (selectionInTable != null)
                {
                    firstColumn = selectionInTable.FirstColumn;
                    firstRow = selectionInTable.FirstRow;
                }
                Commands.EditTableCommand.Execute(new ITable[] { table });
                ICollection<IEvaluation> selection;
                TableEditTool.PasteFromExcelClipboard(Window, data, clipboardText, out selection, table, firstColumn, firstRow);
            }
        }
        #endregion

        #region Mouse position and selection

        internal IEvaluation GetParent()
        {
            bool visible;
            IDatum datum;
            return this.GetParent(out datum, out visible);
        }

        /// <summary>
        /// The parent is the framed annotation parent under the cursor. When there is none and the
        /// first selected table is an occurrence, the master of that table's datum is used. visible
        /// turns false only when the datum's visibility override in this window is explicitly
        /// false.
        /// </summary>
        internal IEvaluation GetParent(out IDatum datum, out bool visible)
        {
            visible = true;
            datum = null;

            IEvaluation parent = DynamicDatumTool.GetAnnotationParentAsFramed(Window, true);
            if (parent == null)
            {
                ITable[] tables = SelectedTables;
                if(tables.Length > 0 && tables[0] is ITableOcc)
                {
                    datum = tables[0].Parent as IDatum;
                    if (datum != null)
                        parent = Occurrence.GetMaster<IDatum>(datum);
                }
            }

            if (datum == null)
                datum = parent as IDatum;
            if (parent != null && datum != null)
            {
                if (AppearanceHelper.GetVisibleOverride(datum, ((IHasVisualOverrideProvider)Window).VisualOverrides) == false)
                    visible = false;
            }

            return parent;
        }

        ITable GetSelectedTable(ICursorRay cursorRay)
        {
            bool visible;
            return this.GetSelectedTable(cursorRay, out visible);
        }

        /// <summary>
        /// Returns the first table under the cursor that is a child of the annotation parent and
        /// not already selected; selected tables are left to GetMousePosition. For occurrences,
        /// each child of the master is mapped to its equivalent occurrence along the first selected
        /// table's path. Nothing is returned when the parent is missing or hidden.
        /// </summary>
        ITable GetSelectedTable(ICursorRay cursorRay, out bool tableVisible)
        {
            ITable selectedTable = null;

            IDatum datum;
            IEvaluation parent = this.GetParent(out datum, out tableVisible);
            if (parent != null && tableVisible)
            {
                bool isChildOccurrence = false;
                IList<IInstance> pathToMaster = null;
                ITable[] tables = this.SelectedTables;
                if (tables.Length > 0 && tables[0] is ITableOcc)
                {
                    isChildOccurrence = true;
                    pathToMaster = Occurrence.GetPathToMaster(tables[0]);
                }

                List<ITable> parentTables = new List<ITable>();
                foreach (ITable parentTable in parent.GetChildren<ITable>())
                {
                    var actualTable = isChildOccurrence ? Occurrence.GetEquivalentOccurrence<ITable, IInstance>(pathToMaster, parentTable) : parentTable;
                    parentTables.Add(actualTable);
                }

                foreach (ITable table in parentTables)
                {
                    if (selectedTable == null)
                    {
                        bool isSelected = false;
                        foreach (ITable selectedTable2 in this.SelectedTables)
                        {
                            if (table == selectedTable2)
                            {
                                isSelected = true;
                                break;
                            }
                        }
                        if (!isSelected)
                        {
                            // Walks up the parent chain so that only tables found under the parent
                            // (or, for occurrences, under the datum) are box-tested against the
                            // cursor ray.
                            for (IEvaluation ancestor = table; ancestor != null; ancestor = ancestor.Parent)
                            {
                                if (ancestor == parent || (isChildOccurrence && ancestor == datum))
                                {
                                    Point3D point;
                                    if (TableDrawMethods.TrySelectTableBox(table, cursorRay, 0, out point))
                                    {
                                        selectedTable = table;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return selectedTable;
        }


        /// <summary>
        /// Test order sets the priority: anchor point, column strip on the top edge, row strip left
        /// of the table, cell edges, interior, handles, then frame box. localPoint comes from the
        /// mousePos field, not from the point found here, so callers refresh mousePos first;
        /// OnMouseDown, OnMouseMove and OnMouseUp all do.
        /// </summary>
        bool GetMousePosition(ICursorRay cursorRay, ref MousePositionInfo mousePositionInfo)
        {
            //editing columns width or rows height or resize the table
            if (columnChangingWidth > -1 || rowChangingHeight > -1 || allColumnsChangingWidth || allRowsChangingHeight)
                return true;

            // Cleared only after the resize check above, so a resize in progress keeps its earlier
            // result.
            mousePositionInfo.ClearAll();

            //find the point that is on the table's plane if any
            Point3D point;
            if (!TryGetPointFromCursorUsingSelectedTables(cursorRay.Ray, out point))
                return false;


            ITable table;
            SelectedTable selectedTable;
            ITableGrid grid;
            Point3D origin;
            double width;
            double height;

            foreach (SelectedTable tablePair in this.Tables)
            {
                selectedTable = tablePair;
                //find out if the user is close one of the table's frame box lines:
                //a row, a column or one edge of a cell
                table = selectedTable.Table;
                grid = table.Grid;
                origin = grid.Origin;
                width = grid.Width;
                height = grid.Height;
                // Check anchor
                if (cursorRay.IsSelectPoint(selectedTable.AnchorPoint) &&
                    (Mode == EditMode.Drag || selectedTable.Table.AnchorPosition != AnchorPosition.Page))
                {
                    mousePositionInfo.Table = selectedTable;
                    mousePositionInfo.Anchor = true;
                    return true;
                }
                Point3D localPoint = table.TransformFromModel * mousePos;
                // Converts 4 screen pixels into table-local units. Worked example: a pixel size of
                // 0.0002 model units and a scale of 1 give margin 0.0008.
                double zoom = this.Window.ActiveView.PixelSize * table.TransformFromModelScale;
                double margin = 4.0*zoom;

                //check if the user is close to a column (top edge of the table)
                Point3D[] poly = new Point3D[2];
                // Top edge line in local coordinates: the grid origin is its lower-left, so the
                // top is origin.Y + height.
                poly[0].X = origin.X;
                poly[1].X = origin.X + width;
                poly[0].Y = poly[1].Y = origin.Y + height;
                poly[0] = table.TransformToModel * poly[0];
                poly[1] = table.TransformToModel * poly[1];
                Point3D pickPoint;
                if (!(table is IImplicitReferenceTable) && cursorRay.IsSelectPolyline(poly, out pickPoint))
                {
                    mousePositionInfo.Table = selectedTable;
                    mousePositionInfo.Column = true;
                    double left = origin.X;
                    double right = left;
                    // Walks column widths left to right to find the column under the cursor. A
                    // point outside every column leaves ColumnNumber at -1.
                    for (int i = 0; i < grid.Columns.Count; i++)
                    {
                        right = right + grid.Columns[i].Width;
                        if (localPoint.X >= left && localPoint.X <= right)
                        {
                            mousePositionInfo.ColumnNumber = i;
                            break;
                        }
                        left = right;
                    }
                    return true;
                }

                //if the user is close to a row (left of the table)
                poly = new Point3D[] { origin, origin };
                poly[1].Y = poly[1].Y + height;
                // Offset 0.75 margin to the left of the left edge so this row strip does not
                // coincide with the table-left-edge test further down, which lies on the edge
                // itself.
                poly[0].X = poly[0].X - (0.75 * margin);
                poly[1].X = poly[1].X - (0.75 * margin);
                poly[0] = table.TransformToModel * poly[0];
                poly[1] = table.TransformToModel * poly[1];

                if (!(table is IImplicitReferenceTable) && cursorRay.IsSelectPolyline(poly, out pickPoint))
                {
                    mousePositionInfo.Table = selectedTable;
                    mousePositionInfo.Row = true;
                    double top = origin.Y;
                    double bottom = top;
                    // Rows are summed from the last index upward from origin.Y, so the last row
                    // sits at the bottom. With three rows of height 1 and origin Y 0, a local Y of
                    // 0.5 resolves to row 2.
                    for (int i = grid.Rows.Count - 1; i > -1; i--)
                    {
                        bottom = bottom + grid.Rows[i].Height;
                        if (localPoint.Y >= top && localPoint.Y <= bottom)
                        {
                            mousePositionInfo.RowNumber = i;
                            break;
                        }
                        top = bottom;
                    }
                    return true;
                }

                //if the user is close to the edge of a cell in the table
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    for (int j = 0; j < grid.Rows.Count; j++)
                    {
                        // Cells covered by a merge are skipped; cell sizes come from CellWidth and
                        // CellHeight, which the grid computes per cell.
                        if (grid.TryGetTableCell(i, j, out var cell) && !cell.HorzMerge && !cell.VertMerge)
                        {
                            Point3D cellOrigin = grid.CellOrigin(i, j);
                            double cellWidth = grid.CellWidth(i, j);
                            double cellHeight = grid.CellHeight(i, j);

                            //test cell left side
                            poly = new Point3D[] { cellOrigin, cellOrigin };
                            // The left-side test line sits one margin inside the cell so it does
                            // not coincide with the neighbouring cell's right edge, which is
                            // tested as a width handle.
                            poly[0].X = poly[0].X + margin;
                            poly[1].X = poly[1].X + margin;
                            poly[1].Y = poly[1].Y + cellHeight;
                            poly[0] = table.TransformToModel * poly[0];
                            poly[1] = table.TransformToModel * poly[1];
                            if (!(table is IImplicitReferenceTable) && cursorRay.IsSelectPolyline(poly, out pickPoint))
                            {
                                mousePositionInfo.Table = selectedTable;
                                mousePositionInfo.Cell = true;
                                mousePositionInfo.ColumnNumber = i;
                                mousePositionInfo.RowNumber = j;
                                return true;
                            }

                            //test cell bottom edge
                            poly = new Point3D[] { cellOrigin, cellOrigin };
                            poly[1].X = poly[1].X + cellWidth;
                            poly[0] = table.TransformToModel * poly[0];
                            poly[1] = table.TransformToModel * poly[1];
                            if (!(table is IImplicitReferenceTable) && cursorRay.IsSelectPolyline(poly, out pickPoint))
                            {
                                mousePositionInfo.Table = selectedTable;
                                mousePositionInfo.Height = true;
                                // Bottom and right edges report the last row and column the cell
                                // spans, so resizing acts on the row or column whose edge is
                                // actually there. A cell at (1,2) with ColSpan 2 and RowSpan 1
                                // reports column 2, row 2.
                                mousePositionInfo.ColumnNumber = i + cell.ColSpan - 1;
                                mousePositionInfo.RowNumber = j + cell.RowSpan - 1;
                                return true;
                            }

                            //test cell right edge
                            poly = new Point3D[] { cellOrigin, cellOrigin };
                            poly[0].X = poly[0].X + cellWidth;
                            poly[1].X = poly[1].X + cellWidth;
                            poly[1].Y = poly[1].Y + cellHeight;
                            poly[0] = table.TransformToModel * poly[0];
                            poly[1] = table.TransformToModel * poly[1];
                            if (!(table is IImplicitReferenceTable) && cursorRay.IsSelectPolyline(poly, out pickPoint))
                            {
                                mousePositionInfo.Table = selectedTable;
                                mousePositionInfo.Width = true;
                                mousePositionInfo.ColumnNumber = i + cell.ColSpan - 1;
                                mousePositionInfo.RowNumber = j + cell.RowSpan - 1;
                                return true;
                            }

                            //test table left edge
                            poly = new Point3D[] { origin, origin };
                            // Tested inside the cell loop, so the first cell reached decides
                            // RowNumber; ColumnNumber is always 0.
                            poly[1].Y = poly[1].Y + height;
                            poly[0] = table.TransformToModel * poly[0];
                            poly[1] = table.TransformToModel * poly[1];

                            if (!(table is IImplicitReferenceTable) && cursorRay.IsSelectPolyline(poly, out pickPoint))
                            {
                                mousePositionInfo.Table = selectedTable;
                                mousePositionInfo.LeftColumnWidth = true;
                                mousePositionInfo.ColumnNumber = 0;
                                mousePositionInfo.RowNumber = j + cell.RowSpan - 1;
                                return true;
                            }
                        }
                    }
                }

                //the user is inside the table do to the selection
                if (localPoint.X >= origin.X && localPoint.X <= origin.X + width && localPoint.Y >= origin.Y && localPoint.Y <= origin.Y + height)
                {
                    mousePositionInfo.Table = selectedTable;
                    mousePositionInfo.Edit = true;
                    mousePositionInfo.ColumnNumber = mousePositionInfo.RowNumber = -1;
                    int mouseColumn, mouseRow;
                    if (grid.TryGetTableCellByPoint(localPoint, out mouseColumn, out mouseRow))
                    {
                        mousePositionInfo.ColumnNumber = mouseColumn;
                        mousePositionInfo.RowNumber = mouseRow;
                    }
                    action = TableEditAction.None;
                    return true;
                }

                //is the user close to the selection handles
                if (!(table is IImplicitReferenceTable))
                {
                    // Edit mode offers every resize handle; Drag mode offers only the rotation
                    // handle.
                    if (Mode == EditMode.Edit)
                    {
                        for (TextControlHandle handle = 0; handle < TextControlHandle.Body; handle++)
                        {
                            if (cursorRay.IsSelectPoint(selectedTable.HandlePoints[(int)handle]))
                            {
                                mousePositionInfo.Table = selectedTable;
                                mousePositionInfo.Handle = handle;
                                return true;
                            }
                        }
                    }
                    else if (cursorRay.IsSelectPoint(selectedTable.HandlePoints[(int)TextControlHandle.Rotate]))
                    {
                        mousePositionInfo.Table = selectedTable;
                        mousePositionInfo.Handle = TextControlHandle.Rotate;
                        return true;
                    }
                }

                //the user is close to the edge fo the selection box
                if (!(table is IImplicitReferenceTable) && cursorRay.IsSelectPolyline(selectedTable.FrameBox, out pickPoint))
                {
                    mousePositionInfo.Table = selectedTable;
                    mousePositionInfo.Move = true;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Cursors

        public Cursor Cursor
        {
            get { return currentCursor; }
        }
        #endregion

        #region Table creation

        /// <summary>
        /// Clears the selection, then creates a 1x1 table at mousePosInActivePlane under a planar
        /// parent that is not an occurrence. The command is applied once to learn the default row
        /// height, then columns are set to three times that height and applied again: a default
        /// height of 5 gives columns 15 wide. Returns true whenever a suitable parent was found,
        /// even if no table resulted.
        /// </summary>
        bool CreateNewTable()
        {
            RemoveAllSelectedTables();
            IPlanarEvaluation evaluation;
            IEvaluation parent = DynamicDatumTool.GetAnnotationParentAsPlanar(Window, out evaluation);
            if (parent != null && evaluation != null && !(evaluation is IOccurrence))
            {
                IEvaluatedAnnotationFrame frame = AnnotationFrameFactory.CreateFreeFrame(parent, mousePosInActivePlane);
                createTableCommand = new Commands.CreateTableCommand(parent, frame,
                    ((IHasPresentation)((IHasRootContext)Window).RootContext).CurrentLayer, 1, 1, 0, 0);
                tablePreview = new TablePreview();

                //default table size
                Session.Current.ApplyCommand(createTableCommand);
                ITable newTable = createTableCommand.NewTable;
                if (newTable != null)
                {
                    ITableGrid grid = newTable.Grid;
                    createTableCommand.RowsHeight = grid.Height;
                    createTableCommand.ColumnsWidth = (3 * createTableCommand.RowsHeight);
                    Session.Current.ApplyCommand(createTableCommand);
                    UpdateScene();
                }

                return true;
            }
            return false;
        }
        #endregion

        #region Point in plane

        /// <summary>
        /// Priority: the annotation datum's plane, then the active TableEditTool's preview plane,
        /// then the XY plane.
        /// </summary>
        IPlane TablePlane
        {
            get
            {
                IPlane plane = Geometry.Plane.PlaneXY;
                IPlane datumPlane = DynamicDatumTool.GetAnnotationPlane(Window);
                if (datumPlane != null)
                    plane = datumPlane;
                else
                {
                    TableEditTool table = this.Window.ActiveTool as TableEditTool;
                    if (table != null)
                    {
                        IPlane previewPlane = table.PreviewPlane;
                        if (previewPlane != null)
                            plane = previewPlane;
                    }
                }
                return plane;
            }
        }

        bool TryGetPointFromCursor(ILine ray, out Point3D point)
        {
            return TablePlane.TryGetPointInPlane(ray, out point);
        }

        /// <summary>
        /// Uses the plane of the first non-deleted selected table, else TablePlane. As a side
        /// effect it also refreshes mousePosInActivePlane, ignoring that result's success, so later
        /// table creation uses the latest cursor.
        /// </summary>
        bool TryGetPointFromCursorUsingSelectedTables(ILine ray, out Point3D point)
        {
            IPlane plane = null;
            point = Point3D.Origin;
            foreach (ITable table in this.SelectedTables)
            {
                if (!table.IsDeleted)
                {
                    plane = new Plane(table.Frame.Origin, table.TransformToModel.DirZ);
                    break;
                }
            }
            if (plane == null)
                plane = TablePlane;

            TryGetPointFromCursor(ray, out this.mousePosInActivePlane);

            return plane.TryGetPointInPlane(ray, out point);
        }

        /// <summary>
        /// Returns false, with point at the origin, when the preselection is not a table; it also
        /// refreshes mousePosInActivePlane.
        /// </summary>
        bool TryGetPointFromCursorUsingPreselectedTable(ILine ray, out Point3D point)
        {
            point = Point3D.Origin;
            if(CurrentContext.Preselection is ITable preselectedTable)
            {
                Plane plane = new Plane(preselectedTable.Frame.Origin, preselectedTable.TransformToModel.DirZ);
                TryGetPointFromCursor(ray, out this.mousePosInActivePlane);
                return plane.TryGetPointInPlane(ray, out point);
            }
            return false;
        }
        #endregion

        public bool ProcessLeftButtonDoubleClick()
        {
            return true;
        }

        /// <summary>
        /// Requests a colour-only scene update, enough for selection and feedback changes without
        /// rebuilding geometry.
        /// </summary>
        void UpdateScene()
        {
            UpdateSceneType type = UpdateSceneType.Color;
            this.Window.ActiveView.UpdateScene(type);
        }

        #region Keyboard

        /// <summary>
        /// Key-downs since the last key-up, not counting Ctrl, Shift or Escape. Auto-repeat raises
        /// it past 1, so DragModeKeyDown creates the nudge dragger only on the first press.
        /// </summary>
        int nKeysDownBeforeUp;
        bool controlPressed;
        bool shiftPressed;
        #endregion

        void JournalDelay()
        {
            //if a journal is running let the journal continue and sleep just a moment to give the idle state a chance to handle the events that journal generates
            //so that the mouse related caches are cleared before a mouse down when the interaction mode is changed as part of a journal
            //otherwise the delay that typically occurs when the tool is first started puts the lookfrom pass into the cache and can cause some odd behaviour
            if (Session.Current.IsJournalRunning)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(5);
                System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
            }
        }

        /// <summary>
        /// Normalises the selection to tables, replacing a child with its parent table and dropping
        /// duplicates, then asks SelectAllHelper for more. If it adds nothing the tool stays;
        /// otherwise the tool is aborted and the context selection becomes the tables plus the new
        /// items.
        /// </summary>
        internal void SelectAllTables(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> selection)
        {
            // add any missing tables, so we can apply select all to them
            List<IEvaluation> selection2 = new List<IEvaluation>();
            foreach (IEvaluation evaluation in selection)
            {
                if (evaluation is ITable && !selection2.Contains(evaluation))
                    selection2.Add(evaluation);
                else
                {
                    ITable table = evaluation.Parent as ITable;
                    if (table != null && !selection2.Contains(table))
                        selection2.Add(table);
                }
            }

            ICollection<IEvaluation> newSelection = SelectAllHelper.SelectAll(window, context, selection2);
            if (newSelection.Count == 0)
                return;

            List<IEvaluation> newSelection2 = new List<IEvaluation>(selection2);
            newSelection2.AddRange(newSelection);

            AbortTableEditTool();
            CurrentContext.Selection = newSelection2;
        }

        #region Mouse methods

        /// <summary>
        /// Starts the gesture that the last hit test implies, in priority order: anchor, move
        /// (frame, or Ctrl-click inside a table in Drag mode), handle, then dragging a preselected
        /// table. Anchor, move and rotate switch Edit mode back to Drag.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            JournalDelay();

            if (mousePositionInfo.Anchor)
            {
                if (!TryGetPointFromCursorUsingSelectedTables(cursorRay, out StartPoint)) return;
                // Re-anchoring applies to one table only; with several selected the press is
                // ignored.
                if (SelectedTables.Length != 1) return;
                dragger.Dragger = null;
                EndPoint = StartPoint;
                action = TableEditAction.SetAnchor;
                if (Mode == EditMode.Edit)
                {
                    Mode = EditMode.Drag;
                    ClearEditModeSelection();
                }
            }
            else if (mousePositionInfo.Move || (mousePositionInfo.Edit && Mode == EditMode.Drag && controlPressed))
            {
                if (!TryGetPointFromCursorUsingSelectedTables(cursorRay, out StartPoint))
                    return;

                action = TableEditAction.Move;
                if (Mode == EditMode.Edit)
                {
                    Mode = EditMode.Drag;
                    ClearEditModeSelection();
                }
                dragger.Dragger = new AnnotationDragger(Window, ITablesArray, null, null);
            }
            else if (mousePositionInfo.Handle != TextControlHandle.Body)
            {
                if (!TryGetPointFromCursorUsingSelectedTables(cursorRay, out StartPoint))
                    return;
                // Only the rotation handle starts a dragger here; resize handles are turned into
                // flags by OnMouseDown and applied on release.
                dragger.Dragger = null;
                if (mousePositionInfo.Handle == TextControlHandle.Rotate)
                {
                    action = TableEditAction.Rotate;

                    if (Mode == EditMode.Edit)
                    {
                        Mode = EditMode.Drag;
                        ClearEditModeSelection();
                    }

                    // Each table rotates about its own rotation handle; offset is the grab point's
                    // distance from the clicked table's handle, so the rotation does not jump at
                    // the start.
                    IList<Point3D> origins = new List<Point3D>();
                    foreach (SelectedTable tablePair in Tables)
                        origins.Add(tablePair.HandlePoints[(int)TextControlHandle.Rotate]);

                    Vector offset = this.StartPoint - mousePositionInfo.Table.HandlePoints[(int)TextControlHandle.Rotate];

                    dragger.Dragger = new AnnotationRotator(ITablesArray, origins, offset, mousePositionInfo.Table.Table, null, null);
                }
            }
            else if (CurrentContext.Preselection != null)
            {
                preselectedTable = CurrentContext.Preselection as ITable;
                if (preselectedTable != null && TryGetPointFromCursorUsingPreselectedTable(cursorRay, out StartPoint))
                    dragger.Dragger = new AnnotationDragger(Window, new IEvaluation[] { preselectedTable }, null, null);
            }
        }

        /// <summary>
        /// Re-applies the current total offset; false when no dragger is active.
        /// </summary>
        public bool Update()
        {
            if (!dragger.IsSet)
                return false;
            Vector delta = EndPoint - StartPoint;
            dragger.Drag(delta);
            return true;
        }

        /// <summary>
        /// In SetAnchor only EndPoint is tracked, for Render's feedback and the release; losing the
        /// plane intersection cancels the gesture. Otherwise the dragger gets the total offset from
        /// StartPoint, taken on the preselected table's plane when one is being dragged.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            JournalDelay();

            if (action == TableEditAction.SetAnchor)
            {
                if (!TryGetPointFromCursorUsingSelectedTables(cursorRay, out EndPoint))
                {
                    action = TableEditAction.None;
                    return false;
                }
                return true;
            }
            else
            {
                if (!dragger.IsSet)
                    return false;
                if (preselectedTable != null)
                {
                    if (!TryGetPointFromCursorUsingPreselectedTable(cursorRay, out EndPoint))
                        return false;
                }
                else
                {
                    if (!TryGetPointFromCursorUsingSelectedTables(cursorRay, out EndPoint))
                        return false;
                }
                Vector delta = EndPoint - StartPoint;
                dragger.Drag(delta);
                return true;
            }
        }

        /// <summary>
        /// Commits a preselected-table drag, a rotation, or a move unless the moved table is a
        /// data-source table still being placed; that move is completed by the aborting click
        /// instead. SetAnchor is left for OnMouseUp.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            if (preselectedTable != null)
            {
                preselectedTable = null;

                //if the user is dragging the mouse commit the command. Otherwise, ignore it.
                Window.Session.CompleteCommand(false);                
                dragger.Dragger = null;
            }
            else if ((createNewTableWithDataSource == false && action == TableEditAction.Move) || action == TableEditAction.Rotate)
            {
                action = TableEditAction.None;
                Window.Session.CompleteCommand(false);
                dragger.Dragger = null;
            }

            JournalDelay();
        }

        /// <summary>
        /// Records the button and press position, then dispatches. While a data-source table
        /// follows the cursor a left click ends the tool, which keeps the table.
        /// </summary>
        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            JournalDelay();
            mouseButton = eventArgs.Button;
            lastMouseDownPoint = cursorRay.CursorPoint;
            if (createNewTableWithDataSource && mouseButton == MouseButtons.Left)
            {
                AbortTableEditTool();
                return;
            }

            if (Window.ViewManipulation != ViewManipulation.None)
            {
                // if rft is panning skip out
                this.skipNextMouseUp = true;
                return;
            }

            // A right press also enters this branch when the last hover was on a column or row
            // strip.
            if (mouseButton == MouseButtons.Left || mousePositionInfo.Column || mousePositionInfo.Row)
            {
                if (preselectedCurvePoint != null && Tables.Count == 1)
                {
                    // work around for edit/stretched annoation tool't use of curve point
                    // for click-to-move (V16)
                    Vector dragVector = this.preselectedCurvePoint.Point - FirstSelectedTable.Table.Frame.Origin;
                    dragger.Dragger = new AnnotationDragger(Window, ITablesArray, null, null);
                    dragger.Drag(dragVector);
                    Window.Session.CompleteCommand(false);
                    dragger.Dragger = null;
                    preselectedCurvePoint = null;
                    skipNextMouseUp = true;
                    return;
                }

                // Shift keeps the existing cell range so the branches below extend it rather than
                // start a new one.
                if (!shiftPressed)
                    selectionInTable = null;
                initialSelectionInTable = null;
                TryGetPointFromCursorUsingSelectedTables(cursorRay.Ray, out mousePos);

                UpdateAllSelectedTablesInfo();
                TableEditTool tableEditTool = Window.ActiveTool as TableEditTool;
                if (tableEditTool != null)
                    tableEditTool.OnPropertiesChanged(EventArgs.Empty);
                if (GetMousePosition(cursorRay, ref mousePositionInfo))
                {
                    // A plain click inside a table in Drag mode switches to Edit mode on that
                    // table alone, with no cell selected yet.
                    if (Mode == EditMode.Drag && mousePositionInfo.Edit && !controlPressed)
                    {//if the mouse is pressed inside the selection's bounding box and it is in drag mode, switch to edit mode
                        RemoveAllSelectedTables();
                        Mode = EditMode.Edit;
                        AddSelectedTable(mousePositionInfo.Table.Table);
                        mousePositionInfo.ClearAll();
                        UpdateScene();

                        return;
                    }
                    else if (Mode == EditMode.Edit)
                    {
                        if (mousePositionInfo.Edit && !(mousePositionInfo.Table.Table is IImplicitReferenceTable))
                        {
                            int c, r;
                            // Records the clicked cell's merge anchor as the fixed corner;
                            // OnMouseMove extends the range from it while the left button is held.
                            if (mousePositionInfo.Table.GetGrid.TryGetAnchor(mousePositionInfo.ColumnNumber, mousePositionInfo.RowNumber, out c, out r))
                                initialSelectionInTable = new SelectionInTable(mousePositionInfo.Table.Table, c, r, c, r);
                            ClearEditModeSelection();
                            UpdateScene();
                        }
                        else if (mousePositionInfo.Width)
                        {
                            columnChangingWidth = mousePositionInfo.ColumnNumber;
                            leftColumnChangingWidth = false;
                        }
                        else if (mousePositionInfo.LeftColumnWidth)
                        {
                            columnChangingWidth = mousePositionInfo.ColumnNumber;
                            leftColumnChangingWidth = true;
                        }
                        else if (mousePositionInfo.Height)
                            rowChangingHeight = mousePositionInfo.RowNumber;
                        else if (mousePositionInfo.Handle == TextControlHandle.Left)
                        {
                            allColumnsChangingWidth = true;
                            leftColumnChangingWidth = true;
                        }
                        else if (mousePositionInfo.Handle == TextControlHandle.Right)
                        {
                            allColumnsChangingWidth = true;
                            leftColumnChangingWidth = false;
                        }
                        else if (mousePositionInfo.Handle == TextControlHandle.Top)
                        {
                            allRowsChangingHeight = true;
                            topRowChangingHeight = true;
                        }
                        else if (mousePositionInfo.Handle == TextControlHandle.Bottom)
                        {
                            allRowsChangingHeight = true;
                            topRowChangingHeight = false;
                        }
                        else if (mousePositionInfo.Handle == TextControlHandle.BottomLeft)
                        {
                            allColumnsChangingWidth = true;
                            leftColumnChangingWidth = true;
                            allRowsChangingHeight = true;
                            topRowChangingHeight = false;
                        }
                        else if (mousePositionInfo.Handle == TextControlHandle.TopLeft)
                        {
                            allColumnsChangingWidth = true;
                            leftColumnChangingWidth = true;
                            allRowsChangingHeight = true;
                            topRowChangingHeight = true;
                        }
                        else if (mousePositionInfo.Handle == TextControlHandle.TopRight)
                        {
                            allColumnsChangingWidth = true;
                            leftColumnChangingWidth = false;
                            allRowsChangingHeight = true;
                            topRowChangingHeight = true;
                        }
                        else if (mousePositionInfo.Handle == TextControlHandle.BottomRight)
                        {
                            allColumnsChangingWidth = true;
                            leftColumnChangingWidth = false;
                            allRowsChangingHeight = true;
                            topRowChangingHeight = false;
                        }
                        else if (mousePositionInfo.Cell)
                        {
                            int c, r;
                            if (mousePositionInfo.Table.GetGrid.TryGetAnchor(mousePositionInfo.ColumnNumber, mousePositionInfo.RowNumber, out c, out r))
                            {
                                // Without Shift the range was cleared above, so the click selects
                                // one cell. With Shift it grows the bounding box: columns 1-2 of
                                // row 0, Shift-clicked at (4,3), become columns 1-4 and rows 0-3.
                                if (selectionInTable == null)
                                    selectionInTable = new SelectionInTable(mousePositionInfo.Table.Table, c, r, c, r);
                                else
                                {
                                    selectionInTable.FirstColumn = Math.Min(selectionInTable.FirstColumn, c);
                                    selectionInTable.LastColumn = Math.Max(selectionInTable.LastColumn, c);
                                    selectionInTable.FirstRow = Math.Min(selectionInTable.FirstRow, r);
                                    selectionInTable.LastRow = Math.Max(selectionInTable.LastRow, r);
                                }
                            }
                        }
                        else if (mousePositionInfo.Column)
                        {
                            // A header click selects the whole column and arms it for moving; a
                            // Shift-extended selection spans all rows and disarms moving.
                            ITableGrid grid = mousePositionInfo.Table.GetGrid;
                            if (selectionInTable == null)
                            {
                                selectionInTable = new SelectionInTable(mousePositionInfo.Table.Table, mousePositionInfo.ColumnNumber, 0, mousePositionInfo.ColumnNumber, grid.Rows.Count - 1);
                                dragColumnIndex = mousePositionInfo.ColumnNumber;
                            }
                            else
                            {
                                selectionInTable.FirstColumn = Math.Min(selectionInTable.FirstColumn, mousePositionInfo.ColumnNumber);
                                selectionInTable.LastColumn = Math.Max(selectionInTable.LastColumn, mousePositionInfo.ColumnNumber);
                                selectionInTable.FirstRow = 0;
                                selectionInTable.LastRow = grid.Rows.Count - 1;
                                dragColumnIndex = -1;//don't move if multiple selection
                            }
                            UpdateScene();
                        }
                        else if (mousePositionInfo.Row)
                        {
                            // Same as the column case, across all columns of the clicked row.
                            ITableGrid grid = mousePositionInfo.Table.GetGrid;
                            if (selectionInTable == null)
                            {
                                selectionInTable = new SelectionInTable(mousePositionInfo.Table.Table, 0, mousePositionInfo.RowNumber, grid.Columns.Count - 1, mousePositionInfo.RowNumber);
                                dragRowIndex = mousePositionInfo.RowNumber;
                            }
                            else
                            {
                                selectionInTable.FirstColumn = 0;
                                selectionInTable.LastColumn = grid.Columns.Count - 1;
                                selectionInTable.FirstRow = Math.Min(selectionInTable.FirstRow, mousePositionInfo.RowNumber);
                                selectionInTable.LastRow = Math.Max(selectionInTable.LastRow, mousePositionInfo.RowNumber);
                                dragRowIndex = -1;//don't move if multiple selection
                            }
                            UpdateScene();
                        }
                    }
                }
                else
                {
                    //mouse not over a table
                    if (GetSelectedTable(cursorRay) == null)
                    {
                        //remove tables selection when clicking outside the table, 
                        //only when ctrl is not pressed, table isn't being created, and not pressing on a Table or on a selected notes that could be moved around
                        if (this.controlPressed)
                            return;
                        // Clicking empty space without Ctrl clears the selection, and in create
                        // mode starts sizing a new table at the cursor.
                        RemoveAllSelectedTables();
                        if (createNewTable)
                            CreateNewTable();
                    }
                }
            }
            else if (mouseButton == MouseButtons.Right && Mode == EditMode.Edit)
            {
                // A right press on the frame or a handle in Edit mode drops back to Drag mode.
                if (mousePositionInfo.Move || mousePositionInfo.Handle != TextControlHandle.Body)
                {
                    Mode = EditMode.Drag;
                    ClearEditModeSelection();
                }
            }
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            JournalDelay();

            // Movement while the right or middle button is held is ignored.
            if (mouseButton != MouseButtons.Left && mouseButton != MouseButtons.None)
                return;

            if (createNewTable)
            {
                // Interactive sizing. The cursor's quadrant relative to the frame origin picks the
                // anchor corner, and each event adds or removes at most one column and one row.
                // With width 15 and 2 columns under TopRight, a cursor 31 units right gives 3
                // columns; back at 29, below (3-1)*15, it returns to 2. Between (n-1) and n widths
                // nothing changes.
                if (createTableCommand != null)
                {
                    TryGetPointFromCursorUsingSelectedTables(cursorRay.Ray, out mousePos);

                    ITable table = createTableCommand.NewTable;
                    ITableGrid grid = table.Grid;
                    Point3D origin = table.TransformFromModel * table.Frame.Origin;
                    // Lowers the comparison origin by the grid height, so origin.Y + grid.Height
                    // in the tests below is the frame origin's Y.
                    origin.Y -= grid.Height;
                    Point3D mousePoint = table.TransformFromModel * mousePos;

                    CreateTableCommand.CreateTableCommandAnchorPosition position = createTableCommand.AnchorPos;
                    if (mousePoint.X >= origin.X)
                    {
                        if (mousePoint.Y <= origin.Y + grid.Height)
                            position = CreateTableCommand.CreateTableCommandAnchorPosition.TopRight;
                        else
                            position = CreateTableCommand.CreateTableCommandAnchorPosition.BottomRight;
                    }
                    else
                    {
                        if (mousePoint.Y <= origin.Y + grid.Height)
                            position = CreateTableCommand.CreateTableCommandAnchorPosition.TopLeft;
                        else
                            position = CreateTableCommand.CreateTableCommandAnchorPosition.BottomLeft;
                    }
                    createTableCommand.AnchorPos = position;
                    bool update = false;

                    if (position == CreateTableCommand.CreateTableCommandAnchorPosition.TopRight)
                    {
                        if (mousePoint.X - origin.X > createTableCommand.Columns * createTableCommand.ColumnsWidth)
                        {
                            createTableCommand.Columns += 1;
                            update = true;
                        }
                        else if (mousePoint.X - origin.X < (createTableCommand.Columns - 1) * createTableCommand.ColumnsWidth && createTableCommand.Columns > 1)
                        {
                            createTableCommand.Columns -= 1;
                            update = true;
                        }

                        if (origin.Y + grid.Height - mousePoint.Y > createTableCommand.Rows * createTableCommand.RowsHeight)
                        {
                            createTableCommand.Rows += 1;
                            update = true;
                        }
                        else if (origin.Y + grid.Height - mousePoint.Y < (createTableCommand.Rows - 1) * createTableCommand.RowsHeight && createTableCommand.Rows > 1)
                        {
                            createTableCommand.Rows -= 1;
                            update = true;
                        }
                    }
                    else if (position == CreateTableCommand.CreateTableCommandAnchorPosition.BottomRight)
                    {
                        if (mousePoint.X - origin.X > createTableCommand.Columns * createTableCommand.ColumnsWidth)
                        {
                            createTableCommand.Columns += 1;
                            update = true;
                        }
                        else if (mousePoint.X - origin.X < (createTableCommand.Columns - 1) * createTableCommand.ColumnsWidth && createTableCommand.Columns > 1)
                        {
                            createTableCommand.Columns -= 1;
                            update = true;
                        }

                        if (mousePoint.Y - origin.Y > createTableCommand.Rows * createTableCommand.RowsHeight)
                        {
                            createTableCommand.Rows += 1;
                            update = true;
                        }
                        else if (mousePoint.Y - origin.Y < (createTableCommand.Rows - 1) * createTableCommand.RowsHeight && createTableCommand.Rows > 1)
                        {
                            createTableCommand.Rows -= 1;
                            update = true;
                        }
                    }
                    else if (position == CreateTableCommand.CreateTableCommandAnchorPosition.TopLeft)
                    {
                        if (origin.X + grid.Width - mousePoint.X > createTableCommand.Columns * createTableCommand.ColumnsWidth)
                        {
                            createTableCommand.Columns += 1;
                            update = true;
                        }
                        else if (origin.X + grid.Width - mousePoint.X < (createTableCommand.Columns - 1) * createTableCommand.ColumnsWidth && createTableCommand.Columns > 1)
                        {
                            createTableCommand.Columns -= 1;
                            update = true;
                        }

                        if (origin.Y + grid.Height - mousePoint.Y > createTableCommand.Rows * createTableCommand.RowsHeight)
                        {
                            createTableCommand.Rows += 1;
                            update = true;
                        }
                        else if (origin.Y + grid.Height - mousePoint.Y < (createTableCommand.Rows - 1) * createTableCommand.RowsHeight && createTableCommand.Rows > 1)
                        {
                            createTableCommand.Rows -= 1;
                            update = true;
                        }
                    }
                    else if (position == CreateTableCommand.CreateTableCommandAnchorPosition.BottomLeft)
                    {
                        if (origin.X + grid.Width - mousePoint.X > createTableCommand.Columns * createTableCommand.ColumnsWidth)
                        {
                            createTableCommand.Columns += 1;
                            update = true;
                        }
                        else if (origin.X + grid.Width - mousePoint.X < (createTableCommand.Columns - 1) * createTableCommand.ColumnsWidth && createTableCommand.Columns > 1)
                        {
                            createTableCommand.Columns -= 1;
                            update = true;
                        }

                        if (mousePoint.Y - origin.Y > createTableCommand.Rows * createTableCommand.RowsHeight)
                        {
                            createTableCommand.Rows += 1;
                            update = true;
                        }
                        else if (mousePoint.Y - origin.Y < (createTableCommand.Rows - 1) * createTableCommand.RowsHeight && createTableCommand.Rows > 1)
                        {
                            createTableCommand.Rows -= 1;
                            update = true;
                        }
                    }

                    if (update)
                        UpdateScene();
                    return;
                }
                else if (dataSource != null)
                {
                    IFramedEvaluation parent;
                    DynamicDatumTool.GetAnnotationParentAsFramed(Window, out parent);
                    if (parent != null)
                    {
                        TryGetPointFromCursorUsingSelectedTables(cursorRay.Ray, out mousePos);
                        StartPoint = mousePos;
                        CreateDataSourceTable(dataSource);
                        UpdateScene();
                        return;
                    }
                }
            }

            IEvaluation preselected = GetSelectedTable(cursorRay);
            if (prehighlight)
                prehighlight = false;

            // In create mode, hovering another table outside a drawing sheet and datum clears the
            // selection so a further table can be started.
            if (createNewTable && preselected != null && Window.GetActiveContext<Drawing.IDrawingSheetContext>() == null && Window.ActiveDatum == null && Tables.Count > 0)    // make possible to create another table after clicking in another part of the sketch
                RemoveAllSelectedTables();

            TryGetPointFromCursorUsingSelectedTables(cursorRay.Ray, out mousePos); UpdateAllSelectedTablesInfo();
            // If dragging, don't change cursor
            if (dragger.IsSet)
            {
                if (createNewTableWithDataSource)
                    MouseMoved(cursorRay.Ray);
                else
                    return;
            }
            if (action == TableEditAction.SetAnchor)
            {
                if (currentCursor != Cursors.Hand) currentCursor = Cursors.Hand;
                return;
            }

            // Cursor choice follows the hit-test category; in Edit mode the strip and edge
            // categories then override it.
            if (!GetMousePosition(cursorRay, ref mousePositionInfo))
            {
                if (currentCursor != Cursors.Default) currentCursor = Cursors.Default;
            }
            else
            {
                // update cursor
                if (mousePositionInfo.Anchor)
                {
                    if (currentCursor != Cursors.Hand) currentCursor = Cursors.Hand;
                }
                else if (mousePositionInfo.Move)
                {
                    if (currentCursor != Cursors.SizeAll) currentCursor = Cursors.SizeAll;
                }
                else if (mousePositionInfo.Table != null && mousePositionInfo.Handle == TextControlHandle.Rotate)
                {
                    if (currentCursor != RotationCursor) currentCursor = RotationCursor;
                }
                else if (mousePositionInfo.Table != null && (mousePositionInfo.Handle == TextControlHandle.Left || mousePositionInfo.Handle == TextControlHandle.Right))
                {
                    if (currentCursor != Cursors.SizeWE) currentCursor = Cursors.SizeWE;
                }
                else if (mousePositionInfo.Table != null && (mousePositionInfo.Handle == TextControlHandle.Top || mousePositionInfo.Handle == TextControlHandle.Bottom))
                {
                    if (currentCursor != Cursors.SizeNS) currentCursor = Cursors.SizeNS;
                }
                else if (mousePositionInfo.Table != null && (mousePositionInfo.Handle == TextControlHandle.BottomLeft || mousePositionInfo.Handle == TextControlHandle.TopRight))
                {
                    if (currentCursor != Cursors.SizeNESW) currentCursor = Cursors.SizeNESW;
                }
                else if (mousePositionInfo.Table != null && (mousePositionInfo.Handle == TextControlHandle.TopLeft || mousePositionInfo.Handle == TextControlHandle.BottomRight))
                {
                    if (currentCursor != Cursors.SizeNWSE) currentCursor = Cursors.SizeNWSE;
                }
                else if (mousePositionInfo.Edit)
                {
                    if (currentCursor != Cursors.IBeam) currentCursor = Cursors.IBeam;
                }

                if (Mode == EditMode.Edit)
                {
                    if (mousePositionInfo.Column)
                    {
                        if (currentCursor != ColumnsCursor) currentCursor = ColumnsCursor;
                    }
                    else if (mousePositionInfo.Row)
                    {
                        if (currentCursor != RowsCursor) currentCursor = RowsCursor;
                    }
                    else if (mousePositionInfo.Cell)
                    {
                        if (currentCursor != CellsCursor) currentCursor = CellsCursor;
                    }
                    else if (mousePositionInfo.Height)
                    {
                        if (currentCursor != Cursors.HSplit) currentCursor = Cursors.HSplit;
                    }
                    else if (mousePositionInfo.Width)
                    {
                        if (currentCursor != Cursors.VSplit) currentCursor = Cursors.VSplit;
                    }
                    else if (mousePositionInfo.LeftColumnWidth)
                    {
                        if (currentCursor != Cursors.VSplit) currentCursor = Cursors.VSplit;
                    }
                }
            }
            // Moves and rotations skip the cell-selection tracking below.
            if (action == TableEditAction.Move || action == TableEditAction.Rotate)
                return;

            // Cell range tracking runs only after the cursor moves more than 2 pixels. With the
            // left button held the range is rebuilt from the fixed corner to the cell under the
            // cursor; a fixed corner at (1,1) and the cursor over (3,0) select columns 1-3 and
            // rows 0-1. Off the grid, the previous range is restored.
            if (this.cursorPoint.X == Int32.MinValue)
                this.cursorPoint = cursorRay.CursorPoint;
            else
            {
                if (Math.Abs(cursorRay.CursorPoint.X - this.cursorPoint.X) > 2 ||
                    Math.Abs(cursorRay.CursorPoint.Y - this.cursorPoint.Y) > 2)
                {

                    this.cursorPoint = cursorRay.CursorPoint;

                    if (this.mouseButton == MouseButtons.Left)
                    {
                        SelectionInTable oldSelectionInTable2 = selectionInTable;
                        if (initialSelectionInTable != null)
                            selectionInTable = new SelectionInTable(initialSelectionInTable.Table);
                        if (selectionInTable != null)
                        {
                            if (this.initialSelectionInTable == null)
                                this.initialSelectionInTable = new SelectionInTable(selectionInTable.Table);

                            ITable table = this.selectionInTable.Table;
                            if (!table.IsDeleted)
                            {
                                Point3D localMousePos = (table.TransformFromModel * mousePos);

                                int selectionColumn, selectionRow;
                                if (table.Grid.TryGetTableCellByPoint(localMousePos, out selectionColumn, out selectionRow))
                                {
                                    this.selectionInTable.FirstColumn = Math.Min(initialSelectionInTable.FirstColumn, selectionColumn);
                                    this.selectionInTable.LastColumn = Math.Max(initialSelectionInTable.LastColumn, selectionColumn);
                                    this.selectionInTable.FirstRow = Math.Min(initialSelectionInTable.FirstRow, selectionRow);
                                    this.selectionInTable.LastRow = Math.Max(initialSelectionInTable.LastRow, selectionRow);
                                }
                                else
                                {
                                    this.selectionInTable = oldSelectionInTable2;
                                }
                            }
                        }
                    }
                    UpdateScene();
                }
            }
        }//end of OnMouseMove

        /// <summary>
        /// Commits the current gesture in priority order: anchor placement, a skipped release,
        /// non-left buttons, an active drag, then, with a table under the cursor, creation, column
        /// or row resize, table resize, header move, or a click.
        /// </summary>
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            JournalDelay();
            if (action == TableEditAction.SetAnchor)
            {
                action = TableEditAction.None;
                if (Tables.Count != 1) return;

                // The new anchor is whichever handle point lies nearest to the drop point.
                AnchorPosition anchorPosition = OblaLio.Annotations.AnnotationHelper.GetNearestAnchor(EndPoint, FirstSelectedTable.HandlePoints);
                Commands.AnchorPositionAnnotationCommand.Execute(FirstSelectedTable.Table, anchorPosition);

                FirstSelectedTable.Table.UpdateAnnotationLayout();

                return;
            }
            if (preselectedTable != null)
            {
                preselectedTable = null;
            }
            if (skipNextMouseUp)
            {

                skipNextMouseUp = false;

                return;
            }

            if (mouseButton != MouseButtons.Left)
            {
                mouseButton = MouseButtons.None;
                return;
            }
            mouseButton = MouseButtons.None;


            // Commits a drag still held at release, such as a preselected table, and clears the
            // dragger.
            if (dragger.IsSet)
            {
                //if the user is dragging the mouse commit the command. Otherwise, ignore it.
                Window.Session.CompleteCommand(false);
                dragger.Dragger = null;
            }

            // The preselection is captured before being cleared; Ctrl-click outside a table uses
            // it.
            IEvaluation preselected = CurrentContext.Preselection;
            CurrentContext.Preselection = null;
            var cursorRayMove = cursorRay.Ray;
            TryGetPointFromCursorUsingSelectedTables(cursorRayMove, out mousePos);
            Point cursorPoint = cursorRay.CursorPoint;

            /*
             *if GetSelectedTable returns null it is still possible that the mouse is on a table if:
             * it is below the actual table framebox: the code in GetSelectedTable tests those points. An example would be a long note.
             */
            ITable table = GetSelectedTable(cursorRay, out bool tableVisible);

            // A table whose occurrence is hidden is ignored entirely, and no selection sync
            // follows.
            if (!tableVisible)
                return; //the table's occurrence was hidden

            bool over = GetMousePosition(cursorRay, ref mousePositionInfo);
            // GetSelectedTable skips tables already selected, so a hit on a selected table is
            // taken from the hit test instead.
            if (table == null && over)
                table = mousePositionInfo.Table.Table;

            if (table != null)
            {
                //table created by a drag and drop method
                if (createNewTable)
                {
                    // Commits the sized table only when the release is over that new table;
                    // otherwise the command is dropped without completion.
                    createNewTable = false;
                    if ((createTableCommand != null) && (createTableCommand.NewTable != null) && (table == createTableCommand.NewTable))
                    {
                        Session.Current.ApplyCommand(createTableCommand);
                        Session.Current.CompleteCommand(false);
                        AddSelectedTable(table);
                    }
                    tablePreview = null;
                    createTableCommand = null;
                }
                else if (columnChangingWidth > -1)
                {
                    // Measured from the column's cell in the last row. With the right edge dragged
                    // the width is mouseX - cellX; with the left edge it is oldWidth + cellX -
                    // mouseX: a column at x=10, width 5, dragged to x=8 gives 7. Ctrl is passed on
                    // to the command.
                    ITableGrid grid = table.Grid;
                    Point3D origin = grid.CellOrigin(columnChangingWidth, grid.Rows.Count - 1);
                    Point3D localMousePos = (table.TransformFromModel * mousePos);
                    double endWidth = leftColumnChangingWidth ? grid.Columns[columnChangingWidth].Width + origin.X - localMousePos.X : localMousePos.X - origin.X;
                    Commands.CellSizeCommand.Execute(table, columnChangingWidth, -1, endWidth, controlPressed, leftColumnChangingWidth);
                    UpdateScene();
                    columnChangingWidth = -1;
                    leftColumnChangingWidth = false;
                }
                else if (rowChangingHeight > -1)
                {
                    // Height is oldHeight + rowOriginY - mouseY, so dragging the edge downward
                    // enlarges the row: a row at y=20 of height 4 released at y=18 becomes 6.
                    ITableGrid grid = table.Grid;
                    Point3D origin = grid.CellOrigin(0, rowChangingHeight);
                    Point3D localMousePos = (table.TransformFromModel * mousePos);
                    double oldHeight = grid.Rows[rowChangingHeight].Height;
                    double endHeight = oldHeight + origin.Y - localMousePos.Y;
                    Commands.CellSizeCommand.Execute(table, -1, rowChangingHeight, endHeight, controlPressed);
                    UpdateScene();
                    rowChangingHeight = -1;
                }
                else if (allColumnsChangingWidth && allRowsChangingHeight)
                {
                    // Measured from the lower-left cell origin. Width is mouseX - originX, or
                    // grid.Width + originX - mouseX for the left side; height is mouseY - originY
                    // for the top, or grid.Height + originY - mouseY for the bottom. A 20x10 table
                    // at (0,0) dragged by its bottom-right handle to (25,-3) becomes 25 by 13.
                    ITableGrid grid = table.Grid;
                    Point3D origin = grid.CellOrigin(0, grid.Rows.Count - 1);
                    Point3D localMousePos = (table.TransformFromModel * mousePos);
                    double? endWidth = leftColumnChangingWidth ? grid.Width + origin.X - localMousePos.X : localMousePos.X - origin.X;
                    double? endHeight = topRowChangingHeight ? localMousePos.Y - origin.Y : grid.Height + origin.Y - localMousePos.Y;
                    Commands.ResizeTableCommand.Execute(table, endWidth, leftColumnChangingWidth, endHeight, topRowChangingHeight);
                    UpdateScene();
                    allColumnsChangingWidth = false;
                    leftColumnChangingWidth = false;
                    allRowsChangingHeight = false;
                    topRowChangingHeight = false;
                }
                else if (allColumnsChangingWidth)
                {
                    ITableGrid grid = table.Grid;
                    Point3D origin = grid.CellOrigin(0, grid.Rows.Count - 1);
                    Point3D localMousePos = (table.TransformFromModel * mousePos);
                    double? endWidth = leftColumnChangingWidth ? grid.Width + origin.X - localMousePos.X : localMousePos.X - origin.X;
                    Commands.ResizeTableCommand.Execute(table, endWidth, leftColumnChangingWidth, null, false);
                    UpdateScene();
                    allColumnsChangingWidth = false;
                    leftColumnChangingWidth = false;
                }
                else if (allRowsChangingHeight)
                {
                    ITableGrid grid = table.Grid;
                    Point3D origin = grid.CellOrigin(0, grid.Rows.Count - 1);
                    Point3D localMousePos = (table.TransformFromModel * mousePos);
                    double? endHeight = topRowChangingHeight ? localMousePos.Y - origin.Y : grid.Height + origin.Y - localMousePos.Y;
                    Commands.ResizeTableCommand.Execute(table, null, false, endHeight, topRowChangingHeight);
                    UpdateScene();
                    allRowsChangingHeight = false;
                    topRowChangingHeight = false;
                }
                else if (dragColumnIndex > -1 && mousePositionInfo.Column &&
                         dragColumnIndex != mousePositionInfo.ColumnNumber)
                {
                    MoveColumn(dragColumnIndex, mousePositionInfo.ColumnNumber);
                    selectionInTable = null;
                }
                else if (dragRowIndex > -1 && mousePositionInfo.Row && dragRowIndex != mousePositionInfo.RowNumber)
                {
                    MoveRow(dragRowIndex, mousePositionInfo.RowNumber);
                    selectionInTable = null;
                }
                else if (Math.Abs(this.lastMouseDownPoint.X - cursorPoint.X) < 3 &&
                         Math.Abs(this.lastMouseDownPoint.Y - cursorPoint.Y) < 3)
                {
                    //start editing or select table based on the selected tables, control pressed and click location
                    if (!over)
                    {
                        if (this.controlPressed)
                        {
                            // Ctrl-click on an unselected table adds it: the tool is aborted and
                            // the context selection becomes the current tables plus this one.
                            AbortTableEditTool();

                            ITable[] newSelectedTables = new ITable[tables.Count+1];
                            for (int i = 0; i < tables.Count; i++)
                                newSelectedTables[i] = tables[i].Table;
                            newSelectedTables[tables.Count] = table;
                            CurrentContext.Selection = newSelectedTables;

                            return;
                        }
                    }
                    else
                    {
                        if (Mode == EditMode.Edit && this.tables.Count > 0)
                        {
                            //make sure we are in edit mode, convert mousePos into table coordinates, deal with "over" mode
                            Point3D localMousePos = (table.TransformFromModel * mousePos);
                            int c, r;
                            // A click in a cell body, not on a cell edge, activates that cell and
                            // pushes the note editor for the table's note; with Ctrl held, a
                            // hyperlink on the cell is opened instead.
                            if (!mousePositionInfo.Cell && table.Grid.TryGetTableCellByPoint(localMousePos, out c, out r))
                            {
                                // check if a hyperlink is defined at the selected cell
                                if (ModifierKeyHelper.IsPressed(Keys.Control))
                                {
                                    if (table.Grid.TryGetTableCell(c, r, out TableCell cell))
                                    {
                                        string url = cell.Text.Properties.Hyperlink;
                                        if (!string.IsNullOrWhiteSpace(url))
                                        {
                                            HyperlinkHelper.Open(url);
                                            this.controlPressed = false;
                                            return;
                                        }
                                    }
                                }

                                FirstSelectedTable.Table.SetActiveCell(c, r);
                                selectionInTable = null;
                                UpdateScene();
                                INote note = table.Note;
                                ((IHasRootContext)Window).RootContext.SingleSelection = note;
                                Window.PushTool(new NotesEditTool(Window, NotesEditToolMode.EditOnly));
                            }

                        }
                    }
                    // select assigned table when clicking outside the table
                    if (!over)
                    {
                        // Clicking a table that was not under the hit test makes it the only
                        // selected table.
                        RemoveAllSelectedTables();
                        AddSelectedTable(table);
                        this.mouseButton = MouseButtons.None;
                    }
                }
            }
            else
            {
                // Nothing under the cursor: Ctrl adds the preselection; create mode commits the
                // sized table even though the release was off it; with no valid cell range the
                // tool ends.
                if (controlPressed && preselected != null)
                {
                    List<IEvaluation> newSelection = new List<IEvaluation>(CurrentContext.Selection);
                    newSelection.Add(preselected);
                    AbortTableEditTool();
                    CurrentContext.Selection = newSelection;
                    return;
                }
                else if (createNewTable)
                {
                    createNewTable = false;
                    if ((createTableCommand != null) && (createTableCommand.NewTable != null))
                    {
                        Session.Current.ApplyCommand(createTableCommand);
                        Session.Current.CompleteCommand(false);
                        AddSelectedTable(createTableCommand.NewTable);
                    }

                    tablePreview = null;
                    createTableCommand = null;
                }
                else if (selectionInTable == null || selectionInTable.IsValid == false)
                {
                    AbortTableEditTool();
                    return;
                }
            }

            UpdateAllSelectedTablesInfo();
            TableEditTool ttEdit = Window.ActiveTool as TableEditTool;
            if (ttEdit != null)
                ttEdit.OnPropertiesChanged(System.EventArgs.Empty);
            // Keeps the context selection in step with the handler's tables; the event is
            // cancelled and the header-move state reset only while tables remain selected.
            if (CurrentContext.Selection.Count != this.SelectedTables.Length)
                CurrentContext.Selection = this.SelectedTables;
            if (SelectedTables.Length == 0)
                return;
            dragColumnIndex = dragRowIndex = -1;
            eventArgs.Cancel = true;
        }//end of OnMouseUp
        #endregion

        public bool ControlPressed
        {
            get
            {
                return controlPressed;
            }
        }

        public bool ShiftPressed
        {
            get
            {
                return shiftPressed;
            }
        }

        /// <summary>
        /// Ctrl and Shift are tracked as held state. Escape first cancels a resize in progress; a
        /// second Escape aborts the tool with escapePressed, which undoes a table created in this
        /// session. Other keys are counted and handed to the current mode.
        /// </summary>
        public bool ProcessKeyDown(KeyEventArgs e)
        {
            bool processed = false;
            if (e.KeyCode == Keys.ControlKey)
                controlPressed = true;
            else
                if (e.KeyCode == Keys.ShiftKey)
                shiftPressed = true;
            else
            if(e.KeyCode == Keys.Escape)
            {
                // make sure the user doesn't change his mind while resizing
                if (columnChangingWidth > -1 || rowChangingHeight > -1 || allColumnsChangingWidth || allRowsChangingHeight)
                {
                    columnChangingWidth = rowChangingHeight = -1;
                    allColumnsChangingWidth = allRowsChangingHeight = false;
                    leftColumnChangingWidth = topRowChangingHeight = false;
                    if (currentCursor != Cursors.Default)
                        currentCursor = Cursors.Default;
                    UpdateScene();
                }
                else
                {
                    AbortTableEditTool(true);
                    processed = true;
                }
            }
            else
            {
                nKeysDownBeforeUp++;
                CloseMiniToolbar();
                if ((e.KeyCode & Keys.KeyCode) == Keys.Escape)
                {
                    AbortTableEditTool();
                    processed = true;
                }
                else
                {
                    switch (Mode)
                    {
                        case EditMode.Drag:
                            processed = DragModeKeyDown(e);
                            break;
                        case EditMode.Edit:
                            processed = EditModeKeyDown(e);
                            break;
                        default:
                            break;

                    }
                }
            }

            // Forces an idle pass while a modifier is held, so listeners of the idle event see the
            // change without waiting.
            if (controlPressed || shiftPressed)
                System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
            return processed;
        }

        public bool ProcessKeyPress(KeyPressEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Any key-up other than Ctrl or Shift resets the key-down count, so the next arrow press
        /// starts a new nudge dragger.
        /// </summary>
        public bool ProcessKeyUp(KeyEventArgs e)
        {
            bool processed = false;
            if (e.KeyCode == Keys.ControlKey)
                controlPressed = false;
            else if (e.KeyCode == Keys.ShiftKey)
                shiftPressed = false;
            else
            {
                if (nKeysDownBeforeUp > 0)
                    nKeysDownBeforeUp = 0;
                switch (Mode)
                {
                    case EditMode.Drag:
                        processed = DragModeKeyUp(e);
                        break;
                    case EditMode.Edit:
                        processed = EditModeKeyUp(e);
                        break;
                    default:
                        break;
                }
            }
            return processed;
        }

        /// <summary>
        /// Arrow keys nudge the selected tables by 0.01 per press, 0.001 with Ctrl; only the first
        /// press of a sequence creates the dragger. Three Right presses set EndPoint.X to 0.03, and
        /// each time the whole offset is converted into the table's plane before dragging. Ctrl+A
        /// selects all.
        /// </summary>
        bool DragModeKeyDown(KeyEventArgs e)
        {
            bool processed = false;
            Keys keyCode = e.KeyCode & Keys.KeyCode;
            if (keyCode == Keys.Left || keyCode == Keys.Right || keyCode == Keys.Up || keyCode == Keys.Down)
            {
                if (nKeysDownBeforeUp == 1)
                {
                    StartPoint = EndPoint = new Point3D(0, 0, 0);
                    action = TableEditAction.Move;
                    dragger.Dragger = new AnnotationDragger(Window, ITablesArray, null, null);
                }

                switch (e.KeyCode)
                {
                    case Keys.Left:
                        EndPoint.X = EndPoint.X - (controlPressed ? 0.001 : 0.01);
                        break;
                    case Keys.Right:
                        EndPoint.X = EndPoint.X + (controlPressed ? 0.001 : 0.01);
                        break;
                    case Keys.Down:
                        EndPoint.Y = EndPoint.Y - (controlPressed ? 0.001 : 0.01);
                        break;
                    case Keys.Up:
                        EndPoint.Y = EndPoint.Y + (controlPressed ? 0.001 : 0.01);
                        break;
                }

                // work out the active plane
                IPlane tablePlane = Plane.PlaneXY;
                // The plane is the first selected table's datum plane, falling back to XY, or
                // TablePlane when nothing is selected.
                if (Tables.Count > 0)
                {
                    if (FirstSelectedTable.Table.Parent is IDatum datum)
                        tablePlane = datum.Plane;
                }
                else
                {
                    tablePlane = TablePlane;
                }

                // convert the coordinates into the 2d plane
                Vector delta = Matrix.CreateTransformToFrame(tablePlane.Origin, tablePlane.DirX, tablePlane.DirY) * (EndPoint - StartPoint);
                dragger.Drag(delta);

                processed = true;
            }
            else if (keyCode == Keys.A)
            {
                if (controlPressed)
                {
                    SelectAllTables(Window, this.CurrentContext, CurrentContext.Selection);
                    processed = true;
                }
            }
            return processed;
        }

        /// <summary>
        /// Releasing an arrow key commits the accumulated nudge as one command and clears the
        /// dragger. Returns false even then, so the key-up is not reported as handled.
        /// </summary>
        bool DragModeKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                //if the user is dragging the mouse commit the command. Otherwise, ignore it.
                action = TableEditAction.None;
                Window.Session.CompleteCommand(false);
                dragger.Dragger = null;
            }
            return false;
        }

        /// <summary>
        /// Backspace or Delete empties the text of every selected cell under one table edit, then
        /// lays the table out once.
        /// </summary>
        bool EditModeKeyDown(KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode & Keys.KeyCode;
            bool processed = false;
            List<TableCell> selectedCells = this.SelectedCells;
            if (selectedCells.Count > 0)
            {
                ITable table = FirstSelectedTable.Table;
                ITableGrid grid = table.Grid;

                // delete
                if (keyCode == Keys.Back || keyCode == Keys.Delete)
                {
                    Commands.EditTableCommand.Execute(new ITable[] { table });
                    foreach (TableCell cell in selectedCells)
                    {
                        IText text = cell.Text;
                        text.SelectAll();
                        text.DeleteSelected();
                    }
                    table.UpdateAnnotationLayout();
                    UpdateScene();
                    processed = true;
                }
            }

            return processed;
        }
        bool EditModeKeyUp(KeyEventArgs e)
        {
            return true;
        }

        #region Drawing methods

        /// <summary>
        /// Shows where the dragged column edge will land, using the same width formula as
        /// OnMouseUp, clamped to the column's minimum width and, for the right edge without Ctrl,
        /// to its maximum.
        /// </summary>
        void DrawColumnResizeLine(IGraphics render, ITable table)
        {
            ITableGrid grid = table.Grid;
            Point3D origin = grid.CellOrigin(columnChangingWidth, grid.Rows.Count - 1);
            Point3D localMousePos = (table.TransformFromModel * mousePos);
            double endWidth = leftColumnChangingWidth ? grid.Columns[columnChangingWidth].Width + origin.X - localMousePos.X : localMousePos.X - origin.X;
            double minWidth = grid.MinColumnWidth(columnChangingWidth);
            if (endWidth < minWidth)
                endWidth = minWidth;
            if (!controlPressed && !leftColumnChangingWidth)
            {
                double maxWidth = grid.MaxColumnWidth(columnChangingWidth);
                if (endWidth > maxWidth)
                    endWidth = maxWidth;
            }
            // Converts the clamped width back to an edge position: the left edge sits width to the
            // left of the column's right side, the right edge width to the right of its left side.
            if (leftColumnChangingWidth)
                localMousePos.X = origin.X + grid.Columns[columnChangingWidth].Width - endWidth;
            else
                localMousePos.X = origin.X + endWidth;

            Point3D[] vLine = new Point3D[2];
            vLine[0].X = vLine[1].X = localMousePos.X;
            vLine[0].Y = origin.Y;
            vLine[1].Y = vLine[0].Y + grid.Height;
            vLine[0] = table.TransformToModel * vLine[0];
            vLine[1] = table.TransformToModel * vLine[1];

            render.DrawLine(vLine, LineAppearance.NoteBorder);
        }

        /// <summary>
        /// Shows the row edge OnMouseUp would produce, clamped to the row's minimum height only.
        /// </summary>
        void DrawRowResizeLine(IGraphics render, ITable table)
        {
            ITableGrid grid = table.Grid;
            Point3D origin = grid.CellOrigin(0, rowChangingHeight);
            Point3D localMousePos = (table.TransformFromModel * mousePos);
            double oldHeight = grid.Rows[rowChangingHeight].Height;
            double endHeight = oldHeight + origin.Y - localMousePos.Y;
            double minHeight = grid.MinRowHeight(rowChangingHeight);
            if (endHeight < minHeight)
                endHeight = minHeight;
            localMousePos.Y = oldHeight + origin.Y - endHeight;
            Point3D[] hLine = new Point3D[2];
            hLine[0].X = origin.X;
            hLine[1].X = hLine[0].X + grid.Width;
            hLine[0].Y = hLine[1].Y = localMousePos.Y;
            hLine[0] = table.TransformToModel * hLine[0];
            hLine[1] = table.TransformToModel * hLine[1];
            render.DrawLine(hLine, LineAppearance.NoteBorder);
        }

        /// <summary>
        /// Draws the four sides of the resized outline. The corner opposite the dragged handle
        /// stays fixed, and the moving side is clamped so it never crosses that corner: dragging
        /// the right handle left of the table's left edge collapses the width to zero.
        /// </summary>
        void DrawTableResizeRectangle(IGraphics render, ITable table)
        {
            ITableGrid grid = table.Grid;
            Point3D origin = grid.CellOrigin(0, grid.Rows.Count - 1);
            Point3D localMousePos = (table.TransformFromModel * mousePos);
            Point3D[] hLine = new Point3D[2];
            Point3D[] vLine = new Point3D[2];
            Point3D[] line = new Point3D[2];

            if (allColumnsChangingWidth && allRowsChangingHeight)
            {
                // the corner opposite to the dragged handle stays in place
                hLine[0].X = leftColumnChangingWidth ? origin.X + grid.Width : origin.X;
                hLine[0].Y = hLine[1].Y = topRowChangingHeight ? origin.Y : origin.Y + grid.Height;
                hLine[1].X = localMousePos.X;
                if (leftColumnChangingWidth ? hLine[1].X > hLine[0].X : hLine[1].X < hLine[0].X)
                    hLine[1].X = hLine[0].X;
                line[0] = table.TransformToModel * hLine[0];
                line[1] = table.TransformToModel * hLine[1];
                render.DrawLine(line, LineAppearance.SketchGridCrossHair);
                vLine[0] = hLine[0];
                vLine[1] = vLine[0];
                vLine[1].Y = localMousePos.Y;
                if (topRowChangingHeight ? vLine[1].Y < hLine[0].Y : vLine[1].Y > hLine[0].Y)
                    vLine[1].Y = hLine[0].Y;
                line[0] = table.TransformToModel * vLine[0];
                line[1] = table.TransformToModel * vLine[1];
                render.DrawLine(line, LineAppearance.SketchGridCrossHair);
                hLine[0].Y = vLine[1].Y;
                hLine[1].Y = vLine[1].Y;
                line[0] = table.TransformToModel * hLine[0];
                line[1] = table.TransformToModel * hLine[1];
                render.DrawLine(line, LineAppearance.SketchGridCrossHair);
                vLine[0].X = hLine[1].X;
                vLine[1].X = hLine[1].X;
                line[0] = table.TransformToModel * vLine[0];
                line[1] = table.TransformToModel * vLine[1];
                render.DrawLine(line, LineAppearance.SketchGridCrossHair);
            }
            else if (allColumnsChangingWidth)
            {
                hLine[0].X = leftColumnChangingWidth ? origin.X + grid.Width : origin.X;
                hLine[0].Y = hLine[1].Y = origin.Y;
                hLine[1].X = localMousePos.X;
                if (leftColumnChangingWidth ? hLine[1].X > hLine[0].X : hLine[1].X < hLine[0].X)
                    hLine[1].X = hLine[0].X;
                line[0] = table.TransformToModel * hLine[0];
                line[1] = table.TransformToModel * hLine[1];
                render.DrawLine(line, LineAppearance.SketchGridCrossHair);
                vLine[0] = hLine[0];
                vLine[1] = vLine[0];
                vLine[1].Y = vLine[1].Y + grid.Height;
                line[0] = table.TransformToModel * vLine[0];
                line[1] = table.TransformToModel * vLine[1];
                render.DrawLine(line, LineAppearance.SketchGridCrossHair);
                hLine[0].Y = hLine[0].Y + grid.Height;
                hLine[1].Y = hLine[1].Y + grid.Height;
                line[0] = table.TransformToModel * hLine[0];
                line[1] = table.TransformToModel * hLine[1];
                render.DrawLine(line, LineAppearance.SketchGridCrossHair);
                vLine[0].X = hLine[1].X;
                vLine[1].X = hLine[1].X;
                line[0] = table.TransformToModel * vLine[0];
                line[1] = table.TransformToModel * vLine[1];
                render.DrawLine(line, LineAppearance.SketchGridCrossHair);
            }
            else if (allRowsChangingHeight)
            {
                // Height-only resize: the fixed side is the bottom when the top is dragged, and
                // the top otherwise, with the width kept.
                hLine[0] = origin;
                if (!topRowChangingHeight)
                    hLine[0].Y = hLine[0].Y + grid.Height;
                hLine[1] = hLine[0];
                hLine[1].X = hLine[1].X + grid.Width;
                line[0] = table.TransformToModel * hLine[0];
                line[1] = table.TransformToModel * hLine[1];
                render.DrawLine(line, LineAppearance.SketchGridCrossHair);
                vLine[0] = hLine[0];
                vLine[1] = vLine[0];
                vLine[1].Y = localMousePos.Y;
                if (topRowChangingHeight ? vLine[1].Y < hLine[0].Y : vLine[1].Y > hLine[0].Y)
                    vLine[1].Y = hLine[0].Y;
                line[0] = table.TransformToModel * vLine[0];
                line[1] = table.TransformToModel * vLine[1];
                render.DrawLine(line, LineAppearance.SketchGridCrossHair);
                hLine[0].Y = vLine[1].Y;
                hLine[1].Y = vLine[1].Y;
                line[0] = table.TransformToModel * hLine[0];
                line[1] = table.TransformToModel * hLine[1];
                render.DrawLine(line, LineAppearance.SketchGridCrossHair);
                vLine[0].X = hLine[1].X;
                vLine[1].X = hLine[1].X;
                line[0] = table.TransformToModel * vLine[0];
                line[1] = table.TransformToModel * vLine[1];
                render.DrawLine(line, LineAppearance.SketchGridCrossHair);
            }
        }

        /// <summary>
        /// Syncs the selection, prunes deleted tables, marks all cached geometry for recomputation,
        /// then for each table draws its control frame and one kind of feedback: column line, row
        /// line, resize outline, or cell range. Returns true when at least one table was drawn.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            bool editingVisible = false;

            if (InteractionWindow.ActiveWindow == null)
                return editingVisible;

            if (!syncSelection)
            {
                // With no tables selected and exactly one item in the context, that item is kept
                // when it is a bill of materials; any other case replaces the context selection
                // with the selected tables.
                bool refreshSelection = this.SelectedTables.Length > 0 || CurrentContext.Selection.Count != 1;
                if (!refreshSelection)
                {
                    foreach (IEvaluation evaluation in CurrentContext.Selection)
                    {
                        if (evaluation is IBillOfMaterials)
                            break;
                        refreshSelection = true;
                        break;
                    }
                }
                if (refreshSelection)
                    CurrentContext.Selection = this.SelectedTables;
            }

            RemoveDeletedTablesFromSelected();
            NeedsUpdateArray();
            foreach (SelectedTable tablePair in Tables)
            {
                editingVisible = true;
                ITable renderedTable = tablePair.Table;
                if (!(renderedTable is IImplicitReferenceTable))
                {
                    Point3D? endPoint = null;
                    if (action == TableEditAction.SetAnchor)
                        endPoint = EndPoint;

                    TableDrawMethods.DrawSelectionControlFrame(renderedTable, Window.ActiveView, Mode == EditMode.Drag, endPoint);
                }
                if (columnChangingWidth > -1)
                    DrawColumnResizeLine(render, renderedTable);
                else if (rowChangingHeight > -1)
                    DrawRowResizeLine(render, renderedTable);
                else if (allColumnsChangingWidth || allRowsChangingHeight)
                    DrawTableResizeRectangle(render, renderedTable);
                else if (selectionInTable != null)
                {
                    // An invalid range, for instance after the grid changed, is dropped along with
                    // its fixed corner.
                    if (!selectionInTable.IsValid)
                        selectionInTable = this.initialSelectionInTable = null;
                    else
                        selectionInTable.DrawTableSelection(render);
                }
            }

            // The creation preview is drawn after the frames, in the rubber-band line style.
            if (createNewTable && createTableCommand != null && tablePreview != null)
                tablePreview.DrawTablePreview(render, createTableCommand, LineAppearance.RubberbandLine.Width, LineStyle.TryAdjustColor(LineAppearance.RubberbandLine.Color));

            return editingVisible;
        }
        #endregion

        #region Keyboard Helper methods

        /// <summary>
        /// Get selected TableCells list.
        /// </summary>
        public List<TableCell> SelectedCells
        {
            // Returns a new empty list when there is no cell range.
            get
            {
                //we get the cells selected in the selected table: this properties are used to find out if the selection has properties to edit
                List<TableCell> list = new List<TableCell>();
                if (selectionInTable != null)
                    list = selectionInTable.SelectedCells;
                return list;
            }
        }

        /// <summary>
        /// Are the current selected cells able to be pallettes (merged) ?		
        /// </summary>
        public bool CanSelectionBeMerged
        {
            get
            {
                if (selectionInTable == null)
                    return false;
                else
                    return selectionInTable.CanBeMerged;
            }
        }

        /// <summary>
        /// Are the current selected cells palletted/merged?		
        /// </summary>
        public bool CanSelectionBeUnmerged
        {
            get
            {
                if (selectionInTable == null)
                    return false;
                else
                    return selectionInTable.CanBeUnmerged;
            }
        }
        #endregion

        #region IGetEditableCells methods

        // try to initialise selectionInTable
        public bool GetSelection(out int firtsColumn, out int firstRow, out int lastColumn, out int lastRow)
        {
            // With one table and no range, an active cell is returned directly without creating a
            // range; otherwise the cell under the cursor starts a new range. Returns false,
            // clearing the range, when nothing valid results.
            firtsColumn = firstRow = lastColumn = lastRow = -1;
            if (selectionInTable == null && tables.Count == 1)
            {
                if (FirstSelectedTable.Table.ActiveColumn > -1 && FirstSelectedTable.Table.ActiveRow > -1)
                {
                    firtsColumn = lastColumn = FirstSelectedTable.Table.ActiveColumn;
                    firstRow = lastRow = FirstSelectedTable.Table.ActiveRow;
                    return true;
                }
                else
                {
                    TableCell cell;
                    if (!FirstSelectedTable.Table.TryGetTableCellUnderCursor(Window, out cell))
                        return false;
                    selectionInTable = new SelectionInTable(FirstSelectedTable.Table, cell);
                }
            }
            if (selectionInTable == null || !selectionInTable.IsValid)
            {
                selectionInTable = null;
                return false;
            }

            firtsColumn = selectionInTable.FirstColumn;
            firstRow = selectionInTable.FirstRow;
            lastColumn = selectionInTable.LastColumn;
            lastRow = selectionInTable.LastRow;
            return true;
        }
        #endregion

        public bool SyncSelection
        {
            set
            {
                syncSelection = value;
            }
        }

        internal bool Prehighlight { get { return prehighlight; } }

        internal Point CursorPoint { get { return cursorPoint; } }

        #region Selected tables

        /// <summary>
        /// Deleted tables are not added; the context selection is synced either way.
        /// </summary>
        private void AddSelectedTable(ITable table)
        {
            RemoveDeletedTablesFromSelected();
            if (!table.IsDeleted)
                tables.Add(new SelectedTable(table, this));
            CurrentContext.Selection = SelectedTables;
        }

        private void RemoveAllSelectedTables()
        {
            tables.Clear();
            CurrentContext.ClearSelection();
        }

        /// <summary>
        /// Gets the first SelectedTable.
        /// </summary>
        public SelectedTable FirstSelectedTable
        {
            // Reads index 0, so at least one table must be selected: on an empty list the indexer
            // throws ArgumentOutOfRangeException.
            get
            {
                return tables[0];
            }
        }

        void UpdateAllSelectedTablesInfo()
        {
            NeedsUpdateArray();
            foreach (SelectedTable tablePair in this.tables)
                tablePair.UpdateSelectedTableInfo();
        }

        /// <summary>
        /// Moves deleted tables out of the selection and restored ones back in, appending them at
        /// the end. Iterating backward keeps indices valid while RemoveAt runs. The context
        /// selection is updated only when something moved.
        /// </summary>
        void RemoveDeletedTablesFromSelected()
        {
            bool removed = false;
            bool restored = false;
            int nSelectedTables = this.tables.Count;

            for (int i = this.tables.Count - 1; i >= 0; i--)
            {
                if (this.tables[i].Table.IsDeleted)
                {
                    this.deletedTables.Add(this.tables[i]);
                    this.tables.RemoveAt(i);
                    removed = true;
                }
            }

            for (int i = deletedTables.Count - 1; i >= 0; i--)
            {
                if (deletedTables[i].Table.IsDeleted == false)
                {
                    this.tables.Add(deletedTables[i]);
                    deletedTables.RemoveAt(i);
                    restored = true;
                }
            }

            if ((removed || restored))
                CurrentContext.Selection = this.SelectedTables;
        }

        /// <summary>
        /// Prunes before returning, so any read may update the context selection.
        /// </summary>
        private List<SelectedTable> Tables
        {
            get
            {
                RemoveDeletedTablesFromSelected();
                return tables;
            }
        }

        internal int SelectedTablesCount
        {
            get
            {
                return Tables.Count;
            }
        }

        /// <summary>
        /// Builds a fresh array on each read after pruning, in the list's order.
        /// </summary>
        private ITable[] ITablesArray
        {
            get
            {
                RemoveDeletedTablesFromSelected();
                ITable[] tbArray = new ITable[this.tables.Count];
                int index = 0;
                foreach (SelectedTable pair in this.tables)
                    tbArray[index++] = pair.Table;
                return tbArray;
            }
        }

        /// <summary>
        /// Forces every cached handle geometry to be recomputed on its next read, after pruning
        /// deleted tables.
        /// </summary>
        private void NeedsUpdateArray()
        {
            RemoveDeletedTablesFromSelected();
            foreach (SelectedTable pair in tables)
                pair.NeedsUpdate = true;
        }
        #endregion

        /// <summary>
        /// Accepts the point only for a single selected table whose plane contains it; any other
        /// case clears the stored point and returns false.
        /// </summary>
        internal bool SetPreselectedCurvePoint(ICurvePoint preselectedCurvePoint)
        {
            if (preselectedCurvePoint == null || this.Tables.Count != 1)
            {
                this.preselectedCurvePoint = null;
                return false;
            }
            Point3D point = preselectedCurvePoint.Point;
            ITable selectedTable = FirstSelectedTable.Table;
            if (new Plane(selectedTable.Frame.Origin, selectedTable.TransformToModel.DirZ).ContainsPoint(point))
            {
                this.preselectedCurvePoint = preselectedCurvePoint;
                return true;
            }

            this.preselectedCurvePoint = null;
            return false;
        }

        #region Data source methods

        /// <summary>
        /// Accepts only bill-of-materials, hole-table and curve-table sources, and never places the
        /// table inside an occurrence. The new table is bound to the source, filled from it,
        /// selected, and handed to a create dragger in Move, so it follows the cursor until the
        /// next click.
        /// </summary>
        void CreateDataSourceTable(IEvaluation dataSource)
        {
            if (dataSource is IBillOfMaterials || dataSource is IHoleTable || dataSource is IMfgCurveTable)
            {
                this.createNewTable = false;
                this.createNewTableWithDataSource = true;

                IPlanarEvaluation evaluation;
                IEvaluation parent = DynamicDatumTool.GetAnnotationParentAsPlanar(Window, out evaluation);
                if (parent != null && evaluation != null && !(evaluation is IOccurrence))  // table can't be put into occurrence
                {
                    IEvaluatedAnnotationFrame frame = AnnotationFrameFactory.CreateFreeFrame(parent, this.mousePosInActivePlane);
                    createTableCommand = new Commands.CreateTableCommand(parent, frame,
                        ((IHasPresentation)((IHasRootContext)Window).RootContext).CurrentLayer, 1, 1, 0, 0, this.isCreateTableCommandCompressible);

                    bool useBomTableTemplate = dataSource is IBillOfMaterials && this.bomTableTemplate != null;

                    if (useBomTableTemplate && this.bomTableTemplate.AnchorPosition != default(AnchorPosition))
                        this.createTableCommand.AnchorPosition = this.bomTableTemplate.AnchorPosition;

                    Session.Current.ExecuteCommand(createTableCommand);
                    ITable newTable = createTableCommand.NewTable;
                    if (newTable != null)
                    {
                        // The source is referenced by a moniker resolved in the new table's
                        // context, and the type marks how the table reads it; both are set before
                        // UpdateFromDataSource fills the grid.
                        newTable.Definition.DataSourceMoniker = dataSource.GetTargetMoniker(newTable.Context);
                        newTable.Definition.DataSourceType = dataSourceType;
                        if (useBomTableTemplate)
                            BOMTableExtensions.ApplyTemplate(newTable, this.bomTableTemplate);

                        newTable.UpdateFromDataSource();
                        AddSelectedTable(newTable);
                        UpdateScene();

                        this.action = TableEditAction.Move;
                        Mode = EditMode.Drag;
                        this.dragger.Dragger = new CreateDataSourceAnnotationDragger(this, Window, ITablesArray, null, null);
                    }

                    // Adds the table to the view's command highlight list at most once;
                    // AbortTableEditTool clears that list.
                    if (!Window.ActiveView.ApplyCommandHighlightList.Contains(newTable))
                        Window.ActiveView.ApplyCommandHighlightList.Add(newTable);
                }
            }
        }
        #endregion

        #region Move

        /// <summary>
        /// For a bill-of-materials table the column is reordered in the source itself under a
        /// bill-of-materials edit; otherwise it is moved in the grid and the table laid out again.
        /// </summary>
        void MoveColumn(int dragColumnIndex, int dropColumnIndex)
        {
            ITable table = FirstSelectedTable.Table;
            if (table.DataSource is IBillOfMaterials bom)
            {
                Commands.EditBillOfMaterialsCommand.Execute(bom);
                bom.MoveColumn(dragColumnIndex, dropColumnIndex);
            }
            else
            {
                Commands.EditTableCommand.Execute(new ITable[] { table });
                table.Grid.MoveColumn(dragColumnIndex, dropColumnIndex);
                table.UpdateAnnotationLayout();
            }
        }

        void MoveRow(int dragRowIndex, int dropRowIndex)
        {
            ITable table = FirstSelectedTable.Table;
            ITableGrid grid = table.Grid;
            IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
            if (bom != null)
                MoveRowUsingDataSource(grid, bom, dragRowIndex, dropRowIndex);
            else
            {
                Commands.EditTableCommand.Execute(new ITable[] { table });
                grid.MoveRow(dragRowIndex, dropRowIndex);
                table.UpdateAnnotationLayout();
            }
        }

        /// <summary>
        /// Only body rows can move: with the header first, valid indices run from 1 to Count-1;
        /// with it last, from 0 to Count-2. A six-row table with its header first accepts 1 through
        /// 5. The move is applied only when both rows share the same group in the last entry of
        /// their row paths and differ in position within it.
        /// </summary>
        void MoveRowUsingDataSource(ITableGrid grid, IBillOfMaterials bom, int dragRowIndex, int dropRowIndex)
        {
            int firstRowIndex = bom.HeaderPosition == HeaderPosition.First ? 1 : 0;
            int lastRowIndex = bom.HeaderPosition == HeaderPosition.First ? grid.Rows.Count - 1 : grid.Rows.Count - 2;

            // ensure drag and drop are valid
            if (dragRowIndex < firstRowIndex || dragRowIndex > lastRowIndex || dropRowIndex < firstRowIndex || dropRowIndex > lastRowIndex)
                return;

            var dragRowSource = grid.Rows[dragRowIndex].DataSource;
            var dragRowPath = dragRowSource.RowPath[dragRowSource.RowPath.Count - 1];
            var dropRowSource = grid.Rows[dropRowIndex].DataSource;
            var dropRowPath = dropRowSource.RowPath[dropRowSource.RowPath.Count - 1];
            if (dragRowPath.First == dropRowPath.First && dragRowPath.Second != dropRowPath.Second)
            {
                Commands.EditBillOfMaterialsCommand.Execute(bom);
                bom.MoveRow(dragRowPath.First, bom.RowIndex(dragRowPath.First, dragRowPath.Second), bom.RowIndex(dropRowPath.First, dropRowPath.Second));
            }
        }
        #endregion
    }
}
