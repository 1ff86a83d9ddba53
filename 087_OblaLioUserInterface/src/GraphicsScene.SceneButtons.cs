/*
 * Draws three screen-space overlay buttons and the environment background of a graphics scene, and
 * hit-tests pointer positions against those buttons. Each hit test first resets a per-button field
 * and then stores its result there. The matching draw method reads that field to decide whether to
 * add a second icon quad, so the icon reflects the last hit test made before the frame is drawn.
 * Each button draw method writes its vertices into the shared small dynamic buffer, switches depth
 * state, shader and texture, draws, and then puts the previous device state back. The environment
 * draw swaps the camera and transform fields for a fixed view, draws a cube-mapped sphere, and
 * writes every saved field back before rebuilding the render matrices.
 */
using System;
using System.Drawing;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay,
                                      ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        #region Interface
        /// <summary>
        /// Result of HitTestConnectedButton. Inside is the reset value that is left when the point
        /// misses the button. Border means the point is on the button but not on its icon, and
        /// Close means it is on the icon.
        /// </summary>
        public enum ConnectedButtonDialogHitTest
        {
            Inside,
            Border,
            Close,
            /// <summary>The close icon of the connected button ends the connection.</summary>
            Disconnect = Close
        }
        /// <summary>
        /// Draws the connected button in the top-left corner using pretransformed vertices, so
        /// positions are in pixels. The close icon is added only when the last
        /// HitTestConnectedButton call stored Close.
        /// </summary>
        private void DrawConnectedButton()
        {
            // SetDepthState returns the previous state id, which is restored after drawing.
            int oldDepthStateId = Gx.Device.SetDepthState(Device.DepthState0);

            // The button quad uses the image's pixel size, so its texture maps one texel to one
            // pixel.
            int width = GraphicsSceneContext.ConnectedButtonImage.Width;
            int height = GraphicsSceneContext.ConnectedButtonImage.Height;

            var originX = 0f;
            var originY = 0f;

            int color = Color.White.ToArgb();

            GraphicsBufferTransformedColoredTextured gb = Gx.Device.DynamicTransformedColoredTextured;

            // Eight vertices are reserved: 0 to 3 for the button and 4 to 7 for the icon. When the
            // icon is not drawn, 4 to 7 are left unwritten and never drawn.
            Gx.Device.DynamicSmall.Lock(8, gb);
            // Corners go top-left, top-right, bottom-left, bottom-right, which is the order a
            // triangle strip needs for a rectangle. The -0.5 shift aligns texels with pixel
            // centres, as Direct3D 9 pretransformed drawing requires.
            gb[0] = new CustomVertex.TransformedColoredTextured(originX - 0.5f, originY - 0.5f, 0.0f, 1.0f, color, 0, 0);
            gb[1] = new CustomVertex.TransformedColoredTextured(originX + width - 0.5f, originY - 0.5f, 0.0f, 1.0f, color, 1, 0);
            gb[2] = new CustomVertex.TransformedColoredTextured(originX - 0.5f, originY + height - 0.5f, 0.0f, 1.0f, color, 0, 1);
            gb[3] = new CustomVertex.TransformedColoredTextured(originX + (int)width - 0.5f, originY + (int)height - 0.5f, 0.0f, 1.0f, color, 1, 1);
            
            // The icon appears only while the pointer was last found on it, so drawing depends on
            // the hit test having run first.
            if (connectedButtonDialogHitTest == ConnectedButtonDialogHitTest.Close)
            {
                // Only half the texture width is used, and the icon's u coordinates run from 0.5
                // to 1. The icon is therefore taken from the right half of the texture.
                var closeWidth = GraphicsSceneContext.close24x11ImageTexture.Width / 2;
                var closeheight = GraphicsSceneContext.close24x11ImageTexture.Height;

                // With an assumed button width of 100 and a close width of 12, the icon starts at
                // x = 84. With a height of 24 and a close height of 11, y = 13 / 2 - 1, which is 5
                // if the division is between integers.
                originX = originX + width - closeWidth - 4;
                // manual change y direction down
                originY = (height - closeheight) / 2 - 1;

                gb[4] = new CustomVertex.TransformedColoredTextured(originX - 0.5f, originY - 0.5f, 0.0f, 1.0f, color, 0.5f, 0);
                gb[5] = new CustomVertex.TransformedColoredTextured(originX + (int)closeWidth - 0.5f, originY - 0.5f, 0.0f, 1.0f, color, 1, 0);
                gb[6] = new CustomVertex.TransformedColoredTextured(originX - 0.5f, originY + closeheight - 0.5f, 0.0f, 1.0f, color, 0.5f, 1);
                gb[7] =
                    new CustomVertex.TransformedColoredTextured(originX + closeWidth - 0.5f, originY + closeheight - 0.5f, 0.0f, 1.0f,
                                                                color, 1, 1);
            }

            // The buffer must be unlocked before it is bound and drawn.
            Gx.Device.DynamicSmall.Unlock();

            // SetProgram and SetTexture both return the previous value, which is restored at the
            // end.
            EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderSprite);

            Texture oldTexture = Gx.Device.SetTexture(0, GraphicsSceneContext.connectedButtonTexture);

            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColoredTextured.StrideSize);
            // Draws the button strip starting at vertex 0.
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            
            if (connectedButtonDialogHitTest == ConnectedButtonDialogHitTest.Close)
            {
                Gx.Device.SetTexture(0, GraphicsSceneContext.close24x11ImageTexture);
                // Only the texture changes between the two strips, so the icon draws from vertex 4
                // in the same program pass.
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 4, 4);
            }

            Gx.Device.EndProgram();

            // Restoring happens in reverse order of setting, so other drawing code sees the device
            // as it was.
            Gx.Device.SetTexture(0, oldTexture);
            Gx.Device.SetProgram(oldProgram);
            Gx.Device.SetDepthState(oldDepthStateId);
        }

        /// <summary>
        /// Returns false only when the point lies outside the button rectangle, and true for both
        /// Border and Close. The result goes to both the out parameter and the field that
        /// DrawConnectedButton reads, so calling this before drawing updates the icon.
        /// </summary>
        public bool HitTestConnectedButton(System.Drawing.Point pt, out ConnectedButtonDialogHitTest hitTest)
        {
            // Init the hit test to "nothing"
            hitTest = this.connectedButtonDialogHitTest = ConnectedButtonDialogHitTest.Inside;

            //Hit testing done in client coordinates (Y increases down)
            int width = GraphicsSceneContext.ConnectedButtonImage.Width;
            int height = GraphicsSceneContext.ConnectedButtonImage.Height;

            var originX = 0f;
            var originY = 0f;

            // The outer test is inclusive: a point exactly at x == width or y == height still
            // counts as on the button.
            if (pt.X < originX || pt.X > originX + width || pt.Y < originY || pt.Y > originY + height)
            {
                return false;
            }

            // Any point past the outer test is at least Border. It is upgraded to Close below if
            // it lands on the icon.
            hitTest = this.connectedButtonDialogHitTest = ConnectedButtonDialogHitTest.Border;

            // The icon's size here comes from the image source, while drawing uses the icon
            // texture.
            var closeWidth = GraphicsSceneContext.Close24x11ImageSource.Width / 2;
            var closeheight = GraphicsSceneContext.Close24x11ImageSource.Height;

            // With an assumed width of 100 and a close width of 12, the icon's hit area starts at
            // x = 85. With heights of 24 and 11, it starts at y = 6 if the division is between
            // integers.
            originX = originX + width - closeWidth - 3;
            // manual change y direction down
            originY = (height - closeheight) / 2;

            // The icon test is half-open, so the right and bottom edges belong to Border.
            if (pt.X >= originX && pt.X < originX + closeWidth && pt.Y >= originY && pt.Y < originY + closeheight)
            {
                hitTest = this.connectedButtonDialogHitTest = ConnectedButtonDialogHitTest.Close;
                return true;
            }

            // Reaching here means the point is on the button but not on its icon, so Border stays
            // stored.
            return true;
        }

        /// <summary>
        /// Result of HitTestMesherButton, with the same meaning as the connected button's values.
        /// Play is an alias that shares Close's value.
        /// </summary>
        public enum MesherButtonDialogHitTest
        {
            Inside,
            Border,
            Close,
            /// <summary>The icon of the mesher button starts the mesh update.</summary>
            Play = Close
        }
        /// <summary>
        /// Draws the mesher button in the top-left corner. The background and icon textures depend
        /// on mesherState, and the icon is drawn only when the last HitTestMesherButton call stored
        /// Close.
        /// </summary>
        private void DrawMesherButton(MesherState mesherState)
        {
            int oldDepthStateId = Gx.Device.SetDepthState(Device.DepthState0);

            // Paused shows the play background and icon, and any other state shows the pause pair.
            // The quad size follows whichever background is chosen.
            Texture backgroundTexture = mesherState == MesherState.Paused
                                            ? GraphicsSceneContext.mesherPlayButtonTexture
                                            : GraphicsSceneContext.mesherPauseButtonTexture;
            Texture buttonTexture = mesherState == MesherState.Paused
                                        ? GraphicsSceneContext.play24x11ImageTexture
                                        : GraphicsSceneContext.pause24x11ImageTexture;

            int width = backgroundTexture.Width;
            int height = backgroundTexture.Height;

            var originX = 0f;
            var originY = 0f;

            int color = Color.White.ToArgb();

            GraphicsBufferTransformedColoredTextured gb = Gx.Device.DynamicTransformedColoredTextured;

            Gx.Device.DynamicSmall.Lock(8, gb);
            gb[0] = new CustomVertex.TransformedColoredTextured(originX - 0.5f, originY - 0.5f, 0.0f, 1.0f, color, 0, 0);
            gb[1] = new CustomVertex.TransformedColoredTextured(originX + width - 0.5f, originY - 0.5f, 0.0f, 1.0f, color, 1, 0);
            gb[2] = new CustomVertex.TransformedColoredTextured(originX - 0.5f, originY + height - 0.5f, 0.0f, 1.0f, color, 0, 1);
            gb[3] = new CustomVertex.TransformedColoredTextured(originX + (int)width - 0.5f, originY + (int)height - 0.5f, 0.0f, 1.0f,
                                                                color, 1, 1);
            if (mesherButtonDialogHitTest == MesherButtonDialogHitTest.Close)
            {
                // The icon size is taken from the play texture in both states, so the pause icon
                // is drawn at the play icon's size.
                var buttonWidth = GraphicsSceneContext.play24x11ImageTexture.Width / 2;
                var buttonHeight = GraphicsSceneContext.play24x11ImageTexture.Height;

                originX = originX + width - buttonWidth - 4;
                // manual change y direction down
                originY = (height - buttonHeight) / 2 - 1;

                gb[4] = new CustomVertex.TransformedColoredTextured(originX - 0.5f, originY - 0.5f, 0.0f, 1.0f, color, 0.5f, 0);
                gb[5] =
                    new CustomVertex.TransformedColoredTextured(originX + (int)buttonWidth - 0.5f, originY - 0.5f, 0.0f, 1.0f, color, 1, 0);
                gb[6] = new CustomVertex.TransformedColoredTextured(originX - 0.5f, originY + buttonHeight - 0.5f, 0.0f, 1.0f, color, 0.5f,
                                                                    1);
                gb[7] =
                    new CustomVertex.TransformedColoredTextured(originX + buttonWidth - 0.5f, originY + buttonHeight - 0.5f, 0.0f, 1.0f,
                                                                color, 1, 1);
            }

            Gx.Device.DynamicSmall.Unlock();

            // The same sprite shader and restore sequence as the connected button are used.
            EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderSprite);

            Texture oldTexture = Gx.Device.SetTexture(0, backgroundTexture);

            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColoredTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);


            if (mesherButtonDialogHitTest == MesherButtonDialogHitTest.Close)
            {
                Gx.Device.SetTexture(0, buttonTexture);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 4, 4);
            }
            Gx.Device.EndProgram();

            Gx.Device.SetTexture(0, oldTexture);
            Gx.Device.SetProgram(oldProgram);
            Gx.Device.SetDepthState(oldDepthStateId);
        }

        /// <summary>
        /// Works like HitTestConnectedButton, but stores into the field that DrawMesherButton
        /// reads.
        /// </summary>
        public bool HitTestMesherButton(System.Drawing.Point pt, out MesherButtonDialogHitTest hitTest)
        {
            // Init the hit test to "nothing"
            hitTest = this.mesherButtonDialogHitTest = MesherButtonDialogHitTest.Inside;

            //Hit testing done in client coordinates (Y increases down)
            int width = GraphicsSceneContext.MesherPlayButtonImage.Width;
            int height = GraphicsSceneContext.MesherPlayButtonImage.Height;

            var originX = 0f;
            var originY = 0f;

            // The bounds always use the play background image's size, whatever state is currently
            // drawn.
            if (pt.X < originX || pt.X > originX + width || pt.Y < originY || pt.Y > originY + height)
            {
                return false;
            }

            hitTest = this.mesherButtonDialogHitTest = MesherButtonDialogHitTest.Border;

            // The icon area uses the play image source's size, halved in width, with the same -3
            // and centring rule as the connected button.
            var closeWidth = GraphicsSceneContext.Play24x11ImageSource.Width / 2;
            var closeheight = GraphicsSceneContext.Play24x11ImageSource.Height;

            originX = originX + width - closeWidth - 3;
            // manual change y direction down
            originY = (height - closeheight) / 2;

            if (pt.X >= originX && pt.X < originX + closeWidth && pt.Y >= originY && pt.Y < originY + closeheight)
            {
                hitTest = this.mesherButtonDialogHitTest = MesherButtonDialogHitTest.Close;
                return true;
            }

            return true;
        }

        /// <summary>
        /// Result of HitTestEditGeometryButton. Connected and Disconnect are aliases that share the
        /// values of Border and Close, so a switch cannot list both a name and its alias.
        /// </summary>
        public enum EditGeometryButtonDialogHitTest
        {
            Inside,
            Border,
            Close,
            /// <summary>On the button (Connected) or on its check icon (Disconnect).</summary>
            Connected = Border,
            Disconnect = Close
        }
        /// <summary>
        /// Draws the edit geometry button against the right edge of the scene, tinted full white
        /// with a check icon while the pointer was last found on it.
        /// </summary>
        private void DrawEditGeometryButton()
        {
            int oldDepthStateId = Gx.Device.SetDepthState(Device.DepthState0);

            int width = GraphicsSceneContext.EditGeometryButtonImage.Width;
            int height = GraphicsSceneContext.EditGeometryButtonImage.Height;

            // This button is drawn against the right edge of the scene. The hit test below
            // uses the same origin, so both must change together if the layout moves.
            float originX = Width - width;
            float originY = 0;

            // The check icon and full white are shown while the pointer is over the button or its
            // icon, and the button is slightly dimmed otherwise. Inside is the reset value the
            // hit test sets when the pointer is outside.
            bool painted = editGeometryButtonDialogHitTest == EditGeometryButtonDialogHitTest.Border ||
                           editGeometryButtonDialogHitTest == EditGeometryButtonDialogHitTest.Close;

            // Setting every channel to 242 of 255 multiplies the texture slightly darker through
            // the vertex colour.
            var notPaintedColor = Color.FromArgb(255, 242, 242, 242);
            var paintedColor = Color.White;

            int color = painted ? paintedColor.ToArgb() : notPaintedColor.ToArgb();

            GraphicsBufferTransformedColoredTextured gb = Gx.Device.DynamicTransformedColoredTextured;

            Gx.Device.DynamicSmall.Lock(8, gb);
            gb[0] = new CustomVertex.TransformedColoredTextured(originX - 0.5f, originY - 0.5f, 0.0f, 1.0f, color, 0, 0);
            gb[1] = new CustomVertex.TransformedColoredTextured(originX + width - 0.5f, originY - 0.5f, 0.0f, 1.0f, color, 1, 0);
            gb[2] = new CustomVertex.TransformedColoredTextured(originX - 0.5f, originY + height - 0.5f, 0.0f, 1.0f, color, 0, 1);
            gb[3] = new CustomVertex.TransformedColoredTextured(originX + width - 0.5f, originY + height - 0.5f, 0.0f, 1.0f, color, 1, 1);
            if (painted)
            {
                // The check icon takes the right half of its texture, placed and sized in the same
                // way as the other buttons' icons.
                var closeWidth = GraphicsSceneContext.check24x11ImageTexture.Width / 2;
                var closeheight = GraphicsSceneContext.check24x11ImageTexture.Height;

                originX = originX + width - closeWidth - 4;
                // manual change y direction down
                originY = (height - closeheight) / 2 - 1;

                gb[4] = new CustomVertex.TransformedColoredTextured(originX - 0.5f, originY - 0.5f, 0.0f, 1.0f, color, 0.5f, 0);
                gb[5] =
                    new CustomVertex.TransformedColoredTextured(originX + (int)closeWidth - 0.5f, originY - 0.5f, 0.0f, 1.0f, color, 1, 0);
                gb[6] = new CustomVertex.TransformedColoredTextured(originX - 0.5f, originY + closeheight - 0.5f, 0.0f, 1.0f, color, 0.5f,
                                                                    1);
                gb[7] =
                    new CustomVertex.TransformedColoredTextured(originX + closeWidth - 0.5f, originY + closeheight - 0.5f, 0.0f, 1.0f,
                                                                color, 1, 1);
            }

            Gx.Device.DynamicSmall.Unlock();

            EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderSprite);

            // The button texture is bound first for vertices 0 to 3, and the check texture is
            // bound afterwards only when painted.
            Texture oldTexture = Gx.Device.SetTexture(0, GraphicsSceneContext.editGeometryButtonTexture);

            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColoredTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

            if (painted)
            {
                Gx.Device.SetTexture(0, GraphicsSceneContext.check24x11ImageTexture);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 4, 4);
            }
            Gx.Device.EndProgram();

            Gx.Device.SetTexture(0, oldTexture);
            Gx.Device.SetProgram(oldProgram);
            Gx.Device.SetDepthState(oldDepthStateId);
        }

        /// <summary>
        /// Works like the other hit tests, but the rectangle is offset from the scene's right edge.
        /// The result is stored into the field DrawEditGeometryButton reads to choose tint and
        /// icon.
        /// </summary>
        public bool HitTestEditGeometryButton(System.Drawing.Point pt, out EditGeometryButtonDialogHitTest hitTest)
        {
            // Init the hit test to "nothing"
            hitTest = this.editGeometryButtonDialogHitTest = EditGeometryButtonDialogHitTest.Inside;

            //Hit testing done in client coordinates (Y increases down)
            int width = GraphicsSceneContext.EditGeometryButtonImage.Width;
            int height = GraphicsSceneContext.EditGeometryButtonImage.Height;

            // This must match the draw origin. For example, with a scene width of 800 and a button
            // width of 120, both start at x = 680.
            float originX = Width - width;
            var originY = 0f;

            if (pt.X < originX || pt.X > originX + width || pt.Y < originY || pt.Y > originY + height)
            {
                return false;
            }

            hitTest = this.editGeometryButtonDialogHitTest = EditGeometryButtonDialogHitTest.Border;

            var closeWidth = GraphicsSceneContext.Check24x11ImageSource.Width / 2;
            var closeheight = GraphicsSceneContext.Check24x11ImageSource.Height;

            originX = originX + width - closeWidth - 3;
            // manual change y direction down
            originY = (height - closeheight) / 2;

            if (pt.X >= originX && pt.X < originX + closeWidth && pt.Y >= originY && pt.Y < originY + closeheight)
            {
                hitTest = this.editGeometryButtonDialogHitTest = EditGeometryButtonDialogHitTest.Close;
                return true;
            }

            return true;
        }
        #endregion

        #region Design Environment

        /// <summary>
        /// Draws the environment cube map on a sphere seen from a fixed camera, and then restores
        /// the scene camera and matrices. The fields it changes are shared with the rest of the
        /// class, so any field that is set here but left out of the restore would leak into later
        /// drawing.
        /// </summary>
        private void DrawDesignEnvironment()
        {
            // Save old rendering parameters
            Point3D oldCameraPosition = this.cameraPosition;
            Point3D oldCameraTarget = this.cameraTarget;
            Direction oldCameraDirection = this.cameraDirection;
            float oldNearPlane = this.nearPlane;
            float oldFarPlane = this.farPlane;
            Transform4 oldWorld = this.transWorld;
            Transform4 oldWorldInv = this.transWorldInv;
            Matrix oldProjection = this.projection;
            Matrix oldWorldProjection = this.worldProjection;
            Transform4 oldCam = this.transCam;
            Transform4 oldView = this.transView;
            Transform4 oldProj = this.transProj;
            Transform4 oldViewProj = this.transViewProj;
            Transform4 oldViewProjInv = this.transViewProjInv;
            Transform4 oldViewProjScreen = this.transViewProjScreen;
            // pixelSize, zoom and worldScale are saved as well, so any change the helper calls
            // below make to them is undone.
            var oldPixelSize = this.pixelSize;
            var oldZoom = this.zoom;
            var oldWorldScale = this.worldScale;

            // Reset rendering matrices
            this.worldProjection = this.projection = this.projection.RotationElement;
            this.cameraPosition = new Point3D(0, 0, 1);
            this.cameraTarget = Point3D.Origin;
            this.cameraDirection = new Direction(this.cameraPosition, this.cameraTarget);
            this.nearPlane = 1.0f;
            this.farPlane = 1000.0f;
            this.transWorld = Transform4.Identity;
            this.transWorldInv = Transform4.Identity;
            // worldProjection now holds only the rotation element of the scene's projection. As a
            // result, the sphere turns with the scene view while the camera stays at unit distance
            // on +Z looking at the origin.
            var environmentWorldTransform = new Transform4(this.worldProjection);
            this.transCam = Transform4.LookAtRH(this.cameraPosition, Point3D.Origin, this.cameraUp);
            this.transView = environmentWorldTransform * this.transCam;
            double orthoWidth;
            double orthoHeight;
            // The longer normalized side becomes 1 and the shorter side becomes its ratio. For
            // example, a width of 1.6 and a height of 1 give an orthoWidth of 1 and an orthoHeight
            // of 0.625.
            if (normalizedWidth >= normalizedHeight)
            {
                orthoWidth = 1;
                orthoHeight = normalizedHeight / normalizedWidth;
            }
            else
            {
                orthoHeight = 1;
                orthoWidth = normalizedWidth / normalizedHeight;
            }
            // Continuing the example, PerspectiveRH receives a width of 2.2 and a height of 1.375,
            // with near and far at 1 and 1000.
            this.transProj = Transform4.PerspectiveRH(orthoWidth * 2.2, orthoHeight * 2.2, this.nearPlane, this.farPlane);
            // This goes through the TransformViewProj property, while the restore below assigns
            // the transViewProj field directly.
            TransformViewProj = this.transView * this.transProj;
            this.pixelSize = GetPixelSizeAtOrigin();
            // Pushes the temporary matrices before the sphere is drawn, so the environment shader
            // sees the fixed camera.
            SetupRenderMatrices();

            int oldDepthStateId = Gx.Device.SetDepthState(Device.DepthState0);

            var oldProgram = Gx.Device.SetProgram(Device.ShaderEnvironment);
            // The previous cube texture in slot 0 is kept and put back after drawing.
            var oldTexture = Gx.Device.SetCubeTexture(0, this.environment);

            Gx.Device.BeginProgram();
            // The shared EnvironmentSphere mesh is drawn with the environment shader and this
            // scene's cube map.
            Gx.Device.DrawFacets(GraphicsSceneContext.EnvironmentSphere);
            Gx.Device.EndProgram();

            Gx.Device.SetCubeTexture(0, oldTexture);
            Gx.Device.SetProgram(oldProgram);
            Gx.Device.SetDepthState(oldDepthStateId);

            // Restore rendering parameters
            this.cameraPosition = oldCameraPosition;
            // Every field saved above is written back, including zoom and worldScale, which this
            // method never assigns directly.
            this.cameraTarget = oldCameraTarget;
            this.cameraDirection = oldCameraDirection;
            this.nearPlane = oldNearPlane;
            this.farPlane = oldFarPlane;
            this.projection = oldProjection;
            this.transWorld = oldWorld;
            this.transWorldInv = oldWorldInv;
            this.worldProjection = oldWorldProjection;
            this.transCam = oldCam;
            this.transView = oldView;
            this.transProj = oldProj;
            this.transViewProj = oldViewProj;
            this.transViewProjScreen = oldViewProjScreen;
            this.transViewProjInv = oldViewProjInv;
            this.pixelSize = oldPixelSize;
            this.zoom = oldZoom;
            this.worldScale = oldWorldScale;
            // Calling it again pushes the restored scene matrices to rendering, so anything drawn
            // after the environment uses the normal camera.
            SetupRenderMatrices();
        }
        #endregion
    }
}
