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
