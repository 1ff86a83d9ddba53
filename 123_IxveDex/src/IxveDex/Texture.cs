using System;

namespace DxWrapper
{
    public unsafe partial class Texture : IDisposable
    {
        internal Device m_device;
        internal void* m_ptNative;
        internal readonly int Width;
        internal readonly int Height;

        ~Texture()
        {
            if (m_ptNative != null)
                DeleteNative();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                if (m_ptNative != null)
                    DeleteNative();
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        internal Texture(Device device, void* ptNative, int width, int height)
        {
            m_device = device;
            m_ptNative = ptNative;
            Width = width;
            Height = height;
            // A null native pointer is stored but never registered, so the device's texture list
            // only holds real textures.
            if (ptNative != null)
                device.Add(device.m_textures, ptNative);
        }

        public bool IsDisposed => m_ptNative == null;

        /// <summary>
        /// The surface of a mip level (level 0 the texture's size, each further level half of it). This device renders
        /// nothing into textures, so the surface is cleared memory of the level's size, as CreateOffscreenPlainSurface
        /// gives.
        /// </summary>
        public Surface GetSurfaceLevel(int level)
        {
            return m_device.CreateOffscreenPlainSurface(Math.Max(Width >> level, 1), Math.Max(Height >> level, 1), Format.A8R8G8B8);
        }

        /// <summary>
        /// Takes the texture out of the device's list and frees its native block (CNativeTexture).
        /// </summary>
        internal unsafe void DeleteNative()
        {
            if (m_device != null)
                m_device.Remove(m_device.m_textures, m_ptNative);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(m_ptNative));
            m_ptNative = null;
            m_device = null;
        }
    }
}
