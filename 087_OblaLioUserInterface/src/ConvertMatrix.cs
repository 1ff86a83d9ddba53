/*
 * Copies a geometry matrix into a single-precision DirectX matrix, transposing it and narrowing
 * each entry to float.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Conversion of a geometry matrix into a DirectX matrix.
    /// </summary>
    internal sealed class ConvertMatrix
    {
        public static DxWrapper.Matrix4 ToDirectX( Matrix matrix )
        {
			// Each Mij takes A with its indices swapped and made zero-based, for example M12 = A10
			// and M41 = A03.
			return ( new DxWrapper.Matrix4() 
				{
					M11 = (float)matrix.A00, M12 = (float)matrix.A10, M13 = (float)matrix.A20, M14 = (float)matrix.A30,
					M21 = (float)matrix.A01, M22 = (float)matrix.A11, M23 = (float)matrix.A21, M24 = (float)matrix.A31,
					M31 = (float)matrix.A02, M32 = (float)matrix.A12, M33 = (float)matrix.A22, M34 = (float)matrix.A32,
					M41 = (float)matrix.A03, M42 = (float)matrix.A13, M43 = (float)matrix.A23, M44 = (float)matrix.A33
				} );
        }
    }
}
