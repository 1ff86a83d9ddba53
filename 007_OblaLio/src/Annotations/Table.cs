using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Represents a table which can contain rows and columns of strings, numbers,
    /// or symbols.
    /// </summary>
    public class Table : Annotation, ITable
    {
        [NonSerialized]
        TableNote note;
        public static ITable Create(IEvaluation parent, IEvaluatedAnnotationFrame frame, int nColumns, int nRows, double columnsWidth, double rowsHeight)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("frame", frame);
            Argument.IsGreaterThan("nColumns", nColumns, 0);
            Argument.IsGreaterThan("nRows", nRows, 0);
            TableDef def = new TableDef(parent.Definition, frame, nColumns, nRows, columnsWidth, rowsHeight);
            // The definition is evaluated in the parent's context to obtain the live table before
            // the creation colour can be applied to it.
            ITable table = def.GetEvaluation(parent.Context);
            var settings = DetailSettingsHelper.GetSettings(table);
            ((Table)table).MasterOverrideColor = settings.AnnotationCreationColor;
            return table;
        }

        public static ITable CreateCopy(ITable oldTable, IEvaluation newParent, IEvaluatedAnnotationFrame frame)
        {
            // The new definition copies its content from the old table's definition but is placed
            // under the new parent and frame.
            TableDef def = new TableDef(newParent.Definition, frame, oldTable.Definition as TableDef);
            ITable table = def.GetEvaluation(newParent.Context);
            var settings = DetailSettingsHelper.GetSettings(table);
            ((Table)table).MasterOverrideColor = settings.AnnotationCreationColor;

            return table;
        }

        [NonSerialized]
        private int activeCol = -1;

        private int activeRow = -1;

        private IUpdateState lastUnitsUpdateState;
        private bool usingDataSouceInProgress;
        private uint updateDisabledCount;
        private ulong rebuildId;
        private bool needsSyncDataSource;

        protected internal Table(IEvalContext context, ITableDef def)
            : base(context, def, false)
        {
            note = new TableNote(this);
        }

        public override BoxUV PlaneBox
        {
            get
            {
                double scale = TransformToModelScale;
                double x = scale * Grid.Origin.X;
                double y = scale * Grid.Origin.Y;
                double width = scale * Grid.Width;
                double height = scale * Grid.Height;
                return new BoxUV(new Interval(x, x + width), new Interval(y, y + height));
            }
        }

        public override ParamUV PlaneLocation
        {
            get
            {
                IPlane parentPlane;
                if (!DimensionHelper.TryGetParentPlane(this, out parentPlane))
                    return new ParamUV(0, 0);

                Point3D annotPoint = Grid.Origin;
                return parentPlane.ProjectPoint(annotPoint).Param;
            }
            set
            {
                IPlane parentPlane;
                if (!DimensionHelper.TryGetParentPlane(this, out parentPlane))
                    return;
                Point3D modelPosition = parentPlane.Evaluate(value).Point;
                // The move is a pure translation from the current grid origin to the projected
                // target point, applied on top of the existing frame.
                Matrix transf = Matrix.CreateTranslation(new Vector(Grid.Origin, modelPosition));
                this.Frame = new Frame(this.Frame, transf);
            }
        }

        public override double Width
        {
            get
            {
                return Grid.Width * TransformToModelScale;
            }
        }

        public override double Height
        {
            get
            {
                return Grid.Height * TransformToModelScale;
            }
        }

        public override IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            get
            {
                // Cannot connect to table
                yield break;
            }
        }

        public override bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            point = Point3D.Origin;
            return false;
        }

        public override bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            point = Point3D.Origin;
            return false;
        }

        public override bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
        {
            direction = Direction.Zero;
            return false;
        }

        public override bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
            disambiguationTag = null;
            return false;
        }

        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get
            {
                List<ITrimmedCurve> tc = new List<ITrimmedCurve>();
                ITableGrid grid = Grid;
                // Only the left and top outer edges are added here; the right and bottom edges of
                // the outline come from the right and bottom edges of the last column's and last
                // row's cells.
                Point3D[] points = new Point3D[] { new Point3D(grid.Origin.X, grid.Origin.Y, 0.0), new Point3D(grid.Origin.X, grid.Origin.Y + grid.Height, 0) };
                Point3D[] points1 = new Point3D[] { new Point3D(grid.Origin.X, grid.Origin.Y + grid.Height, 0), new Point3D(grid.Origin.X + grid.Width, grid.Origin.Y + grid.Height, 0) };
                tc.Add(new LineSegment(TransformToModel * points[0], TransformToModel * points[1]));
                tc.Add(new LineSegment(TransformToModel * points1[0], TransformToModel * points1[1]));
                Point3D level = new Point3D(grid.Origin.X, grid.Origin.Y + grid.Height, 0);
                for (int c = 0; c < grid.Columns.Count; c++)
                {
                    TableColumn col = grid.Columns[c];
                    // Zero-width columns are skipped entirely and do not advance the x level,
                    // which has no effect since their width adds nothing.
                    if (Accuracy.LengthIsZero(col.Width))
                    {
                        continue;
                    }

                    for (int r = 0; r < grid.Rows.Count; r++)
                    {
                        TableRow row = grid.Rows[r];
                        // Zero-height rows are skipped without lowering the level, which is
                        // harmless because their height is zero.
                        if (Accuracy.LengthIsZero(row.Height))
                        {
                            continue;
                        }

                        TableCell cell;
                        // Merged cells contribute no edges of their own; CellWidth and CellHeight
                        // of the anchor cell span the merged region, so the anchor draws the whole
                        // block's right and bottom edges.
                        if (grid.TryGetTableCell(c, r, out cell) && !cell.HorzMerge && !cell.VertMerge)
                        {
                            double width = grid.CellWidth(c, r);
                            double height = grid.CellHeight(c, r);
                            Point3D[] points3 = new Point3D[] {
                                    new Point3D(level.X+width, level.Y, 0),
                                    new Point3D(level.X+width, level.Y-height, 0) };
                            Point3D[] points4 = new Point3D[] {
                                    new Point3D(level.X, level.Y-height, 0),
                                    new Point3D(level.X+width, level.Y-height, 0) };
                            tc.Add(new LineSegment(TransformToModel * points3[0], TransformToModel * points3[1]));
                            tc.Add(new LineSegment(TransformToModel * points4[0], TransformToModel * points4[1]));
                        }
                        // Rows are walked top-down from the grid's upper edge, so the level drops
                        // by each visible row's height even for merged cells; only unmerged cells
                        // draw their own right and bottom edges.
                        level.Y -= row.Height;
                    }
                    level.X += col.Width;
                    // Reset to the top edge before the next column, since each column walks its
                    // rows from the top again.
                    level.Y = grid.Origin.Y + grid.Height;
                }

                return tc;
            }
        }

        /// <summary>
        /// Extracts the helper class <see cref="IFontProperties"/> of the common <see cref="IFontProperties"/> of all table cells 
        /// or null if the cells have no common font produperties.
        /// </summary>
        /// <param name="fontProperties">the helper class <see cref="IFontProperties"/> of the common <see cref="IFontProperties"/> of all table cells or null</param>
        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
            // Only anchor and unmerged cells are read. The first such cell seeds the result, and
            // each later cell is merged into it through MergeWholeTextIFontProperties. The method
            // always returns true, and the result stays null when the grid has no unmerged cell.
            fontProperties = null;

            ITableGrid grid = Grid;
            for (int c = 0; c < grid.Columns.Count; c++)
            {
                for (int r = 0; r < grid.Rows.Count; r++)
                {
                    TableCell cell;
                    if (grid.TryGetTableCell(c, r, out cell) && !cell.HorzMerge && !cell.VertMerge)
                    {
                        if (fontProperties == null)
                        {
                            fontProperties = cell.Text.WholeTextIFontProperties;
                            continue;
                        }
                        cell.Text.MergeWholeTextIFontProperties(ref fontProperties);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sets the font properties introduced to all table cells. Any font property of the cells which doesn't have any matching 
        /// in the introduced font properties is's being kept
        /// </summary>
        /// <param name="fontProperties">the font properties to be introduced to all table cells</param>
        public void SetFontProperties(IFontProperties fontProperties)
        {
            ITableGrid grid = Grid;
            for (int c = 0; c < grid.Columns.Count; c++)
            {
                for (int r = 0; r < grid.Rows.Count; r++)
                {
                    TableCell cell;
                    if (grid.TryGetTableCell(c, r, out cell))
                    {
                        int colAnchor;
                        int rowAnchor;
                        // A merged cell has no text of its own, so the change is redirected to its
                        // anchor. The anchor therefore may be updated more than once, once for
                        // each cell it covers.
                        if (cell.HorzMerge || cell.VertMerge)
                        {
                            if (!grid.TryGetAnchor(c, r, out colAnchor, out rowAnchor) || !grid.TryGetTableCell(colAnchor, rowAnchor, out cell))
                                continue;
                        }
                        // Layout is suppressed for each cell while its text changes, and the whole
                        // table is laid out once at the end.
                        using (TextHelper.DisabledLayoutUpdate(cell.Text))
                        {
                            cell.Text.SetFontProperties(fontProperties);
                        }
                    }
                }
            }
            // The data source is re-applied with forced layout recalculation, because the new font
            // changes text extents that data-driven columns and rows depend on. This must come
            // before UpdateAnnotationLayout so that the final size reflects the refilled contents.
            using (new EnforceLayoutRecalculationFromDataSource(this))
            {
                UpdateFromDataSource();
            }
            UpdateAnnotationLayout(); //update the width and height of the table
        }

        /// <summary>
        /// Extracts the helper class <see cref="IParagraphProperties"/> of the common <see cref="IParagraphProperties"/> of all table cells 
        /// or null if the cells have no common paragraph properties.
        /// </summary>
        /// <param name="paragraphProperties">the helper class <see cref="IParagraphProperties"/> of the common <see cref="IParagraphProperties"/>  of all table cells or null</param>
        public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
            // Same merging scheme as TryGetFontProperties: the first unmerged cell seeds the
            // result, and the method always returns true.
            paragraphProperties = null;

            ITableGrid grid = Grid;
            for (int c = 0; c < grid.Columns.Count; c++)
            {
                for (int r = 0; r < grid.Rows.Count; r++)
                {
                    TableCell cell;
                    if (grid.TryGetTableCell(c, r, out cell) && !cell.HorzMerge && !cell.VertMerge)
                    {
                        if (paragraphProperties == null)
                        {
                            paragraphProperties = cell.Text.WholeTextIParagraphProperties;
                            continue;
                        }
                        cell.Text.MergeWholeTextIParagraphProperties(ref paragraphProperties);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sets the paragraph properties introduced to all table cells. Any paragraph property of the cells which doesn't have any matching 
        /// in the introduced paragraph properties is's being kept
        /// </summary>
        /// <param name="paragraphProperties">the font properties to be introduced to all table cells</param>
        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
            ITableGrid grid = Grid;
            for (int c = 0; c < grid.Columns.Count; c++)
            {
                for (int r = 0; r < grid.Rows.Count; r++)
                {
                    TableCell cell;
                    if (grid.TryGetTableCell(c, r, out cell))
                    {
                        IText text;
                        int colAnchor;
                        int rowAnchor;
                        if (cell.HorzMerge || cell.VertMerge)
                        {
                            if (!grid.TryGetAnchor(c, r, out colAnchor, out rowAnchor) || !grid.TryGetTableCell(colAnchor, rowAnchor, out cell))
                                continue;
                        }
                        text = cell.Text;
                        using (TextHelper.DisabledLayoutUpdate(text))
                        {
                            // Every paragraph of the cell receives the properties. Unlike the font
                            // and width setters, the data source is not re-applied afterwards.
                            foreach (ITextParagraph paragraph in text.Paragraphs)
                            {
                                paragraph.Properties.SetParagraphProperties(paragraphProperties);
                            }
                        }
                    }
                }
            }
            UpdateAnnotationLayout(); //update the width and height of the table
        }


        public void IncrementWidthFactor(double increment)
        {
            ITableGrid grid = Grid;
            for (int c = 0; c < grid.Columns.Count; c++)
            {
                for (int r = 0; r < grid.Rows.Count; r++)
                {
                    TableCell cell;
                    if (grid.TryGetTableCell(c, r, out cell))
                    {
                        int colAnchor;
                        int rowAnchor;
                        if (cell.HorzMerge || cell.VertMerge)
                        {
                            if (!grid.TryGetAnchor(c, r, out colAnchor, out rowAnchor) || !grid.TryGetTableCell(colAnchor, rowAnchor, out cell))
                                continue;
                        }
                        using (TextHelper.DisabledLayoutUpdate(cell.Text))
                        {
                            cell.Text.IncrementWidthFactor(increment);
                        }
                    }
                }
            }
            // As in SetFontProperties, the data source is refilled with forced recalculation
            // before the final layout, since wider glyphs change cell extents.
            using (new EnforceLayoutRecalculationFromDataSource(this))
            {
                UpdateFromDataSource();
            }
            UpdateAnnotationLayout(); //update the width and height of the table
        }

        public override Box GetBoundingBox(Matrix transf, double extension)
        {
            double width = Grid.Width;
            double height = Grid.Height;
            Matrix transformToModel = TransformToModel;
            double annoScale = transformToModel.Scale;
            if (!Accuracy.LengthIsZero(annoScale))
            {
                // The extension is given in model units, while the box is built in grid units and
                // then scaled by TransformToModel, so it is divided by the scale first. For
                // example, an extension of 2 with a scale of 4 becomes 0.5 here and ends up as 2
                // after the transform. A zero scale leaves the extension unchanged, which avoids a
                // division by zero.
                extension = extension / annoScale;
            }
            Point3D pt = Grid.Origin;
            // The box reaches from the origin minus the extension to the far corner plus the
            // extension in X and Y only; its Z extent stays at the origin's Z.
            Box box = new Box(new[] { pt - extension * Direction.DirX.UnitVector - extension * Direction.DirY.UnitVector,
                                      pt + (extension + width) * Direction.DirX.UnitVector + (extension + height) * Direction.DirY.UnitVector });
            return transf * (transformToModel * box);
        }

        public override Box GetBoundingBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0);
        }

        public override Box GetSceneBox(Matrix transf)
        {
            try
            {
                Box bBox = GetBoundingBox(transf, 0);
                IList<ObjectId> childIds = this.Definition.ChildIds;
                if (childIds != null && childIds.Count > 0)
                {
                    foreach (ILeader leader in this.GetChildren<ILeader>())
                    {
                        bBox = Box.Unite(bBox, leader.GetSceneBox(transf));
                    }
                }
                return bBox;
            }
            catch (Exception)
            {
                return Box.Empty;
            }
        }

        public override void ScaleViewSpaceValues(double scale, bool force)
        {
        }

        public IMoniker<ITable> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ITable>(sourceContext);
        }

        public new IMoniker<ITable> Moniker { get { return GetMoniker<ITable>(Context); } }

        public new ITableDef Definition
        {
            get { return (ITableDef)base.Definition; }
        }

        /// <summary>
        /// Gets or sets the object this object is attached to.
        /// </summary>
        public new IEvaluation Parent { get { return base.Parent; } set { base.Parent = value; } }

        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            if (DataSource != null)
                state.AddState(DataSource.UpdateState);

            ITableGrid grid = this.Definition.Grid;
            for (int c = 0; c < grid.Columns.Count; c++)
            {
                for (int r = 0; r < grid.Rows.Count; r++)
                {
                    TableCell cell;
                    if (grid.TryGetTableCell(c, r, out cell))
                        foreach (IEvaluation determinant in OblaLio.Annotations.Note.WalkTextDeterminants(cell.Text))
                            state.AddState(determinant.UpdateState);
                }
            }

            IObjectUnits units = DocumentUnitHelper.GetEffectiveUnitsEval(this);
            if (units != null)
            {
                state.AddState(units.UpdateState);
            }
        }

        private IUnits Units
        {
            get
            {
                return DocumentUnitHelper.GetUnits(this);
            }
        }

        // The grid is now embedded and should typically not be updated directly.
        // All changes should happen through the Table class.
        /// <summary>
        /// Gets the grid.
        /// </summary>
        public ITableGrid Grid
        {
            get
            {
                // Edits are no longer allowed to be performed directly on the grid via the interface.
                // "Get" will always fetch a fresh evaluation, so changes to a grid fetched through
                // this method would never be observed.
                CheckUpdate();

                // The grid comes from the definition after CheckUpdate, so reading it may trigger
                // a pending update first.
                return Definition.Grid;
            }
        }

        /// <summary>
        /// The note bound to the active table cell.
        /// </summary>
        public ITableNote Note
        {
            get { return note; }
        }

        public void Update()
        {
            // This is the ideal place for updating the entire table.
            base.Update();

            // While any DisabledLayoutUpdate scope is open, only the base update runs and the
            // table contents are left untouched.
            if (!UpdateEnabled)
                return;

            // A parts-list table handles its own update and stops here, so neither the generic
            // data source path nor the plain grid layout runs for it.
            if (this.TryUpdateBomTable(rebuildId, ref lastUnitsUpdateState))
                return;

            if (DataSource != null)
                UpdateFromDataSource();
            else
            {
                // At the very least the grid should be updated, otherwise the anchor cell positions
                // will not be calculated correctly.
                this.Definition.Grid.UpdateLayout();
            }
        }

        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);
            IList<TChild> childList = base.GetChildren<TChild>();
            // The table's single note is reported only to callers asking for a type that
            // ITableNote can be assigned to, and only while the note has text.
            bool needsNotes = typeof(TChild).IsAssignableFrom(typeof(ITableNote));
            if (note.NoteText != null)
            {
                if (needsNotes)
                {
                    return CompoundList<TChild>.Create(childList, ListHelper.Create((TChild)(object)note));
                }
            }
            return childList;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new TableOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// An event that is signaled when the active cell has its contents modified. This is not signaled when any
        /// desendant evaluation-tree objects signal their contents modified events.
        /// </summary>
        public event EventHandler<TableCellValueChangedEventArgs> CellValueModified;

        /// <summary>
        /// Gets the Cell Address of the Active Cell
        /// </summary>
        public int ActiveColumn { get { return activeCol; } }
        /// <summary>
        /// Gets the Cell Address of the Active Cell
        /// </summary>
        public int ActiveRow { get { return activeRow; } }

        /// <summary>
        /// Set the active table cell. The text of the active cell is bound to this Note. Other cells are fixed.
        /// This also automatically syncs the values of the cell with the data sources if any.
        /// </summary>
        /// <param name="column">The Cell's Column</param>
        /// <param name="row">The Cell's Row</param>
        public void SetActiveCell(int column, int row)
        {
            IText text = Note.NoteText;
            if (text != null && text.HasSelection)
                text.ClearSelection();

            // Pending edits are written back to the data source before the active cell changes,
            // while the old cell is still the active one.
            SyncDataSource();

            int oldRow = activeRow;
            int oldCol = activeCol;

            // The modified flag is captured before it is reset, so the event below still reports
            // the edit of the previously active cell.
            bool modified = note.Modified;

            // Out-of-range indices, including any value below -1, become -1, meaning no active
            // cell. A value of -1 is kept as is.
            activeCol = column < -1 || column >= Grid.Columns.Count ? -1 : column;
            activeRow = row < -1 || row >= Grid.Rows.Count ? -1 : row;
            if (modified)
            {
                // This prevents the table from automatically writing the full
                // contents of the note into the newly selected cell.
                note.Modified = false;
            }

            if (CellValueModified != null && modified)
            {
                // The event arguments carry the old row and column, which identify the cell that
                // was edited, not the newly activated one.
                CellValueModified(this, new TableCellValueChangedEventArgs(oldRow, oldCol));
            }
        }

        /// <summary>
        /// Save both a marker-based document as well as an id-based document
        /// to be used for rebuilding in subsequent sessions after editing one.
        /// </summary>
        public void Backup()
        {
            Definition.Backup();
        }

        /// <summary>
        /// True if the table has a data source.
        /// </summary>
        public bool HasDataSource
        {
            get { return Definition.DataSourceMoniker != null; }
        }

        // A data-source can be anything.  It can be evaled, or not.
        /// <summary>
        /// The data source populating the table.
        /// </summary>
        public IEvaluation DataSource
        {
            get
            {
                if (!HasDataSource)
                    return null;
                return Definition.DataSourceMoniker.Resolve(Context);
            }
            set
            {
                // Only the moniker is stored; the getter resolves it again against the current
                // context on every read. A null value is not handled here.
                Definition.DataSourceMoniker = value.Moniker;
            }
        }

        /// <summary>
        /// The data source type identifying the table as representing something.
        /// </summary>
        public string DataSourceType
        {
            get
            {
                return Definition.DataSourceType;
            }
            set
            {
                Definition.DataSourceType = value;
            }
        }

        /// <summary>
        /// The first data item exposed by the data source.
        /// </summary>
        public int FirstDataSourceRow
        {
            get
            {
                // Without a resolvable data source, the range reads as 0 and Int32.MaxValue
                // regardless of what is stored in the definition.
                if (DataSource == null)
                    return 0;
                return Definition.FirstDataSourceRow;
            }
            set
            {
                Definition.FirstDataSourceRow = value;
            }
        }

        /// <summary>
        /// The last data item exposed by the data source.  This typically defaults to Int32.MaxValue when there is
        /// a data source.  This is convenient for populating parts lists which include all parts on a current design.
        /// </summary>
        public int LastDataSourceRow
        {
            get
            {
                if (DataSource == null)
                    return Int32.MaxValue;
                return Definition.LastDataSourceRow;
            }
            set
            {
                Definition.LastDataSourceRow = value;
            }
        }

        /// <summary>
        /// This is a counting scope: nested instances stack, and UpdateEnabled is true only when
        /// every scope has been disposed. A deleted table is neither counted nor decremented, and
        /// the count never drops below zero.
        /// </summary>
        public class DisabledLayoutUpdate : Disposable
        {
            private Table table;
            public DisabledLayoutUpdate(ITable table)
            {
                this.table = table as Table;
                if (this.table != null && !this.table.IsDeleted)
                    this.table.updateDisabledCount++;
            }

            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (table != null && !table.IsDeleted && table.updateDisabledCount > 0)
                        table.updateDisabledCount--;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        public void UpdateFromDataSource()
        {
            // A re-entrancy guard: refilling cells can trigger updates that lead back into this
            // method, and those nested calls return without doing anything.
            if (this.usingDataSouceInProgress)
            {
                return;
            }

            if (DebugKeys.ContainsKey("Table.DisableUpdateFromDataSource"))
            {
                return;
            }

            // The flag is set before the data source check so that the finally block always clears
            // it, including on the early return.
            this.usingDataSouceInProgress = true;

            try
            {
                if (DataSource == null)
                    return;

                // Cells are unmerged before the columns and rows are rebuilt from the source,
                // because the source data is laid out over a plain grid. Layout stays suppressed
                // until all three steps are done, and then runs once.
                using (new DisabledLayoutUpdate(this))
                {
                    UnmergeAllCells();
                    UpdateColumnsFromDataSouce();
                    UpdateRowsFromDataSouce();
                }

                UpdateAnnotationLayout();
            }
            finally
            {
                this.usingDataSouceInProgress = false;
            }
        }

        public bool UpdateEnabled { get { return updateDisabledCount == 0; } }

        public void SyncWithDataSource()
        {
            this.SyncWithBom(rebuildId);
        }

        public bool NeedsSyncDataSource
        {
            get { return this.needsSyncDataSource; }
            set { this.needsSyncDataSource = value; }
        }

        private int HeaderRowIndex
        {
            get
            {
                int headerRowIndex;
                // Each supported source kind is tried in a fixed order: parts list, then hole
                // table, then manufacturing curve table. The first one that recognizes the table
                // wins, and -1 means none of them did.
                if (this.TryGetBomHeaderRowIndex(out headerRowIndex)) return headerRowIndex;
                if (this.TryGetHoleTableHeaderRowIndex(out headerRowIndex)) return headerRowIndex;
                if (this.TryGetMfgCurveTableHeaderRowIndex(out headerRowIndex)) return headerRowIndex;
                return -1;
            }
        }

        private int FirstRowIndex
        {
            get
            {
                int firstRowIndex;
                if (this.TryGetBomFirstRowIndex(out firstRowIndex)) return firstRowIndex;
                if (this.TryGetHoleTableFirstRowIndex(out firstRowIndex)) return firstRowIndex;
                if (this.TryGetMfgCurveTableFirstRowIndex(out firstRowIndex)) return firstRowIndex;
                return -1;
            }
        }

        private int LastRowIndex
        {
            get
            {
                int lastRowIndex;
                if (this.TryGetBomLastRowIndex(out lastRowIndex)) return lastRowIndex;
                if (this.TryGetHoleTableLastRowIndex(out lastRowIndex)) return lastRowIndex;
                if (this.TryGetMfgCurveTableLastRowIndex(out lastRowIndex)) return lastRowIndex;
                return -1;
            }
        }
        /// <summary>
        /// Updates the table based on the data source.  The previously cached data source values 
        /// are written back to it.
        /// </summary>
        public void SyncDataSource()
        {
            if (needsSyncDataSource)
            {
                // The flag is cleared before the sync is attempted, so a sync that fails or is not
                // handled is not retried until the flag is set again.
                needsSyncDataSource = false;
                // Sync to BOM data source.
                if (this.TrySyncBom())
                {
                    return;
                }
                if (this.TrySyncMfgCurveTable())
                {
                    return;
                }
            }
        }

        // Copy all data-items in the data-source range into row-headers.  The data source itself is kept
        // in a collection of types that can describe tables.  Tables attempt to handle each such type, and
        // return true when they have handled the data source.
        private void UpdateColumnsFromDataSouce()
        {
            // The same first-match order is used as for the header index. The forced-recalculation
            // count is passed through so that sources can rebuild layouts they would otherwise
            // keep.
            if (this.TryUpdateColumnsFromBom(this.enforceLayoutRecalculationFromDataSourceCount))
                return;

            if (this.TryUpdateColumnsFromHoleTable(this.enforceLayoutRecalculationFromDataSourceCount))
                return;

            this.TryUpdateColumnsFromMfgCurveTable(this.enforceLayoutRecalculationFromDataSourceCount);
        }

        private void UpdateRowsFromDataSouce()
        {
            if (this.TryUpdateRowsFromBom(enforceLayoutRecalculationFromDataSourceCount, ref rebuildId))
                return;

            if (this.TryUpdateRowsFromHoleTable())
                return;

            this.TryUpdateRowsFromMfgCurveTable();
        }

        private void UnmergeAllCells()
        {
            ITableGrid grid = Grid;

            int colTitle;
            int rowTitle;
            int width;
            int height;
            // A manufacturing curve table unmerges only its own region. Any other table unmerges
            // the whole grid.
            if (this.TryGetMfgCurveTableUnmergeAllCellsParams(out colTitle, out rowTitle, out width, out height))
            {
                grid.UnmergeCells(colTitle, rowTitle, width, height);
                return;
            }

            grid.UnmergeCells(0, 0, grid.Columns.Count, grid.Rows.Count);
        }

        private uint enforceLayoutRecalculationFromDataSourceCount;
        /// <summary>
        /// This counting scope works the same way as DisabledLayoutUpdate. While its count is above
        /// zero, data source updates are told to recalculate the layout.
        /// </summary>
        public class EnforceLayoutRecalculationFromDataSource : Disposable
        {
            private Table table;
            public EnforceLayoutRecalculationFromDataSource(ITable table)
            {
                this.table = table as Table;
                if (this.table != null && !this.table.IsDeleted)
                    this.table.enforceLayoutRecalculationFromDataSourceCount++;
            }

            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (table != null && !table.IsDeleted && table.enforceLayoutRecalculationFromDataSourceCount > 0)
                        table.enforceLayoutRecalculationFromDataSourceCount--;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Enumerates the table cells that are highlighted.
        /// </summary>
        public IEnumerable<SelectionInTable> HighlightedRects
        {
            get
            {
                if (highlightedRects == null)
                    yield break;

                foreach (SelectionInTable highlightedRect in highlightedRects)
                    yield return highlightedRect;
            }
        }

        /// <summary>
        /// Enumerates the table tiles that are highlighted.
        /// </summary>
        public IEnumerable<SelectionInTable> HighlightedTiles
        {
            get
            {
                if (highlightedRects == null)
                    yield break;

                // Tiles are derived lazily from the rectangles and cached. Any change to the
                // rectangles clears the cache.
                if (highlightedTiles == null)
                    highlightedTiles = SelectionInTable.GetHighlightedTiles(highlightedRects);

                foreach (SelectionInTable highlightedTile in highlightedTiles)
                    yield return highlightedTile;
            }
        }

        private List<SelectionInTable> highlightedRects;
        private List<SelectionInTable> highlightedTiles;

        /// <summary>
        /// Adds a selection rect in the table
        /// </summary>
        /// <param name="firtsColumn">first selected column</param>
        /// <param name="firstRow">first selected row</param>
        /// <param name="lastColumn">last selected column</param>
        /// <param name="lastRow">last selected row</param>
        public void AddHighlightedRect(int firtsColumn, int firstRow, int lastColumn, int lastRow)
        {
            // An exact duplicate of an existing rectangle is ignored. Rectangles that only overlap
            // are still added.
            if (highlightedRects != null)
            {
                foreach (SelectionInTable item in highlightedRects)
                {
                    if (item.FirstColumn == firtsColumn && item.FirstRow == firstRow && item.LastColumn == lastColumn && item.LastRow == lastRow)
                    {
                        return;
                    }
                }
            }

            SelectionInTable newSelectionInTable = new SelectionInTable(this, firtsColumn, firstRow, lastColumn, lastRow);
            // A rectangle that SelectionInTable reports as invalid is dropped, and the list stays
            // null if nothing valid has been added yet.
            if (!newSelectionInTable.IsValid)
                return;

            if (highlightedRects == null)
            {
                highlightedRects = new List<SelectionInTable>();
            }

            highlightedRects.Add(newSelectionInTable);
            // This clears the cached tiles so that they are rebuilt with the new rectangle
            // included.
            highlightedTiles = null;
        }

        /// <summary>
        /// Clears any highlighted rectangles from the table
        /// </summary>
        public void ClearHighlightedRects()
        {
            highlightedRects = null;
            highlightedTiles = null;
        }

        /// <summary>
        /// Determines whether the given object can hold tables.
        /// </summary>
        /// <param name="possibleParent">The object that might hold tables</param>
        public static bool CanHaveTables(IEvaluation possibleParent)
        {
            if (!AnnotationBaseHelper.CanHaveAnnotationChildren(possibleParent))
                return false;

            return true;
        }
    }
}
