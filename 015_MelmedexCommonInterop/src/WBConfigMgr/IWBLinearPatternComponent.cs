/*
 * Exposes three read-write values of a linear pattern component on a dual COM interface: an int
 * Instances, an IAnsXYZ Direction taken from the core objects interop, and a double Distance.
 */
using System;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBLinearPatternComponent.
	/// </summary>
	[ComImport]
	[Guid("FAADF793-CA46-48FF-BDE8-CF0186042D68")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBLinearPatternComponent
	{
        [DispId(1)]
		int Instances
		{
            [DispId(1)]
			get;
            [DispId(1)]
			set;
		}

        [DispId(2)]
		IAnsXYZ Direction
		{
            [DispId(2)]
			get;
            [DispId(2)]
			set;
		}

        [DispId(3)]
		double Distance
		{
            [DispId(3)]
			get;
            [DispId(3)]
			set;
		}
	}
}
