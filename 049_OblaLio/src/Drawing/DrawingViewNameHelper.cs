using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Names of drawing views: the designator letters of detail, projected and section views, the
    /// seed numbers of unnamed views, and the labels the structure tree shows for a view.
    /// </summary>
    public static class DrawingViewNameHelper
    {
        /// <summary>
        /// Finds the cross section in scope (a drawing, a sheet, or any evaluation holding drawings
        /// or sections) whose name is name.
        /// </summary>
        public static bool GetSectionNameOwner(IEvaluation scope, string name, out ICrossSection owner)
        {
            owner = WalkSections(scope).FirstOrDefault(section => string.Equals(section.Name, name));
            return owner != null;
        }

        /// <summary>
        /// Finds the view in scope whose view name is name; the view being renamed may be the owner.
        /// </summary>
        public static bool GetDetailNameOwner(IEvaluation scope, string name, out IDrawingView owner)
        {
            owner = WalkViews(scope).FirstOrDefault(view => string.Equals(view.ViewName, name));
            return owner != null;
        }

        /// <summary>
        /// The first designator that no view or section of the detail view's drawing uses.
        /// </summary>
        public static bool TryGenerateUniqueDetailViewName(IDrawingView detailView, out string name)
        {
            name = null;
            return detailView != null && TryGenerateUniqueProjectedViewName(detailView.GetParent<IDrawing>(), out name);
        }

        /// <summary>
        /// The first designator (A, B, ... Z, AA, AB, ...) that no view or section of the drawing
        /// uses: detail, projected and section views share one pool of letters.
        /// </summary>
        public static bool TryGenerateUniqueProjectedViewName(IDrawing drawing, out string name)
        {
            name = null;
            if (drawing == null)
                return false;

            var used = new HashSet<string>();
            foreach (IDrawingView view in WalkViews(drawing))
                used.Add(view.ViewName);
            foreach (ICrossSection section in WalkSections(drawing))
                used.Add(section.Name);

            for (int index = 0; index <= used.Count; index++)
            {
                string candidate = GetDesignator(index);
                if (!used.Contains(candidate))
                {
                    name = candidate;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// One more than the highest seed number of the views in the view's document, so that the
        /// seed is unique within the document.
        /// </summary>
        public static bool TryGetUniqueDrawingViewSeedNumber(IDrawingView view, out int seedNumber)
        {
            seedNumber = 0;
            if (view == null)
                return false;

            int highest = 0;
            foreach (IDrawing drawing in Drawing.GetDrawings(view.Context))
            {
                foreach (IDrawingView other in drawing.Views)
                {
                    if (other != view)
                        highest = Math.Max(highest, other.StructureTreeSeedNumber);
                }
            }
            seedNumber = highest + 1;
            return true;
        }

        /// <summary>
        /// What the structure tree shows for the view: its override name when it has one, else its
        /// generated label. A null view gives an empty string.
        /// </summary>
        public static string GetDrawingViewNameForStructureView(IDrawingView view)
        {
            string viewName, overrideName, label;
            bool showPrefix, hasChanged;
            GetDrawingViewNames(view, out viewName, out overrideName, out showPrefix, out label, out hasChanged);
            return string.IsNullOrEmpty(overrideName) ? label : overrideName;
        }

        /// <summary>
        /// The generated label with its prefix.
        /// </summary>
        public static string GetLongName(IDrawingView view)
        {
            return GetLabel(view, true);
        }

        /// <summary>
        /// The generated label without its prefix.
        /// </summary>
        public static string GetShortName(IDrawingView view)
        {
            return GetLabel(view, false);
        }

        /// <summary>
        /// The view's own name, its structure tree override name, whether its label shows the
        /// prefix, its generated label, and whether it is named by its section (hasChanged).
        /// </summary>
        public static void GetDrawingViewNames(IDrawingView view, out string viewName, out string overrideName, out bool showPrefix, out string label, out bool hasChanged)
        {
            viewName = overrideName = label = string.Empty;
            showPrefix = hasChanged = false;
            if (view == null)
                return;

            viewName = view.ViewName;
            overrideName = view.StructureTreeNameOverride;
            showPrefix = view.StructureTreeShowPrefix;
            label = GetLabel(view, showPrefix);
            hasChanged = !string.IsNullOrEmpty(view.SectionName);
        }

        /// <summary>
        /// The parts the label is made of. hasChanged: the view was made a section view and is named
        /// by its section; showDesignator: it has a designator (section, detail or projection
        /// label); showCalloutMarker: the designator is a cutting plane's, shown twice ("A-A");
        /// sliceNumber: the seed number shown when there is no designator.
        /// </summary>
        public static bool TryGetDrawingViewNameParameters(IDrawingView view, out ClippingBoundaryType clippingBoundary, out DrawingViewOrientationType orientation, out bool hasChanged, out bool showCalloutMarker, out bool showDesignator, out bool isPrefixed, out int sliceNumber, out string parameterPrefix, out string designator)
        {
            if (view == null)
            {
                clippingBoundary = ClippingBoundaryType.None;
                orientation = DrawingViewOrientationType.General;
                hasChanged = showCalloutMarker = showDesignator = isPrefixed = false;
                sliceNumber = 0;
                parameterPrefix = designator = string.Empty;
                return false;
            }

            clippingBoundary = view.BoundaryType;
            orientation = view.OrientationType;
            hasChanged = !string.IsNullOrEmpty(view.SectionName);
            showCalloutMarker = hasChanged;
            designator = GetDesignator(view, hasChanged);
            showDesignator = !string.IsNullOrEmpty(designator);
            isPrefixed = view.StructureTreeShowPrefix;
            sliceNumber = view.StructureTreeSeedNumber;
            parameterPrefix = GetPrefix(hasChanged, clippingBoundary, orientation);
            return true;
        }

        /// <summary>
        /// The label made of the given parts: the prefix when isPrefixed, then the designator (twice
        /// with a callout marker) or, without one, the seed number.
        /// </summary>
        public static string GetDrawingViewStructureLabel(IDrawingView view, string parameterPrefix, bool isPrefixed, bool showDesignator, bool hasChanged, ClippingBoundaryType clippingBoundary, DrawingViewOrientationType orientation, bool showCalloutMarker, int sliceNumber)
        {
            string designator = view == null ? string.Empty : GetDesignator(view, hasChanged);
            string body;
            if (showDesignator && !string.IsNullOrEmpty(designator))
                body = showCalloutMarker ? designator + "-" + designator : designator;
            else
                body = sliceNumber.ToString();

            if (!isPrefixed)
                return body;
            if (string.IsNullOrEmpty(parameterPrefix))
                parameterPrefix = GetPrefix(hasChanged, clippingBoundary, orientation);
            return parameterPrefix + " " + body;
        }

        private static string GetLabel(IDrawingView view, bool isPrefixed)
        {
            ClippingBoundaryType clippingBoundary;
            DrawingViewOrientationType orientation;
            bool hasChanged, showCalloutMarker, showDesignator, viewPrefixed;
            int sliceNumber;
            string parameterPrefix, designator;
            if (!TryGetDrawingViewNameParameters(view, out clippingBoundary, out orientation, out hasChanged, out showCalloutMarker, out showDesignator, out viewPrefixed, out sliceNumber, out parameterPrefix, out designator))
                return string.Empty;
            return GetDrawingViewStructureLabel(view, parameterPrefix, isPrefixed, showDesignator, hasChanged, clippingBoundary, orientation, showCalloutMarker, sliceNumber);
        }

        private static string GetDesignator(IDrawingView view, bool hasChanged)
        {
            return (hasChanged ? view.SectionName : view.ViewName) ?? string.Empty;
        }

        private static string GetPrefix(bool hasChanged, ClippingBoundaryType clippingBoundary, DrawingViewOrientationType orientation)
        {
            if (hasChanged)
                return Properties.Resources.Section;
            switch (clippingBoundary)
            {
                case ClippingBoundaryType.Detail:
                    return DrawingViewHelper.DrawingViewClippingDetailString;
                case ClippingBoundaryType.Partial:
                    return DrawingViewHelper.DrawingViewClippingPartialString;
            }
            switch (orientation)
            {
                case DrawingViewOrientationType.Auxiliary:
                    return DrawingViewHelper.DrawingViewAuxString;
                case DrawingViewOrientationType.Projected:
                case DrawingViewOrientationType.TopProjected:
                case DrawingViewOrientationType.BottomProjected:
                case DrawingViewOrientationType.LeftProjected:
                case DrawingViewOrientationType.RightProjected:
                    return DrawingViewHelper.DrawingViewProjectedString;
                default:
                    return DrawingViewHelper.OrientationTypeGeneralString;
            }
        }

        /// <summary>
        /// 0 gives A, 25 gives Z, 26 gives AA, as spreadsheet columns are named.
        /// </summary>
        private static string GetDesignator(int index)
        {
            var letters = new StringBuilder();
            for (int n = index + 1; n > 0; n = (n - 1) / 26)
                letters.Insert(0, (char)('A' + (n - 1) % 26));
            return letters.ToString();
        }

        private static IEnumerable<IDrawingView> WalkViews(IEvaluation scope)
        {
            IDrawing drawing = scope as IDrawing;
            if (drawing != null)
                return drawing.Views;
            IDrawingSheet sheet = scope as IDrawingSheet;
            if (sheet != null)
                return sheet.Views;
            if (scope == null)
                return Enumerable.Empty<IDrawingView>();
            return scope.GetChildren<IDrawing>().SelectMany(child => child.Views);
        }

        private static IEnumerable<ICrossSection> WalkSections(IEvaluation scope)
        {
            if (scope == null)
                return Enumerable.Empty<ICrossSection>();
            return scope.GetChildren<ICrossSection>()
                .Concat(WalkViews(scope).SelectMany(view => view.WalkSections(false)))
                .Distinct();
        }
    }
}
