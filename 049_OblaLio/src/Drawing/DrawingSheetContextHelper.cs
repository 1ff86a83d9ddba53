using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Diagnostics;
using System.Linq;
using OblaLio.UserInterface;
using System.Text;

namespace OblaLio.Drawing
{
    internal static class DrawingSheetContextHelper
    {
        internal static IDrawingView GetSectionPathView(IList<IInstance> currentPartInstancePath)
        {
            if (currentPartInstancePath == null || currentPartInstancePath.Count == 0)
                return null;
            return currentPartInstancePath[0] as IDrawingView;
        }

        [Conditional("DEBUG")]
        internal static void AssertSelectableInSheet(IDrawingSheet sheet, IEvaluation obj)
        {
            Debug.Assert(SelectableInSheet(sheet, obj));
        }

        internal static bool SelectableInSheet(IDrawingSheet sheet, IEvaluation obj)
        {
            if (sheet == null)
                return true;   // context
            if (obj == null)
                return true;   // nothing selected

            var drawing = obj as IDrawing;
            if (drawing != null)
                return ReferenceEquals(sheet.Parent, drawing);

            var arrow = obj.GetParentOrSelf<IDrawingViewProjectionArrow>();
            if (arrow != null)
            {
                var data = arrow.ProjectionArrowData;
                if (data.IsValid)
                {
                    var arrowView = data.ArrowView;
                    if (arrowView != null && ReferenceEquals(arrowView.Parent, sheet))
                        return true;
                }
            }

            // sheet - check for same sheet
            // all other items - must be in the same master - or fall thru to style/in-model

            IDrawingSheet curSheet;
            if (DrawingSheetHelper.TryGetSheet(obj, out curSheet))
            {
                if (ReferenceEquals(curSheet, sheet))
                    return true;
                if (ReferenceEquals(obj, curSheet))  // check 'other' sheet - must have same parent
                    return ReferenceEquals(curSheet.Parent, sheet.Parent);
            }

            if (obj is IBlock) 
                return true;

            return false;
        }

        internal static bool SelectableInSheet(IDrawingSheet sheet, OblaLio.UserInterface.SelectionPoint sel)
        {
            return SelectableInSheet(sheet, sel.Target);
        }

        internal static TEvaluation GetInstancePathSourceOccurrence<TEvaluation>(IList<IInstance> instancePath)
            where TEvaluation : class, IEvaluation
        {
            if (instancePath == null)
                return null;
            var count = instancePath.Count;
            if (count < 1)
                return null;
            var source = instancePath[count - 1].SourceOccurrence as TEvaluation;
            if (source == null)
                return null;
            if (count == 1)
                return source;
            return Occurrence.GetEquivalentOccurrence(new SubList<IInstance>(instancePath, 0, count - 1), source);
        }

        internal static IPart GetPaperSpaceRootPart(IPart part)
        {
            IPart rootPart;
            DrawingViewHelper.TryGetRootPart(part, out rootPart);
            return rootPart;
        }

        internal static IPart GetModelSpaceRootPart(IPart part)
        {
            part = DrawingViewHelper.ConvertToModelSpace(part);
            if (part == null)
                return null;
            IPart rootPart;
            DrawingViewHelper.TryGetRootPart(part, out rootPart);
            return rootPart;
        }

        /// <summary>
        /// Convert an evaluation defined in paper space to part space, returning the root part of the drawing view
        /// </summary>
        /// <param name="modelSpaceRootPart">[out] The root part of the drawing view that obj was converted into</param>
        internal static TEvaluation ConvertToModelSpace<TEvaluation>(TEvaluation obj, out IPart modelSpaceRootPart, out IList<IInstance> path)
            where TEvaluation : class, IEvaluation
        {
            var result = DrawingViewHelper.ConvertToModelSpace(obj, out path);
            modelSpaceRootPart = Part.GetModelSpace(result);
            return result;
        }

        /// <summary>
        /// Convert an evaluation defined in paper space into the model space of the specified root part, returning null if the obj is not defined in that root part
        /// </summary>
        internal static TEvaluation ConvertToModelSpaceOfRootPart<TEvaluation>(TEvaluation obj, IPart modelSpaceRootPart, out IList<IInstance> path)
            where TEvaluation : class, IEvaluation
        {
            var result = DrawingViewHelper.ConvertToModelSpace(obj, out path);
            if (!Part.IsInModelSpaceOfPart(result, modelSpaceRootPart))
                return null;
            return result;
        }

        /// <summary>
        /// Convert an evaluation defined in paper space to part space, returning the root part of the drawing view
        /// </summary>
        /// <param name="modelSpaceRootPart">[out] The root part of the drawing view that obj was converted into</param>
        internal static TEvaluation ConvertToModelSpace<TEvaluation>(TEvaluation obj, out IPart modelSpaceRootPart)
            where TEvaluation : class, IEvaluation
        {
            var result = DrawingViewHelper.ConvertToModelSpace(obj);
            modelSpaceRootPart = Part.GetModelSpace(result);
            return result;
        }

        /// <summary>
        /// Convert an evaluation defined in paper space into the model space of the specified root part, returning null if the obj is not defined in that root part
        /// </summary>
        internal static TEvaluation ConvertToModelSpaceOfRootPart<TEvaluation>(TEvaluation obj, IPart modelSpaceRootPart)
            where TEvaluation : class, IEvaluation
        {
            var result = DrawingViewHelper.ConvertToModelSpace(obj);
            if (!Part.IsInModelSpaceOfPart(result, modelSpaceRootPart))
                return null;
            return result;
        }

        internal static bool IsDefinedInModelSpace(IEvaluation eval)
        {
            IPart modelSpaceRootPart;
            ConvertToModelSpace(eval, out modelSpaceRootPart);
            return modelSpaceRootPart != null;
        }

        /// <summary>
        /// Determine (based on the drawing views ownder) if eval is defined in the paper-space of the specific root part master
        /// </summary>
        internal static bool IsInPaperSpaceOfRootPartMaster(IEvaluation eval, IPart modelSpaceRootPart)
        {
            var ownerView = DrawingSheetHelper.TryGetViewOfOccurrence(eval, false);
            if (ownerView == null)
                return false;
            return ReferenceEquals(ownerView.RootPartMaster, modelSpaceRootPart);
        }

#if DEBUG || DEBUG_PRINT_BASIC
        internal static void DebugDumpAppendStandardProperties(IDesignContext context, StringBuilder sb, string prefix)
        {
            if (context == null)
                return;

            sb.AppendLine();
            sb.Append(prefix);
            sb.Append("RootPart=");
            sb.Append(StringHelper.SafeToString(context.RootPart));
            sb.AppendLine();
            sb.Append(prefix);
            sb.Append("CurrentPart=");
            sb.Append(StringHelper.SafeToString(context.CurrentPart));
            sb.AppendLine();
            sb.Append(prefix);
            sb.Append("MasterPart=");
            sb.Append(StringHelper.SafeToString(context.MasterPart));
        }
#endif
    }
}
