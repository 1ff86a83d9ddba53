using System;
using System.Linq;
using OblaLio.Geometry;
using System.Drawing;
using OblaLio.UserInterface;
using OblaLio.Drawing;
using OblaLio;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    using Mesh = DxWrapper.Mesh;

    public partial class GraphicsScene
    {

        /// <summary>
        /// A solid cone: depth tested and written, blended when the colour is translucent (as DrawSphere).
        /// </summary>
        public void DrawCone(Point start, Point end, double startRadius, double endRadius, Color color, DepthBuffer useDepthBuffer)
        {
            DrawCone(start, end, startRadius, endRadius, color, useDepthBuffer, true, true, color.A < 255);
        }

        /// <summary>
        /// Draws a cone defined by two points along its main axis
        /// </summary>
        /// <param name="start">starting point along cone axis</param>
        /// <param name="end">ending point along cone axis</param>
        /// <param name="startRadius">radius at starting point</param>
        /// <param name="endRadius">radius at ending point</param>
        /// <param name="color">color of cone</param>
        public void DrawCone(Point start, Point end, double startRadius, double endRadius,
           Color color, DepthBuffer useDepthBuffer,
           bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha)
        {
            double size = startRadius > endRadius ? startRadius : endRadius;
            // A zero or negative larger radius would make the normalising divide below invalid, so
            // nothing is drawn. A negative end radius is also rejected.
            if (size <= 0 || endRadius < 0)
            {
                return;
            }

            Vector delta = end - start;
            double height = delta.Magnitude;
            var oldProgram = Gx.Device.SetProgram(Device.ShaderCosmeticPhong);
            var deviceSetup = new CosmeticDeviceSetup();
            deviceSetup.Set(this, color, enableAlpha, useDepthBuffer, enableZBuffer, enableZBufferWrite);
            var dir = delta.Direction;
            var center = Point.GetMidPoint(start, end);
            Matrix matrix;
            var translateMatrix = Matrix.CreateTranslation(center - Point.Origin);
            var rotationAxis = Direction.Cross(dir, Direction.DirZ);
            // A zero rotation axis means dir is parallel to +Z. A facing direction needs no
            // rotation, and an opposite one is flipped with a π turn about Y.
            if (rotationAxis.IsZero)
            {
                if (Vector.Dot(dir, Direction.DirZ) < 0)
                {
                    matrix = Matrix.CreateRotationAboutPoint(center, Direction.DirY, Math.PI);
                }
                else
                {
                    matrix = Matrix.Identity;
                }
            }
            else
            {
                double dot = Vector.Dot(dir, Direction.DirZ);
                // Rotates dir onto +Z by turning 2π minus the angle between dir and +Z about dir ×
                // Z. When dir is exactly ±Z the cross product is zero, so that case is handled
                // above with identity or a half turn.
                double angle = (2 * Math.PI) - AngleHelper.Acos(dot);
                matrix = Matrix.CreateRotationAboutPoint(center, rotationAxis, angle);
            }
            // Radii are normalised by the larger radius, so one of them is always 1. The mesh is
            // built in unit space and the real size comes back through the scale in the transform,
            // so cones of the same shape but different size share one cached mesh.
            startRadius = startRadius / size;
            endRadius = endRadius / size;

            matrix = matrix * translateMatrix;
            matrix *= Matrix.CreateScale(size);

            Transform4 xform = new Transform4(matrix);
            // The unit-height mesh is stretched along local Z to the axis length. The divide by
            // size undoes the uniform scale already applied. Example: size 2 and height 10 give a
            // Z scale of 5, and 5 × 2 = 10.
            xform = Transform4.Scale(1, 1, height / size) * xform;
            Transform4 inverseXform = xform;
            inverseXform.Invert();


            // Slice count follows the on-screen size in pixels. Below 32 pixels it stays at 16.
            // Above that it is 7·floor(log2), capped at 99. Example: 256 pixels gives 7 × 8 = 56
            // slices, and 2^15 pixels or more hits the cap.
            double scaleFactor = size / PixelSize;
            if (scaleFactor < 32)
            {
                scaleFactor = 16;
            }
            else
            {
                scaleFactor = 7 * Math.Floor(Math.Log(scaleFactor, 2));
                if (scaleFactor > 99)
                {
                    scaleFactor = 99;
                }
            }
            int stacks = 3;
            // The key uses float radii and integer slices, so callers whose values round to the
            // same key reuse one cached mesh. A cached mesh that was disposed is rebuilt on the
            // next lookup.
            ConeKey key = new ConeKey((float)startRadius, (float)endRadius, (int)scaleFactor, stacks);
            Mesh cone;
            if (!GraphicsSceneContext.Cones.TryGetValue(key, out cone) || cone.IsDisposed)
            {
                cone = Gx.Device.CreateCylinder(key.StartRadius, key.EndRadius, 1,
                        key.Slices, key.Stacks);
                GraphicsSceneContext.Cones[key] = cone;
            }

            // Both the forward and the inverse transform are handed over, so the cosmetic shader
            // gets the inverse alongside the forward transform.
            SetCosmeticTransform(xform, inverseXform);
            Gx.Device.BeginProgram();
            Gx.Device.DrawFacets(cone);
            Gx.Device.EndProgram();
            // The previous program and device state are restored, so callers can draw cosmetics in
            // between other passes without setting them up again.
            Gx.Device.SetProgram(oldProgram);
            deviceSetup.Reset(this);
        }


        /// <summary>
        /// Hit tests a cone against the given ray.
        /// </summary>
        /// <param name="start">starting point of cone</param>
        /// <param name="end">ending point of cone</param>
        /// <param name="startRadius">radius at starting point</param>
        /// <param name="endRadius">radius at ending point</param>
        /// <param name="ray">ray for hit testing</param>
        /// <param name="distance">distance to hit, -1 if no hit</param>
        /// <returns>true if cone was hit</returns>
        public bool GetConeIntersection(Point start, Point end, double startRadius, double endRadius,
           ILine ray, out double distance)
        {

            // While the device is shut no mesh can be built, so the method falls through to report
            // no hit with distance -1.
            if (!graphicsDevice.IsShut)
            {
                double size = startRadius > endRadius ? startRadius : endRadius;
                Vector delta = end - start;
                double height = delta.Magnitude;
                var dir = delta.Direction;
                var center = Point.GetMidPoint(start, end);
                Matrix matrix;
                var translateMatrix = Matrix.CreateTranslation(center - Point.Origin);
                var rotationAxis = Direction.Cross(dir, Direction.DirZ);
                if (rotationAxis.IsZero)
                {
                    if (Vector.Dot(dir, Direction.DirZ) < 0)
                    {
                        matrix = Matrix.CreateRotationAboutPoint(center, Direction.DirY, Math.PI);
                    }
                    else
                    {
                        matrix = Matrix.Identity;
                    }
                }
                else
                {
                    double dot = Vector.Dot(dir, Direction.DirZ);
                    double angle = (2 * Math.PI) - AngleHelper.Acos(dot);
                    matrix = Matrix.CreateRotationAboutPoint(center, rotationAxis, angle);
                }
                // This must stay step for step the same as DrawCone, so that hit testing uses the
                // same mesh and transform that were drawn.
                startRadius = startRadius / size;
                endRadius = endRadius / size;

                matrix = matrix * translateMatrix;
                matrix *= Matrix.CreateScale(size);

                Transform4 xform = new Transform4(matrix);
                double zScale = height / size;
                xform = Transform4.Scale(1, 1, zScale) * xform;

                double scaleFactor = size / PixelSize;
                if (scaleFactor < 32)
                {
                    scaleFactor = 16;
                }
                else
                {
                    scaleFactor = 7 * Math.Floor(Math.Log(scaleFactor, 2));
                    if (scaleFactor > 99)
                    {
                        scaleFactor = 99;
                    }
                }
                int stacks = 3;
                ConeKey key = new ConeKey((float)startRadius, (float)endRadius, (int)scaleFactor, stacks);
                Mesh cone;
                if (!GraphicsSceneContext.Cones.TryGetValue(key, out cone) || cone.IsDisposed)
                {
                    cone = Gx.Device.CreateCylinder(key.StartRadius, key.EndRadius, 1,
                            key.Slices, key.Stacks);
                    GraphicsSceneContext.Cones[key] = cone;
                }

                // The ray is moved into the mesh's unit space by the inverse transform, so the
                // mesh can be hit tested without changing its vertices.
                xform.Invert();
                Point transformedOrigin = xform * ray.Origin;
                Direction transformedDirection = xform * ray.Direction;
                var transformedPoint = new Vector3(transformedOrigin.X,
                    transformedOrigin.Y, transformedOrigin.Z);
                var transformedVector = new Vector3(transformedDirection.X,
                    transformedDirection.Y, transformedDirection.Z);
                var info = cone.GetClosestIntersection(transformedPoint, transformedVector);
                // A negative face index means the ray missed every face of the mesh.
                if (info.FaceIndex >= 0)
                {
                    // The hit point is found in unit space and mapped back by the forward
                    // transform, so the distance includes both the scale and the Z stretch.
                    xform.Invert();
                    Point hitPoint = xform * (transformedOrigin + info.Distance * transformedDirection);
                    distance = (hitPoint - ray.Origin).Magnitude;
                    return true;
                }
            }
            distance = -1;
            return false;
        }


        /// <summary>
        /// Draws a torus that lies in a plane containing dirX and dirZ
        /// </summary>
        /// <param name="center">center of torus</param>
        /// <param name="dirX">x direction of object</param>
        /// <param name="dirZ">z direction of object</param>
        /// <param name="bigRadius">big radius of torus, from center to middle of torus tube</param>
        /// <param name="smallRadius">small radius of torus, radius of the torus tube</param>
        /// <param name="startAngle">start of torus angle, in radians, of arc path</param>
        /// <param name="spanAngle">Span of torus angle, numbers &gt; 2PI (360 degrees) draw the entire torus</param>
        /// <param name="color">color of torus</param>
        public void DrawTorus(Point center, Direction dirX, Direction dirZ, double bigRadius, double smallRadius,
            double startAngle, double spanAngle, Color color, DepthBuffer useDepthBuffer, 
            bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha)
        {
            var oldProgram = Gx.Device.SetProgram(Device.ShaderCosmeticPhong);
            var deviceSetup = new CosmeticDeviceSetup();
            deviceSetup.Set(this, color, enableAlpha, useDepthBuffer, enableZBuffer, enableZBufferWrite);
            Matrix matrix;
            var translateMatrix = Matrix.CreateTranslation(center - Point.Origin);
            var rotationAxis = Direction.Cross(dirZ, Direction.DirZ);
            double angle;
            double dot = Vector.Dot(dirZ, Direction.DirZ);
            if (rotationAxis.IsZero)
            {
                if (dot < 0)
                {
                    matrix = Matrix.CreateRotationAboutPoint(center, Direction.DirX, Math.PI);
                }
                else
                {
                    matrix = Matrix.Identity;
                }
            }
            else
            {
                angle = (2 * Math.PI) - AngleHelper.Acos(dot);
                matrix = Matrix.CreateRotationAboutPoint(center, rotationAxis, angle);
            }
            // After dirZ is aligned to +Z, the leftover spin about Z is measured from where the
            // local X and Y axes ended up. The sign of dotY chooses clockwise or counterclockwise,
            // because Acos only gives 0..π.
            Direction newDirX = matrix * Direction.DirX;
            Direction newDirY = matrix * Direction.DirY;
            double dotX = Vector.Dot(dirX, newDirX);
            double dotY = Vector.Dot(dirX, newDirY);

            angle = AngleHelper.Acos(dotX);
            if (dotY < 0)
            {
                angle = -angle;
            }
            if (angle != 0)
            {
                matrix *= Matrix.CreateRotationAboutPoint(center, Direction.DirZ, angle);
            }
            
            matrix = matrix * translateMatrix;
            // Scaling by bigRadius lets the mesh be built with a major radius of 1. That is why
            // smallRadius is divided by bigRadius further down.
            matrix *= Matrix.CreateScale(bigRadius);

            Transform4 inverseXform = new Transform4(matrix);
            inverseXform.Invert();

            // On screens below 32 pixels the tessellation is fixed at 16 slices by 4 stacks. Above
            // that, stacks are log2 of the pixel size and slices are three times that, each capped
            // at 99.
            double slicesF = bigRadius / PixelSize;
            double stacksF = slicesF;
            if (slicesF < 32)
            {
                slicesF = 16;
                stacksF = 4;
            }
            else
            {
                slicesF = stacksF = Math.Log(slicesF, 2);
                slicesF *= 3;
                if (slicesF > 99)
                {
                    slicesF = 99;
                }
                if (stacksF > 99)
                {
                    stacksF = 99;
                }
            }
            // adjust stacks based on angle

            stacksF *= spanAngle / (Math.PI / 6);
            smallRadius /= bigRadius;

            // The key keeps the start and span angles, because the mesh bakes in the arc. Each
            // distinct arc therefore gets its own cached mesh.
            TorusKey key = new TorusKey((float)smallRadius, (float)startAngle, (float)spanAngle,
                (int)slicesF, (int)stacksF);
            Mesh torus;
            if (!GraphicsSceneContext.Toruses.TryGetValue(key, out torus) || torus.IsDisposed)
            {
                torus = Gx.Device.CreateTorus(1.0F, key.SmallRadius, key.StartAngle, key.SpanAngle,
                        key.Slices, key.Stacks);
                GraphicsSceneContext.Toruses[key] = torus;
            }

            SetCosmeticTransform(matrix, inverseXform);
            Gx.Device.BeginProgram();
            Gx.Device.DrawFacets(torus);
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(oldProgram);
            deviceSetup.Reset(this);
        }



        /// <summary>
        /// Draws a helix that lies in a plane containing dirX and dirZ
        /// </summary>
        /// <param name="center">center point of helix</param>
        /// <param name="dirX">x direction of object</param>
        /// <param name="dirZ">z direction of object</param>
        /// <param name="bigRadius">big radius of helix, from center to middle of helix tube</param>
        /// <param name="smallRadius">small radius of helix, radius of the helix tube</param>
        /// <param name="startAngle">start of helix angle, in radians, of arc path</param>
        /// <param name="spanAngle">Span of helix angle, numbers &gt; 2PI (360 degrees) draw the entire helix</param>
        /// <param name="color">color of helix</param>
        public void DrawHelix(Point center, Direction dirX, Direction dirZ, double bigRadius, double smallRadius,
           double startAngle, double spanAngle, double height, bool rightHanded, Color color, DepthBuffer useDepthBuffer,
           bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha)
        {
            var oldProgram = Gx.Device.SetProgram(Device.ShaderCosmeticPhong);
            var deviceSetup = new CosmeticDeviceSetup();
            deviceSetup.Set(this, color, enableAlpha, useDepthBuffer, enableZBuffer, enableZBufferWrite);
            Matrix matrix;
            var translateMatrix = Matrix.CreateTranslation(center - Point.Origin);
            var rotationAxis = Direction.Cross(dirZ, Direction.DirZ);
            double angle;
            double dot = Vector.Dot(dirZ, Direction.DirZ);
            if (rotationAxis.IsZero)
            {
                if (dot < 0)
                {
                    matrix = Matrix.CreateRotationAboutPoint(center, Direction.DirX, Math.PI);
                }
                else
                {
                    matrix = Matrix.Identity;
                }
            }
            else
            {
                angle = (2 * Math.PI) - AngleHelper.Acos(dot);
                matrix = Matrix.CreateRotationAboutPoint(center, rotationAxis, angle);
            }
            // The same axis-alignment scheme is used as in DrawTorus, so dirX and dirZ orient the
            // helix in the same way.
            Direction newDirX = matrix * Direction.DirX;
            Direction newDirY = matrix * Direction.DirY;
            double dotX = Vector.Dot(dirX, newDirX);
            double dotY = Vector.Dot(dirX, newDirY);

            angle = AngleHelper.Acos(dotX);
            if (dotY < 0)
            {
                angle = -angle;
            }
            if (angle != 0)
            {
                matrix *= Matrix.CreateRotationAboutPoint(center, Direction.DirZ, angle);
            }
            
            matrix = matrix * translateMatrix;
            matrix *= Matrix.CreateScale(bigRadius);

            Transform4 inverseXform = new Transform4(matrix);
            inverseXform.Invert();

            double slicesF = bigRadius / PixelSize;
            double stacksF = slicesF;
            if (slicesF < 32)
            {
                slicesF = 16;
                stacksF = 4;
            }
            else
            {
                slicesF = stacksF = Math.Log(slicesF, 2);
                slicesF *= 3;
                if (slicesF > 99)
                {
                    slicesF = 99;
                }
                if (stacksF > 99)
                {
                    stacksF = 99;
                }
            }
            // adjust stacks based on angle

            stacksF *= spanAngle / (Math.PI / 6);
            smallRadius /= bigRadius;

            // Handedness and height are part of the key, because each of them changes the geometry
            // baked into the mesh.
            HelixKey key = new HelixKey(rightHanded, (float)smallRadius, (float)startAngle, (float)spanAngle,
                (float)height, (int)slicesF, (int)stacksF);
            Mesh helix;
            if (!GraphicsSceneContext.Helixes.TryGetValue(key, out helix) || helix.IsDisposed)
            {
                helix = Gx.Device.CreateHelix(1.0F, key.SmallRadius, key.StartAngle, key.SpanAngle, key.Height,
                        key.Slices, key.Stacks, rightHanded);
                GraphicsSceneContext.Helixes[key] = helix;
            }

            SetCosmeticTransform(matrix, inverseXform);
            Gx.Device.BeginProgram();
            Gx.Device.DrawFacets(helix);
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(oldProgram);
            deviceSetup.Reset(this);
        }

        /// <summary>
        /// Draws a spot at a given point. 
        /// </summary>
        /// <param name="point">location in screen coordinates where spot will be drawn. It should ordinarily be on-screen.</param>
        /// <param name="radiusInPixels">size of spot</param>
        /// <param name="color">color of spot</param>
        public void DrawSpot(Point point, float radiusInPixels, Color color)
        {
            // Blending is turned on and the depth state is switched, so the spot is drawn over the
            // scene. The old states are saved so they can be restored at the end.
            int oldBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int oldDepth = Gx.Device.SetDepthState(Device.DepthState0);

            Vector2 size = new Vector2(radiusInPixels, radiusInPixels);
            int fillColor = color.ToArgb();
            var data = Gx.Device.DynamicPositionColoredIndexed;
            Gx.Device.DynamicSmall.Lock(4, data);
            // All four corners sit at the same point. The index, in the order 0, 1, 3, 2, lets the
            // quad shader push each corner out by the quad size, in the order a triangle strip
            // needs.
            data[0] = new CustomVertex.PositionColoredIndexed(point, fillColor, 0);
            data[1] = new CustomVertex.PositionColoredIndexed(point, fillColor, 1);
            data[2] = new CustomVertex.PositionColoredIndexed(point, fillColor, 3);
            data[3] = new CustomVertex.PositionColoredIndexed(point, fillColor, 2);
            Gx.Device.DynamicSmall.Unlock();

            EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderQuadColored);
            Gx.Device.SetQuadSize(size);
            Texture oldTexture = Gx.Device.SetTexture(0, GraphicsDevice.spot64);
            Gx.Device.BeginProgram();

            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionColoredIndexed.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

            Gx.Device.EndProgram();

            Gx.Device.SetTexture(0, oldTexture);
            Gx.Device.SetProgram(oldProgram);
            Gx.Device.SetBlendState(oldBlend);
            Gx.Device.SetDepthState(oldDepth);
        }


        public void DrawBcShape(Mesh shape, Point anchor, Direction dirX, Direction dirY,
            double length, bool flip, Color color)
        {
            int oldBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int oldDepth = Gx.Device.SetDepthState(Device.DepthState0);
            int oldRender = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
            EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderPhongColoredInstanced);
            // The material is reset to white plastic, so the per-instance colour alone decides the
            // visible colour.
            SetBodyMaterial(Color.White, FinishStyle.Plastic, 100);
            Gx.Device.SetMaterial(material);

            int argb = color.ToArgb();

            CustomVertex.PosDixDiyClrFlipSize newInstance = new CustomVertex.PosDixDiyClrFlipSize();
            newInstance.Argb = argb;
            newInstance.Pos = new Vector3(anchor);
            newInstance.DiX = new Vector3(dirX);
            newInstance.DiY = new Vector3(dirY);
            // Flip is stored as -1 or 1, so the shader can mirror the shape by multiplying with
            // it.
            newInstance.Flip = flip ? -1 : 1;
            newInstance.Size = (float)length;

            Gx.Device.DynamicSmall.Lock(1, Gx.Device.DynamicPositionNormalColorColorFlipSize);
            Gx.Device.DynamicPositionNormalColorColorFlipSize[0] = newInstance;

            Gx.Device.DynamicSmall.Unlock();

            Gx.Device.BeginProgram();
            // Stream 0 holds the shape's vertices and stream 1 holds one instance record, so the
            // shape is drawn once with its own placement.
            Gx.Device.SetVertexBuffer(0, shape.VertexBuffer, 0, CustomVertex.PositionNormal.StrideSize);
            Gx.Device.SetVertexBuffer(1, Gx.Device.DynamicSmall, 0, CustomVertex.PosDixDiyClrFlipSize.StrideSize);
            Gx.Device.SetIndexBuffer(shape.IndexBuffer);
            Gx.Device.DrawIndexedTriangleListInstanced(shape.VertexCount, 0, shape.FaceCount, 1);
            Gx.Device.EndProgram();

            Gx.Device.SetProgram(oldProgram);
            Gx.Device.SetRenderState(oldRender);
            Gx.Device.SetDepthState(oldDepth);
            Gx.Device.SetBlendState(oldBlend);


        }



        public bool HitTestBcShape(Mesh shape, Point anchor, Direction dirZ,
            double length, bool flip, ILine ray, out double distance)
        {
            distance = 0;
            // Hit testing is approximated by a sphere of diameter length around the anchor. The
            // shape, its direction and flip do not affect the result.
            if (GetSphereIntersection(anchor, length / 2, ray, out distance))
            {
                return true;
            }


            return false;
        }


        /// <summary>
        /// Draws an arrow with specified start and end points.
        /// </summary>
        /// <param name="start">start point of arrow</param>
        /// <param name="end">end point of arrow</param>
        /// <param name="radius">radius of arrow, head diameter is twice this value</param>
        /// <param name="color">color of arrow</param>
        public void DrawArrow(Point start, Point end, double radius, Color color,
            bool ghost, bool enableAlpha = false)
        {
            Direction dir = (end - start).Direction;
            // The head length is 7 × radius, so the shaft ends 7 radii before end. Example: radius
            // 0.1 gives a head 0.7 long.
            Vector offsetHead = radius * 7 * dir;
            Point baseHead = end - offsetHead;
            // This adds back the offset just taken away, so arrowEnd lands back on end.
            Point arrowEnd = baseHead + offsetHead;
            DepthBuffer depth = DepthBuffer.TransparentsOnly;
            DrawCylinder(start, baseHead, radius, color, depth,
                            true, true, ghost);
            DrawSphere(start, radius, color, depth, true, true, ghost);

            // A short flat cone reaching one third of the head length back toward the shaft closes
            // the underside of the head.
            DrawCone(baseHead, baseHead - (offsetHead / 3), radius * 1.75,
                0d, color, depth,
                true, true, ghost);
            // The tip radius is 0.2 × radius instead of 0, so the tip looks slightly blunt.
            DrawCone(baseHead, arrowEnd, radius * 1.75,
                radius * 0.2, color, depth,
                true, true, ghost);
        }

        /// <summary>
        /// Hit tests an arrow with specified start and and.
        /// </summary>
        /// <param name="start">start point of arrow</param>
        /// <param name="end">end point of arrow</param>
        /// <param name="radius">radius of arrow, head diameter is twice this value</param>
        /// <param name="ray">ray used for hit testing</param>
        /// <param name="distance">distance along ray, -1 if no hit</param>
        /// <returns>true if arrow is hit</returns>
        public bool GetArrowIntersection(Point start, Point end, double radius, ILine ray,
            out double distance)
        {
            Direction dir = (end - start).Direction;
            Vector offsetHead = radius * 7 * dir;
            Point baseHead = end - offsetHead;
            Point arrowEnd = baseHead + offsetHead;
            // These tests must use the same parts and sizes as DrawArrow. The first part hit wins,
            // which is not always the nearest one along the ray.
            if (GetCylinderIntersection(start, baseHead, radius, ray,
                out distance))
            {
                return true;
            }
            if (GetSphereIntersection(start, radius, ray, out distance))
            {
                return true;
            }
            if (GetConeIntersection(baseHead, baseHead - (offsetHead / 3), radius * 1.75,
                0d, ray, out distance))
            {
                return true;
            }
            if (GetConeIntersection(baseHead, arrowEnd, radius * 1.75,
                radius * 0.2, ray, out distance))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Draws a sharp arrow with specified start and end points.
        /// </summary>
        /// <param name="start">start point of arrow</param>
        /// <param name="end">end point of arrow</param>
        /// <param name="radius">radius of arrow, head diameter is weice this value</param>
        /// <param name="color">color of arrow</param>
        public void DrawSharpArrow(Point start, Point end, double radius, Color color,
            bool ghost)
        {
            Direction dir = (end - start).Direction;
            // Here the head takes half of the full length, whatever the radius, and the cone
            // closes to a point.
            Vector offsetHead = ((end - start).Magnitude) * 0.5 * dir;
            Point baseHead = end - offsetHead;
            Point arrowEnd = baseHead + offsetHead;
            DepthBuffer depth = DepthBuffer.TransparentsOnly;
            DrawCylinder(start, baseHead, radius, color, depth,
                            false, false, ghost);

            DrawCone(baseHead, arrowEnd, radius * 1.75, 0d, color, depth,
                false, false, ghost);
        }

        /// <summary>
        /// Hit tests a sharp arrow with specified start and end points.
        /// </summary>
        /// <param name="start">start point of arrow</param>
        /// <param name="end">end point of arrow</param>
        /// <param name="radius">radius of arrow, head diameter is weice this value</param>
        /// <param name="ray">Ray used for hit testing</param>
        /// <param name="distance">Distance along ray, -1 if no hit</param>
        /// <returns>true is sharp arrow was hit</returns>
        public bool GetSharpArrowIntersection(Point start, Point end, double radius, ILine ray,
            out double distance)
        {
            Direction dir = (end - start).Direction;
            Vector offsetHead = ((end - start).Magnitude) * 0.5 * dir;
            Point baseHead = end - offsetHead;
            Point arrowEnd = baseHead + offsetHead;

            if (GetCylinderIntersection(start, baseHead, radius, ray, out distance))
            {
                return true;
            }
            if (GetConeIntersection(baseHead, arrowEnd, radius * 1.75, 0d, ray, out distance))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Draws a double headed arrow.
        /// </summary>
        /// <param name="center">center of arrow</param>
        /// <param name="lineLength">length of shaft, This is in addition to the length added by the arrowheads</param>
        /// <param name="radius">radius of arrow, head diameter is weice this value</param>
        /// <param name="color">color of arrow</param>
        /// <param name="points">
        /// Takes two points instead of center so that you can determine which direction the arrow sits in. 
        /// Points should be collinear and no longer than lineLength apart.
        /// </param>
        public void DrawDoubleArrow(Point center, double lineLength, double radius, Color color, Point[] points,
            bool ghost)
        {
            // Only points[0] and points[1] are used. The direction runs from center toward
            // points[0], and each head is placed inward from its end point along the shaft.
            Direction dir = (points[0] - center).Direction;
            Vector offsetHead = radius * 7 * dir; //arrow head offset
            Vector offsetHead2 = radius * 7 * -dir;
            Point baseHead = points[0] + offsetHead;
            Point baseHead2 = points[1] + offsetHead2;
            DrawCylinder(points[0], points[1], radius, color, DepthBuffer.TransparentsOnly,
                true, true, ghost);
            DrawCone(points[0], points[0] - (offsetHead / 3), radius * 1.75,
                0d, color, DepthBuffer.TransparentsOnly,
                true, true, ghost);
            DrawCone(points[0], baseHead, radius * 1.75,
                radius * 0.2, color, DepthBuffer.TransparentsOnly,
                true, true, ghost);
            DrawCone(points[1], points[1] - (offsetHead2 / 3), radius * 1.75,
                0d, color, DepthBuffer.TransparentsOnly,
                true, true, ghost);
            DrawCone(points[1], baseHead2, radius * 1.75,
                radius * 0.2, color, DepthBuffer.TransparentsOnly,
                true, true, ghost);
        }

        /// <summary>
        /// Draws arrows indicating pull or rotate direction.
        /// </summary>
        /// <param name="location">location to draw hint</param>
        /// <param name="dir">direction of arrow</param>
        /// <param name="scale">amount to scale arrow by</param>
        /// <param name="flags">pull or rotate flags</param>
        public void DrawPullDirection(Point location, Direction dir, double scale, CursorHintFlags flags, Color? color = null)
        {
            // Pull hints take priority. When the flags contain both pull and rotate, only the pull
            // hint is drawn. If neither is set, nothing is drawn.
            if ((flags & (CursorHintFlags.Pull | CursorHintFlags.BiDirectionalPull)) != 0)
            {
                this.RenderPullDirection(location, dir, scale, flags, color ?? Color.Yellow);
            }
            else if ((flags & CursorHintFlags.Rotate) != 0)
            {
                this.RenderRotateDirection(location, dir, scale, flags, color ?? Color.Yellow);
            }
        }
    }

}
