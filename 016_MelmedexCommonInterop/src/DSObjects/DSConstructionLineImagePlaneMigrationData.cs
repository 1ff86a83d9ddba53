/*
 * Carries image-plane settings across interop: a BSTR file path, translucency and world size, four
 * short flags, a coordinate system id and a COM interface for the image bytes.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.DSObjects
{
	public struct DSConstructionLineImagePlaneMigrationData
	{

		 [MarshalAs(UnmanagedType.BStr)]
        public string filePath;

        public float translucency;
        public double worldWidth;
        public double worldHeight;

        /// <summary>
        /// Each flag is a 16-bit short, not a bool.
        /// </summary>
        public short flipHorizontally;
        public short flipVertically;
        public short showImagePlaneAlways;
        public short showCoordinateSystem;


        public uint coordinateSystemId;

        [MarshalAs(UnmanagedType.Interface)]
        public AnsSharedArrays.ISharedUCharArray pImageFileBytes;

    };
}
