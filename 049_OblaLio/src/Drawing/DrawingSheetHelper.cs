using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Contains methods to help doing actions on a drawing sheet
    /// </summary>
    public static class DrawingSheetHelper
    {
        /// <summary>
        /// Traverses the given sheet to 
        /// find the first view of the give model
        /// returns false if unsuccessful
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="part"></param>
        /// <returns></returns>
        public static bool TryFindViewOfModel(IDrawingSheet sheet, IPart part, out IDrawingView view)
        {

            view = null;
            if (sheet == null || part == null)
            {
                return false;
            }

            // Visible views are searched before blanked ones, so a visible view of the part wins
            // over a blanked one.
            foreach (IDrawingView v in sheet.VisibleThenBlankedViews)
            {
                // A view matches when the part is either its root part or its root part master.
                if (v.RootPart == part || v.RootPartMaster == part)
                {
                    view = v;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if an evaluation object belongs to the given sheet, i.e. a child of the sheet
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool BelongsToSheet(IDrawingSheet sheet, IEvaluation obj)
        {
            if (sheet == null)
            {
                return false;
            }
            if (obj == null)
            {
                return false;
            }

            IDrawingSheet objSheet;
            // The sheets are compared by reference, so an equal but distinct sheet object does not
            // count.
            if (TryGetSheet(obj, out objSheet) && objSheet == sheet)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the owning view of the occurrence
        /// null if the object is not an occurrence or has no owning view
        /// </summary>
        /// <param name="eval"></param>
        /// <returns></returns>
        public static IDrawingView TryGetViewOfOccurrence(this IEvaluation eval, bool allowTheViewItself)
        {
            // When allowTheViewItself is false, a view passed in directly is not returned; only a
            // view that owns an occurrence is.
            if (allowTheViewItself)
            {
                IDrawingView view = eval as IDrawingView;
                if (view != null)
                {
                    return view;
                }
            }

            IOccurrence occurrence = eval as IOccurrence;
            if (occurrence != null)
            {
                // Only an occurrence whose root instance is a drawing view resolves; other root
                // instances give null.
                IDrawingView view = occurrence.RootInstance as IDrawingView;
                if (view != null)
                {
                    return view;
                }
            }

            return null;
        }

        /// <summary>
        /// Tries to get the sheet where a given evaluation is on
        /// </summary>
        /// <param name="eval"></param>
        /// <param name="sheet"></param>
        /// <returns></returns>
        public static bool TryGetSheet(this IEvaluation eval, out IDrawingSheet sheet)
        {
            if (eval == null)
            {
                sheet = null;
                return false;
            }

            // The lookup order matters: the owning view first, then the owning block instance,
            // then the parent chain. An item inside a view resolves to the view's parent sheet.
            IDrawingView view = TryGetViewOfOccurrence(eval, allowTheViewItself: true);
            if (view != null)
            {
                sheet = view.Parent;
                return true;
            }

            IBlockInstance blockInstance = BlockHelper.TryGetBlockInstanceOfOccurrence(eval);
            if (blockInstance != null)
            {
                // A block instance whose parent is not a sheet falls through to the parent chain
                // search below.
                sheet = blockInstance.Parent as IDrawingSheet;
                if (sheet != null)
                {
                    return true;
                }
            }

            sheet = eval.GetParentOrSelf<IDrawingSheet>();
            return sheet != null;
        }

        /// <summary>
        /// Tells whether a drawing sheet is empty (has no views)
        /// </summary>
        /// <param name="sheet">The drawing sheet</param>
        /// <returns></returns>
        public static bool IsEmptySheet(IDrawingSheet sheet)
        {
            if (sheet == null)
            {
                return true;
            }

            foreach (IDrawingView view in sheet.Views)
            {
                // Views whose bounding box is empty are ignored, so a sheet holding only empty
                // views counts as empty. A null sheet also counts as empty.
                if (!view.GetBoundingBox(Matrix.Identity).IsEmpty)
                {
                    return false; //we found at least a view that has something inside its bounding box, so we must not be empty
                }
            }

            return true;
        }

        /// <summary>
        /// Projects a world space point onto the sheet
        /// </summary>
        /// <param name="ray"></param>
        /// <returns></returns>
        public static Point3D ToSheet(ILine ray)
        {
            Point3D res;
            // A ray that does not meet the XY plane falls back to projecting its origin onto that
            // plane.
            if (Plane.PlaneXY.TryGetPointInPlane(ray, out res))
            {
                return res;
            }
            else
            {
                return Plane.PlaneXY.ProjectPoint(ray.Origin).Point;
            }
        }

        /// <summary>
        /// Sets the scale of the view
        /// </summary>
        /// <param name="scaleText">the scale in the string form</param>
        public static bool SetSheetScale(IDrawingSheet outerSheet, string scaleText)
        {
            // The change is nested in two commands. The outer one executes the mid delegate, and
            // the mid delegate runs the worker through ChangeSheetPropertySafely, so the view
            // placements are watched around the actual property change.
            SetPropertyDelegate<IDrawingSheet> midDelegate = delegate(IDrawingSheet midSheet)
            {
                //we wrap the main logic with this workerDelegate
                //this will be called later GUI low context
                //but we also need to be low-level itself
                SetPropertyDelegate<IDrawingSheet> workerDelegate =
                    delegate(IDrawingSheet sheet)
                    {
                        sheet.ScaleText = scaleText;
                    };

                bool refresh = true;
                // The same command name is used for the inner and outer command, taken from the
                // scale text.
                DrawingSheetHelper.ChangeSheetPropertySafely(midSheet, workerDelegate, refresh, SetSheetScaleCommand.GetCommandName(scaleText));
            };

            //execute
            return SetPropertyCommand<IDrawingSheet>.Execute(outerSheet, midDelegate, SetSheetScaleCommand.GetCommandName(scaleText));
        }
        /// <summary>
        /// Same nesting as the text overload, but the numeric scale is assigned directly.
        /// </summary>
        public static bool SetSheetScale(IDrawingSheet outerSheet, double scale)
        {
            SetPropertyDelegate<IDrawingSheet> midDelegate = delegate(IDrawingSheet midSheet)
            {
                //we wrap the main logic with this workerDelegate
                //this will be called later GUI low context
                //but we also need to be low-level itself
                SetPropertyDelegate<IDrawingSheet> workerDelegate =
                    delegate(IDrawingSheet sheet)
                    {
                        sheet.Scale = scale;
                    };

                bool refresh = true;
                DrawingSheetHelper.ChangeSheetPropertySafely(midSheet, workerDelegate, refresh, SetSheetScaleCommand.GetCommandName(scale));
            };

            //execute
            return SetPropertyCommand<IDrawingSheet>.Execute(outerSheet, midDelegate, SetSheetScaleCommand.GetCommandName(scale));
        }

        public static bool ChangeSheetPropertySafely(IDrawingSheet sheet, SetPropertyDelegate<IDrawingSheet> workerDelegate, bool refresh, string commandName)
        {
            if (sheet == null || workerDelegate == null)
            {
                return false;
            }

            //whenever the sheet changes, the views need to re-arrange themselves
            //to not overlapped with others
            //we nee to re-arrange them when the changing is done
            bool didChange;
            // The watcher is created before the change so that it captures the view placements as
            // they were. It is committed only when the command reports a change. Otherwise
            // disposing it without a commit leaves the views where they were.
            using (WatchViewPlacementsRelativeToViewBoundingBoxes dt = new WatchViewPlacementsRelativeToViewBoundingBoxes(sheet))
            {
                didChange = SetPropertyCommand<IDrawingSheet>.Execute(sheet, workerDelegate, commandName);
                if (didChange)
                {
                    dt.Commit();
                }
            }

            //we need to refresh the scene to see any thing changes
            if (refresh && didChange && InteractionWindow.ActiveWindow != null)
            {
                //the drawing scene must be refreshed
                InteractionWindow.ActiveWindow.UpdateScenes();
            }

            return didChange;
        }

        /// <summary>
        /// Checks whether two paper sizes are equalg
        /// </summary>
        /// <param name="paper1"></param>
        /// <param name="paper2"></param>
        /// <returns></returns>
        public static bool SamePaperSize(IHasPaperSize paper1, IHasPaperSize paper2)
        {
            //same reference
            //either both null or point to the same place
            if (paper1 == paper2)
            {
                return true;
            }

            //both not null      
            if (paper1 == null || paper2 == null)
            {
                return false;
            }

            //compare size
            if (!Accuracy.EqualLengths(paper1.Height, paper2.Height))
            {
                return false;
            }

            //compare size
            if (!Accuracy.EqualLengths(paper1.Width, paper2.Width))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checls whether the paper size is the same
        /// </summary>
        /// <param name="paper1"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static bool SamePaperSize(IHasPaperSize paper1, double width, double height)
        {
            // A null paper never matches explicit dimensions.
            if (paper1 == null)
            {
                return false;
            }

            //compare size
            if (!Accuracy.EqualLengths(paper1.Height, height))
            {
                return false;
            }

            //compare size
            if (!Accuracy.EqualLengths(paper1.Width, width))
            {
                return false;
            }

            return true;
        }

        internal static IDrawingSheet GetSheetByIndex(IDrawingSheet sheet, int index)
        {
            if (sheet == null)
            {
                return null;
            }

            // The index is clamped rather than rejected. For example, with 3 sheets an index of -2
            // gives sheets[0] and an index of 7 gives sheets[2]. An empty sheet list still throws.
            IList<IDrawingSheet> sheets = sheet.Parent.Sheets;
            if (index < 0)
            {
                return sheets[0];
            }
            else if (index >= sheets.Count)
            {
                return sheets[sheets.Count - 1];
            }
            else
            {
                return sheets[index];
            }

        }

        /// <summary>
        /// The clamping is the same as the overload above, applied to a given list. A null list
        /// gives null.
        /// </summary>
        internal static IDrawingSheet GetSheetByIndex(IList<IDrawingSheet> sheets, int index)
        {
            if (sheets == null)
            {
                return null;
            }

            if (index < 0)
            {
                return sheets[0];
            }
            else if (index >= sheets.Count)
            {
                return sheets[sheets.Count - 1];
            }
            else
            {
                return sheets[index];
            }

        }
    }

    /// <summary>
    /// Holder keeps a value together with a flag that is set only through the constructor. The
    /// default struct has HasValue false.
    /// </summary>
    internal struct Holder<T>
    {
        private T val;
        private bool hasValue;

        public T Value
        {
            get { return this.val; }
            set { this.val = value; }
        }
        public bool HasValue
        {
            get { return this.hasValue; }
        }

        public Holder(bool hasValue)
        {
            this.hasValue = hasValue;
            this.val     = default(T);
        }
    }

    /// <summary>
    /// New Simple Projected View uses the drawing view as the determinant
    /// </summary>
    class NewSimpleProjectedViewData : INewProjectedViewData
    {
        private IDrawingView determinantView;

        /// <summary>
        /// Returns the highlighted items
        /// </summary>
        public ICollection<IEvaluation> HighlightedItems
        {
            // The only highlighted item is the determinant view.
            get { return CollectionHelper.Create<IEvaluation>(determinantView); }
        }

        /// <summary>
        /// Consturcts the helper data structure
        /// </summary>
        /// <param name="determinantView">The view referenced in the Previous Page</param>
        public NewSimpleProjectedViewData(IDrawingView determinantView)
        {
            this.determinantView = determinantView;
        }

        /// <summary>
        /// Finds the proper position to align a newly created simple projected view
        /// </summary>
        /// <param name="sheetPosition">The current preview position</param>
        /// <param name="startPosition">the dotted alignment line (xy components in sheet coordinates, z coordinate in screen point)</param>
        /// <param name="snapPosition">The aligned position of the new view</param>
        /// <returns>True if we find align line</returns>
        public bool TryPreviewSnapPoint(Point3D sheetPosition, out Point3D startPosition, out Point3D snapPosition)
        {
            // snapPosition defaults to the unsnapped position, so the failure paths return the
            // input point unchanged.
            snapPosition = sheetPosition;

            //nothing to align to, not found
            if (determinantView == null)
            {
                startPosition = sheetPosition;
                return false;
            }

            //we align to the bounding box of the determinant view
            Box referenceBox = determinantView.GetSelectBoundingBox(Matrix.Identity);
            if (referenceBox.IsEmpty)
            {
                startPosition = sheetPosition;
                return false;
            }
            startPosition = referenceBox.Center;
            Vector diff = sheetPosition - startPosition;
            // Inside the box, the dominant axis of the offset from the centre picks the alignment.
            // For example, a point at (5,2) from the centre snaps horizontally to (5,0) from the
            // centre.
            if (referenceBox.Contains2D(sheetPosition))
            {
                Direction dir = diff.Direction;
                if (Math.Abs(dir[0]) > Math.Abs(dir[1]))
                {
                    //the new view must be aligned horizentally
                    snapPosition = startPosition + Vector.Dot(diff, Direction.DirX) * Direction.DirX;

                }
                else
                {
                    //the new view must be aligned vertically
                    snapPosition = startPosition + Vector.Dot(diff, Direction.DirY) * Direction.DirY;
                }
                return true;
            }
            else
            {
                // Outside the box, a point within the box's x range snaps vertically, and failing
                // that a point within its y range snaps horizontally. A point in neither range
                // does not snap.
                Interval xInterval = new Interval(referenceBox.Minimum[0], referenceBox.Maximum[0]);
                if (xInterval.Contains(sheetPosition[0]))
                {
                    //the new view must be aligned vertically
                    snapPosition = startPosition + Vector.Dot(diff, Direction.DirY) * Direction.DirY;
                    return true;
                }
                Interval yInterval = new Interval(referenceBox.Minimum[1], referenceBox.Maximum[1]);
                if (yInterval.Contains(sheetPosition[1]))
                {
                    //the new view must be aligned horizentally
                    snapPosition = startPosition + Vector.Dot(diff, Direction.DirX) * Direction.DirX;
                    return true;
                }
            }

            //not found
            return false;
        }

        /// <summary>
        /// The simple projected view allows chaining
        /// </summary>
        public bool AllowChains
        {
            // Chaining is allowed here; the auxiliary variant below returns false.
            get { return true; }
        }
    }

    class NewerAuxProjectedData : INewProjectedViewData
    {
        private readonly IAuxiliaryViewRelationship relationship;
        private readonly IDrawingSheet sheet;
        private readonly IEvaluation originalSelection;

        public NewerAuxProjectedData(IAuxiliaryViewRelationship relationship, IDrawingSheet sheet, IEvaluation originalSelection)
        {
            this.relationship = relationship;
            this.sheet = sheet;
            this.originalSelection = originalSelection;
        }

        public bool TryPreviewSnapPoint(Point3D currentPoint, out Point3D start, out Point3D end)
        {
            if (this.relationship == null)
            {
                // With no relationship the snap always fails.
                return TryGetHelper.Failed(out start, out end);
            }
            return this.relationship.TryPreviewSnapPoint(this.sheet, currentPoint, out start, out end);
        }

        public ICollection<IEvaluation> HighlightedItems
        {
            get
            {
                if (this.relationship == null)
                {
                    return CollectionHelper.CreateNonNull<IEvaluation>(this.originalSelection);
                }
                // The relationship's determinants are filtered and then followed by the original
                // selection; CreateNonNull is used for the result.
                return CollectionHelper.CreateNonNull<IEvaluation>(
                    Walk.Over<IEvaluation>(Walk.Filter<IEvaluation>(this.relationship.Determinants<IGeometric>(this.sheet)), this.originalSelection));
            }
        }

        public bool AllowChains
        {
            get { return false; }
        }
    }
}
