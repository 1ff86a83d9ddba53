/*
 * Declares a COM-imported class tied by its Guid to a COM object that implements
 * IDSSimplorerPinAuto. Besides the common members at DispIds 1 to 7, it exposes parameters and
 * enum-typed joint, pin, degree-of-freedom and location settings. It also has a write-only
 * geometry selection and a group of tag members that address tags by position or by text. Every
 * member is extern with InternalCall, so reads and writes go to the COM server, and enum values
 * cross as their underlying integers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto {
    [ComImport()]
    [Guid("9F315F6C-8B24-424C-BD7B-E12767302ADB")]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    public class _DSSimplorerPinAutoClass : IDSSimplorerPinAuto {
        [DispId(1)]
        public extern virtual string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            set;
        }
        
        [DispId(2)]
        public extern virtual int ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        public extern virtual int Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        [DispId(4)]
        public extern virtual object Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        public extern virtual object Children {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Parameters and ParameterSet are read-only IDispatch objects at DispIds 6 and 8; the
        /// attribute, not declaration order, fixes each ID, so State keeps 7 even though it is
        /// declared after them.
        /// </summary>
        [DispId(6)]
        public extern virtual object Parameters {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(8)]
        public extern virtual object ParameterSet {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(7)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// JointType, PinBehavior, DOF and LocationMethod use enums from DSObjectTypes, which
        /// marshal as their underlying integers, so an integer cast to one of these enums is passed
        /// through even if it matches no defined member.
        /// </summary>
        [DispId(10)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSJointType JointType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(10)]
            set;
        }
        
        [DispId(11)]
        public extern virtual bool Suppressed {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(11)]
            set;
        }
        
        /// <summary>
        /// Scope and RemotePointSelection are unsigned 32-bit values, so a negative int needs an
        /// explicit cast before it can be assigned.
        /// </summary>
        [DispId(12)]
        public extern virtual uint Scope {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(12)]
            set;
        }
        
        /// <summary>
        /// JointName has a getter only, so it can be read but not assigned from C#.
        /// </summary>
        [DispId(13)]
        public extern virtual string JointName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(14)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSSimplorerPinBehavior PinBehavior {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(14)]
            set;
        }
        
        [DispId(15)]
        public extern virtual bool PinInputOrOutput {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(15)]
            set;
        }
        
        [DispId(16)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSKinematicDOF DOF {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(16)]
            set;
        }
        
        /// <summary>
        /// get_CanAddId takes an int identifier, marshaled in only, and returns a bool; it is an
        /// ordinary method rather than a property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_CanAddId([In] int lDSId);
        
        [DispId(17)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSLocationDefinitionMethod LocationMethod {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(17)]
            set;
        }
        
        /// <summary>
        /// GeometrySelection has a setter only, so it can be assigned an IDispatch object but not
        /// read back.
        /// </summary>
        [DispId(18)]
        public extern virtual object GeometrySelection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            [DispId(18)]
            set;
        }
        
        [DispId(19)]
        public extern virtual uint RemotePointSelection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(19)]
            set;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, which makes them one indexed Tag property split
        /// into getter and setter methods that both take a uint index; C# cannot declare a named
        /// indexed property, so callers invoke these methods directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Tag([In] uint index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public extern virtual void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag, RemoveTag, get_IsTagInUse and TagCount use DispIds 10002 to 10005, apart from
        /// the 1 to 19 range of the pin's own members, and identify a tag by its text rather than
        /// by index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public extern virtual void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public extern virtual void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public extern virtual bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is a read-only uint, so a loop that passes its index to get_Tag can keep that
        /// index as uint and avoid casts.
        /// </summary>
        [DispId(10002)]
        public extern virtual uint TagCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
