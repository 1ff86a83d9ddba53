/*
 * Supplies the drawing and picking code for several kinds of scene objects, plus a preview store
 * for bodies being imported. ParallelImportGraphicsData builds a preview display for each solid.
 * AddPartItem then wraps those displays in render items for a part placed by a transform, grows a
 * shared bounding box, rebuilds the flat visible-item array and invalidates each scene of its
 * window. ConvertBodyDisplayToIncomplete later hands a display over to the shared
 * incomplete-display table. The custom and extension object draw methods render a scene graph
 * under an occurrence transform; the block face and block volume draw methods push facet triangles
 * through the device's dynamic vertex buffer in fixed-size batches and restore the device states
 * they changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Display;
using OblaLio.Sketch;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;
using DevComponents.DotNetBar.Controls;


namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds the graphics for an import preview: body displays keyed by solid, and a render list.
    /// AddBody must run before AddPartItem for a solid, since a part item only finds displays
    /// already added.
    /// </summary>
    public class ParallelImportGraphicsData
    {
        /// <summary>
        /// Union of the transformed display boxes of every body passed to AddPartItem that had a
        /// preview display; starts empty.
        /// </summary>
        public Box BoundingBox;
        public IHostWindow Window;
        /// <summary>
        /// Preview displays created by AddBody; an entry is removed when
        /// ConvertBodyDisplayToIncomplete hands it over.
        /// </summary>
        internal Dictionary<ISolidBody, BodyDisplay> SolidToDislay;
        internal RenderList RenderList;

        internal ParallelImportGraphicsData(IHostWindow window)
        {
            this.Window = window;
            this.SolidToDislay = new Dictionary<ISolidBody, BodyDisplay>();
            // The null argument is cast to pick the RenderList constructor overload; the parts
            // list is created here because AddPartItem appends to it.
            this.RenderList = new RenderList((RenderList)null);
            this.RenderList.parts = new List<RenderPartItem>();
            this.BoundingBox = Box.Empty;
        }

        public void AddBody(ISolidBody body)
        {
            // A body already present keeps its first display; repeated calls create nothing.
            if (!this.SolidToDislay.ContainsKey(body))
            {
                var bodyDisplay = BodyDisplay.CreateImportPreviewBodyDisplay(body);
                this.SolidToDislay.Add(body, bodyDisplay);
            }
        }

        /// <summary>
        /// Adds one part placed by transform, with one render item per body, then rebuilds
        /// visibleBodyItems from all parts so far. Example: after a part with 2 bodies and then one
        /// with 3, lwBodyCount is 5 and the array holds the first part's two items followed by the
        /// second part's three.
        /// </summary>
        public void AddPartItem(Matrix transform, IList<ISolidBody> bodies)
        {
            RenderPartItem item = new RenderPartItem(null,null,null,null,null);
            item.transform = transform;
            RenderBodyItem[] bodyItems = new RenderBodyItem[bodies.Count];
            BodyDisplay bodyDisplay;
            // Read once, so every body of the part uses the same colour scheme setting.
            bool oblaLioColorScheme = UserSettings.Default.OblaLioColorScheme;

            for (int i = 0; i < bodyItems.Length; i++)
            {
                var body = bodies[i];
                RenderBodyItem renderBodyItem = new RenderBodyItem(item);
                // Closed bodies are drawn as solids, open ones as surfaces.
                if (((IBodyWithFacesInternal)body).IsClosedBody)
                {
                    renderBodyItem.bodyType = DesignBodyType.Solid;
                }
                else
                {
                    renderBodyItem.bodyType = DesignBodyType.Surface;
                }
                // Gray is used when no body colour can be obtained.
                Color color = Color.Gray;
                if (GraphicsHelper.ObtainBodyColor(body, oblaLioColorScheme, Color.Empty, out int colorId, out int bodyColor))
                {
                    // OR with -16777216 (0xFF000000) sets the alpha byte to 255, so the colour is
                    // fully opaque whatever the upper byte of bodyColor held.
                    color = Color.FromArgb(bodyColor | -16777216);
                }
                ColorValue colorValue = ColorValue.FromColor(color);
                renderBodyItem.SetColors(color, colorValue);
                // On a miss TryGetValue leaves bodyDisplay null, so the item has no display and
                // the bounding box below is not grown for that body.
                if (this.SolidToDislay.TryGetValue(body, out bodyDisplay))
                {
                    renderBodyItem.bodyDisplay = (renderBodyItem.actualBodyDisplay = bodyDisplay);
                }
                bodyItems[i] = renderBodyItem;
                if (bodyDisplay != null)
                {
                    // The display box is in body space; multiplying by the part transform places
                    // it in preview space before it is merged.
                    Box box = transform * bodyDisplay.BoundingBox;
                    BoundingBox += box;
                }
                // lwBodyCount sizes visibleBodyItems below, so it must stay equal to the total
                // number of body items over all parts.
                RenderList.lwBodyCount++;
                RenderList.plasticL.Count++;
            }
            item.bodies = bodyItems;
            RenderList.parts.Add(item);
            // The array is rebuilt in full on each call rather than appended to, so the cost grows
            // with the number of bodies already added.
            RenderList.visibleBodyItems = new RenderBodyItem[this.RenderList.lwBodyCount];
            int index = 0;
            foreach (RenderPartItem partItem in RenderList.parts)
            {
                foreach (RenderBodyItem bodyItem in partItem.bodies)
                {
                    this.RenderList.visibleBodyItems[index++] = bodyItem;
                }
            }
            // The sorted array is the same instance as the unsorted one; no ordering is applied
            // here.
            RenderList.visibleBodyItemsSorted = RenderList.visibleBodyItems;
            // Each scene of the window is told its box is stale, since BoundingBox may have grown.
            foreach (GraphicsScene scene in Window.Scenes)
            {
                scene.InvalidateSceneBox();
            }
        }

        /// <summary>
        /// Points the preview display of the nominal body's underlying solid at the nominal body,
        /// converts it, and moves it into GraphicsSceneContext.IncompleteBodyDisplays, keyed by the
        /// body's document and id. The indexer replaces any display already stored under that key.
        /// Nothing happens if the solid has no preview display.
        /// </summary>
        public void ConvertBodyDisplayToIncomplete(INominalBody nomBody)
        {
            var body = ((IBodyForm)nomBody.Form).Body;
            BodyDisplay bodyDisplay;
            if (SolidToDislay.TryGetValue(body, out bodyDisplay))
            {
                bodyDisplay.body = nomBody;
                bodyDisplay.ConvertToIncomplete();
                TargetId<OblaLio.ObjectId> targetId = new TargetId<OblaLio.ObjectId>(((IDefinition)nomBody.Definition).Document, ((IEvaluation)nomBody).Id);
                GraphicsSceneContext.IncompleteBodyDisplays[targetId]=bodyDisplay;
                // After this removal, later AddPartItem calls for this solid get no display.
                SolidToDislay.Remove(body);
            }
        }
    }

    public class RenderCustomObjectItem
    {
        public ICustomObject CustomObject { get; set; }
        public bool IsVisible { get; set; }
    }

    [Extension(typeof(ICustomObject))]
    internal class CustomObjectDrawMethods : IDrawMethods
    {
        /// <summary>
        /// Draws pass 0; DrawInternal takes the pass as a parameter so other callers can render a
        /// different pass.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            DrawInternal(data, 0);
        }

        /// <summary>
        /// Renders the object's scene graph. For an occurrence (customObject non-null), the graph
        /// comes from its master and the occurrence's TransformFromMaster replaces data.Transform.
        /// Otherwise the object's own graph and data.Transform are used.
        /// </summary>
        internal static void DrawInternal(DrawMethodsParams data, int pass)
        {
            ICustomObject customObjectOcc = data.Master as ICustomObject;
            if (customObjectOcc == null)
            {
                return;
            }

            ICustomObjectOcc customObject = customObjectOcc as ICustomObjectOcc;
            // Nothing is drawn when there is no scene graph.
            SceneGraph rendering = (customObject != null ? customObject.Master : customObjectOcc).Rendering;
            if (rendering == null)
            {
                return;
            }
            IGraphics scene = data.Scene;
            double pixelSize = scene.PixelSize;
            Matrix occurrenceTransform = data.Transform;
            if (customObject != null)
            {
                occurrenceTransform = ((ITransformOcc)customObject).TransformFromMaster;
            }
            if (occurrenceTransform != null)
            {
                scene.PushTransform();
                scene.AddTransform(occurrenceTransform);
                // The pixel size is mapped through the inverse transform, so the graph receives it
                // measured in its own coordinates.
                pixelSize = occurrenceTransform.Inverse * pixelSize;
            }

            rendering.Render(scene, pixelSize, data.SelectionStyle.Type, false, pass);

            // Popped only when pushed, keeping the transform stack balanced.
            if (occurrenceTransform != null)
            {
                scene.PopTransform();
            }
        }

        /// <summary>
        /// Picks against the subject's own scene graph with no occurrence transform applied.
        /// Returns null when the subject isn't a custom object, has no graph, or the ray misses.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            ICustomObject customObject = subject as ICustomObject;
            if (customObject == null)
            {
                return null;
            }
            SceneGraph rendering = customObject.Rendering;
            if (rendering == null)
            {
                return null;
            }
            Point3D point;
            if (!rendering.TrySelect(cursorRay, out point))
            {
                return null;
            }
            return new SelectionHit(customObject, point, cursorRay.Ray);
        }

        /// <summary>
        /// Returns false, so children are never skipped by an early ray test.
        /// </summary>
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get
            {
                return false;
            }
        }
    }

    public class RenderExtensionObjectItem
    {
        public IExtensionObject ExtensionObject { get; set; }
        public bool IsVisible { get; set; }
    }

    [Extension(typeof(IExtensionObject))]
    internal class ExtensionObjectDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            DrawInternal(data, 0);
        }

        /// <summary>
        /// Same steps as CustomObjectDrawMethods.DrawInternal, for extension objects: an occurrence
        /// renders its master's graph under TransformFromMaster, with the pixel size mapped by the
        /// inverse transform.
        /// </summary>
        internal static void DrawInternal(DrawMethodsParams data, int pass)
        {
            IExtensionObject extensionObjectOcc = data.Master as IExtensionObject;
            if (extensionObjectOcc == null)
            {
                return;
            }

            IExtensionObjectOcc extensionObject = extensionObjectOcc as IExtensionObjectOcc;
            SceneGraph rendering = (extensionObject != null ? extensionObject.Master : extensionObjectOcc).Rendering;
            if (rendering == null)
            {
                return;
            }
            IGraphics scene = data.Scene;
            double pixelSize = scene.PixelSize;
            Matrix occurrenceTransform = data.Transform;
            if (extensionObject != null)
            {
                occurrenceTransform = ((ITransformOcc)extensionObject).TransformFromMaster;
            }
            if (occurrenceTransform != null)
            {
                scene.PushTransform();
                scene.AddTransform(occurrenceTransform);
                pixelSize = occurrenceTransform.Inverse * pixelSize;
            }

            rendering.Render(scene, pixelSize, data.SelectionStyle.Type, false, pass);

            if (occurrenceTransform != null)
            {
                scene.PopTransform();
            }
        }

        /// <summary>
        /// Returns null for a non-extension subject, a missing graph or a miss; otherwise returns a
        /// hit carrying the picked point and the ray.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            IExtensionObject extensionObject = subject as IExtensionObject;
            if (extensionObject == null)
            {
                return null;
            }
            SceneGraph rendering = extensionObject.Rendering;
            if (rendering == null)
            {
                return null;
            }
            Point3D point;
            if (!rendering.TrySelect(cursorRay, out point))
            {
                return null;
            }
            return new SelectionHit(extensionObject, point, cursorRay.Ray);
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get
            {
                return false;
            }
        }
    }

    public class BlockVolumeRenderItem
    {
        public IBlockVolume Volume;
        public Box BoundingBox;
    }    

    /// <summary>
    /// Extension methods for geometry draw methods
    /// </summary>
    [Extension(typeof(IBlockFace))]
    public class BlockFaceDrawMethods : IDrawMethods
    {
        /// <summary>
        /// Shared instance; the draw methods keep no per-call state in fields.
        /// </summary>
        public static BlockFaceDrawMethods Instance = new BlockFaceDrawMethods();

        /// <summary>
        /// Skips faces that are not alive or whose parent is not alive.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            IBlockFace blockFace = data.Master as IBlockFace;
            if (!NominalHelper.IsAlive(blockFace))
            {
                return;
            }
            if (!NominalHelper.IsAlive(blockFace.Parent))
            {
                return;
            }
            DrawFace(blockFace, data.Scene, data.SelectionStyle.Type);
        }

        /// <summary>
        /// Draws the face's facet triangles translucently. Alpha comes from the selection flags,
        /// tested in order: View and Selected together give 150, Selected 120, View 80, Near 80,
        /// QuickView 120, and none of these 20. Cyan is used at 20, blue when alpha is 80 and Near
        /// is set, and orange otherwise. For example, View with Near gives 80 through the View test
        /// and then blue, while Selected with Near gives 120 and orange.
        /// </summary>
        internal static void DrawFace(IBlockFace blockFace, GraphicsScene scene, SelectionType selectionType)
        {
            int alpha = 20;
            if ((selectionType & (SelectionType.View | SelectionType.Selected)) == (SelectionType.View | SelectionType.Selected))
            {
                alpha = 150;
            }
            else if ((selectionType & SelectionType.Selected) == SelectionType.Selected)
            {
                alpha = 120;
            }
            else if ((selectionType & SelectionType.View) == SelectionType.View)
            {
                alpha = 80;
            }
            else if ((selectionType & SelectionType.Near) == SelectionType.Near)
            {
                alpha = 80;
            }
            else if ((selectionType & SelectionType.QuickView) == SelectionType.QuickView)
            {
                alpha = 120;
            }
            ColorValue colorValue;
            ColorValue colorValue2;
            if (alpha == 20)
            {
                colorValue = ColorValue.FromColor(alpha, Color.Cyan);
                colorValue2 = ColorValue.FromColor(alpha, Color.DarkCyan);
            }
            else if (alpha == 80 && (selectionType & SelectionType.Near) == SelectionType.Near)
            {
                colorValue = ColorValue.FromColor(alpha, Color.Blue);
                colorValue2 = ColorValue.FromColor(alpha, Color.MediumBlue);
            }
            else
            {
                colorValue = ColorValue.FromColor(alpha, Color.Orange);
                colorValue2 = new ColorValue(alpha, 174, 71, 8);
            }
            // The material is applied only to unstructured faces; structured faces get their
            // colours through SetHighlightParams.
            Material material = new Material { Diffuse = colorValue, 
            Ambient = colorValue, Specular = colorValue };

            // Shared faces switch to the user's shared-face colour at alpha 90. Because colorValue
            // itself is replaced, structured faces also take it as the first highlight colour,
            // while colorValue2 is kept.
            if (GraphicsSceneContext.AmiShowConnectivityFaces && blockFace.IsShared)
            {
                colorValue = ColorValue.FromColor(90, UserSettings.Default.SharedFaceColor);
                material.Diffuse = colorValue;
                material.Ambient = colorValue;
                material.Specular = new ColorValue(15, 51, 51, 51);
            }

            int renderState = 0;
            FillMode fillMode = FillMode.Solid;
            // In wireframe debug mode the previous fill mode and render state are kept and put
            // back at the end.
            if (Options.Default.DebugShowFacetsWireframe)
            {
                fillMode = Gx.Device.SetFillMode(FillMode.Wireframe);
                renderState = Gx.Device.SetRenderState(Device.RenderStateDefault);
            }

            // The returned values are passed back after drawing, so callers keep the blend and
            // depth states they had.
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);

            double[] array;
            // Facets come as a flat array of triangle corners, three per triangle; the out array
            // is not used in drawing.
            Point3D[] facets = blockFace.GetFacets(out array);

            GraphicsBufferPosition dynamicPosition = Gx.Device.DynamicPosition;
            // 600 is a multiple of three, so each flushed batch holds whole triangles (200 per
            // batch). Example: 1500 facet points are drawn as batches of 600, 600 and 300.
            int batchSize = 600;
            Gx.Device.Dynamic.Lock(batchSize, dynamicPosition);
            int stride;
            EffectHandle effectHandle;
            // The SetProgram return value is kept so the previous program can be restored.
            if (blockFace.Structured)
            {
                effectHandle = Gx.Device.SetProgram(Device.ShaderBlockFace);
                Vector4 colorV = Vector4.FromColor(colorValue);
                Vector4 colorV2 = Vector4.FromColor(colorValue2);
                Gx.Device.SetHighlightParams(colorV, colorV2);
                stride = CustomVertex.PositionOnly.StrideSize;
            }
            else
            {
                effectHandle = Gx.Device.SetProgram(Device.ShaderBodyFlat);
                Gx.Device.SetMaterial(material);
                stride = CustomVertex.PositionOnly.StrideSize;
            }
            Gx.Device.BeginProgram();
            int vertexCount = 0;
            for (int i = 0; i < facets.Length; i++)
            {
                dynamicPosition[vertexCount] = new CustomVertex.PositionOnly(facets[i]);
                vertexCount++;
                // When the locked region is full, it is unlocked, drawn and relocked, so the next
                // vertex starts again at index 0.
                if (vertexCount >= batchSize)
                {
                    Gx.Device.Dynamic.Unlock();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, stride);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, vertexCount);
                    Gx.Device.Dynamic.Lock(batchSize, dynamicPosition);
                    vertexCount = 0;
                }
            }
            // The buffer is unlocked even when nothing remains, balancing the last Lock; only a
            // non-empty remainder is drawn.
            Gx.Device.Dynamic.Unlock();
            if (vertexCount > 0)
            {
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, stride);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, vertexCount);
            }
            Gx.Device.EndProgram();
            // Restores the program, blend and depth states and, in wireframe mode, the fill mode
            // and render state saved during setup.
            Gx.Device.SetProgram(effectHandle);
            Gx.Device.SetBlendState(blendState);
            Gx.Device.SetDepthState(depthState);
            if (Options.Default.DebugShowFacetsWireframe)
            {
                Gx.Device.SetFillMode(fillMode);
                Gx.Device.SetRenderState(renderState);
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return GetSelectionHit(subject, cursorRay, null);
        }

        /// <summary>
        /// The face's bounding box, taken with the identity matrix, is tested first, so faces the
        /// ray can't reach skip the triangle test. A miss returns SelectionHit.Empty, not null.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay, IPlane masterSpacePlane)
        {
            IBlockFace blockFace = (IBlockFace)subject;
            Point3D item;
            double item2;
            if (!cursorRay.QuickReject(blockFace.GetBoundingBox(Matrix.Identity)) && CheckSelectionHit(blockFace, cursorRay, masterSpacePlane, out item, out item2))
            {
                return new SelectionHit(blockFace, item, item2);
            }
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Tests each complete triangle in facet order and returns on the first one the ray hits,
        /// so the reported point and distance belong to that triangle. Integer division ignores a
        /// trailing one or two points. The cast throws if the ray is not a CursorRay. Distance is
        /// the parameter of the hit point projected onto the ray; on a miss it stays
        /// double.MaxValue.
        /// </summary>
        public static bool CheckSelectionHit(IBlockFace blkFace, ICursorRay cursorRay, IPlane masterSpacePlane, out Point3D hitPoint, out double distance)
        {
            CursorRay cursorRay2 = (CursorRay)cursorRay;
            hitPoint = default(Point3D);
            distance = double.MaxValue;

            double[] array;
            Point3D[] facets = blkFace.GetFacets(out array);
            for (int i = 0; i < facets.Length / 3; i++)
            {
                if (CurveHelper.SelectTriangleInclusive(new Point3D[]
                {
                    facets[i * 3],
                    facets[i * 3 + 1],
                    facets[i * 3 + 2]
                }, cursorRay.Ray, 0, out hitPoint))
                {
                    distance = cursorRay2.Ray.ProjectPoint(hitPoint).Param;
                    return true;
                }
            }
            return false;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Extension methods for geometry draw methods
    /// </summary>
    [Extension(typeof(IBlockVolume))]
    public class BlockVolumeDrawMethods : IDrawMethods
    {
        public static BlockVolumeDrawMethods Instance = new BlockVolumeDrawMethods();

        public void Draw(DrawMethodsParams data)
        {
            IBlockVolume blockVolume = data.Master as IBlockVolume;
            if (!NominalHelper.IsAlive(blockVolume))
            {
                return;
            }
            if (!NominalHelper.IsAlive(blockVolume.Parent))
            {
                return;
            }
            DrawVolume(blockVolume, data.Scene, data.SelectionStyle.Type);
        }

        /// <summary>
        /// Draws every block face of the volume in one pass with shared material and highlight
        /// colours. Alpha defaults to 40 and follows the same selection tests as DrawFace, except
        /// that Near has no effect. Colour depends on block type: Hexa is blue, Mixed without sheet
        /// structure is orange-red, and all others are green.
        /// </summary>
        internal static void DrawVolume(IBlockVolume blockVolume, GraphicsScene scene, SelectionType selectionType)
        {
            int alpha = 40;
            if ((selectionType & (SelectionType.View | SelectionType.Selected)) == (SelectionType.View | SelectionType.Selected))
            {
                alpha = 150;
            }
            else if ((selectionType & SelectionType.Selected) == SelectionType.Selected)
            {
                alpha = 120;
            }
            else if ((selectionType & SelectionType.View) == SelectionType.View)
            {
                alpha = 80;
            }
            else if ((selectionType & SelectionType.QuickView) == SelectionType.QuickView)
            {
                alpha = 120;
            }
            ColorValue colorValue;
            ColorValue colorValue2;
            if (blockVolume.HexaBlockType == BlockModeler.HexaBlockType.Hexa)
            {
                colorValue = (ColorValue)(Color.FromArgb(alpha, Color.DodgerBlue));
                colorValue2 = (ColorValue)(Color.FromArgb(alpha, 80, 36, 27));
            }
            else if (blockVolume.HexaBlockType == BlockModeler.HexaBlockType.Mixed &&
                !blockVolume.SheetStructured)
            {
                colorValue = (ColorValue)(Color.FromArgb(alpha, Color.OrangeRed));
                colorValue2 = (ColorValue)(Color.FromArgb(alpha, 91, 33, 50));
            }
            else
            {
                colorValue = (ColorValue)(Color.FromArgb(alpha, Color.MediumSeaGreen));
                colorValue2 = (ColorValue)(Color.FromArgb(alpha, 0, 110, 75));
            }

            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);

            int batchSize = 600;
            GraphicsBufferPosition dynamicPosition = Gx.Device.DynamicPosition;
            Gx.Device.Dynamic.Lock(batchSize, dynamicPosition);
            int stride = CustomVertex.PositionOnly.StrideSize;
            // The program starts as the block-face shader; the previous program returned by
            // SetProgram is kept in shaderHandle2 for the restore at the end.
            EffectHandle shaderHandle = Device.ShaderBlockFace;
            EffectHandle shaderHandle2 = Gx.Device.SetProgram(shaderHandle);

            // Material and highlight parameters are set once and serve both shaders used in the
            // loop.
            Material material = new Material { Diffuse = colorValue,
            Ambient = colorValue, Specular = colorValue };
            Gx.Device.SetMaterial(material);
            Vector4 colorV = Vector4.FromColor(colorValue);
            Vector4 colorV2 = Vector4.FromColor(colorValue2);
            Gx.Device.SetHighlightParams(colorV, colorV2);
            Gx.Device.BeginProgram();
            int vertexCount = 0;

            double[] array;
            foreach (IBlockFace blockFace in blockVolume.BlockFaces)
            {
                // Structured faces use the block-face shader and others the flat body shader;
                // handles are compared by reference.
                EffectHandle effectHandle = blockFace.Structured ? Device.ShaderBlockFace : Device.ShaderBodyFlat;
                if ((object)shaderHandle != (object)effectHandle)
                {
                    // Vertices already queued belong to the current shader, so they are drawn
                    // before the switch.
                    if (vertexCount > 0)
                    {
                        Gx.Device.Dynamic.Unlock();
                        Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, stride);
                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, vertexCount);
                        Gx.Device.Dynamic.Lock(batchSize, dynamicPosition);
                        vertexCount = 0;
                    }
                    Gx.Device.EndProgram();
                    shaderHandle = effectHandle;
                    // This SetProgram return value is not kept, so the restore at the end still
                    // uses the program that was active before the volume was drawn.
                    Gx.Device.SetProgram(shaderHandle);
                    Gx.Device.BeginProgram();
                }
                Point3D[] facets = blockFace.GetFacets(out array);
                for (int i = 0; i < facets.Length; i++)
                {
                    dynamicPosition[vertexCount] = new CustomVertex.PositionOnly(facets[i]);
                    vertexCount++;
                    // Flushes at 600 points, as in DrawFace; one batch can hold triangles from
                    // several faces that share a shader.
                    if (vertexCount >= batchSize)
                    {
                        Gx.Device.Dynamic.Unlock();
                        Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, stride);
                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, vertexCount);
                        Gx.Device.Dynamic.Lock(batchSize, dynamicPosition);
                        vertexCount = 0;
                    }
                }
            }
            Gx.Device.Dynamic.Unlock();
            if (vertexCount > 0)
            {
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, stride);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, vertexCount);
            }
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(shaderHandle2);
            Gx.Device.SetBlendState(blendState);
            Gx.Device.SetDepthState(depthState);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return GetSelectionHit(subject, cursorRay, null);
        }

        /// <summary>
        /// After the box test, faces are tried in order and the first face hit gives the result,
        /// reported with the volume as subject.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay, IPlane masterSpacePlane)
        {
            IBlockVolume blockVolume = (IBlockVolume)subject;
            // The discarded cast throws before any test if the ray is not a CursorRay.
            _ = (CursorRay)cursorRay;
            Point3D item;
            double item2;
            if (!cursorRay.QuickReject(blockVolume.GetBoundingBox(Matrix.Identity)))
            {
                foreach (var blkFace in blockVolume.BlockFaces)
                {
                    if (BlockFaceDrawMethods.CheckSelectionHit(blkFace, cursorRay, masterSpacePlane, out item, out item2))
                    {
                        return new SelectionHit(blockVolume, item, item2);
                    }
                }                
            }
            return SelectionHit.Empty;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get
            {
                return false;
            }
        }
    }

    public static class SketchRenderingHelper
    {
        /// <summary>
        /// Lazily yields two segments for each pierce point of the curve through the section plane,
        /// along the plane's X and Y directions at half the cross size. An empty section yields
        /// nothing. Because this is an iterator, info is read only when the result is enumerated.
        /// </summary>
        public static IEnumerable<Point3D[]> GetCrossHairRenderings(SectionPlaneInfo info, double crossSize, ISketchCurve curve)
        {
            if (!info.IsEmpty)
            {
                var items = info.GetPiercePointsNoUpdate(curve);
                for (int i = 0; i < items.Length; i++)
                {
                    Point3D center = items[i];
                    foreach (Point3D[] points in GetCrossHairPolyline(crossSize, center, info.MasterSpacePlane.DirX, info.MasterSpacePlane.DirY, 0.5))
                    {
                        yield return points;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a full-size cross at the origin of the segment's framed geometry. Segments
        /// without a trimmed curve or frame geometry give the shared empty list.
        /// </summary>
        public static IList<Point3D[]> GetCrossHairPolyline(ISegment curve, double crossSize)
        {
            ITrimmedCurve trimmedCurve;
            if (curve.TryGetTrimmedCurve(out trimmedCurve))
            {
                IHasFrameGeometry geometry = trimmedCurve.GetGeometry<IHasFrameGeometry>();
                if (geometry != null)
                {
                    return GetCrossHairPolyline(crossSize, geometry.Origin, geometry.DirX, geometry.DirY, 1);
                }
            }
            return OblaLio.Collections.EmptyList<Point3D[]>.Default;
        }

        /// <summary>
        /// Returns two segments through center, each reaching crossSize × scale along dirX and
        /// along dirY. Example: crossSize 2 and scale 0.5 give a half-length of 1, so each segment
        /// spans 2.
        /// </summary>
        public static IList<Point3D[]> GetCrossHairPolyline(double crossSize, Point3D center, Direction dirX, Direction dirY, double scale)
        {
            double crossLength = crossSize * scale;
            Vector vector = crossLength * dirX;
            Vector vector2 = crossLength * dirY;
            return new Point3D[][]
            {
                new Point3D[]
                {
                    center - vector,
                    center + vector
                },
                new Point3D[]
                {
                    center - vector2,
                    center + vector2
                }
            };
        }
    }
}
