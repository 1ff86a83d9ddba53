using Ionic.Zip;
using Ionic.Zlib;

namespace D11
{
    /// <summary>
    /// Holds a zip archive, a managed device, raw shader byte arrays and a native device pointer,
    /// so it must stay in unsafe code.
    /// </summary>
    unsafe class CreateShaderHelper
    {
       	private ZipFile m_zipFile;

		private Device m_device;

		private byte[][] m_shaders;
		private ID3D11Device* m_ptDevice;
    }
}
