using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.AGObjects
{
    /// 
    /// Interface IAnsInstance
    /// 
    [ComImport()]
    [Guid("4b11dd57-2496-47ad-a48e-c5dcff502a7a")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsInstance
    {

        #region Properties

	    /// 
	    /// The name of this feature.
	    /// 
	    [DispId(1)]
	    String Name
        {
            // Name here has DispId 1, whereas the same property on the import interface has DispId
            // 3; dispatch calls must use each interface's own ids.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // As on the import interface, the setter relies on default string marshalling.
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

	    /// 
	    /// The calculated volume of the body.
	    /// 
	    [DispId(2)]
	    Double Volume
        {
            // Volume, Area and WireLength are computed values exposed as read-only doubles.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.R8)]
            get;
        }

	    /// 
	    /// The calculated surface area of the body.
	    /// 
	    [DispId(3)]
	    Double Area
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.R8)]
            get;
        }

	    /// 
	    /// The calculated total length of all line bodies.
	    /// 
	    [DispId(4)]
	    Double WireLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.R8)]
            get;
        }

	    /// 
	    /// The number of bodies in an assembly/multibody.
	    /// 
	    [DispId(5)]
	    Int32 NumBodies
        {
            // This counts the bodies in an assembly or multibody; valid indices for get_Body
            // depend on this count.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }

	    /// 
	    /// The number of surface and line body faces.
	    /// 
	    [DispId(6)]
	    Int32 Faces
        {
            // The face, edge and vertex counts are read-only, 4-byte integer statistics.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }

	    /// 
	    /// The number of surface body and solid body edges.
	    /// 
	    [DispId(7)]
	    Int32 Edges
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }

	    /// 
	    /// The number of vertices.
	    /// 
	    [DispId(8)]
	    Int32 Vertices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }

	    /// 
	    /// The number of spotwelds in a surface body.
	    /// 
	    [DispId(9)]
	    Int32 NumSpots
        {
            // Expired spotwelds are counted separately in NumSpotsExpired.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }

	    /// 
	    /// The number of expired spotwelds in a surface body.
	    /// 
	    [DispId(10)]
	    Int32 NumSpotsExpired
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }

        /// 
        /// Returns a body by index.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Body(int index);

	    /// 
	    /// Fluid or solid body?
	    /// 
	    [DispId(12)]
	    ansFluidSolid FluidSolid
        {
            // The fluid or solid role is an enum marshalled as a 4-byte integer and can be both
            // read and set.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// X component of the translation vector.
	    /// 
	    [DispId(13)]
	    Double TranslationVectorX
        {
            // The X, Y and Z translation parts are separate doubles, so a full move takes three
            // separate COM calls.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.R8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.R8)]
            set;
        }

	    /// 
	    /// Y component of the translation vector.
	    /// 
	    [DispId(14)]
	    Double TranslationVectorY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.R8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.R8)]
            set;
        }

	    /// 
	    /// Z component of the translation vector.
	    /// 
	    [DispId(15)]
	    Double TranslationVectorZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.R8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.R8)]
            set;
        }

	    /// 
	    /// Rotation angle about the X axis.
	    /// 
	    [DispId(16)]
	    Double RotationAngleX
        {
            // Each rotation angle is stored per axis; RotationOrder0 to RotationOrder2 set the
            // order in which those axes are used.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.R8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.R8)]
            set;
        }

	    /// 
	    /// Rotation angle about the Y axis.
	    /// 
	    [DispId(17)]
	    Double RotationAngleY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.R8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.R8)]
            set;
        }

	    /// 
	    /// Rotation angle about the Z axis.
	    /// 
	    [DispId(18)]
	    Double RotationAngleZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.R8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.R8)]
            set;
        }

	    /// 
	    /// First entry of the rotation order.
	    /// 
	    [DispId(19)]
	    Int32 RotationOrder0
        {
            // The three order entries are plain integers; which codes mean which axis is not given
            // by this declaration.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// Second entry of the rotation order.
	    /// 
	    [DispId(20)]
	    Int32 RotationOrder1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// Third entry of the rotation order.
	    /// 
	    [DispId(21)]
	    Int32 RotationOrder2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// The sequence number of this instance.
	    /// 
	    [DispId(22)]
	    Int32 SeqNum
        {
            // The sequence number is read-only and is assigned by the underlying object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }

	    /// 
	    /// The icon to apply to a model tree node.
	    /// 
	    [DispId(23)]
	    String Icon
        {
            // On this interface the icon is a read-only property, whereas the import interface
            // exposes it through the GetIcon method.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

	    /// 
	    /// The state of this feature.
	    /// 
	    [DispId(24)]
	    ansFeatureState State
        {
            // This state is read-only and uses the same enum type as the state on the import
            // interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }
		#endregion

        #region Methods

        /// 
        /// Returns 0 if no change is required.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.I4)]
        int getChange();
        /// 
        /// Sets the change value.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        void setChange([MarshalAs(UnmanagedType.I4)][In()]int change);
        /// 
        /// Explodes out the underlying master body into separate bodies.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void Explode();
        /// 
        /// Can an instance be suppressed?
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        [return: MarshalAs(UnmanagedType.I4)]
        int isSuppressible();
        /// 
        /// Is this feature suppressed?
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        [return: MarshalAs(UnmanagedType.I4)]
        int isSuppressed();
        /// 
        /// Suppress/unsuppress an instance.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        void InstanceSuppression([MarshalAs(UnmanagedType.I4)][In()]
        int icode);
        /// 
        /// Is the instance visible?
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        [return: MarshalAs(UnmanagedType.I4)]
        int isVisible();
        /// 
        /// Show/hide an instance.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        void InstanceVisibility([MarshalAs(UnmanagedType.I4)][In()]
        int icode);
		#endregion

	}
}
