/*
 * Gives access to the alignment setting of a drawing view, but only for views whose orientation is
 * one of six fixed directions. GetAspect is the only way to get an instance: it checks the
 * orientation and returns null for any other view, so callers test for null rather than catch an
 * exception. Subject repeats that check on every access and throws InvalidOperationException once
 * the view no longer passes. IsAligned reads the alignment through RemoteObject with read access
 * on any thread, and writes it with write access on the main thread.
 */
using System;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Api.V19
{
    public class AlignedViewAspect : DerivedViewAspect
    {
        #region Internal Static Members

        /// <summary>
        /// A view that fails IsAlignedView yields null here, not an exception, so null is the
        /// normal answer for an unsuitable view.
        /// </summary>
        internal static AlignedViewAspect GetAspect(OblaLio.Drawing.IDrawingView view)
        {
            if (!IsAlignedView(view))
                return null;

            return new AlignedViewAspect(view);
        }
        #endregion

        #region Constructor & Destructor

        private AlignedViewAspect(OblaLio.Drawing.IDrawingView view) : base(view) { }
        #endregion

        #region Internal Members

        /// <summary>
        /// Every member reaches the view through this override, so each call checks the orientation
        /// again and throws InvalidOperationException if it is no longer one of the six accepted
        /// values.
        /// </summary>
        internal override OblaLio.Drawing.IDrawingView Subject
        {
            get
            {
                OblaLio.Drawing.IDrawingView view = base.Subject;
                if (!IsAlignedView(view))
                    throw new InvalidOperationException("The drawing view is not an aligned view.");

                return view;
            }
        }

        /// <summary>
        /// Accepts exactly Top, Bottom, Left, Right, Front and Rear; any other orientation value
        /// returns false.
        /// </summary>
        private static bool IsAlignedView(OblaLio.Drawing.IDrawingView view)
        {
            OblaLio.Drawing.DrawingViewOrientationType orientation = view.OrientationType;
            if (orientation == OblaLio.Drawing.DrawingViewOrientationType.Top ||
                orientation == OblaLio.Drawing.DrawingViewOrientationType.Bottom ||
                orientation == OblaLio.Drawing.DrawingViewOrientationType.Left ||
                orientation == OblaLio.Drawing.DrawingViewOrientationType.Right ||
                orientation == OblaLio.Drawing.DrawingViewOrientationType.Front ||
                orientation == OblaLio.Drawing.DrawingViewOrientationType.Rear)
                return true;

            return false;
        }
        #endregion

        #region Public Members

        /// <summary>
        /// The getter runs on any thread with read access, while the setter is sent to the main
        /// thread with write access.
        /// </summary>
        public bool IsAligned
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () =>
                    {
                        switch (Subject.AlignmentType)
                        {
                            case OblaLio.Drawing.DrawingViewAlignmentType.Aligned:
                                return true;
                            case OblaLio.Drawing.DrawingViewAlignmentType.None:
                                return false;
                        }

                        // Reached for any alignment type other than Aligned or None, so such a
                        // view reads as not aligned.
                        return false;
                    });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
                {
                    // true maps to Aligned and false to None, so this setter can only ever store
                    // one of those two alignment types.
                    Subject.AlignmentType = value ?
                        OblaLio.Drawing.DrawingViewAlignmentType.Aligned :
                        OblaLio.Drawing.DrawingViewAlignmentType.None;
                });
            }
        }
        #endregion
    }
}
