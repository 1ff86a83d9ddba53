/*
 * Holds volume, surface area, centre coordinates and moment values as twenty-seven doubles,
 * followed by one COM object. Because it has an object field, the struct is not blittable and is
 * copied field by field when marshalled. The nine Ip fields run in two-digit index order from 00
 * to 22.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
	public struct VolumeOutput
	{
		public double exteriorVolume;
		public double totalVolume;
		public double surfaceArea;
		public double xc;
		public double yc;
		public double zc;
		public double Ixx;
		public double Iyy;
		public double Izz;
		public double Ixy;
		public double Iyz;
		public double Izx;
		public double Ixxc;
		public double Iyyc;
		public double Izzc;
		public double Ixyc;
		public double Iyzc;
		public double Izxc;
		public double Ip00;
		public double Ip01;
		public double Ip02;
		public double Ip10;
		public double Ip11;
		public double Ip12;
		public double Ip20;
		public double Ip21;
		public double Ip22;
		[MarshalAs(UnmanagedType.Interface)]
		public object defeaturedTopos;
	}
}
