using System;

namespace OblaLio.UserInterface
{
    //A default draw methods for any ImplicitCustomObject kind of subject.
    [Extension(typeof(IImplicitCustomObject))]
    class ImplicitCustomObjectDrawMethods : IDrawMethods
    {
        #region IDrawMethods Members
        /// <summary>
        /// Draws a plug-in object's own scene graph; objects with no rendering are skipped
        /// silently.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            IImplicitCustomObject? customObj = data.Master as IImplicitCustomObject;
            if (customObj == null)
                return;

            Display.SceneGraph? customObjRendering = customObj.Rendering;
            if (customObjRendering == null)
                return;


            IGraphics scene = data.Scene;
            double pixelSize = scene.PixelSize;
            var transform = data.Transform;

            //Transform needs to be pushed/popped since custom object rendering is relatively to its own local coordinate system.
            if (transform != null)
            {
                // The scene graph is in the object's local coordinates, so the transform is pushed
                // before rendering and popped after; every push must be matched by the pop below.
                scene.PushTransform();
                scene.AddTransform(transform);
                // Pixel size is mapped back through the inverse transform so size-dependent detail
                // stays correct in local units.
                pixelSize = transform.Inverse * pixelSize;
            }

            //Note that ignore highlight property for the default draw methods.
            customObjRendering.Render(scene, pixelSize, data.SelectionStyle.Type, false, 0);


            if (transform != null)
            {
                scene.PopTransform();
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            IImplicitCustomObject? customObj = subject as IImplicitCustomObject;
            if (customObj == null)
                return null;

            Display.SceneGraph? customObjRendering = customObj.Rendering;
            if (customObjRendering == null)
                return null;

            // Picking is left entirely to the scene graph; a null object or a null rendering
            // counts as a miss.
            if (customObjRendering.TrySelect(cursorRay, out Geometry.Point3D hitPoint) == false)
            {
                return null;
            }

            return new SelectionHit(customObj, hitPoint, cursorRay.Ray);
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            //no work to do before delegation
            //Return false to indicate that do NOT delegate to children
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }

        #endregion
    }
}
