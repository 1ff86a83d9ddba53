using System.Collections.Generic;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace DxWrapper
{
    /// <summary>
    /// Makes Device's four shared shaders from the entries of the "programs" package, each named after its shader
    /// (BodyPhong.fxo, Edge.fxo, SetPoint.fxo, FindMin.fxo). An entry that is not in the package throws.
    /// </summary>
    unsafe class CreateShaderHelper
    {
        private readonly Dictionary<string, ZipArchiveEntry> m_entries;

        private readonly Device m_device;

        internal CreateShaderHelper(Dictionary<string, ZipArchiveEntry> entries, Device device)
        {
            m_entries = entries;
            m_device = device;
        }

        internal EffectHandle ctb() => Create("BodyPhong.fxo");

        internal EffectHandle ctc() => Create("Edge.fxo");

        internal EffectHandle ctd() => Create("SetPoint.fxo");

        internal EffectHandle cte() => Create("FindMin.fxo");

        /// <summary>
        /// The native effect is made on the device for the named entry (its first word the device, as Module1.InitEffect
        /// sets it); the device tracks it until it is disposed.
        /// </summary>
        private EffectHandle Create(string name)
        {
            ZipArchiveEntry entry = m_entries[name];
            CNativeEffect* effect = (CNativeEffect*)Marshal.AllocHGlobal(sizeof(CNativeEffect));
            effect->m_device = (CNativeDevice*)m_device.m_ptNative;
            return new EffectHandle(m_device, effect);
        }
    }
}
