using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Used for drawing PhysicsConditionDisplay objects on screen. 
    /// </summary>
    [Extension(typeof(IPhysicsConditionDisplay))]
    public class PhysicsConditionDrawMethods : IDrawMethods
    {
        /// <summary>
        /// A single shared instance, also used by the selected-graphics drawer.
        /// </summary>
        internal static readonly PhysicsConditionDrawMethods Instance = new PhysicsConditionDrawMethods();

        #region IDrawMethods Members
        /// <summary>
        /// Draws the physics condition on screen
        /// </summary>
        /// <param name="data">State */</param>
        public void Draw(DrawMethodsParams data)
        {
            // If the input object is not the one we are expecting or is deleted
            // then no visible to draw     
            if (data.Master is IPhysicsConditionDisplay pcDisplay &&
                pcDisplay.IsAlive())
            {
                // Switches to a non-clearing depth mode while the condition is drawn. If a
                // different mode was active, the depth buffer is cleared afterwards and that mode
                // restored.
                if (pcDisplay.HasDisplay)
                {
                    var i_one = data.Scene.SetDepthBuffer(DepthBuffer.NO_CLEAR);

                    // Selection pass 3 draws the whole condition; every other pass draws only its
                    // locations.
                    if (data.Scene.drawSelectionPass == 3)
                        data.Scene.DrawConditionSelected(pcDisplay, data.SelectionStyle);
                    else
                        data.Scene.DrawConditionLocationsSelected(pcDisplay, data.SelectionStyle);

                    if (i_one != DepthBuffer.NO_CLEAR)
                    {
                        data.Scene.ClearDepthBuffer();
                        data.Scene.SetDepthBuffer(i_one);
                    }
                }
            }
        }

        // Since this is an enhanced draw method we only need
        // to force our override methods and return an empty hit test
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            // Returns an empty hit, so this draw method never gives a selection hit of its own.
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


  
}
