/*
 * Declares the dual COM interface of a bar property record. It holds three readable and writable
 * ints (Id, SectionPropId, OrigId), six doubles, a bool IsRigid and an IFEBeamSection object.
 * get_IsEqualTo compares this record with another and returns a VARIANT_BOOL. It has a get_ prefix
 * but no setter, so it is an ordinary method. Copy fills this record from another, with a bool
 * that decides whether offsets are copied too. Both marshal the other record as the
 * IFEBarProperties interface itself. Member order fixes the vtable slots, so it must not change.
 */
namespace Melmedex.Common.Interop.FEControllerObjects {
    /// <summary>
    /// DispatchInterface IFEBarProperties
    /// </summary>
    [System.Runtime.InteropServices.Guid("866ece2a-14c3-4bb1-afa0-7394bdd4e839")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IFEBarProperties {
		
        /// <summary>
        /// DispId: 1
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Id {
            // Id is a 32-bit int returned directly from the native getter.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The new Id goes in by value. Its DispId repeats the property's, so a late-bound put
            // reaches the same member.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 2
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        double Area {
            // Area is a double passed by value with no unit handling in this interface. The only
            // unit-system arguments among these interfaces are on
            // IFEBarPropertiesSet.CopyContentsFrom.
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter hands the double to the native object unchanged.
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 3
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        double Izz {
            // Izz, Iyy and Iyz are three separate double properties with DispIds 3, 4 and 5.
            // Mixing them up changes which native value is read.
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // This setter writes Izz only; Iyy and Iyz have their own setters.
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 4
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        double Iyy {
            // The getter returns the stored double directly.
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The new value goes in by value, like the other double setters.
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 5
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        double Iyz {
            // Iyz is read through DispId 5, the last of the three similarly named doubles.
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writing Iyz does not touch Izz or Iyy through this interface.
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 6
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        double TorsionalConstant {
            // TorsionalConstant is another plain double, read with DispId 6.
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the double by value.
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 7
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        double NSM {
            // NSM is a double read with DispId 7.
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the new NSM value by value.
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 8
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        bool IsRigid {
            // bool uses the default COM marshalling here, VARIANT_BOOL, where true travels as -1
            // and false as 0.
            [System.Runtime.InteropServices.DispId(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Assigning false sends 0 and true sends -1 to the native object.
            [System.Runtime.InteropServices.DispId(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 9
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsEqualTo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEBarProperties pIFEBarProperties);

        /// <summary>
        /// DispId: 10
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        int SectionPropId {
            // SectionPropId is an int property separate from the BeamSection object property. This
            // interface does not keep the two in step.
            [System.Runtime.InteropServices.DispId(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the int by value.
            [System.Runtime.InteropServices.DispId(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 11
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        IFEBeamSection BeamSection {
            // The returned interface pointer is wrapped as IFEBeamSection. A null pointer from the
            // native side comes back as null.
            [System.Runtime.InteropServices.DispId(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            // The assigned object is passed as an IFEBeamSection interface pointer, so it must
            // implement that interface. Assigning null sends a null pointer.
            [System.Runtime.InteropServices.DispId(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// DispId: 12
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        int OrigId {
            // OrigId is an int with its own DispId 12, separate from Id.
            [System.Runtime.InteropServices.DispId(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the new OrigId by value.
            [System.Runtime.InteropServices.DispId(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DispId: 13
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Copy([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEBarProperties pIFEBarProperties, [System.Runtime.InteropServices.In] bool vbCopyOffsets);
    }
}
