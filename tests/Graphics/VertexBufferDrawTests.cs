using System;
using System.Runtime.InteropServices;
using Direct3D9;
using DxWrapper;
using Xunit;

namespace OblaLio.Tests.Graphics
{
    /// <summary>
    /// A mesh's vertices go into a vertex buffer and are drawn through the program's device (DxWrapper.Device) on
    /// the Direct3D 9 stand-in, which records what it receives.
    /// </summary>
    public class VertexBufferDrawTests
    {
        [Fact]
        public unsafe void TheTwoTrianglesOfAMeshReachTheDeviceAsBuilt()
        {
            // A quad of two triangles in the plane z = 5, facing +z.
            CustomVertex.PositionNormal[] mesh =
            {
                new CustomVertex.PositionNormal(2, 3, 5, 0, 0, 1),
                new CustomVertex.PositionNormal(4, 3, 5, 0, 0, 1),
                new CustomVertex.PositionNormal(4, 6, 5, 0, 0, 1),
                new CustomVertex.PositionNormal(2, 3, 5, 0, 0, 1),
                new CustomVertex.PositionNormal(4, 6, 5, 0, 0, 1),
                new CustomVertex.PositionNormal(2, 6, 5, 0, 0, 1)
            };
            int stride = CustomVertex.PositionNormal.StrideSize;
            Device device = Device.Create(IntPtr.Zero, Renderer.Default, 64, 64, 0);

            fixed (CustomVertex.PositionNormal* data = mesh)
            {
                device.SetVertexBuffer(0, device.CreateVertexBuffer(mesh.Length * stride, data), 0, stride);
            }
            int drawn = device.DrawPrimitives(PrimitiveType.TriangleList, 0, mesh.Length);

            var direct3D = (Direct3DDevice9)GCHandle.FromIntPtr(*(IntPtr*)device.Native).Target;
            DrawCall call = Assert.Single(direct3D.DrawCalls);
            Assert.Equal(2, drawn);
            Assert.Equal(D3DPRIMITIVETYPE.D3DPT_TRIANGLELIST, call.PrimitiveType);
            Assert.Equal(2, call.PrimitiveCount);
            Assert.Equal(mesh.Length, call.VertexCount);
            CustomVertex.PositionNormal first = call.GetVertex<CustomVertex.PositionNormal>(0);
            Assert.Equal(new[] { mesh[0].X, mesh[0].Y, mesh[0].Z, mesh[0].Nz }, new[] { first.X, first.Y, first.Z, first.Nz });
        }

        [Fact]
        public unsafe void ACurveRunThatOverflowsItsBufferGoesOnInTheNext()
        {
            // Two buffers of two lines each (x = 0..3, then 4..7); the run starts at the first buffer's second line.
            int stride = CustomVertex.PositionOnly.StrideSize;
            Device device = Device.Create(IntPtr.Zero, Renderer.Default, 64, 64, 0);
            var buffers = new VertexBuffer[2];
            for (int b = 0; b < 2; b++)
            {
                CustomVertex.PositionOnly[] lines = new CustomVertex.PositionOnly[4];
                for (int i = 0; i < 4; i++) lines[i] = new CustomVertex.PositionOnly(4 * b + i, 0, 0);
                fixed (CustomVertex.PositionOnly* data = lines) buffers[b] = device.CreateVertexBuffer(4 * stride, data);
            }

            device.DrawCurves(new RenderingRun(0, 2, 4), buffers, stride);

            var direct3D = (Direct3DDevice9)GCHandle.FromIntPtr(*(IntPtr*)device.Native).Target;
            Assert.Equal(new[] { 2f, 4f }, direct3D.DrawCalls.ConvertAll(call => call.GetVertex<CustomVertex.PositionOnly>(0).X));
            Assert.All(direct3D.DrawCalls, call => Assert.Equal(1, call.PrimitiveCount));
        }
    }
}
