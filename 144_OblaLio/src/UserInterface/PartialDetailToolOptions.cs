/*
 * Holds the partial/detail view tool's settings: which sketch shape is chosen, whether a partial
 * or a detail view is made, and the detail view scale. The constructor calls Reset, so a new
 * instance starts at the defaults.
 */
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// The setters do not clear the other shape flags, so more than one can be true; the initial
	/// state's cursor checks circle first, then rectangle, then spline.
	/// </summary>
	public class PartialDetailToolOptions
	{
        bool sketchCircle;
        bool sketchSpline;
        bool sketchRectangle;
        bool createPartialView;
        bool createDetailView;
        double detailViewScale;

        public PartialDetailToolOptions()
        {
            Reset();
        }

        /// <summary>
        /// Defaults are a circle sketch, a detail view and scale 2.0.
        /// </summary>
        public void Reset()
        {
            sketchCircle = true;

            sketchRectangle = false;

            SketchSpline = false;

            createPartialView = false;

            createDetailView = true;

            detailViewScale = 2.0;
        }

        public bool SketchCircle
        {
            get { return sketchCircle; }
            set { sketchCircle = value; }
        }

        public bool SketchSpline
        {
            get { return sketchSpline; }
            set { sketchSpline = value; }
        }

        public bool SketchRectangle
        {
            get { return sketchRectangle; }
            set { sketchRectangle = value; }
        }

        public bool CreateDetailView
        {
            get { return createDetailView; }
            set { createDetailView = value; }
        }

        public bool CreatePartialView
        {
            get { return createPartialView; }
            set { createPartialView = value; }
        }

        public double DetailViewScale
        {
            get { return detailViewScale; }
            set { detailViewScale = value; }
        }
    }
}
