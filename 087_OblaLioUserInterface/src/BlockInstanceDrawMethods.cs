/*
 * Draws block instances: their notes, the referenced block's sketch geometry and block notes, any
 * leaders, and a gray frame with handles when the instance is highlighted or primary. Draw builds
 * a line-style key from the accumulated nesting transform, finds the scene's sketch item for the
 * block occurrence, pushes the instance's transform from master and hands off to
 * DrawBlockInstance. That method then pushes the master's own Transform around the sketch and
 * block notes only. Every push is paired with a pop in a finally block, keeping the scene's
 * transform stack balanced when drawing throws. Colors follow one rule: an explicit override wins,
 * otherwise the instance color replaces each item's own color unless UseOriginalColor is set.
 */
#region Using directives

using System;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Annotations;
using System.Diagnostics;

#endregion

namespace OblaLio.UserInterface
{
    [Extension(typeof(IBlockInstance))]
    public class BlockInstanceDrawMethods : IDrawMethods
    {
        #region IDrawMethods members

        public void Draw(DrawMethodsParams data)
        {
            // The occurrence, when present, is this particular nested use of the block; otherwise
            // the master itself is drawn.
            IBlockInstance occurrence = (IBlockInstance)(data.Occurrence ?? data.Master);

            // When nesting blocks, we need to push the accumulated transform
            Matrix accumulatedTransform = data.Transform ?? Matrix.Identity;
            // Multiplying in this occurrence's transform from master gives the total transform at
            // this nesting level; its Scale goes into the line-style key. For uniform scales, a
            // parent scale of 2 and an occurrence scale of 0.5 give 1.
            ITransformOcc transformOcc = data.Occurrence as ITransformOcc;
            if (transformOcc != null)
                accumulatedTransform *= transformOcc.TransformFromMaster;
            LineStyleRenderingKey lineStyleRenderingKey = new LineStyleRenderingKey(accumulatedTransform.Scale, occurrence.Parent, data.Scene.HostWindow.Object, data.Scene.VisualOverrides, occurrence.Transform.Scale);

            IBlockInstance blockInstance = (IBlockInstance)data.Master;
            // This transform is only pushed when it is not the identity, which avoids a needless
            // push and pop.
            Matrix aboutNscTransform = TransformOcc.GetTransformFromMaster(blockInstance);

            GraphicsScene scene = data.Scene;
			// get the sketch item
            RenderSketchItem sketchItem;
            // Returning here is fine because no transform has been pushed yet, so nothing needs
            // popping.
            if (!scene.TryGetSketchItem(((IBlockInstance)(data.Occurrence ?? data.Master)).BlockOccurrence, out sketchItem))
				return;

            bool pushed = !aboutNscTransform.IsIdentity;
            if (pushed)
            {
                scene.PushTransform();
                scene.AddTransform(aboutNscTransform);
            }

            try
            {
                DrawBlockInstance(blockInstance, sketchItem, data.Scene, lineStyleRenderingKey, data.IsDimmed, data.SelectionStyle, null);
            }
            finally
            {
                if (pushed)
                    scene.PopTransform();
            }
        }

        /// <summary>
        /// Outlines the instance's PlaneBox on the plane of its frame as a closed five-point
        /// polyline. The path runs (0,0), (0,1), (1,1), (1,0) and back to (0,0), so the edges form
        /// a rectangle rather than crossing diagonally. A null scene or instance, a deleted
        /// instance, an empty box or a missing frame draws nothing.
        /// </summary>
        public static void DrawFrame(IGraphics scene, IBlockInstance blockInstance, Color color)
        {
            if (scene == null)
                return;
            if (blockInstance == null)
                return;
            if (blockInstance.IsDeleted)
                return;

            BoxUV planeBox = blockInstance.PlaneBox;
            if (planeBox.IsEmpty)
            {
                return;
            }
            IFrame frame = blockInstance.Frame;
            if (frame == null)
            {
                return;
            }
            Plane plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
            Point3D corner00 = plane.Evaluate(planeBox[0.0, 0.0]).Point;
            Point3D corner01 = plane.Evaluate(planeBox[0.0, 1.0]).Point;
            Point3D corner10 = plane.Evaluate(planeBox[1.0, 0.0]).Point;
            Point3D corner11 = plane.Evaluate(planeBox[1.0, 1.0]).Point;
            scene.DrawPolyline(new Point3D[5] { corner00, corner01, corner11, corner10, corner00 }, false, color, 1f);
        }

        /// <summary>
        /// Draws the gray frame, then a gray line between the start and end handles, then every
        /// handle child. The line is drawn only when both handles exist and both report a location
        /// at the scene's current pixel size.
        /// </summary>
        public static void DrawFrameAndHandles(GraphicsScene scene, IBlockInstance blockInstance, bool isTopLevel, bool isDimmed)
        {
            if (scene == null)
                return;
            if (blockInstance == null)
                return;
            if (blockInstance.IsDeleted)
                return;

            DrawFrame(scene, blockInstance, Color.Gray);

            IBlockInstanceHandle startHandle = blockInstance.GetHandle(false, 0, 1);
            IBlockInstanceHandle endHandle = blockInstance.GetHandle(true, 0, 1);
            Point3D location;
            Point3D location2;
            Point3D unusedLocation;
            // The checks short-circuit, so a missing handle is never asked for its location.
            if (startHandle != null && endHandle != null &&
                startHandle.TryGetLocation(scene.PixelSize, out location, out unusedLocation) &&
                endHandle.TryGetLocation(scene.PixelSize, out location2, out unusedLocation))
            {
                scene.DrawLine(new Point3D[2] { location, location2 }, -1f, Color.Gray, false);
            }

			// Handles
			foreach (var child in blockInstance.GetChildren<IBlockInstanceHandle>())
			{
				// Handles are drawn with SelectionStyle.None, so DrawBlockInstanceHandle skips its
				// highlight branch and never calls back into this method.
				BlockInstanceHandleDrawMethods.DrawBlockInstanceHandle(child, scene, isDimmed, SelectionStyle.None, isTopLevel);
			}
        }

        /// <summary>
        /// Draws with a computed color, or with overrideColor when one is given. Dimming is applied
        /// only to the computed color, never to an override.
        /// </summary>
        public static void DrawBlockInstance(IBlockInstance blockInstance, RenderSketchItem sketchItem, GraphicsScene scene, LineStyleRenderingKey lineStyleRenderingKey, bool isDimmed, SelectionStyle selectionStyle, ColorHls? overrideColor)
        {
            //This bit mangles the colors for display
            Color color;
            if (!overrideColor.HasValue)
            {
                color = AppearanceHelper.GetColor(blockInstance, scene.VisualOverrides);
                if (isDimmed)
                    color = LineStyle.TryAdjustColor(color);
            }
            else
            {
                color = (Color)overrideColor.Value;
            }

            // Notes and the transform come from the master instance, while UseOriginalColor and
            // leaders are read from the instance passed in.
            IBlockInstance master = Occurrence.GetMaster<IBlockInstance>(blockInstance);

            //Draw notes
            foreach (var noteChild in master.GetChildren<IBlockInstanceNote>())
            {
                // Notes whose original is missing or deleted are skipped.
                if (noteChild == null || noteChild.OriginalNote == null || noteChild.OriginalNote.IsDeleted)
                    continue;

                Color noteColor = AppearanceHelper.GetColor(noteChild.OriginalNote, scene.VisualOverrides);
                if (!overrideColor.HasValue)
                {
                    if (!blockInstance.UseOriginalColor)
                        noteColor = color;
                }
                else
                {
                    noteColor = (Color)overrideColor.Value;
                }
                
                scene.DrawNote(noteChild, selectionStyle, noteColor);
            }

            //Outline and handles should appear outside block transform
            if (selectionStyle.IsHighlight || selectionStyle.IsPrimary)
                DrawFrameAndHandles(scene, blockInstance, true, isDimmed);

            Matrix transform = master.Transform;
            bool pushed = !transform.IsIdentity;
            if (pushed)
            {
                scene.PushTransform();
                scene.AddTransform(transform);
            }
            try
            {
                // This stays Color.Empty when the instance keeps original colors and no override
                // is given.
                Color overrideColor2 = Color.Empty;
                if (!overrideColor.HasValue)
                {
                    if (!blockInstance.UseOriginalColor)
                        overrideColor2 = color;
                }
                else
                {
                    overrideColor2 = (Color)overrideColor.Value;
                }

                sketchItem.DrawInBlockInstance(scene, overrideColor2, selectionStyle);

                //Now draw any notes of the block that were not
                //transformed onto block instances
                using (scene.GraphicsTextSetup)
                {
                    IBlock block = Occurrence.GetMaster<IBlock>((IBlock)blockInstance.BlockOccurrence);
                    foreach (var note in block.GetChildren<INote>())
                    {
                        if (!block.VariableNoteOriginals.Contains(note))
                        {
                            Color noteColor = AppearanceHelper.GetColor(note, scene.VisualOverrides);
                            if (!overrideColor.HasValue)
                            {
                                if (!blockInstance.UseOriginalColor)
                                    noteColor = color;
                            }
                            else
                            {
                                noteColor = (Color)overrideColor.Value;
                            }
                            // Only flag notes take the key's view scale; all other notes draw at
                            // 1.0.
                            double viewScale = 1.0;
                            if (note.FlagnoteType != FlagnoteType.None)
                                viewScale = lineStyleRenderingKey.ViewScale;

                            scene.DrawNote(note, selectionStyle, noteColor, viewScale);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in the transformed section is traced and swallowed. The finally
                // block still pops the transform, and the leaders below are still drawn.
                Trace.WriteLine(Debug.FormatExceptionDebugOutput(ex, "Exception rendering sketches: "));
            }
            finally
            {
                if (pushed)
                    scene.PopTransform();
            }

            //Annotation child elements are not controlled by block transforms
            //We draw child leaders outside of the block transform
            foreach (var leader in blockInstance.GetChildren<ILeader>())
            {
                // Leaders use their own appearance color; neither the instance color, the override
                // nor dimming applies to them.
                Color leaderColor = AppearanceHelper.GetColor(leader, scene.VisualOverrides);
                AnnotationLeaderDrawMethods.DrawLeader(leader, scene, SelectionStyle.None, leaderColor);
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            // No children of block instances are selectable
            if (subject.IsDeleted)
                return null;

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
        #endregion
    }
}
