/*
 * Declares a dual COM interface for a native joint-properties object. Most members are get/put
 * pairs that share one DispId, which is how IDispatch groups a property's getter and setter. NSM
 * is indexed by section and split into get_NSM and set_NSM. JointSection links an IFEJointSection
 * object, and get_IsEqualTo compares this object with another one.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("dd8bf844-2271-4684-b390-810a8d47839e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IFEJointProperties
    {
        [DispId(1)]
        int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            // Sharing DispId 1 with the getter makes late-bound writes a property put on that same
            // id rather than a separate method.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        [DispId(2)]
        int NumCrossSections
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }

        /// <summary>
        /// The section index has no [In] attribute, but a by-value int marshals in the In direction
        /// either way, so calls match set_NSM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        double get_NSM(int lSection);
        /// <summary>
        /// Same DispId as get_NSM: together they form one indexed property, split into two methods
        /// because C# cannot express it as a property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void set_NSM(int lSection, [In] double dNSM);
        /// <summary>
        /// The bool result has no MarshalAs attribute, so the runtime's default bool marshaling for
        /// COM interface methods applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool get_IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEJointProperties pIFEJointProperties);

        [DispId(5)]
        int SectionPropId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }

        /// <summary>
        /// The setter passes an interface pointer to the native object; the getter returns one
        /// wrapped as IFEJointSection.
        /// </summary>
        [DispId(6)]
        IFEJointSection JointSection
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(7)]
        int MelmedexEtype
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        [DispId(8)]
        int OrigId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            set;
        }
    }
}
