using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Used for drawing MarkerCollectionDisplay objects on screen. 
    /// </summary>
    [Extension(typeof(IMarkerCollectionDisplay))]
    public class MarkerCollectionsDrawMethods : IDrawMethods
    {
        internal static readonly MarkerCollectionsDrawMethods Instance = new MarkerCollectionsDrawMethods();

        #region IDrawMethods Members
        /// <summary>
        /// Draws the marker collection on screen
        /// </summary>
        /// <param name="data">State */</param>
        public void Draw(DrawMethodsParams data)
        {
            // If the input object is not the one we are expecting or is deleted
            // then no visible to draw     
            if (data.Master is IMarkerCollectionDisplay mc &&
                mc.IsAlive())
            {
                // The earlier depth mode is restored only when it was something other than
                // NO_CLEAR, clearing the buffer first.
                var i_one = data.Scene.SetDepthBuffer(DepthBuffer.NO_CLEAR);
                PhysicsMarkerRenderItem.Draw(mc, data.SelectionStyle, data.Scene);
                if (i_one != DepthBuffer.NO_CLEAR)
                {
                    data.Scene.ClearDepthBuffer();
                    data.Scene.SetDepthBuffer(i_one);
                }
            }
        }

        // Since this is an enhanced draw method we only need
        // to force our override methods and return an empty hit test
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        /// <summary>
        /// Tells OblaLio's render engine whether to subject the solid body to clipping planes
        /// </summary>
        public bool RenderingIsClipped
        {
            get
            {
                // This is the pattern that Body display follows
                return false;
            }
        }
        #endregion
    }


    /// <summary>
    /// Provides the means of drawing the marker render items in a custom way (i.e. no wire box). 
    /// </summary>
    internal partial class PhysicsMarkerRenderItem
    {
        internal bool Visible;
        internal readonly Point3D anchor;
        internal readonly IMarkerCollectionDisplay Display;

        internal PhysicsMarkerRenderItem(IMarkerCollectionDisplay display)
        {
            // The first display passed in fixes the static type, and it never changes after that.
            if (type == typeof(StubType) && !ReferenceEquals(null, display))
                type = display.GetType();

            Display = display;
            // The display has to be an IPhysicsConditionMarker, or reading Anchor throws a
            // NullReferenceException.
            anchor = (display as IPhysicsConditionMarker).Anchor;
            Visible = true;
        }

        internal static SelectionHit GetSelectionHit(IMarkerCollectionDisplay mc, GraphicsScene scene, ICursorRay cursorRay)
        {
            // Aggregation of zoom and aspect ratio effect
            double ar = 1;
            // Both branches give 2, so the view projection does not change the limit.
            double limit = scene.IsPerspectiveView ? 2 : 2;

            // When zoom is above 2, markers shrink in proportion. For example, zoom 4 gives a
            // factor of 0.5.
            if (scene.Zoom > limit)
                ar = limit / scene.Zoom;

            // The pick radius is 8 scaled pixels, i.e. (10 - 6) * 2.
            var size = ar * scene.PixelSize * scene.DpiScale * (10 - 6) * (2);

            if (scene.GetSphereIntersection((mc as IPhysicsConditionMarker).Anchor, size, cursorRay.Ray, out var depth))
                return new SelectionHit(mc, (mc as IPhysicsConditionMarker).Anchor, depth);

            return SelectionHit.Empty;
        }

        internal static void Draw(IMarkerCollectionDisplay mc, SelectionStyle selectionStyle, GraphicsScene scene)
        {
            // Aggregation of zoom and aspect ratio effect
            double ar = 1;
            double limit = scene.IsPerspectiveView ? 2 : 2;

            if (scene.Zoom > limit)
                ar = limit / scene.Zoom;

            // Cut off fixed size markers
            var mindsize = ar * scene.PixelSize * scene.DpiScale;
            // The translucent outer sphere is 2.2 times the base size, and the solid inner sphere
            // is PcRadius + 0.5 times it.
            var maxdsize = mindsize * 2.2; 

            // Highlight alone uses the highlight colour, highlight together with selection uses
            // the highlighted-selected colour, and any other state uses the select colour, all at
            // alpha 150.
            var color = selectionStyle.IsHighlightOrCustomHighlight && !selectionStyle.IsPrimaryOrSecondaryOrCustom
                ? System.Drawing.Color.FromArgb(150, GraphicsScene.facePrimaryHighlightColor)
                : (selectionStyle.IsHighlightOrCustomHighlight && selectionStyle.IsPrimaryOrSecondaryOrCustom)
                    ? System.Drawing.Color.FromArgb(150, GraphicsScene.facePrimaryHighlightSelected)
                    //No condition states
                    : System.Drawing.Color.FromArgb(150, GraphicsScene.facePrimarySelectColor);

            //First draw an inflated highlight
            scene.DrawSphere((mc as IPhysicsConditionMarker).Anchor, maxdsize, color, DepthBuffer.NO_WRITE, true, false);
            // Same colour made opaque for the inner sphere.
            color = System.Drawing.Color.FromArgb(255, color);
            mindsize = (mindsize * (GraphicsScene.PcRadius + 0.5));
            //Now draw solid color
            scene.DrawSphere((mc as IPhysicsConditionMarker).Anchor, mindsize, color, DepthBuffer.NO_CLEAR);
        }

        internal static System.Type type = typeof(StubType);
    }

    /// <summary>
    /// User Sample Code:  Implementation of IBuildSelectedGraphics
    /// </summary>
    internal class SelectedMarkerCollectionGraphicsHelper : IBuildSelectedGraphics
    {
        SelectedMarkerCollectionGraphics graphics;
        internal SelectedMarkerCollectionGraphicsHelper()
        {

        }
        #region IBuildSelectedGraphics Members

        public ISelectedGraphics BuildGraphics(
            Dictionary<IEvaluation, SelectionType> evals,
            IEvaluation preselection,
            GraphicsScene scene)
        {
            graphics = new SelectedMarkerCollectionGraphics(evals);
            return graphics;
        }
        #endregion
    }

    /// <summary>
    /// User Sample Code:  Implementation of ISelectedGraphics
    /// </summary>
    public class SelectedMarkerCollectionGraphics : ISelectedGraphics
    {
        internal SelectedMarkerCollectionGraphics(
            Dictionary<IEvaluation, SelectionType> evals)
        {
        }

        public bool NeedUpdate
        {
            get { return false; }
            set { }
        }
        
        public void Draw(GraphicsScene scene,
            Dictionary<IEvaluation, SelectionType> selected,
            IEvaluation preselection)
        {
            // Step 1:  Clear the background of already drawn stuff.
            var i_one = scene.SetDepthBuffer(DepthBuffer.NO_CLEAR);

            // Step 2:  Iterate through all of the selected items
            foreach (var kvp in selected)
            {
                // Don't bother if pre-selected and / or highlighted
                if ((kvp.Value & SelectionType.Highlight) != 0 || kvp.Key == preselection)
                    continue;

                // Step 3:  Draw "master" items 
                var master = kvp.Key;
                // Occurrences are drawn from their master with the occurrence transform pushed,
                // and the transform is popped after each one so it does not carry over to the next
                // item.
                var occ = master as ITransformOcc;
                if(occ != null)
                {
                    master = occ.Master;
                    scene.PushTransform();
                    scene.AddTransform(occ.TransformFromMaster);
                }
                MarkerCollectionsDrawMethods.Instance.Draw(new DrawMethodsParams(master, occ, scene, new SelectionStyle(kvp.Value), null, false));
                if (occ != null)
                {
                    scene.PopTransform();
                }
            }

            // Step 5:  House keeping
            scene.ClearDepthBuffer();
            scene.SetDepthBuffer(i_one);
        }

        public void Dispose()
        {
        }
    }
}
