using System;

namespace DxWrapper
{
    public unsafe partial class EffectHandle : IDisposable
    {
        internal Device m_device;
        internal void* m_ptNative;

        /// <summary>
        /// Registers the native effect in the device's effect list so the device tracks it
        /// alongside this wrapper.
        /// </summary>
        internal EffectHandle(Device device, void* ptNative)
        {
            m_device = device;
            m_ptNative = ptNative;
            device.Add(device.m_effects, ptNative);
        }

        ~EffectHandle()
        {
            if (m_ptNative != null)
                DeleteNative();
        }

        /// <summary>
        /// Native memory is freed here only when disposing; the finalizer frees it directly
        /// instead.
        /// </summary>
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

        /// <summary>
        /// Takes the effect out of the device's list. The native effect belongs to the device that compiled it
        /// (D11's shader helper), which releases it.
        /// </summary>
        internal void DeleteNative()
        {
            if (m_device != null)
                m_device.Remove(m_device.m_effects, m_ptNative);
            m_ptNative = null;
            m_device = null;
        }
    }
}
