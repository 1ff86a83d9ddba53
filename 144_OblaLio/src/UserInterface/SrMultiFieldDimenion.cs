using System;

using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// This is the base class for all SpecialResults dimensions with Multiple fields
    /// where expanded field will be an vector field 
    /// For Instance:
    /// Heat Generation 1.0 W/m^3  where 1.0 W/m^3 is a multi field dimension but useer would have an option to switch to an expanded mode 
    /// where vector/expanded field will contain X=1 W/m^3; Y=3 W/m^3; Z=5 W/m^3
    /// </summary>
    ///
    class SrMultiFieldDimenion: MultiFieldUIDimension
    {
        /// <summary>
        /// Used to re-apply the expanded state and rebuild the fields when the expand button is
        /// clicked.
        /// </summary>
        protected SrMultiFieldDimensioningScheme scheme;    // user facing dimension, owner
        protected VectorUITextBoxExpandButton expandButton;
        private bool expandButtonHighlighted;           // this flag is used to highligt the exand button when user hovers over it
        protected List<string> items = new List<string>();
        /// <summary>
        /// Seeded from the shared setting, but the constructor always overwrites it with the expand
        /// argument.
        /// </summary>
        protected bool expanded = SpecialResultsBCHelper.ShowDimAsVector;

        protected SrMultiFieldDimenion(SrMultiFieldDimensioningScheme scheme, UIObject parent, IUIDimensionGeometry dimensionGeometry, bool expand)
            : base(parent, true, dimensionGeometry)
        {
            this.scheme = scheme;
            expanded = expand;
        }

        /// <summary>
        /// Must run before the button can draw or be hit; until then Render returns false and
        /// GetFirstHit only defers to the base.
        /// </summary>
        internal virtual void InitializeExpandButton(UIDimensionText parent)
        {
            expandButton = new VectorUITextBoxExpandButton(parent, ExpandButtonClick);
        }

        /// <summary>
        /// we take the bounding rectangle of all the fields combined, and place the button to the left of it.
        /// </summary>
        /// <param name="textBoxRect"></param>
        /// <returns></returns>
        protected Point3D GetExpandButtonScreenPoint(Rectangle textBoxRect)
        {
            //we want a point slightly up and to the left of this rectangle
            return new Point3D(textBoxRect.Left - VectorUITextBoxExpandButton.Width / 2 - 2, textBoxRect.Top + VectorUITextBoxExpandButton.Width / 2, 0);
        }

        /// <summary>
        /// The sprite shows the current state: the Expanded sprite while expanded, the Collapsed
        /// one otherwise, coloured brighter while the cursor is over the button.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (expandButton == null)
                return false;

            // The sprite sits half a button width left of the text box plus 2 pixels, and half a
            // width below its top edge.
            Point3D textBoxCenterPoint = GetExpandButtonScreenPoint(DimensionText.GetTextRectangle(render));

            Color fieldHighLightColor = Color.FromArgb(5, 150, 150);
            Color buttonHighLightColor = Color.FromArgb(200, 0, 240);

            //highlight when we hover or expanded, preview the collapse button when hovering over, preview the expand when collapsed
            if (ShowVector)
                SnapAnnotation.RenderSpriteInScreenSpace(render, VectorUITextBoxExpandButton.Expanded, textBoxCenterPoint, expandButtonHighlighted ? buttonHighLightColor : fieldHighLightColor);
            else
                SnapAnnotation.RenderSpriteInScreenSpace(render, VectorUITextBoxExpandButton.Collapsed, textBoxCenterPoint, expandButtonHighlighted ? buttonHighLightColor : fieldHighLightColor);

            return base.Render(render, pixelSize, highLight);
        }

        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // The hit rectangle is one button width square, ending at the text box's left edge, so
            // it only roughly matches the drawn sprite's position.
            if (expandButton != null)
            {
                var textRect = this.DimensionText.GetTextRectangle(renderer);

                int buttonSize = VectorUITextBoxExpandButton.Width;
                var buttonRect = new Rectangle(new Point(textRect.Left - buttonSize, textRect.Top), new Size(buttonSize, buttonSize));

                if (buttonRect.Contains(cursorRay.CursorPoint))
                {
                    // Hover state is only refreshed here, so the highlight follows whatever the
                    // last hit test saw.
                    expandButtonHighlighted = true;
                    return new SelectionHit(expandButton, cursorRay.Ray.Origin, cursorRay.Ray);
                }

                expandButtonHighlighted = false;
            }

            return base.GetFirstHit(renderer, cursorRay);
        }
        /// <summary>
        /// Order matters: flip the state, rebuild the fields through the scheme, store the choice
        /// so new dimensions open the same way, then redraw.
        /// </summary>
        void ExpandButtonClick()
        {
            expanded = !expanded;
            // Cleared because the fields are rebuilt and the cursor may no longer be over the
            // button.
            expandButtonHighlighted = false;
            scheme.Update(expanded);
            SpecialResultsBCHelper.ShowDimAsVector = expanded;
            ((IHostWindow)Window).UpdateScenes(UpdateSceneType.Graphics, false, true);
        }
        internal virtual bool ShowVector
        {
            get { return true && expanded; }
        }
        public override IList<string> Labels
        {
            get { return items; }
        }
        public override bool DrawDimensionLine
        {
            get { return false; }
        }
        public override bool AllowReanchoring
        {
            get { return false; }
        }
        /// <summary>
        /// The button is owned by this dimension and released along with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && expandButton != null)
                expandButton.Dispose();

            base.Dispose(disposing);
        }
    } 
}
