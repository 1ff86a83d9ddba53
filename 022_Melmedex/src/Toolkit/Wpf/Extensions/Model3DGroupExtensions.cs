/*
 * Builds a UV sphere as a triangle mesh, wraps it in a GeometryModel3D with the given material and
 * appends it to the group. Vertices are laid out row by row from the top pole down to the bottom
 * pole, with each row a ring of thetaCount + 1 points. Each quad between two adjacent rows is then
 * split into two triangles that index into that grid.
 */
namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;
    using System.Windows;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// <see cref="Model3DGroup"/> extensions for 3D models.
    /// </summary>
    public static class Model3DGroupExtensions
    {
        /// <summary>
        /// Makes a sphere.
        /// </summary>
        /// <param name="group">Model3D group to which sphere will be added.</param>
        /// <param name="material">Material for the sphere.</param>
        /// <param name="radius">Sphere radius.</param>
        /// <param name="center">Sphere center.</param>
        public static void MakeSphere(this Model3DGroup group, Material material, double radius, Point3D center, int phiCount, int thetaCount)
        {
            var mesh = new MeshGeometry3D();
            var model = new GeometryModel3D(mesh, material);
            group.Children.Add(model);

            var dphi = Math.PI / phiCount;
            var dtheta = 2.0 * Math.PI / thetaCount;
            // The mesh is new, so this offset is 0 and the triangle indices refer to this mesh's
            // own vertices.
            var offset = mesh.Positions.Count;

            var phi = Math.PI / 2;
            for (var i = 0; i <= phiCount; i++)
            {
                var r1 = radius * Math.Cos(phi);
                var y1 = radius * Math.Sin(phi);
                var theta = 0.0;
                // Each ring has thetaCount + 1 points because the last point repeats the first at
                // theta = 2π, so the texture u coordinate can reach 1.
                for (var j = 0; j <= thetaCount; j++)
                {
                    mesh.Positions.Add(new Point3D(center.X + r1 * Math.Cos(theta), center.Y + y1, center.Z + -r1 * Math.Sin(theta)));
                    mesh.TextureCoordinates.Add(new Point((double)j / thetaCount, (double)i / phiCount));
                    theta += dtheta;
                }

                phi -= dphi;
            }

            for (var i = 0; i <= phiCount - 1; i++)
            {
                // Row i starts at i * (thetaCount + 1). For example, with thetaCount = 4, row 1
                // starts at index 5 and row 2 at index 10.
                var index0 = i * (thetaCount + 1);
                var index1 = index0 + thetaCount + 1;
                for (var j = 0; j <= thetaCount - 1; j++)
                {
                    var index0b = index0 + 1;
                    var index1b = index1 + 1;
                    // Each quad becomes the triangles (index0, index1, index1b) and (index0,
                    // index1b, index0b), both wound in the same order.
                    mesh.TriangleIndices.Add(offset + index0);
                    mesh.TriangleIndices.Add(offset + index1);
                    mesh.TriangleIndices.Add(offset + index1b);
                    mesh.TriangleIndices.Add(offset + index0);
                    mesh.TriangleIndices.Add(offset + index1b);
                    mesh.TriangleIndices.Add(offset + index0b);

                    index0++;
                    index1++;
                }
            }
        }
    }
}
