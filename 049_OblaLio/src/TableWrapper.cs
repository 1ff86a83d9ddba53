/*
 * Wraps a table's definition so it can go through the clipboard as XML, be imported under a new
 * parent and be placed in a window. Create picks or reuses a normalization matrix, clears the
 * active selection and keeps the master table's definition plus its persistent id. Insert imports
 * the definition under the parent found from the window, then rebuilds the new table's frame from
 * either the datum plane or the cursor position on the sheet, combined with a paste offset.
 * CopyTable saves a wrapper to an XML clipboard document and loads it back, producing a copy under
 * a given parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Xml;

namespace OblaLio
{
    [XmlType("Table")]
    [Serializable]
    public class TableWrapper : DefinitionClipboardWrapper<ITableDef>, IClipboardObjectWrapper, IDisposable, IStoredSelectionObject
    {
        /// <summary>
        /// Inverse of a transform into a reference frame; Insert applies it only when the pasted
        /// table's frame origin is not the global origin.
        /// </summary>
        private readonly Matrix normalisation;
        /// <summary>
        /// Only the id is kept, so OriginalObject can resolve the source table in whatever context
        /// is active when asked.
        /// </summary>
        private readonly PersistentId persistentId;
        private TableWrapper()
        {
        }

        private TableWrapper(ITable table, Matrix normalisation)
            : base(table.Definition)
        {
            this.normalisation = normalisation;
            this.persistentId = (table.Moniker as BasicMoniker<ITable>).Id;
        }

        /// <summary>
        /// A drawing window yields its sheet; a design window yields the first selected datum,
        /// falling back to the active datum; any other window yields null. The result is mapped to
        /// its master occurrence so imports target the owning definition.
        /// </summary>
        static IEvaluation GetParent(IInteractionWindow window)
        {
            IEvaluation parent = null;
            if (window is DrawingWindow)
            {
                parent = ((DrawingWindow)window).Sheet;
            }
            else if (window is DesignWindow)
            {
                foreach (IEvaluation eval in ((IHasSelection)((IHasRootContext)window).RootContext).Selection)
                {
                    if (eval is IDatum)
                    {
                        parent = eval;
                        break;
                    }
                }
                if (parent == null)
                {
                    parent = window.ActiveDatum;
                }
            }
            if (parent == null)
                return null;
            parent = Occurrence.GetMaster(parent);
            return parent;
        }

        /// <summary>
        /// Imports the stored definition into the parent's definition, then looks up its evaluation
        /// in the parent's context; a null at either step gives null, and the id mapping is
        /// discarded.
        /// </summary>
        public ITable GetTable(IEvaluation parent)
        {
            if (parent == null)
                return null;
            DefinitionIdMapping mapping;
            IDefinition def = this.Import((IDefinitionParent)parent.Definition, null, out mapping);
            if (def == null)
                return null;
            ITable table = parent.Context.GetEvaluation(def) as ITable;
            if (table == null)
                return null;
            return table;
        }

        public static ITable CopyTable(IEvaluation parent, ITable table)
        {
            // The normalization here is the inverse of the transform into the table's own frame.
            TableWrapper wrapper = new TableWrapper(table, Matrix.CreateTransformToFrame(table.Frame).Inverse);

            string @string;
            // The flag stays set only while the document is saved.
            using (new SetFlag(NominalBodyDef.SaveTemplateWithBody, true, true))
            {
                XmlClipboardDocument<TableWrapper> document = XmlClipboardDocument<TableWrapper>.Create(CollectionHelper.Create(new object[]
                {
                    wrapper,
                }));
                @string = document.SaveWithReferences();
            }
            XmlClipboardDocument<TableWrapper> document2 = new XmlClipboardDocument<TableWrapper>();
            document2.LoadWithReferences(@string);
            object obj;
            // A table comes back only when the reloaded document yields a single member; otherwise
            // the result is null.
            if (CollectionHelper.TryGetSingleMember((ICollection<object>)(object)document2.RealDocument, out obj))
            {
                return (obj as TableWrapper).GetTable(parent);
            }
            return null;
        }

        /// <summary>
        /// Follows the try pattern: every failure path returns through TryGetHelper.Failed, which
        /// supplies all three outputs.
        /// </summary>
        bool PasteTheTableDef(IInteractionWindow window, out IInteractionContext context, out IEvaluation parent, out ITableDef tableDef)
        {
            if (window == null)
            {
                return TryGetHelper.Failed(out context, out parent, out tableDef);
            }
            context = ((IHasRootContext)window).RootContext;
            parent = GetParent(window);
            if (parent == null)
            {
                return TryGetHelper.Failed(out context, out parent, out tableDef);
            }
            tableDef = base.Import((IDefinitionParent)parent.Definition);
            // Short-circuits, so a non-null definition returns true without calling Failed.
            return tableDef != null || TryGetHelper.Failed(out context, out parent, out tableDef);
        }

        public ICollection<IEvaluation> Insert(IInteractionWindow window, IPart optionalPart, SelectionPoint attachment, bool isPreview)
        {
            IInteractionContext context;
            IEvaluation parent;
            ITableDef tableDef;
            if (!PasteTheTableDef(window, out context, out parent, out tableDef)) return null;
            ITable table = parent.Context.GetEvaluation(tableDef) as ITable;
            if (table == null) return null;

            // Orientation handling:
            IFrame tableFrame = table.Frame;
            Matrix plane2global;
            if (parent is IDatum)
            {
                //  1. Align with the plane of the datum
                plane2global = Matrix.CreateTransformFromFrameToFrame(table.Frame, ((IDatum)parent as IPlanarEvaluation).Plane.Frame);
                // For a pure translation, a further translation by the table origin minus the
                // plane origin is prepended; for origins (5,0,0) and (2,0,0) that vector is
                // (3,0,0).
                if (plane2global.IsTranslation(true))
                    plane2global = Matrix.CreateTranslation(table.Frame.Origin - ((IDatum)parent as IPlanarEvaluation).Plane.Frame.Origin)
                        * plane2global;
            }
            else
            {
                //  2. Otherwise align with the sheet.
                System.Drawing.Point p = window.ActiveView.PointToClient(AbstractControl.MousePosition);
                // The cursor ray is projected onto the sheet, and only its X and Y are used, so
                // the table stays at z = 0.
                Point3D point = DrawingSheetHelper.ToSheet(new CursorRay(window.ActiveView, p.X, p.Y, true).Ray);
                plane2global = Matrix.CreateTranslation(point.X, point.Y, 0);
            }

            // Repeats step right by half the width and down by the full height; width 40, height
            // 10 and repeat 2 give a translation of (40, -20, 0).
            Matrix pasteTrans = GetPasteTransform(attachment, table.Width / 2.0, -table.Height);
            if (!tableFrame.Origin.Equals(Point3D.Origin))
                pasteTrans *= normalisation;

            // The evaluated frame is built from the frame as imported, before that frame is
            // replaced below.
            table.EvaluatedFrame = AnnotationFrameFactory.CreateFreeFrame(parent, table.Frame);
            table.Frame = new Frame(table.Frame, plane2global * pasteTrans);

            // The table is converted to the window's form so the caller can select it.
            List<IEvaluation> toSelect = new List<IEvaluation>(1) { ((IHasSelection)context).ConvertToWindow(table) as IEvaluation };
            return toSelect;
        }

        /// <summary>
        /// Never overrides the section mode.
        /// </summary>
        public SectionMode? GetOverrideSectionMode(IInteractionWindow window) { return null; }

        #region Pasteable attachment functionality
        private static Matrix GetPasteTransform(SelectionPoint selectionPoint, double xShift, double yShift)
        {
            // Only curve point targets give an anchor point.
            OblaLio.Sketch.ICurvePoint representativeCurvept = selectionPoint.Target as OblaLio.Sketch.ICurvePoint;

            // If we have dropped the object onto a curve point
            if (representativeCurvept != null && BaseClipboardHelper.LastSelectionContains(representativeCurvept)==false)
            {
                // Attach the pasted object at this position
                return Matrix.CreateTranslation(representativeCurvept.Point.X, representativeCurvept.Point.Y, representativeCurvept.Point.Z);
            }
            else
            {
                // Pasting again into the same window offsets each further copy
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                // Offsets apply only when the last copy came from the active window and that
                // window is not a drawing window.
                if (BaseClipboardHelper.LastWindowId == InteractionWindow.ActiveWindow.Id
                    && !(window is DrawingWindow))
                {
                    int repeat = BaseClipboardHelper.Repeat;
                    // Undoes the last copy's normalization, then shifts by the repeat count times
                    // the given steps.
                    return BaseClipboardHelper.LastNormalizationMatrix.Inverse *
                        Matrix.CreateTranslation(repeat * xShift, repeat * yShift, 0);
                }
                else // No point of reference for the previous copy  
                    return Matrix.Identity;
            }
        }
        #endregion

        public IEvaluation OriginalObject
        {
            get
            {
                // Rebuilds a moniker from the stored id and resolves it in the context of the
                // active window's parent; with no parent the result is null.
                BasicMoniker<ITable> sMoniker = new BasicMoniker<ITable>(persistentId);
                IEvaluation parent = GetParent(InteractionWindow.ActiveWindow);
                if (parent == null)
                    return null;
                return sMoniker.Resolve(parent.Context);
            }
        }

        /// <summary>
        /// The normalization matrix is computed only when the caller passes null, so one matrix can
        /// be shared by several wrapped objects; the attachment point frame wins, then a curve
        /// point position, then the table's own frame.
        /// </summary>
        public static IClipboardObjectWrapper Create(
            ITable table,
            IEvaluation attachmentReference, ref Matrix normalizationMatrix)
        {
            ITable actualTable = Occurrence.GetMaster<ITable>(table);
            // A table whose master has no definition cannot be wrapped, and the result is null.
            if (actualTable.Definition == null)
            {
                return null;
            }

            if (normalizationMatrix == null)
            {
                var attachmentPoint = BaseClipboardWrapperHelper.GetAttachmentPoint(null, attachmentReference);
                if (attachmentPoint != null)
                {
                    normalizationMatrix = Matrix.CreateTransformToFrame(attachmentPoint).Inverse;
                }
                else if (attachmentReference is ICurvePoint)
                {
                    var curvePoint = (attachmentReference as ICurvePoint);
                    normalizationMatrix = Matrix.CreateTranslation(
                        curvePoint.Point.X, 
                        curvePoint.Point.Y, 
                        curvePoint.Point.Z).Inverse;
                }
                else
                {
                    // Uses the frame of the table as passed, not that of its master.
                    normalizationMatrix = Matrix.CreateTransformToFrame(table.Frame).Inverse;
                }
            }

            // make sure the copied object doesn't stay selected.
            ((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).ClearSelection();

            // The wrapper stores the master table, not the occurrence that was selected.
            return new TableWrapper(actualTable, normalizationMatrix);
        }


    }
}
