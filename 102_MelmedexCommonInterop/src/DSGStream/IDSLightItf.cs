/*
 * Declares a dual COM interface for a light: DispIds serve late-bound callers, while declaration
 * order sets the early-bound vtable layout, so both must stay aligned with the native type.
 * Intensity is write-only. Location is reached through the indexed get_Location and set_Location
 * pair or through the three-float getLocation and setLocation.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("d85cb903-8264-445e-bd5f-bd159f17bb21")]
    public interface IDSLightItf
    {
        [DispId(1)]
        int Switch { 
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
	                get;
            [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]
	                set; }

        /// <summary>
        /// Only a setter is declared, so managed callers cannot read this value back through the
        /// interface.
        /// </summary>
        [DispId(2)]
        float Intensity { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param:In]
	        set; }

        [DispId(3)]
        float Ambient { 
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
	                get;
            [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]
	                set; }

        [DispId(4)]
        float Diffuse { 
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
	                get;
            [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]
	                set; }

        [DispId(5)]
        float Specular { 
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
	                get;
            [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]
	                set; }

        [DispId(6)]
        int LightType { 
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
	                get;
            [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]
	                set; }

        /// <summary>
        /// Hidden from editor completion, the value crosses as a raw native pointer; setColor and
        /// getColor exchange red, green and blue as separate floats.
        /// </summary>
        [DispId(7), EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr Color { 
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
	                get;
            [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]
	                set; }
	
        /// <summary>
        /// Shares DispId 8 with set_Location because the two form the get and put of one indexed
        /// property.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        float get_Location([In] int index);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Location([In] int index, [In] float val);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setColor(float red, float green, float blue);
        
        /// <summary>
        /// The components pass by reference, so C# requires them to be assigned before the call,
        /// and values the native side writes are seen by the caller afterward.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getColor(ref float red, ref float green, ref float blue);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setLocation(float xyzx, float yy, float zz);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLocation(ref float xx, ref float yy, ref float zz);	          	
    }
}
