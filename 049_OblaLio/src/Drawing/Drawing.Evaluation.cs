/*
 * Implements a drawing evaluation that lives under a design and groups drawing sheets and standard
 * components. Static helpers find a design's drawings, or create one with scale 0 and a new unique
 * name when none exists. Instance members read sheets and standard components as children of the
 * drawing and derive views, size queries and component lookups from them. RemoveAttributes removes
 * the center line shown for a deleted datum axis in the active view, and strips the layer
 * overrides of an item from every sheet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using OblaLio.Collections;
using OblaLio.Drawing.Properties;
using OblaLio.Geometry;
using OblaLio.Threading;
using OblaLio.UserInterface;
#pragma warning disable CS0618
#pragma warning disable CS0612
#pragma warning disable CS0067
using Action = System.Action;

namespace OblaLio.Drawing
{
    public class Drawing : Evaluation, IDrawing
    {
        /// <summary>
        /// Returns the design's first drawing child if there is one, otherwise builds a new drawing
        /// through Create with scale 0; a null design gives null.
        /// </summary>
        public static IDrawing DemandDrawing(IDesign design)
        {
            if (design == null) return null;
            IDrawing found = design.GetChildren<IDrawing>().FirstOrDefault();
            if (found != null) return found;
            return Create(design, 0);
        }

        /// <summary>
        /// When there is no context or no design can be found, the shared empty collection is
        /// returned instead of null, so callers can enumerate the result without checking it.
        /// </summary>
        public static ICollection<IDrawing> GetDrawings(IEvalContext context)
        {
            if (context == null) return EmptyCollection<IDrawing>.Default;
            IDesign design = Design.GetDesign(context);
            return design == null ? EmptyCollection<IDrawing>.Default : design.GetChildren<IDrawing>();
        }

        public static IDrawing Create(IDesign parent, double scale)
        {
            if (parent == null) return null;
            // The new definition is built from the parent's definition and evaluated in the
            // parent's context, which places the drawing in that design's evaluation tree.
            IDrawing drawing = new DrawingDef(parent.Definition, scale).GetEvaluation(parent.Context);
            drawing.Name = NewDrawingName;
            return drawing;
        }

        protected internal Drawing(IEvalContext context, IDrawingDef def) : base(context, def)
        {
        }

        public IMoniker<IDrawing> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDrawing>(sourceContext);
        }

        public IMoniker<IDrawing> Moniker
        {
            get { return GetMoniker<IDrawing>(Context); }
        }

        public new IDrawingDef Definition
        {
            get { return (IDrawingDef)base.Definition; }
        }

        /// <summary>
        /// Drawings produce no occurrences, so this returns null for any instance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public static string DefaultName
        {
            get { return Resources.DrawingSheets; }
        }

        public static string NewDrawingName
        {
            get {
                return Caption.GetUniqueName(Resources.Drawing);
            }
        }

        public static string GetExternalFormatName(IEvaluation format)
        {
      // The format name is the file name of the format's document path, with folder and extension
      // removed.
      return Path.GetFileNameWithoutExtension(DocManager.Instance.GetDocumentPath(format.Context.Document));
        }

        public string Name
        {
            get
            {
                // A missing or empty stored name reads back as DefaultName.
                string result = CaptionHelper.GetName(this, false);
                return string.IsNullOrEmpty(result) ? DefaultName : result;
            }
            set { CaptionHelper.SetName(this, value, false, false); }
        }

        public void RemoveAttributes(IEvaluation evaluation)
        {
            IDatumAxis datumAxis = evaluation as IDatumAxis;
            IHasLayer hasLayer;
            if (datumAxis != null)
            {
                INominalFace face = datumAxis.Evaluation as INominalFace;
                if (face != null)
                {
                    IEvaluation centerLineEval;
                    Matrix matrix;
                    bool visible;
                    // Runs only when the axis belongs to a nominal face and the active view has a
                    // center line for that face; the center line is deleted, and clearing the
                    // selection is queued through BeginInvoke instead of running at once.
                    if(InteractionWindow.ActiveWindow.ActiveView.TryGetCenterLineEvalForGeometric(face, out centerLineEval, out matrix, out visible))
                    {
                        centerLineEval.Delete();
                        InvokeHelper.BeginInvoke(new Task(()=>{InteractionWindow.ActiveWindow.RootContext.ClearSelection();}));
                    }
                }
            }
            // This check does not depend on the datum-axis branch above, so one item can go
            // through both.
            if ((hasLayer = evaluation as IHasLayer) != null)
            {
                foreach (IDrawingSheet sheet in Sheets)
                {
                    sheet.RemoveOverride(hasLayer);
                }
            }
        }

        public IList<IDrawingSheet> Sheets
        {
            get { return GetChildren<IDrawingSheet>(); }
        }

        /// <summary> Gets all the sheets in the Drawing which are the specified size.</summary>
        /// <param name="width">Width of the <see cref="IDrawingSheet"/> in document units.</param>
        /// <param name="height">Height of the <see cref="IDrawingSheet"/> in document units.</param>
        /// <returns>An <see cref="IList{T}"/> of <see cref="IDrawingSheet"/> which are all the specified size.</returns>
        public IList<IDrawingSheet> SheetsBySize(double width, double height)
        {
            LazyList<IDrawingSheet> result = new LazyList<IDrawingSheet>();
            // Sheets are checked in their stored order, so the result keeps that order.
            foreach (IDrawingSheet sheet in Sheets)
            {
                if (DrawingSheetHelper.SamePaperSize(sheet, width, height))
                    result.Add(sheet);
            }
            return result.List;
        }

        public IEnumerable<IDrawingView> Views
        {
            get
            {
                foreach (IDrawingSheet sheet in Sheets)
                {
                    foreach (IDrawingView view in sheet.Views)
                    {
                        // Views are produced lazily, one sheet at a time in sheet order, and
                        // Sheets is read only when enumeration starts.
                        yield return view;
                    }
                }
            }
        }

        public bool IsEmpty { get { return Sheets.Count <= 0; } }

        public IDesign DefaultDesign
        {
            get { return GetParent<IDesign>(); }
        }

        public IList<IStandardComponent> StandardComponents
        {
            get { return GetChildren<IStandardComponent>(); }
        }

        public bool TryGetStandardComponent(IPart part, out IStandardComponent standardComponent)
        {
            if (part == null)
                return TryGetHelper.Failed(out standardComponent);

            try
            {
                // The part is mapped to model space so that a part picked in a drawing view
                // compares equal to the Source stored on a component.
                part = Part.GetModelSpace(DrawingViewHelper.ConvertToModelSpace(part));
                foreach (IStandardComponent component in StandardComponents)
                {
                    if (component.Source == part)
                    {
                        standardComponent = component;
                        return true;
                    }
                }
            }
            catch (EvaluationDeletedException)
            {
            }

            // Also reached when an evaluation turns out to be deleted during the lookup, which
            // counts as not found.
            return TryGetHelper.Failed(out standardComponent);
        }

        public IStandardComponent DemandStandardComponent(IPart part)
        {
            Argument.IsNotNull("part", part);
            // Normalizing here too means a newly created component is given the model-space part
            // as its source.
            part = Part.GetModelSpace(DrawingViewHelper.ConvertToModelSpace(part));
            IStandardComponent result;
            if (TryGetStandardComponent(part, out result))
                return result;
            return StandardComponent.Create(this, part);
        }

        /// <summary>
        /// With sheets of 297x210 and 297x210 the result is true with those sizes; adding a 420x297
        /// sheet makes it false with both outputs back at 0; with no sheets it is false with 0 and
        /// 0.
        /// </summary>
        public bool TryGetCommonSize(out double width, out double height)
        {
            width = 0;
            height = 0;
            bool firstPass = true;
            foreach (IDrawingSheet sheet in Sheets)
            {
                // The first sheet sets the reference size, and every later sheet is compared
                // against it with SamePaperSize.
                if (firstPass)
                {
                    width = sheet.Width;
                    height = sheet.Height;
                    firstPass = false;
                }
                else if (!DrawingSheetHelper.SamePaperSize(sheet, width, height))
                    return TryGetHelper.Failed(out width, out height);
            }
            return !firstPass;//at least one sheet has a size and they all match
        }

        #region IDrawing members

        public bool IsFormat
        {
            // The flag is kept on the definition, not on this evaluation.
            get { return Definition.IsFormat; }
            set { Definition.IsFormat = value; }
        }

        #endregion
    }
}
