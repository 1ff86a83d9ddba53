/*
 * Presents an existing table as a read-only evaluated copy inside a parent evaluation, keeping a
 * reference to the original and building a local copy of its frame and grid on first use. In that
 * copy, field-reference text is refilled from current field values. Geometry comes from the local
 * grid placed by the evaluated frame and scaled by the reciprocal of the scaled detail settings
 * scale. Most annotation, layer, visibility, locking and line-weight members read from the
 * original table or are fixed values with ignored setters. Update clears the frame, transform and
 * line-style scale caches, and rebuilds the local data only when the original's update state
 * object changes. CheckUpdate is guarded by a flag so that nested reads do not re-enter it.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    public class ImplicitReferenceTable : ImplicitEvaluation<IImplicitReferenceTable>, IImplicitReferenceTable
    {
        /// <summary>
        /// Raised only from SetActiveCell, and only when the note was modified before that call;
        /// the arguments carry the previous active row and column.
        /// </summary>
        public event EventHandler<TableCellValueChangedEventArgs> CellValueModified;

        /// <summary>
        /// Hides the base Parent with a typed cast; the setter throws, so the parent is fixed by
        /// the constructor.
        /// </summary>
        new public IImplicitReferenceTableParent Parent
        {
            get
            {
                return (IImplicitReferenceTableParent)base.Parent;
            }
            set
            {
                throw Error.NotSupportedException(this);
            }
        }

        /// <summary>
        /// Returns a disposable that marks the original of every implicit table child of the given
        /// parent as suppressed until it is disposed, so it is meant for a using block.
        /// </summary>
        public static IDisposable SuppressImplicitReferenceTableOriginals(IEvaluation implicitParent)
        {
            return new SuppressImplicitReferenceTableOriginalSet(implicitParent);
        }

        // other members
        private ITable originalTable;
        /// <summary>
        /// Child note created in the constructor; exposed through Note and added to GetChildren
        /// results when it has text.
        /// </summary>
        private TableNote note;
        /// <summary>
        /// Cached model transform; null means it is rebuilt on the next TransformToModel read, and
        /// Update resets it to null.
        /// </summary>
        private Matrix transformToModel;
        private bool sessionUpdated;
        /// <summary>
        /// Lazily built copy of the original's frame and grid; Update drops it when the original's
        /// update state object has changed.
        /// </summary>
        private ITableLocalData tableLocalData;
        /// <summary>
        /// Last update state object seen on the original table; Update compares it by reference to
        /// decide whether to rebuild the local data.
        /// </summary>
        private IUpdateState originalUpdateState;
        /// <summary>
        /// Evaluated frame cached by the Frame getter and cleared by Update.
        /// </summary>
        private IFrame cachedFrame;
        /// <summary>
        /// Active cell column and row; -1 means no active cell, and SetActiveCell maps out-of-range
        /// input to -1.
        /// </summary>
        private int activeCol = -1;
        private int activeRow = -1;
        private bool enableUpdateByOriginal = true;
        /// <summary>
        /// Its CheckUpdate is called from this class's CheckUpdate whenever doCheckUpdate is true.
        /// </summary>
        private CachedDataStateInDefAndEval cachedDataState;
        /// <summary>
        /// CheckUpdateAndSuspend clears this flag and returns its old value, and RestoreCheckUpdate
        /// puts that value back, so with nested use only the outermost caller turns checks on
        /// again.
        /// </summary>
        private bool doCheckUpdate = true; // to stop reentrant calls of CheckUpdate
        /// <summary>
        /// Null until SettingsLineStyleScale is first read after construction or after Update.
        /// </summary>
        private double? cachedSettingsLineStyleScale;

        /// <summary>
        /// Suppresses originals while alive and undoes exactly that change on dispose.
        /// </summary>
        private class SuppressImplicitReferenceTableOriginalSet : RememberToDispose
        {
            readonly IEvaluation parent;
            /// <summary>
            /// Holds only the tables this instance switched to suppressed, so disposing does not
            /// unsuppress tables that were already suppressed.
            /// </summary>
            LazyList<IEvaluation> suppressed;

            internal SuppressImplicitReferenceTableOriginalSet(IEvaluation parent)
            {
                this.parent = parent;
                foreach (IImplicitReferenceTable implicitTable in parent.GetChildren<IImplicitReferenceTable>())
                {
                    ITable originalTable = implicitTable.OriginalTable;
                    // Children with no original, or whose original is already suppressed, are left
                    // alone and not recorded.
                    if (originalTable != null && !originalTable.IsSuppressed)
                    {
                        originalTable.IsSuppressed = true;
                        suppressed.Add(originalTable);
                    }
                }
            }

            /// <summary>
            /// Restores the recorded tables only on explicit disposal, then clears the list so a
            /// second dispose does nothing. The base dispose runs in finally even if restoring a
            /// table throws.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (disposing)
                    {
                        foreach (ITable table in suppressed)
                        {
                            table.IsSuppressed = false;
                        }
                        suppressed.Clear();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Only the note is created here; the local table data waits until TableLocalData is first
        /// read.
        /// </summary>
        public ImplicitReferenceTable(IImplicitReferenceTableParent parent, ITable originalTable) : base(parent)
        {
            this.originalTable = originalTable;
            this.note = new TableNote(this);
        }

        /// <summary>
        /// On first read, copies the original's evaluated frame rebound to this table. It builds
        /// new local data from that frame, the original's grid, the parent's definition and this
        /// table's moniker. It then rewrites the field references in every existing cell. Later
        /// reads return the same object until Update drops it.
        /// </summary>
        public ITableLocalData TableLocalData
        {
            get
            {
                if (this.tableLocalData == null)
                {
                    IEvaluatedAnnotationFrame frame = originalTable.EvaluatedFrame.CopyAndSetForm(originalTable.Frame, this, null);
                    tableLocalData = new TableLocalData(frame, originalTable.Grid,
                Parent.Definition, Moniker);
                    // undo override any formulas like original
                    ITableGrid tableGrid = tableLocalData.Grid;
                    // Visits every row and column position; positions with no TableCell are
                    // skipped.
                    for (int row = 0; row < tableGrid.Rows.Count; ++row)
                    {
                        for (int col = 0; col < tableGrid.Columns.Count; ++col)
                        {
                            TableCell cell;
                            if (!tableGrid.TryGetTableCell(col, row, out cell))
                                continue;
                            foreach (IReferenceTextRun run in cell.Text.WalkTextRuns<IReferenceTextRun>(null))
                            {
                                // Only field references are rewritten; other reference runs keep
                                // the local text they were copied with.
                                IFieldTextReference fieldRef = run.TextReference as IFieldTextReference;
                                if (fieldRef == null)
                                    continue;
                                IText text = run.LocalText;
                                // The local text is always cleared, but refilled with the field
                                // value only when the field updates automatically or is not out of
                                // date. A manual field that is out of date therefore shows empty
                                // text in this copy.
                                text.DeleteAll();
                                if (fieldRef.AutoUpdate || !fieldRef.IsOutOfDate)
                                    text.InsertText(1, fieldRef.Value);
                            }
                        }
                    }
                }

                return this.tableLocalData;
            }
        }

        /// <summary>
        /// Assigning the current value is a no-op; an actual change also resets sessionUpdated to
        /// false.
        /// </summary>
        public bool EnableUpdateByOriginal
        {
            get
            {
                return this.enableUpdateByOriginal;
            }
            set
            {
                if (this.enableUpdateByOriginal == value)
                    return;
                this.enableUpdateByOriginal = value;
                this.sessionUpdated = false;
            }
        }


        public bool SessionUpdated
        {
            set
            {
                this.sessionUpdated = value;
            }
        }

        /// <summary>
        /// This table creates no occurrence for any instance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public IAnnotation OriginalAnnotation
        {
            get
            {
                return this.originalTable;
            }
        }

        /// <summary>
        /// Always true, matching the read-only behaviour of the setters that ignore their values.
        /// </summary>
        public bool IsOriginalReadOnly
        {
            get
            {
                return true;
            }
        }

        public ITable OriginalTable
        {
            get
            {
                return this.originalTable;
            }
        }
        #region IHasMoniker<ITable> Members

        /// <summary>
        /// Both moniker members route through the GetMoniker override, which combines the parent's
        /// and the original's target monikers; Moniker uses this evaluation's own Context.
        /// </summary>
        public IMoniker<ITable> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ITable>(sourceContext);
        }

        public IMoniker<ITable> Moniker
        {
            get
            {
                return GetMoniker<ITable>(Context);
            }
        }

        public ITableDef Definition
        {
            get
            {
                return (ITableDef)base.Definition;
            }
        }

        #region IHasChildren Members

        /// <summary>
        /// Throws through EvalArgument if this evaluation is deleted. The note is added only when
        /// it has text and ITableNote is assignable to TChild. For example,
        /// GetChildren&lt;ITableNote&gt;() with note text set returns the base children followed by
        /// the note.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {

            EvalArgument.IsNotDeleted("this", this);

            IList<TChild> children = base.GetChildren<TChild>();

            bool hasNotes = typeof(TChild).IsAssignableFrom(typeof(ITableNote));
            if (note.NoteText != null)
            {
                if (hasNotes)
                {
                    // The cast through object is needed because TChild is a generic parameter;
                    // hasNotes has already shown the note fits TChild.
                    return CompoundList<TChild>.Create(children, ListHelper.Create<TChild>((TChild)(object)note));
                }
            }
            return children;
        }
        #endregion
        #region IAnnotation Members

        /// <summary>
        /// Each explicit moniker implementation in the regions below routes to GetMoniker with the
        /// matching evaluation type, using the given context for GetTargetMoniker and Context for
        /// Moniker.
        /// </summary>
        IMoniker<IAnnotation> IAnnotation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnnotation>(sourceContext);
        }

        IMoniker<IAnnotation> IAnnotation.Moniker
        {
            get
            {
                return GetMoniker<IAnnotation>(Context);
            }
        }

        IAnnotationDef IAnnotation.Definition
        {
            get
            {
                return (IAnnotationDef)base.Definition;
            }
        }

        /// <summary>
        /// Reads the anchor position from the original; the setter ignores its value.
        /// </summary>
        public AnchorPosition AnchorPosition
        {
            get
            {
                return this.originalTable.AnchorPosition;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always reports not suppressed and ignores writes; the suppression helper acts on the
        /// original tables instead.
        /// </summary>
        public bool IsSuppressed
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// This table has no font or paragraph properties of its own: the Try methods report false
        /// with null, and the setters below ignore their input.
        /// </summary>
        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
            fontProperties = null;
            return false;
        }

        public void SetFontProperties(IFontProperties fontProperties)
        {
        }

        public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
            paragraphProperties = null;
            return false;
        }

        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
        }

        /// <summary>
        /// Width factor, rotation and mirroring are not supported: increments and mirroring are
        /// ignored and CanBeRotated is false.
        /// </summary>
        public void IncrementWidthFactor(double increment)
        {
        }

        public bool CanBeRotated
        {
            get
            {
                return false;
            }
        }

        public void Mirror()
        {
        }

        /// <summary>
        /// No master or slave links exist: Attach and Detach ignore their argument, TryGetMaster
        /// reports false and Slaves is always empty.
        /// </summary>
        public void Attach(IAnnotation slave)
        {
        }

        public void Detach(IAnnotation slave)
        {
        }

        public bool TryGetMaster(out IAnnotation master)
        {
            master = null;
            return false;
        }

        public IEnumerable<IAnnotation> Slaves
        {
            get
            {
                yield break;
            }
        }

        /// <summary>
        /// Never supplies a frame from a master, since this table has none.
        /// </summary>
        public bool TryGetFrameFromMaster(out IFrame frame)
        {
            frame = null;
            return false;
        }

        public void AdjustConnectionTag()
        {
        }

        #endregion
        #region IFramedEvaluation Members

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get
            {
                return GetMoniker<IFramedEvaluation>(Context);
            }
        }

        #endregion
        #region IHasMoniker<IAnnotation> Members

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnnotation>(sourceContext);
        }
        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.Moniker
        {
            get
            {
                return GetMoniker<IAnnotation>(Context);
            }
        }

        #endregion
        #region IHasMoniker<IFramedEvaluation> Members

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get
            {
                return GetMoniker<IFramedEvaluation>(Context);
            }
        }

        #endregion

        #region ITable Members

        /// <summary>
        /// Runs CheckUpdate before returning the grid. The grid is the local copy, so edits here do
        /// not touch the original's grid.
        /// </summary>
        public ITableGrid Grid
        {
            get
            {
                this.CheckUpdate();
                return this.TableLocalData.Grid;
            }
        }

        public ITableNote Note
        {
            get
            {
                return this.note;
            }
        }

        public int ActiveColumn
        {
            get
            {
                return this.activeCol;
            }
        }

        public int ActiveRow
        {
            get
            {
                return this.activeRow;
            }
        }

        /// <summary>
        /// Out-of-range indices become -1, for example column 5 in a 3-column grid. Reading Grid
        /// for the counts also runs CheckUpdate and may build the local data.
        /// </summary>
        public void SetActiveCell(int column, int row)
        {
            int oldActiveRow = this.activeRow;
            int oldActiveColumn = this.activeCol;
            // The note's modified flag is captured before anything changes; it alone decides
            // whether the event is raised.
            bool modifiedNote = note.Modified;
            this.activeCol = column < -1 || column >= this.Grid.Columns.Count ? -1 : column;
            this.activeRow = row < -1 || row >= this.Grid.Rows.Count ? -1 : row;
            if (modifiedNote)
            {
                // Cleared before the event, so handlers already see the note as unmodified.
                this.note.Modified = false;
            }
            // Raised whenever the note was modified, even if the active cell did not change.
            if (this.CellValueModified != null && modifiedNote)
            {
                this.CellValueModified(this, new TableCellValueChangedEventArgs(oldActiveRow, oldActiveColumn));
            }
        }

        public void Backup()
        {
        }

        /// <summary>
        /// This table has no data source: HasDataSource is false, DataSource is null, the row range
        /// is 0 to int.MaxValue, and every setter and sync method in this region ignores its input.
        /// </summary>
        public bool HasDataSource
        {
            get
            {
                return false;
            }
        }

        public IEvaluation DataSource
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public int FirstDataSourceRow
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public int LastDataSourceRow
        {
            get
            {
                return int.MaxValue;
            }
            set
            {
            }
        }

        public void UpdateFromDataSource()
        {
        }

        /// <summary>
        /// Always enabled.
        /// </summary>
        public bool UpdateEnabled
        {
            get
            {
                return true;
            }
        }
        public void SyncWithDataSource()
        {
        }

        public bool NeedsSyncDataSource
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public void SyncDataSource()
        {
        }

        public string DataSourceType
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Highlights are always empty, and adding or clearing them has no effect.
        /// </summary>
        public IEnumerable<SelectionInTable> HighlightedRects
        {
            get
            {
                yield break;
            }
        }

        public IEnumerable<SelectionInTable> HighlightedTiles
        {
            get
            {
                yield break;
            }
        }

        public void AddHighlightedRect(int firtsColumn, int firstRow, int lastColumn, int lastRow)
        {
        }

        public void ClearHighlightedRects()
        {
        }

        /// <summary>
        /// Builds the box in table-local coordinates from the grid origin, width and height, then
        /// maps it by the model transform and finally by transf. The extension is divided by the
        /// model scale so it keeps its size after mapping. For example, with scale 0.5 and
        /// extension 2, the local margin is 4, which becomes 2 again after mapping.
        /// </summary>
        public Box GetBoundingBox(Matrix transf, double extension)
        {
            double width = this.Grid.Width;
            double height = this.Grid.Height;

            Matrix modelMatrix = TransformToModel;
            double scale = modelMatrix.Scale;
            // Skips the division when the model scale is zero in length accuracy terms.
            if (!Accuracy.LengthIsZero(scale))
                extension /= scale;

            // getting the corners
            Point3D origin = this.Grid.Origin;
            Point3D point1 = origin - extension * Direction.DirX.UnitVector - extension * Direction.DirY.UnitVector;
            // Assumes the grid extends in positive X and Y from its origin, so the far corner adds
            // width and height plus the margin.
            Point3D point2 = origin + (extension + width) * Direction.DirX.UnitVector + (extension + height) * Direction.DirY.UnitVector;

            // The model matrix is applied first, then the caller's transform.
            return transf * (modelMatrix * new Box(point1, point2));
        }

        /// <summary>
        /// Starts from the table's own box with no extension and unites it with each leader child's
        /// scene box.
        /// </summary>
        public Box GetSceneBox(Matrix transf)
        {
            try
            {
                Box box = GetBoundingBox(transf, 0);

                // need to unite child boxes (e.g. leaders)
                IList<ObjectId> childIds = Definition.ChildIds;
                // GetChildren is only queried when the definition lists child ids.
                if (childIds != null && childIds.Count > 0)
                {
                    IList<ILeader> leaders = GetChildren<ILeader>();
                    foreach (ILeader leader in leaders)
                    {
                        box = Box.Unite(box, leader.GetSceneBox(transf));
                    }
                }

                return box;
            }
            catch (Exception)
            {
                // Any exception while evaluating the box or the leaders yields an empty box
                // instead of propagating.
                return Box.Empty;
            }
        }

        /// <summary>
        /// View-space scaling is ignored, and values are reported as independent of the view.
        /// </summary>
        public void ScaleViewSpaceValues(double scale, bool force)
        {
        }

        public bool AreViewSpaceValuesIndependent
        {
            get
            {
                return true;
            }
        }

        public bool Editable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Hides the base overload and delegates with a zero extension.
        /// </summary>
        new public Box GetBoundingBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0);
        }

        /// <summary>
        /// Takes the grid origin and size and multiplies them by TransformToModelScale, without
        /// applying the frame's rotation. Example: settings scale 2 gives factor 0.5, so origin
        /// (10,4) with width 20 and height 8 gives U 5 to 15 and V 2 to 6.
        /// </summary>
        public BoxUV PlaneBox
        {
            get
            {
                double tmts = this.TransformToModelScale;
                double u = tmts * this.Grid.Origin.X;
                double v = tmts * this.Grid.Origin.Y;
                double w = tmts * this.Grid.Width;
                double h = tmts * this.Grid.Height;
                return new BoxUV(new Interval(u, u + w), new Interval(v, v + h));
            }
        }

        /// <summary>
        /// Returns (0,0) when there is no parent plane; otherwise projects the grid origin onto the
        /// plane and returns its parameters.
        /// </summary>
        public ParamUV PlaneLocation
        {
            get
            {
                IPlane plane;
                if (!DimensionHelper.TryGetParentPlane(this, out plane))
                    return new ParamUV(0, 0);
                Point3D origin = this.Grid.Origin;
                return plane.ProjectPoint(origin).Param;
            }
            // Does nothing when there is no parent plane. Otherwise it evaluates the target point
            // on the plane, builds a translation from the grid origin to that point, and assigns a
            // translated copy of the current frame through the Frame setter.
            set
            {
                IPlane plane;
                if (!DimensionHelper.TryGetParentPlane(this, out plane))
                    return;
                Point3D pos = plane.Evaluate(value).Point;
                Matrix translate = Matrix.CreateTranslation(new Vector(this.Grid.Origin, pos));
                this.Frame = new Frame(this.Frame, translate);
            }
        }

        public void SetFrame(IFrame frame, double? selectionEps)
        {
        }

        /// <summary>
        /// Cached evaluation of the local data's frame for this table; the first read can trigger
        /// the build of TableLocalData.
        /// </summary>
        public IFrame Frame
        {
            get
            {
                if (cachedFrame == null)
                {
                    this.cachedFrame = this.TableLocalData.EvaluatedFrame.EvaluatedObject(this);
                }
                return cachedFrame;
            }
            set
            {
                SetFrame(value, null);
            }
        }

        /// <summary>
        /// The getter reads the local data's frame. The setter ignores its value and only asks the
        /// parent to update.
        /// </summary>
        public IEvaluatedAnnotationFrame EvaluatedFrame
        {
            get
            {
                return this.TableLocalData.EvaluatedFrame;
            }
            set
            {
                Parent.Update();
                // force evaluation to update the child table
                // otherwise it will do the resizing when being drawn
            }
        }

        /// <summary>
        /// Inverse of TransformToModel, so it also runs CheckUpdate and fills that cache.
        /// </summary>
        public Matrix TransformFromModel
        {
            get
            {
                return this.TransformToModel.Inverse;
            }
        }

        /// <summary>
        /// Runs CheckUpdate, then caches the product of a scaling about the frame origin by
        /// TransformToModelScale with the transform to the frame. The cache lasts until Update.
        /// </summary>
        public Matrix TransformToModel
        {
            get
            {
                this.CheckUpdate();
                if (this.transformToModel == null)
                {
                    this.transformToModel = Matrix.CreateScaleAboutPoint(this.TransformToModelScale, this.Frame.Origin) *
                         Matrix.CreateTransformToFrame(this.Frame);
                }

                return this.transformToModel;
            }
        }

        /// <summary>
        /// Scale of the effective scaled detail settings for this table, or 1 when there are none;
        /// SettingsScale reads the same source.
        /// </summary>
        public double TransformFromModelScale
        {
            get
            {
                double scaleFactor = 1.0;
                IScaledDetailSettings scaledSettings = AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
                if (scaledSettings != null)
                {
                    scaleFactor = scaledSettings.Scale;
                }
                return scaleFactor;
            }
        }

        /// <summary>
        /// Reciprocal of TransformFromModelScale; for example, settings scale 4 gives 0.25.
        /// </summary>
        public double TransformToModelScale
        {
            get
            {
                double scaleFactor = 1 / this.TransformFromModelScale;
                return scaleFactor;
            }
        }

        /// <summary>
        /// Width and height come from the original table's size times TransformToModelScale, not
        /// from the local grid; setters ignore their value.
        /// </summary>
        public double Width
        {
            get
            {
                return this.originalTable.Width * TransformToModelScale;
            }
            set
            {
            }
        }

        public double Height
        {
            get
            {
                return this.originalTable.Height * TransformToModelScale;
            }

            set
            {
            }
        }

        /// <summary>
        /// Pairs with CheckUpdateAndSuspend; callers pass back the value it returned, in a finally
        /// block.
        /// </summary>
        protected void RestoreCheckUpdate(bool old)
        {
            this.doCheckUpdate = old;
        }

        /// <summary>
        /// Performs one check if checks are enabled, then disables further checks and returns the
        /// previous state for RestoreCheckUpdate.
        /// </summary>
        protected bool CheckUpdateAndSuspend()
        {
            bool old = doCheckUpdate;
            CheckUpdate();
            doCheckUpdate = false;
            return old;
        }

        /// <summary>
        /// Returns at once while a suspension is active, so nested reads of Grid or
        /// TransformToModel do not re-enter the update check.
        /// </summary>
        protected void CheckUpdate()
        {
            if (!doCheckUpdate)
            {
                return;
            }
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Records what this table depends on: the base state, the original table, and the parent's
        /// implicit table state. If the local data is built, it adds each cell's text determinants
        /// and the effective units. Finally it adds the object detail settings and, when it is a
        /// different object, the line-style scaled settings.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            state.AddState(originalTable.UpdateState);
            Parent.RecordImplicitTableParentUpdateState(state);
            // Before the local data is built, no cell determinants are recorded.
            if (this.tableLocalData != null)
            {
                ITableGrid tableGrid = this.tableLocalData.Grid;
                for (int col = 0; col < tableGrid.Columns.Count; ++col)
                {
                    for (int row = 0; row < tableGrid.Rows.Count; ++row)
                    {
                        TableCell cell;
                        if (!tableGrid.TryGetTableCell(col, row, out cell))
                            continue;
                        foreach (IEvaluation det in Annotations.Note.WalkTextDeterminants(cell.Text))
                        {
                            state.AddState(det.UpdateState);
                        }
                        IObjectUnits units = DocumentUnitHelper.GetEffectiveUnitsEval(this);
                        if (units != null)
                            state.AddState(units.UpdateState);
                    }
                }
            }
            IObjectDetailSettings settings = DetailSettingsHelper.GetEffectiveDetailSettingsEval(this);
            if (settings != null)
            {
                state.AddState(settings.UpdateState);
            }
            IScaledDetailSettings lineStyleSettings = GetScaledDetailSettingsForLineStyle();
            // The reference check keeps the same settings object from being added twice when both
            // lookups return it.
            if (!ReferenceEquals(lineStyleSettings, settings) && lineStyleSettings != null)
            {
                state.AddState(lineStyleSettings.UpdateState);
            }
        }

        /// <summary>
        /// Calls the base update, then clears the frame, transform and line-style scale caches. The
        /// local data is dropped only when the original's update state object differs from the one
        /// last seen; otherwise the existing grid just re-lays out.
        /// </summary>
        public void Update()
        {
            base.Update();
            this.cachedFrame = null;
            this.transformToModel = null;
            this.cachedSettingsLineStyleScale = null;
            if (originalUpdateState != originalTable.UpdateState)
            {
                originalUpdateState = originalTable.UpdateState;
                this.tableLocalData = null;
            }
            if (tableLocalData != null)
            {
                tableLocalData.Grid.UpdateLayout();
            }
        }
        #endregion
        #endregion
        #region IAnnotation Members

        /// <summary>
        /// Forwards to the original, so the layout refreshed is the original table's, not this
        /// copy's.
        /// </summary>
        public void UpdateAnnotationLayout()
        {
            this.originalTable.UpdateAnnotationLayout();
        }

        /// <summary>
        /// Tags come from the original, but the TryEvaluate methods below always report false, so
        /// this table resolves none of them to points or normals.
        /// </summary>
        public IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            get
            {
                return this.originalTable.ConnectPointTags;
            }
        }

        public bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            point = Point3D.Origin;
            return false;
        }

        public bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            point = Point3D.Origin;
            return false;
        }

        public bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
        {
            direction = Direction.Zero;
            return false;
        }

        public bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
            disambiguationTag = null;
            return false;
        }
        #endregion
        #region IAnnotationBase Members
        /// <summary>
        /// Forwards to the original table's children.
        /// </summary>
        public void UpdateChildren()
        {
            this.originalTable.UpdateChildren();
        }

        /// <summary>
        /// Reads the cosmetic space from the original; the setter ignores its value.
        /// </summary>
        public CosmeticSpaceType CosmeticSpace
        {
            get
            {
                return this.originalTable.CosmeticSpace;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always an empty shared collection.
        /// </summary>
        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get
            {
                return EmptyCollection<ITrimmedCurve>.Default;
            }
        }
        #endregion

        #region IHasLayer Members

        /// <summary>
        /// Layer lock, line style and layer are read from the original and their setters ignore
        /// values. LineWeight goes through EffectiveLineWeight, which ends at the original's
        /// override line weight.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get
            {
                return ((IHasLayer)this.originalTable).IsLocked;
            }
            set
            {
            }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get
            {
                return ((IHasLayer)this.originalTable).LineStyle;
            }
            set
            {
            }
        }

        LineWeight IHasLayer.LineWeight
        {
            get
            {
                return ((IHasLineWeight)this).EffectiveLineWeight;
            }
            set
            {
            }
        }

        /// <summary>
        /// The layer is always read-only here.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get
            {
                return true;
            }
        }

        ILayer IHasLayer.Layer
        {
            get
            {
                return ((IHasLayer)this.originalTable).Layer;
            }
            set
            {
            }
        }
        /// <summary>
        /// Returns this as the interface type so explicit interface members can be reached through
        /// a cast.
        /// </summary>
        protected IImplicitReferenceTable IImplicitReferenceTable
        {
            get
            {
                return this;
            }
        }
        #endregion

        #region IHasLineWeight Members

        /// <summary>
        /// Equals this table's override line weight, which is the original's, with no further
        /// fallback in this class.
        /// </summary>
        LineWeight IHasLineWeight.EffectiveLineWeight
        {
            get
            {
                return ((IHasLineWeight)this.IImplicitReferenceTable).OverrideLineWeight;
            }
        }
        LineWeight IHasLineWeight.OverrideLineWeight
        {
            get
            {
                return ((IHasLineWeight)this.originalTable).OverrideLineWeight;
            }
            set
            {
            }
        }

        bool IHasLineWeight.IsReadOnly
        {
            get
            {
                return ((IHasLineWeight)this.originalTable).IsReadOnly;
            }
        }
        #endregion

        #region IHasVisibility Members

        /// <summary>
        /// Visibility is linked to the original: its master override is read from it, the linkage
        /// is Master, and the original is the special visibility parent; the setter ignores values.
        /// </summary>
        public bool? MasterOverrideVisibility
        {
            get
            {
                return ((IHasModifiableMasterVisibility)this.originalTable).MasterOverrideVisibility;
            }
            set
            {
            }
        }

        public VisibilityLinkageType LinkedVisibilityType
        {
            get
            {
                return VisibilityLinkageType.Master;
            }
        }

        public bool HasSpecialVisibilityParent
        {
            get
            {
                return true;
            }
        }

        public IHasVisibility SpecialVisibilityParent
        {
            get
            {
                return originalTable;
            }
        }

        #endregion

        /// <summary>
        /// Locking state is read from the original; the override setter ignores its value.
        /// </summary>
        bool? IHasLocking.OverrideLocking
        {
            get
            {
                return ((IHasLocking)this.originalTable).OverrideLocking;
            }
            set
            {
            }
        }

        bool IHasLocking.EffectiveLocking
        {
            get
            {
                return ((IHasLocking)this.originalTable).EffectiveLocking;
            }
        }

        #region IHasDetailSettings Members

        /// <summary>
        /// Uses the effective object detail settings for this table, falling back to the settings
        /// of the context when none are found.
        /// </summary>
        public IDetailSettings DetailSettings
        {
            get
            {
                IDetailSettings detailSettings = AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this);
                if (detailSettings == null)
                {
                    detailSettings = DetailSettingsHelper.GetSettings(Context);
                }
                return detailSettings;
            }
        }

        private IScaledDetailSettings ScaledDetailSettings
        {
            get
            {
                return AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
            }
        }

        IScaledDetailSettings IHasScaledDetailSettings.DetailSettings
        {
            get
            {
                return ScaledDetailSettings;
            }
        }

        /// <summary>
        /// All three DemandSettings members throw, because annotations are not expected to create
        /// settings on demand.
        /// </summary>
        IScaledDetailSettings IHasScaledDetailSettings.DemandSettings
        {
            get
            {
                throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation");
            }
        }

        /// <summary>
        /// Scaled detail settings scale, or 1 when there are none.
        /// </summary>
        public double SettingsScale
        {
            get
            {
                IScaledDetailSettings detailSettings = ScaledDetailSettings;
                if (detailSettings != null)
                {
                    return detailSettings.Scale;
                }
                return 1;
            }
        }

        /// <summary>
        /// Looked up from the parent, not from this table, so the result can differ from
        /// ScaledDetailSettings; RecordUpdateState adds it separately for that reason.
        /// </summary>
        IScaledDetailSettings GetScaledDetailSettingsForLineStyle()
        {
            return DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(Parent);
        }

        double GetSettingsLineStyleScale()
        {
            IScaledDetailSettings detailSettings = GetScaledDetailSettingsForLineStyle();
            if (detailSettings != null)
            {
                return detailSettings.Scale;
            }
            return 1;
        }

        /// <summary>
        /// Runs one update check, then suspends further checks while the scale is computed, so the
        /// settings lookup cannot re-enter CheckUpdate. The value is cached until Update, and the
        /// flag is restored even if the lookup throws.
        /// </summary>
        public double SettingsLineStyleScale
        {
            get
            {
                bool oldVal = CheckUpdateAndSuspend();
                try
                {
                    if (cachedSettingsLineStyleScale == null)
                        cachedSettingsLineStyleScale = GetSettingsLineStyleScale();
                    return cachedSettingsLineStyleScale.Value;
                }
                finally
                {
                    RestoreCheckUpdate(oldVal);
                }
            }
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings
        {
            get
            {
                return AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this);
            }
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings
        {
            get
            {
                throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation");
            }
        }

        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings
        {
            get
            {
                return AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
            }
        }

        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DemandSettings
        {
            get
            {
                throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation");
            }
        }
        #endregion

        /// <summary>
        /// Two instances are equal when they share the same parent reference and wrap originals
        /// that compare equal; GetHashCode combines the same two parts with XOR, so equal instances
        /// hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ImplicitReferenceTable))
                return false;
            ImplicitReferenceTable other = (ImplicitReferenceTable)obj;
            return other.Parent == this.Parent && this.originalTable.Equals(other.originalTable);
        }

        public override int GetHashCode()
        {
            return this.Parent.GetHashCode() ^ this.originalTable.GetHashCode();
        }

        /// <summary>
        /// Builds a composite moniker from the parent's target moniker and the original table's
        /// target moniker in the given context; every moniker member of this class routes here.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new ImplicitReferenceTableMoniker<TEvaluation>(((IHasMoniker<IEvaluation>)Parent).GetTargetMoniker(sourceContext), originalTable.GetTargetMoniker(sourceContext));
        }

        /// <summary>
        /// Color comes from the original table, and this table never sets color on that
        /// determinant.
        /// </summary>
        public IHasColor ColorDeterminant
        {
            get
            {
                return originalTable;
            }
        }

        public bool SetColorOnDeterminant
        {
            get
            {
                return false;
            }
        }
    }
}
