namespace Melmedex.Common.Interop.WBPostServer
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Melmedex.Common.Interop.WBUnitTypes;
	
	/// <summary>
	/// Auto-generated class providing implementation C# of the WBPostUnits COM server class.
	/// </summary>
	[ComImport]
	[TypeLibType(((short)(2)))]
	[Guid("B4ED1812-D639-49EF-B64F-82FD39FCC449")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBPostUnitsClass : IWBPostUnits
	{
		/// <summary>
		/// Auto-generated property for the WBPostUnits COM class.
		/// </summary>
		[DispId(((int)(1)))]
		public virtual extern Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType UnitCategory
		{
			// Each unit property uses the same DispId on both accessors. A setter whose id
			// differed from its getter would address another server member.
			[DispId(((int)(1)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			// The enum crosses as its integer value, and C# allows casting any integer to it, so
			// unnamed values still reach the server without any check here.
			[DispId(((int)(1)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostUnits COM class.
		/// </summary>
		[DispId(((int)(2)))]
		public virtual extern Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType UnitSystem
		{
			[DispId(((int)(2)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(2)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostUnits COM class.
		/// </summary>
		[DispId(((int)(3)))]
		public virtual extern Melmedex.Common.Interop.WBUnitTypes.WBTemperatureUnitType TemperatureUnits
		{
			[DispId(((int)(3)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(3)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		/// Auto-generated property for the WBPostUnits COM class.
		/// </summary>
		[DispId(((int)(4)))]
		public virtual extern Melmedex.Common.Interop.WBUnitTypes.WBAngleUnitType AngleUnits
		{
			[DispId(((int)(4)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(((int)(4)))]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
	}
}
