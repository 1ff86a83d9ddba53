/*
 * Draws boxes, spheres and cylinders through the device wrapper and ray-tests the same shapes.
 * Each Draw method switches in a shader program and device states, draws, and then hands the
 * values the setters returned back to those setters. The cosmetic shapes come from unit meshes
 * cached in GraphicsSceneContext under a shape key. Each one is placed by a matrix whose inverse
 * goes to SetCosmeticTransform. Each Get…Intersection method builds the same key and matrix, takes
 * the ray into mesh space and converts the hit distance back, returning false with distance −1
 * when there is no hit.
 */
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using OblaLio.Geometry;
using System;
using System.Drawing;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    using Mesh = DxWrapper.Mesh;

    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay,
                                                  ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        #region Box Rendering

        /// <summary>
        /// Draws the box in world coordinates with no transform of its own. Faces are drawn as 24
        /// flat-lit vertices when faceColor is not empty, then the 12 edges are drawn as thick
        /// lines when edgeColor is not empty. Leaving either colour as Color.Empty skips that pass.
        /// With showHiddenEdges set, the edges are drawn twice: first at one third alpha under a
        /// different depth state, then at full colour.
        /// </summary>
        public void DrawBox(Box box,
                            Color faceColor,
                            Color edgeColor,
                            float edgeWidth,
                            bool showHiddenEdges)
        {
            // The blend state covers both passes; the value returned here is restored as the very
            // last step, after the edges.
            int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                
            //Draw Faces
            if ( !faceColor.IsEmpty )
            {
                //Calculate face normals
                Point3D pf1 = new Point3D(box.Max.X, box.Min.Y, box.Max.Z);
                // Each face gets its own four corners, so every vertex carries that face's normal
                // and shared corners are repeated. The groups lie on y = Min.Y, x = Min.X, y =
                // Max.Y, x = Max.X, z = Max.Z and z = Min.Z in that order. The indices in
                // BoxIndices address vertices in this order.
                Point3D pf2 = new Point3D(box.Min.X, box.Min.Y, box.Max.Z);
                Point3D pf3 = new Point3D(box.Min.X, box.Min.Y, box.Min.Z);
                Point3D pf4 = new Point3D(box.Max.X, box.Min.Y, box.Min.Z);

                Point3D pfb1 = new Point3D(box.Min.X, box.Min.Y, box.Max.Z);
                Point3D pfb2 = new Point3D(box.Min.X, box.Max.Y, box.Max.Z);
                Point3D pfb3 = new Point3D(box.Min.X, box.Max.Y, box.Min.Z);
                Point3D pfb4 = new Point3D(box.Min.X, box.Min.Y, box.Min.Z);

                Point3D pr1 = new Point3D(box.Min.X, box.Max.Y, box.Max.Z);
                Point3D pr2 = new Point3D(box.Max.X, box.Max.Y, box.Max.Z);
                Point3D pr3 = new Point3D(box.Max.X, box.Max.Y, box.Min.Z);
                Point3D pr4 = new Point3D(box.Min.X, box.Max.Y, box.Min.Z);

                Point3D pbo1 = new Point3D(box.Max.X, box.Max.Y, box.Max.Z);
                Point3D pbo2 = new Point3D(box.Max.X, box.Min.Y, box.Max.Z);
                Point3D pbo3 = new Point3D(box.Max.X, box.Min.Y, box.Min.Z);
                Point3D pbo4 = new Point3D(box.Max.X, box.Max.Y, box.Min.Z);

                Point3D pt1 = new Point3D(box.Min.X, box.Min.Y, box.Max.Z);
                Point3D pt2 = new Point3D(box.Max.X, box.Min.Y, box.Max.Z);
                Point3D pt3 = new Point3D(box.Max.X, box.Max.Y, box.Max.Z); 
                Point3D pt4 = new Point3D(box.Min.X, box.Max.Y, box.Max.Z);

                Point3D ple1 = new Point3D(box.Max.X, box.Max.Y, box.Min.Z);
                Point3D ple2 = new Point3D(box.Max.X, box.Min.Y, box.Min.Z);
                Point3D ple3 = new Point3D(box.Min.X, box.Min.Y, box.Min.Z);
                Point3D ple4 = new Point3D(box.Min.X, box.Max.Y, box.Min.Z);

                // Each normal is the cross product of the edge from corner 1 to corner 4 with the
                // edge from corner 1 to corner 2, so swapping corners 2 and 4 of a group flips
                // that face's normal.
                Direction df = Vector.Cross(pf4 - pf1, pf2 - pf1).Direction;
                Direction dfb = Vector.Cross(pfb4 - pfb1, pfb2 - pfb1).Direction;
                Direction dr = Vector.Cross(pr4 - pr1, pr2 - pr1).Direction;
                Direction dbo = Vector.Cross(pbo4 - pbo1, pbo2 - pbo1).Direction;
                Direction dt = Vector.Cross(pt4 - pt1, pt2 - pt1).Direction;
                Direction dle = Vector.Cross(ple4 - ple1, ple2 - ple1).Direction;

                // The vertex view is taken before the lock and filled between Lock and Unlock; all
                // 24 slots are written, four per face.
                GraphicsBufferPositionNormal points = Gx.Device.DynamicPositionNormal;

                Gx.Device.DynamicSmall.Lock(24, points);

                int count = 0;

                points[count++] = new CustomVertex.PositionNormal(pf1, df);
                points[count++] = new CustomVertex.PositionNormal(pf2, df);
                points[count++] = new CustomVertex.PositionNormal(pf3, df);
                points[count++] = new CustomVertex.PositionNormal(pf4, df);

                points[count++] = new CustomVertex.PositionNormal(pfb1, dfb);
                points[count++] = new CustomVertex.PositionNormal(pfb2, dfb);
                points[count++] = new CustomVertex.PositionNormal(pfb3, dfb);
                points[count++] = new CustomVertex.PositionNormal(pfb4, dfb);

                points[count++] = new CustomVertex.PositionNormal(pr1, dr);
                points[count++] = new CustomVertex.PositionNormal(pr2, dr);
                points[count++] = new CustomVertex.PositionNormal(pr3, dr);
                points[count++] = new CustomVertex.PositionNormal(pr4, dr);

                points[count++] = new CustomVertex.PositionNormal(pbo1, dbo);
                points[count++] = new CustomVertex.PositionNormal(pbo2, dbo);
                points[count++] = new CustomVertex.PositionNormal(pbo3, dbo);
                points[count++] = new CustomVertex.PositionNormal(pbo4, dbo);

                points[count++] = new CustomVertex.PositionNormal(pt1, dt);
                points[count++] = new CustomVertex.PositionNormal(pt2, dt);
                points[count++] = new CustomVertex.PositionNormal(pt3, dt);
                points[count++] = new CustomVertex.PositionNormal(pt4, dt);

                points[count++] = new CustomVertex.PositionNormal(ple1, dle);
                points[count++] = new CustomVertex.PositionNormal(ple2, dle);
                points[count++] = new CustomVertex.PositionNormal(ple3, dle);
                points[count++] = new CustomVertex.PositionNormal(ple4, dle);

                // The buffer is unlocked before it is bound to stream 0 and drawn.
                Gx.Device.DynamicSmall.Unlock();

                // Depth and raster states change only inside the face pass and are restored right
                // after it, so the edge pass starts from the caller's raster state.
                int oldDepthState = Gx.Device.SetDepthState(Device.DepthState2);
                int oldRasterState = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);

                //Draw faces
                Material material = Gx.Device.Material;
                // The same colour feeds diffuse and ambient, so the lit face keeps faceColor's
                // hue; only these two members are set before the material goes back through
                // SetMaterial.
                ColorValue ambientColor = ColorValue.FromColor(faceColor);
                material.Diffuse = ambientColor;
                material.Ambient = ambientColor;
                // The handle returned here is handed back to SetProgram after the draw to put the
                // earlier program back.
                EffectHandle program = Gx.Device.SetProgram(Device.ShaderBodyPhong);

                Gx.Device.SetMaterial(material);
                // Stream 0 reads the dynamic buffer from offset 0 with the position-normal stride,
                // matching the vertices written above.
                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionNormal.StrideSize);
                Gx.Device.SetIndexBuffer(GraphicsSceneContext.BoxIndices);
                Gx.Device.BeginProgram();
                // Draws 24 vertices and 12 triangles, two per face, taken from the shared
                // BoxIndices buffer.
                Gx.Device.DrawIndexedTriangleList(24, 0, 12);
                Gx.Device.EndProgram();

                //Reset Device State
                Gx.Device.SetProgram(program);
                Gx.Device.SetRenderState(oldRasterState);
                Gx.Device.SetDepthState(oldDepthState);
            }
            //Draw edges
            if (!edgeColor.IsEmpty)
            {
                //Set vertex locations
                Point3D[] edgePoints = new Point3D[24];

                // Consecutive pairs are the two ends of one edge. Entries 0–7 walk the rectangle
                // at z = Min.Z, entries 8–15 the rectangle at z = Max.Z, and entries 16–23 are the
                // four edges along z joining them. Both draw loops step by two and rely on this
                // pairing.
                edgePoints[0] = new Point3D(box.Min.X, box.Min.Y, box.Min.Z);
                edgePoints[1] = new Point3D(box.Max.X, box.Min.Y, box.Min.Z);

                edgePoints[2] = new Point3D(box.Max.X, box.Min.Y, box.Min.Z);
                edgePoints[3] = new Point3D(box.Max.X, box.Max.Y, box.Min.Z);

                edgePoints[4] = new Point3D(box.Max.X, box.Max.Y, box.Min.Z);
                edgePoints[5] = new Point3D(box.Min.X, box.Max.Y, box.Min.Z);

                edgePoints[6] = new Point3D(box.Min.X, box.Max.Y, box.Min.Z);
                edgePoints[7] = new Point3D(box.Min.X, box.Min.Y, box.Min.Z);

                edgePoints[8] = new Point3D(box.Min.X, box.Min.Y, box.Max.Z);
                edgePoints[9] = new Point3D(box.Max.X, box.Min.Y, box.Max.Z);

                edgePoints[10] = new Point3D(box.Max.X, box.Min.Y, box.Max.Z);
                edgePoints[11] = new Point3D(box.Max.X, box.Max.Y, box.Max.Z);

                edgePoints[12] = new Point3D(box.Max.X, box.Max.Y, box.Max.Z);
                edgePoints[13] = new Point3D(box.Min.X, box.Max.Y, box.Max.Z);

                edgePoints[14] = new Point3D(box.Min.X, box.Max.Y, box.Max.Z);
                edgePoints[15] = new Point3D(box.Min.X, box.Min.Y, box.Max.Z);

                edgePoints[16] = new Point3D(box.Min.X, box.Min.Y, box.Min.Z);
                edgePoints[17] = new Point3D(box.Min.X, box.Min.Y, box.Max.Z);

                edgePoints[18] = new Point3D(box.Max.X, box.Min.Y, box.Max.Z);
                edgePoints[19] = new Point3D(box.Max.X, box.Min.Y, box.Min.Z);

                edgePoints[20] = new Point3D(box.Max.X, box.Max.Y, box.Min.Z);
                edgePoints[21] = new Point3D(box.Max.X, box.Max.Y, box.Max.Z);

                edgePoints[22] = new Point3D(box.Min.X, box.Max.Y, box.Max.Z);
                edgePoints[23] = new Point3D(box.Min.X, box.Max.Y, box.Min.Z);

                // The depth state is read rather than taken from a setter's return value because
                // it is set twice below; this value is restored after EndThickLine.
                int oldDepthState = Gx.Device.DepthState;

                Gx.Device.BeginThickLine(false, false, false);

                // For example, an edge alpha of 255 gives hidden edges an alpha of 85 by integer
                // division; any alpha below 3 gives 0.
                int alpha = edgeColor.A;
                if (showHiddenEdges)
                {
                    // Hidden lines are drawn under DepthState15 and flushed before the depth state
                    // changes, so they are drawn with this state and not with the one set next.
                    Gx.Device.SetDepthState(Device.DepthState15);
                    Color color = Color.FromArgb(alpha / 3, edgeColor);

                    for (int i = 0; i < 24; i += 2)
                    {
                        Gx.Device.DrawThickLine(edgePoints[i], edgePoints[i + 1], edgeWidth, color);
                    }

                    Gx.Device.FlushThickLine();
                }

                // The full-colour pass runs whether or not hidden edges were drawn; EndThickLine
                // closes the batch opened by BeginThickLine for both passes.
                Gx.Device.SetDepthState(Device.DepthState2);

                for (int i = 0; i < 24; i += 2)
                {
                    Gx.Device.DrawThickLine(edgePoints[i], edgePoints[i + 1], edgeWidth, edgeColor);
                }

                Gx.Device.EndThickLine();
                Gx.Device.SetDepthState(oldDepthState);
            }
            Gx.Device.SetBlendState(oldBlendState);
        }

        #endregion

        #region Cosmetic Box Rendering

        /// <summary>
        /// Draws a box of the given width, height and depth, centred at center and placed by
        /// transorm, using a cached mesh of the same proportions and the cosmetic Phong program.
        /// Faces take faceColor, and edges are drawn over them with the edge program only when
        /// edgeColor is not empty. CosmeticDeviceSetup applies the depth buffer choice, depth test
        /// and write, and alpha blending, and its Reset undoes them at the end.
        /// </summary>
        public void DrawBox(Matrix transorm,
                            Point3D center,
                            double width,
                            double height,
                            double depth,
                            Color faceColor,
                            Color edgeColor,
                            DepthBuffer useDepthBuffer,
                            bool enableZBuffer,
                            bool enableZBufferWrite,
                            bool enableAlpha)

        {
            // A dimension below the length accuracy makes the call draw nothing, and it returns
            // before any program or state is changed. This also keeps the divisor of the ratios
            // below from reaching zero.
            if (width < Accuracy.LengthAccuracy || height < Accuracy.LengthAccuracy || depth < Accuracy.LengthAccuracy)
            {
                return;
            }

            EffectHandle cosmeticPhongProgram = Gx.Device.SetProgram(Device.ShaderCosmeticPhong);
            CosmeticDeviceSetup setup = new CosmeticDeviceSetup();
            setup.Set(this, faceColor, enableAlpha, useDepthBuffer, enableZBuffer, enableZBufferWrite);

            //Make sure scale is correct for matrix transform
            double scale;
            float w, h, d;
            // The largest dimension becomes the uniform scale and the other two become ratios to
            // it, so the largest ratio is exactly 1. For example width 4, height 2, depth 1 gives
            // scale 4 and ratios 1, 0.5 and 0.25. Width wins any tie it is part of, and height
            // wins a tie with depth; either choice gives the same ratios. GetBoxIntersection
            // repeats this choice, so both methods build the same key.
            if (width >= height)
            {
                if (width >= depth)
                {
                    scale = width;
                    w = 1;
                    h = (float)(height / width);
                    d = (float)(depth / width);
                }
                else
                {
                    scale = depth;
                    w = (float)(width / depth);
                    h = (float)(height / depth);
                    d = 1;
                }
            }
            else
            {
                if (height >= depth)
                {
                    scale = height;
                    w = (float)(width / height);
                    h = 1;
                    d = (float)(depth / height);
                }
                else
                {
                    scale = depth;
                    w = (float)(width / depth);
                    h = (float)(height / depth);
                    d = 1;
                }
            }

            // The matrix is transorm times the translation to center times the uniform scale, in
            // that order; the ratio-sized mesh gets its real size from scale.
            Matrix mat = transorm * Matrix.CreateTranslation(center - Point3D.Origin);
            mat *= Matrix.CreateScale(scale);
            Transform4 xForm = new Transform4(mat);

            //Find inverse of transform for picking intersection
            Transform4 xFormInv = xForm;
            xFormInv.Invert();

            Mesh mesh;
            // The key holds only the ratios, so boxes of the same proportions at any size share
            // one mesh: 4×2×1 and 8×4×2 both map to (1, 0.5, 0.25).
            BoxKey key = new BoxKey(w, h, d);
            // Meshes are created on first use, or again when a cached mesh has been disposed. A
            // key is reused when the float ratios match within the geometry tolerance.
            if (!GraphicsSceneContext.Boxes.TryGetValue(key, out mesh) || mesh.IsDisposed)
            {
                mesh = Gx.Device.CreateBox(w, h, d);
                GraphicsSceneContext.Boxes[key] = mesh;
            }

            SetCosmeticTransform(mat, xFormInv);

            //Draw
            Gx.Device.BeginProgram();

            //Draw faces
            if (edgeColor.IsEmpty)
            {
                // Without edges, the facets are drawn under the caller's raster state, and the
                // shared EndProgram further down closes this pass.
                Gx.Device.DrawFacets(mesh);
            }
            else
            {
                // With edges, the faces are drawn under the biased raster state and their pass is
                // ended here. The raster state is restored before the edge program begins its own
                // pass over the same mesh.
                int oldRasterState = Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullcw);
                Gx.Device.DrawFacets(mesh);
                Gx.Device.EndProgram();

                Gx.Device.SetRenderState(oldRasterState);
                Gx.Device.SetProgram(Device.ShaderEdge);
                Gx.Device.SetLineColor(ColorValue.FromColor(edgeColor));

                //Draw edges
                Gx.Device.BeginProgram();
                Gx.Device.DrawEdges(mesh);
            }

            // Closes whichever pass is open: the facet pass when edgeColor is empty, otherwise the
            // edge pass.
            Gx.Device.EndProgram();

            // Puts back the handle returned by the first SetProgram call, then setup.Reset
            // reverses what setup.Set applied.
            Gx.Device.SetProgram(cosmeticPhongProgram);

            setup.Reset(this);
        }

        /// <summary>
        /// Ray-tests a box with the proportions DrawBox would use, centred at center with no extra
        /// transform. Returns true with the hit distance scaled back by the largest dimension.
        /// Returns false with distance −1 when the device is shut or the mesh reports no face
        /// (FaceIndex below 0). It shares the mesh cache with DrawBox, so a test may create and
        /// cache a mesh.
        /// </summary>
        public bool GetBoxIntersection(
            Point3D center,
            double width,
            double height,
            double depth,
           ILine ray,
            out double distance)
        {
            // Nothing is tested once the device is shut; control falls through to the −1 result.
            if (!graphicsDevice.IsShut)
            {
                double scale;
                float w, h, d;

                if (width >= height)
                {
                    if (width >= depth)
                    {
                        scale = width;
                        w = 1;
                        h = (float)(height / width);
                        d = (float)(depth / width);
                    }
                    else
                    {
                        scale = depth;
                        w = (float)(width / depth);
                        h = (float)(height / depth);
                        d = 1;
                    }
                }
                else
                {
                    if (height >= depth)
                    {
                        scale = height;
                        w = (float)(width / height);
                        h = 1;
                        d = (float)(depth / height);
                    }
                    else
                    {
                        scale = depth;
                        w = (float)(width / depth);
                        h = (float)(height / depth);
                        d = 1;
                    }
                }
                // Only center and scale are used here; no caller transform takes part, unlike the
                // drawing overload.
                Matrix mat = Matrix.CreateTranslation(center - Point3D.Origin) * Matrix.CreateScale(scale);
                
                Mesh mesh;
                BoxKey key = new BoxKey(w, h, d);
                if (!GraphicsSceneContext.Boxes.TryGetValue(key, out mesh) || mesh.IsDisposed)
                {
                    mesh = Gx.Device.CreateBox(w, h, d);
                    GraphicsSceneContext.Boxes[key] = mesh;
                }

                // The ray origin is taken into mesh space through the inverse matrix; the
                // direction is passed on as given.
                Point3D rayCenter = mat.Inverse * ray.Origin;
                Vector3 center3 = new Vector3(rayCenter.X, rayCenter.Y, rayCenter.Z);
                Vector3 dir3 = new Vector3(ray.Direction.X, ray.Direction.Y, ray.Direction.Z);

                IntersectInformation ii = mesh.GetClosestIntersection(center3, dir3);
                if (ii.FaceIndex >= 0)
                {
                    // The mesh-space distance times scale gives the result in the caller's units;
                    // for a largest side of 4, a mesh distance of 0.5 becomes 2.
                    distance = scale * ii.Distance;
                    return true;
                }
            }
            distance = -1;
            return false;
        }

        #endregion

        #region Cosmetic sphere rendering

        /// <summary>
        /// A sphere in the main depth buffer.
        /// </summary>
        public void DrawSphere(Point3D center, double radius, Color color)
        {
            DrawSphere(center, radius, color, DepthBuffer.Main);
        }

        /// <summary>
        /// A solid sphere: depth tested and written, blended when the colour is translucent.
        /// </summary>
        public void DrawSphere(Point3D center, double radius, Color color, DepthBuffer useDepthBuffer)
        {
            DrawSphere(center, radius, color, useDepthBuffer, true, true, color.A < 255);
        }

        /// <summary>
        /// Depth test and write as given, blended when the colour is translucent.
        /// </summary>
        public void DrawSphere(Point3D center, double radius, Color color, DepthBuffer useDepthBuffer, bool enableZBuffer, bool enableZBufferWrite)
        {
            DrawSphere(center, radius, color, useDepthBuffer, enableZBuffer, enableZBufferWrite, color.A < 255);
        }

        /// <summary>
        /// Draws a sphere of the given radius at center from a cached radius-1 mesh, choosing the
        /// tessellation from the sphere's size in pixels. A radius of zero or less draws nothing
        /// and changes no state.
        /// </summary>
        public void DrawSphere(
            Point3D center,
            double radius,
            Color color,
            DepthBuffer useDepthBuffer,
            bool enableZBuffer,
            bool enableZBufferWrite,
            bool enableAlpha)
        {
            if (radius <= 0.0)
                return;

            EffectHandle cosmeticPhongProgram = Gx.Device.SetProgram(Device.ShaderCosmeticPhong);
            CosmeticDeviceSetup setup = new CosmeticDeviceSetup();
            setup.Set(this, color, enableAlpha, useDepthBuffer, enableZBuffer, enableZBufferWrite);

            //Set up transform
            Transform4 xForm = Transform4.Translation(center, 1.0 / radius);
            // The inverse of the transform just built goes with it to SetCosmeticTransform.
            Transform4 xFormInv = xForm;
            xFormInv.Invert();

            //Calculate LOD            
            double pixelSize = radius / PixelSize;
            // pixelSize is radius divided by PixelSize. Below 32 the level is fixed at 16. From 32
            // upward it is 7 × floor(log2 pixelSize), capped at 99. For example, pixelSize 100
            // gives floor(6.64) = 6 and level 42, and pixelSize 32 gives 35. The cap applies from
            // pixelSize 32768, where 7 × 15 = 105.
            double LOD;
            if (pixelSize < 32)
            {
                LOD = 16;
            }
            else
            {
                LOD = 7 * Math.Floor(Math.Log(pixelSize, 2.0));
                if (LOD > 99) LOD = 99;
            }
            //Even because of window projections
            int lod = ((int)(LOD / 2.0)) * 2;

            // The level is rounded down to an even number and serves as both cache key and segment
            // count: 35 becomes 34, 99 becomes 98, and 16 and 42 stay. Every radius that gives the
            // same level shares one mesh.
            Mesh mesh;
            if (!GraphicsSceneContext.Spheres.TryGetValue(lod, out mesh) || mesh.IsDisposed)
            {
                // The mesh has radius 1; its size comes entirely from the transform.
                mesh = Gx.Device.CreateSphere(1, lod);
                GraphicsSceneContext.Spheres[lod] = mesh;
            }

            SetCosmeticTransform(xForm, xFormInv);
            
            //Draw
            Gx.Device.BeginProgram();
            Gx.Device.DrawFacets(mesh);
            Gx.Device.EndProgram();
            // Restores the handle returned at the start, before setup.Reset undoes the cosmetic
            // state.
            Gx.Device.SetProgram(cosmeticPhongProgram);

            setup.Reset(this);
        }

        /// <summary>
        /// Ray-tests a sphere using the same level and key as DrawSphere, so drawing and picking
        /// share one cached mesh. Returns false with −1 when the device is shut or nothing is hit.
        /// </summary>
        public bool GetSphereIntersection(Point3D center,
                                                double radius,
                                                ILine ray,
                                                out double distance)
        {
            if (!graphicsDevice.IsShut)
            {
                // The unit mesh is placed by translation to center and a uniform scale by radius;
                // only the ray origin goes through the inverse.
                Matrix mat = Matrix.CreateTranslation(center - Point3D.Origin) * Matrix.CreateScale(radius);

                double pixelSize = radius / PixelSize;
                double LOD;
                if (pixelSize < 32)
                {
                    LOD = 16;
                }
                else
                {
                    LOD = 7 * Math.Floor(Math.Log(pixelSize, 2.0));
                    if (LOD > 99) LOD = 99;
                }

                //Even because of window projections
                int lod = ((int)(LOD / 2.0)) * 2;

                Mesh mesh;
                if (!GraphicsSceneContext.Spheres.TryGetValue(lod, out mesh) || mesh.IsDisposed)
                {
                    mesh = Gx.Device.CreateSphere(1, lod);
                    GraphicsSceneContext.Spheres[lod] = mesh;
                }
                Point3D rayCenter = mat.Inverse * ray.Origin;
                Vector3 center3 = new Vector3(rayCenter.X, rayCenter.Y, rayCenter.Z);
                Vector3 dir3 = new Vector3(ray.Direction.X, ray.Direction.Y, ray.Direction.Z);

                IntersectInformation ii = mesh.GetClosestIntersection(center3, dir3);
                if (ii.FaceIndex >= 0)
                {
                    // The unit-mesh distance times radius converts the result back; radius 3 with
                    // a mesh distance of 0.8 gives 2.4.
                    distance = radius * ii.Distance;
                    return true;
                }
            }
            distance = -1;
            return false;
        }

        #endregion

        #region Cosmetic cylinder rendering

        /// <summary>
        /// Draws a cylinder from start to end with the given radius. A cached unit cylinder mesh is
        /// rotated onto the line, scaled by radius and stretched along its axis to the line's
        /// length.
        /// </summary>
        public void DrawCylinder(Point3D start,
                                    Point3D end,
                                    double radius,
                                    Color color,
                                    DepthBuffer useDepthBuffer,
                                    bool enableZBuffer,
                                    bool enableZBufferWrite,
                                    bool enableAlpha)
        {
            // A radius of zero or less returns before any state is touched, which also guards the
            // length / radius division below.
            if (radius <= 0.0)
                return;

            //Set up maths
            Vector line = end - start;
            double length = line.Magnitude;

            EffectHandle cosmeticPhongProgram = Gx.Device.SetProgram(Device.ShaderCosmeticPhong);
            CosmeticDeviceSetup setup = new CosmeticDeviceSetup();
            setup.Set(this, color, enableAlpha, useDepthBuffer, enableZBuffer, enableZBufferWrite);

            Direction dir = line.Direction;
            Point3D mid = Point3D.GetMidPoint(start, end);
            Matrix rotation;

            Matrix translation = Matrix.CreateTranslation(mid - Point3D.Origin);

            //Set Axis for rotation
            //If this evaluates true then
            //the line is parallel to the height axis
            //And no rotation is needed
            Direction rotAxis = Direction.Cross(dir, Direction.DirZ);

            // The cross product is zero only when the line runs along +Z or −Z. Along −Z a half
            // turn about Y through mid is used; along +Z no rotation is needed.
            if (rotAxis.IsZero)
            {
                if (Vector.Dot(dir, Direction.DirZ) < 0.0)
                {
                    rotation = Matrix.CreateRotationAboutPoint(mid, Direction.DirY, Math.PI);
                }
                else
                {
                    rotation = Matrix.Identity;
                }
            }
            else
            {
                // Otherwise the angle is 2π minus the angle between the line and +Z, taken about
                // the cross-product axis; a line along X gives dot 0, Acos π/2, and so an angle of
                // 3π/2.
                double theta = Vector.Dot(dir, Direction.DirZ);
                double angle = 2 * Math.PI - AngleHelper.Acos(theta);
                rotation = Matrix.CreateRotationAboutPoint(mid, rotAxis, angle);
            }
            
            // The product is rotation, translation to mid and uniform radius scale. The extra z
            // factor length / radius then makes the total scale along the mesh axis equal to
            // length; for example, radius 2 and length 10 give a z factor of 5.
            Matrix mat = rotation * translation;
            mat *= Matrix.CreateScale(radius);
            Transform4 xForm = new Transform4(mat);
            ////Maintain form, stretch height to fit
            xForm = Transform4.Scale(1.0, 1.0, length / radius) * xForm;

            Transform4 xFormInv = xForm;
            xFormInv.Invert();

            //Calculate LOD
            double pixelSize = radius / PixelSize;
            double LOD;
            // Same level rule as the spheres, but the level is not rounded to an even number here,
            // so 35 stays 35.
            if (pixelSize < 32.0)
            {
                LOD = 16.0;
            }
            else
            {
                LOD = 7.0 * Math.Floor(Math.Log(pixelSize, 2.0));
                if (LOD > 99) LOD = 99;
            }

            //Size of segment for height
            int height = 3;
                
            // Packs level and height segments into one key: level 42 with 3 segments gives 4203.
            // The hit test computes it the same way, so both methods share meshes.
            double key = 100 * LOD + height;
            Mesh mesh;
            if (!GraphicsSceneContext.Cylinders.TryGetValue(key, out mesh) || mesh.IsDisposed)
            {
                // The mesh is built from unit values; the transform supplies the real radius and
                // length.
                mesh = Gx.Device.CreateCylinder(1, 1, 1, (int)LOD, height);
                GraphicsSceneContext.Cylinders[key] = mesh;
            }

            SetCosmeticTransform(xForm, xFormInv);

            //Draw
            Gx.Device.BeginProgram();
            Gx.Device.DrawFacets(mesh);
            Gx.Device.EndProgram();
            // The program is restored before setup.Reset reverses the cosmetic setup, the same
            // order the other shapes use.
            Gx.Device.SetProgram(cosmeticPhongProgram);

            setup.Reset(this);
        }
        
        /// <summary>
        /// Ray-tests the cylinder that DrawCylinder draws for the same start, end and radius, by
        /// building the same transform and mesh key. Unlike the box and sphere tests, both the ray
        /// origin and the ray direction go through the inverse transform, since the stretch along
        /// the axis makes the scale non-uniform.
        /// </summary>
        public bool GetCylinderIntersection(
            Point3D start,
            Point3D end,
            double radius,
            ILine ray,
            out double distance)
        {
            if (!graphicsDevice.IsShut)
            {
                Vector line = end - start;
                double magnitude = line.Magnitude;
                Direction dir = line.Direction;
                Point3D mid = Point3D.GetMidPoint(start, end);
                Matrix rotation;

                Matrix translation = Matrix.CreateTranslation(mid - Point3D.Origin);

                //Set Axis for rotation
                //If this evaluates true then
                //the line is parallel to the height axis
                //And no rotation is needed
                Direction rotAxis = Direction.Cross(dir, Direction.DirZ);

                if (rotAxis.IsZero)
                {
                    if (Vector.Dot(dir, Direction.DirZ) < 0.0)
                    {
                        rotation = Matrix.CreateRotationAboutPoint(mid, Direction.DirY, Math.PI);
                    }
                    else
                    {
                        rotation = Matrix.Identity;
                    }
                }
                else
                {
                    double theta = Vector.Dot(dir, Direction.DirZ);
                    double angle = 2 * Math.PI - AngleHelper.Acos(theta);
                    rotation = Matrix.CreateRotationAboutPoint(mid, rotAxis, angle);
                }

                Matrix mat = rotation * translation;
                mat *= Matrix.CreateScale(radius);
                Transform4 xForm = new Transform4(mat);
                ////Maintain form, stretch height to fit
                double h = magnitude / radius;
                xForm = Transform4.Scale(1.0, 1.0, h) * xForm;

                double pixelSize = radius / PixelSize;
                double LOD;
                if (pixelSize < 32)
                {
                    LOD = 16;
                }
                else
                {
                    LOD = 7 * Math.Floor(Math.Log(pixelSize, 2.0));
                    if (LOD > 99) LOD = 99;
                }
                                
                //Size of segment for height
                int height = 3;
                                
                //Combined key for LOD and irregular height segmentation
                double key = 100 * LOD + height;
                Mesh mesh;
                if (!GraphicsSceneContext.Cylinders.TryGetValue(key, out mesh) || mesh.IsDisposed)
                {
                    mesh = Gx.Device.CreateCylinder(1, 1, 1, (int)LOD, height);
                    GraphicsSceneContext.Cylinders[key] = mesh;
                }
                
                // xFormFwd is kept as the forward transform for mapping the hit back, because
                // xForm itself is inverted on the next line.
                Transform4 xFormFwd = xForm;

                xForm.Invert();

                // Origin and direction are both mapped into the space of the unit cylinder mesh
                // before the intersection test.
                Point3D rayCenter = xForm * ray.Origin;
                Direction transRayDir = xForm * ray.Direction;
                
                Vector3 center3 = new Vector3(rayCenter.X, rayCenter.Y, rayCenter.Z);
                Vector3 dir3 = new Vector3(transRayDir.X, transRayDir.Y, transRayDir.Z);

                IntersectInformation ii = mesh.GetClosestIntersection(center3, dir3);
                if (ii.FaceIndex >= 0)
                {
                    // The mesh-space hit point is mapped back through the forward transform, and
                    // the world distance is measured from the ray origin.
                    Point3D meshHit = new Point3D(rayCenter.X + ii.Distance * transRayDir.X,
                                                  rayCenter.Y + ii.Distance * transRayDir.Y,
                                                  rayCenter.Z + ii.Distance * transRayDir.Z);
                    Point3D worldHit = xFormFwd * meshHit;
                    distance = (worldHit - ray.Origin).Magnitude;
                    return true;
                }
            }
            distance = -1;
            return false;
        }
        #endregion
    }
}
