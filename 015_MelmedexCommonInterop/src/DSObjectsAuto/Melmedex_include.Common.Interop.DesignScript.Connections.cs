/*
 * Declares a COM-imported class that lets managed code create and drive the COM coclass registered
 * under the CLSID in its Guid attribute, implementing IDSBeamConnectionAuto. Creating an instance
 * with new asks COM to activate that registered class; TypeLibType value 2 is the FCanCreate flag.
 * The same call fails with a COMException if the class is not registered. Every member is extern
 * with MethodImplOptions.InternalCall, so the runtime supplies each body and forwards the call to
 * the COM object. Values cross by marshaling: strings as BSTRs, most object members as IDispatch
 * pointers, some as VARIANTs, and enums and numbers by value. Most settings come in separate
 * Reference and Mobile properties, alongside shared members for naming, tags, annotations and unit
 * lookups by DispId.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using BeamEnums = global::Melmedex.Common.Interop.BeamEnums;
    using DSObjectTypes = global::Melmedex.Common.Interop.DSObjectTypes;

    
    /// <summary>
    /// The CoClass _DSBeamConnectionAutoClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("1533feb7-b552-4b23-bf9e-c2c5f180422b")]
    public class _DSBeamConnectionAutoClass : IDSBeamConnectionAuto
    {
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        public virtual extern string Name {
            // Getter of a read-write string property. The runtime converts the returned BSTR into
            // a managed string and frees the native copy, so callers get an ordinary string they
            // don't release. No PreserveSig is set, so a failure HRESULT from the server is thrown
            // as an exception rather than returned.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter shares DispId 1 with the getter, which is how IDispatch pairs a property
            // get with a property put. The managed string is copied into a BSTR for the call, and
            // In marks it as input only, so nothing is copied back. A null string goes across as a
            // null BSTR.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        public virtual extern int ID {
            // Read-only, since no setter exists, so assigning ID does not compile. The 32-bit
            // integer returns by value with no conversion.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        public virtual extern int Class {
            // Read-only integer, returned like ID. The COM object decides what the number means,
            // and nothing in this class maps it to another type.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        public virtual extern object Parent {
            // The server's IDispatch pointer comes back wrapped in a runtime callable wrapper
            // typed as object, or as null when the pointer is null. Casting it to an expected
            // interface performs a QueryInterface and throws InvalidCastException if the object
            // lacks that interface. The COM object stays referenced until its wrapper is collected
            // or released with Marshal.ReleaseComObject.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        public virtual extern object Children {
            // Returned the same way as Parent. Each read is a separate call that may hand back a
            // new wrapper, so code that walks the result should read it once into a local.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        public virtual extern DSObjectTypes::eObjectState State {
            // The enum crosses as its underlying integer and is cast to eObjectState without a
            // check. A number with no named member still arrives; it just prints as a number.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        public virtual extern DSObjectTypes::DSSpringScopingType ScopingType {
            // Unlike most settings below, this one has no separate Reference and Mobile pair. It
            // is a single value, read through DispId 10.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The enum is sent by value as its underlying integer, and the managed side does not
            // validate it. Only the server decides whether an undefined value is accepted, and a
            // rejection surfaces as an exception from this assignment.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
        public virtual extern DSObjectTypes::DSGeometryDefineByType ReferenceGeometryDefineBy {
            // This starts the Reference and Mobile pairs. Each side has its own property and
            // DispId (11 here, 12 for Mobile), so reading or writing one side is a separate call
            // from the other.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writing sends a single call with the new enum value. Like every setter here, it
            // returns nothing, so a failure shows up only as a thrown exception.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
        public virtual extern DSObjectTypes::DSGeometryDefineByType MobileGeometryDefineBy {
            // Mobile counterpart of ReferenceGeometryDefineBy on DispId 12, with the same enum
            // type and marshaling.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Takes the same DSGeometryDefineByType values as the Reference setter, sent as its
            // underlying integer.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
        public virtual extern uint ReferenceRemotePointSelection {
            // Unsigned 32-bit value, unlike the signed int used by the coordinate-system
            // selections below. A value above int.MaxValue, such as 3000000000, still passes
            // intact because the bits are sent unchanged.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Because the parameter is uint, code holding an int must cast. In an unchecked
            // context, (uint)(-1) yields 4294967295 instead of failing, so a negative sentinel
            // silently becomes a large number.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
        public virtual extern uint MobileRemotePointSelection {
            // Mobile counterpart on DispId 14, also unsigned 32-bit.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Takes the same uint rules as the Reference setter, including the wrap of negative
            // ints cast without checking.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
        public virtual extern DSObjectTypes::DSLoadBehavior ReferenceBehavior {
            // DSLoadBehavior value for the Reference side, returned as its underlying integer and
            // cast without validation.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the chosen DSLoadBehavior by value. The Mobile side has its own property, so
            // this setter leaves that property's setter uncalled.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(16)))]
        public virtual extern DSObjectTypes::DSLoadBehavior MobileBehavior {
            // Mobile counterpart on DispId 16, same enum and marshaling.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(16)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes only the Mobile behavior value through DispId 16.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(16)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(17)))]
        public virtual extern int ReferenceCoordinateSystemSelection {
            // Signed int, so negative numbers can be stored and sent. The server decides what a
            // given number selects; this class passes it through untouched.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(17)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the int by value. A uint from the RemotePointSelection properties would need
            // an explicit cast here, since the two use different integer types.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(17)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(18)))]
        public virtual extern int MobileCoordinateSystemSelection {
            // Mobile counterpart on DispId 18, also a signed int.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(18)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the Mobile selection through DispId 18, independent of the Reference one.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(18)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(19)))]
        public virtual extern bool Suppressed {
            // A bool in a COM interface signature defaults to VARIANT_BOOL, so the server's 0
            // reads as false and any nonzero value reads as true.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(19)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Under VARIANT_BOOL, true is sent as -1 and false as 0. SuppressedForSolve further
            // down has only a getter and cannot be set through this class.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(19)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(20)))]
        public virtual extern object ReferenceSet {
            // Write-only, since there is no getter, so reading ReferenceSet does not compile. The
            // argument is marshaled as an IDispatch pointer, so it must be a COM object or a
            // managed object COM can see through IDispatch. A value that cannot be, such as a
            // boxed number, fails when the call marshals it.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(20)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(21)))]
        public virtual extern object MobileSet {
            // Mobile counterpart with the same IDispatch rule. A null argument goes across as a
            // null pointer; this class leaves its handling to the server.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(21)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(22)))]
        public virtual extern string ReferenceBodyName {
            // Read-only BSTR converted to a managed string. No setter exists, so this name can
            // only be read here.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(22)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(23)))]
        public virtual extern string MobileBodyName {
            // Mobile counterpart on DispId 23, read-only, with the same BSTR conversion.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(23)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(24)))]
        public virtual extern int ReferenceComponent {
            // Integer for the Reference side, returned by value.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(24)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the int by value. This setter and the Mobile one are separate calls.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(24)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(25)))]
        public virtual extern int MobileComponent {
            // Mobile counterpart on DispId 25.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(25)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes only the Mobile component value.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(25)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(26)))]
        public virtual extern double ReferenceLocationX {
            // X, Y and Z are separate properties on DispIds 26 to 28. Reading a point therefore
            // takes three calls, and the three values are not exchanged as one unit.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(26)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Each coordinate is sent alone as a double. Setting a point to (1, 2, 3) means
            // assigning ReferenceLocationX = 1, then ReferenceLocationY = 2, then
            // ReferenceLocationZ = 3, as three calls in that sequence.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(26)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(27)))]
        public virtual extern double ReferenceLocationY {
            // Y coordinate of the Reference location on DispId 27, returned as a double.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(27)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the Y value alone; X and Z keep whatever they held before.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(27)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(28)))]
        public virtual extern double ReferenceLocationZ {
            // Z coordinate of the Reference location on DispId 28.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(28)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the Z value alone, completing the three separate writes a full point needs.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(28)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(29)))]
        public virtual extern double MobileLocationX {
            // Mobile coordinates use DispIds 29 to 31, right after the Reference ones. As on the
            // Reference side, each axis is its own call.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(29)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the Mobile X value alone as a double.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(29)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(30)))]
        public virtual extern double MobileLocationY {
            // Mobile Y coordinate on DispId 30.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(30)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the Mobile Y value alone.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(30)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(31)))]
        public virtual extern double MobileLocationZ {
            // Mobile Z coordinate on DispId 31.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(31)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the Mobile Z value alone.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(31)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(32)))]
        public virtual extern object ReferenceLocationSelection {
            // Write-only IDispatch property with no getter, so the value cannot be read back
            // through this class. It follows the same rule as ReferenceSet: the argument must
            // marshal as IDispatch.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(32)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(33)))]
        public virtual extern object MobileLocationSelection {
            // Mobile counterpart on DispId 33, write-only, with the same IDispatch marshaling.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(33)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(34)))]
        public virtual extern double ReferencePinballSize {
            // Double returned by value for the Reference side.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(34)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the double by value. Any range check on the size happens only in the COM
            // object, since nothing here validates it.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(34)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(36)))]
        public virtual extern double MobilePinballSize {
            // Its DispId is 36, not the 35 that follows 34. The number must match what the COM
            // object assigns to this member, so it cannot be renumbered to make the sequence
            // continuous.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(36)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the Mobile size through DispId 36, matching the getter.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(36)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(37)))]
        public virtual extern global::Melmedex.Common.Interop.BeamEnums.eBeamType CrossSectionType {
            // The type is spelled with its full global name, although the BeamEnums alias at the
            // top names the same namespace. Both forms resolve to the same eBeamType.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(37)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the eBeamType value as its underlying integer, unvalidated on the managed
            // side.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(37)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(38)))]
        public virtual extern double Radius {
            // A single Radius on DispId 38. ReferenceBeamRadius and MobileBeamRadius near the end
            // are different properties with DispIds 60 and 62, so each of the three is read and
            // written by its own call.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(38)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the double by value through DispId 38.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(38)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(43)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddComment();
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(44)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddFigure();
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(45)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddImage();
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(46)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddCommandEditor();
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(41)))]
        public virtual extern object Images {
            // Its DispId 41 is lower than those of the Add methods declared just before it. The
            // attribute, not declaration order, sets the DispId late-bound callers use. The
            // collection comes back as a wrapped IDispatch object.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(41)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(42)))]
        public virtual extern object CommandEditors {
            // Returned as a wrapped IDispatch on DispId 42, read-only. AddCommandEditor above is a
            // separate call with its own DispId 46.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(42)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(39)))]
        public virtual extern object Comments {
            // Returned as a wrapped IDispatch on DispId 39, read-only. AddComment is a separate
            // call with its own DispId 43.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(39)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(40)))]
        public virtual extern object Figures {
            // Returned as a wrapped IDispatch on DispId 40, read-only. AddFigure is a separate
            // call with its own DispId 44.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(40)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(47)))]
        public virtual extern string MaterialName {
            // Read-write string returned as a BSTR and converted to a managed string.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(47)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The string is copied into a BSTR, and In keeps it one-way. A null string is sent as
            // a null BSTR.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(47)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(48)))]
        public virtual extern bool Hidden {
            // VARIANT_BOOL getter, with the same 0 and nonzero mapping as Suppressed.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(48)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends -1 for true and 0 for false through DispId 48.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(48)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(51)))]
        public virtual extern object Prototypes {
            // Marshaled as UnmanagedType.Struct, meaning a VARIANT rather than an interface
            // pointer. The object is whatever the VARIANT holds: a SAFEARRAY becomes a managed
            // array, a BSTR becomes a string, VT_EMPTY becomes null and VT_NULL becomes
            // DBNull.Value. get_PrototypesForSubset below returns its result the same way for a
            // given int subset.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(51)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(52)))]
        public virtual extern bool SuppressedForSolve {
            // Read-only VARIANT_BOOL, so unlike Suppressed it has no setter here and can only be
            // observed.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(52)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(53)))]
        public virtual extern int NumReference {
            // Read-only int returned by value. Each read is a call across the COM boundary, so a
            // loop should read it once into a local rather than on every pass.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(53)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(54)))]
        public virtual extern int NumMobile {
            // Mobile counterpart on DispId 54, read-only, with the same per-read cost.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(54)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(55)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object get_PrototypesForSubset([global::System.Runtime.InteropServices.InAttribute()] int subset);
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10006)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10006)))]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10003)))]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10004)))]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10005)))]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10002)))]
        public virtual extern uint TagCount {
            // Unsigned count for the tag members on DispIds 10002 to 10006. get_Tag and set_Tag
            // share DispId 10006 because together they form an indexed property, which C# cannot
            // declare with a name, so they appear as methods. The managed side does not check
            // get_Tag's uint index against this count.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(10002)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(56)))]
        public virtual extern string EDAMaterialTransferId {
            // Read-only BSTR converted to a managed string. No setter exists, so it cannot be
            // assigned through this class.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(56)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(57)))]
        public virtual extern DSObjectTypes::DSRemoteApplicationType ReferenceAppliedBy {
            // DSRemoteApplicationType for the Reference side, returned as its underlying integer.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(57)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the enum by value. The Mobile side is a separate property on DispId 58.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(57)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(58)))]
        public virtual extern DSObjectTypes::DSRemoteApplicationType MobileAppliedBy {
            // Mobile counterpart on DispId 58, same enum and marshaling.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(58)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes only the Mobile value through DispId 58.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(58)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(59)))]
        public virtual extern string ReferenceBeamMaterialName {
            // Read-write BSTR on DispId 59 for the Reference side. It is distinct from
            // MaterialName on DispId 47, so the two are read by different calls.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(59)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The string goes across as a one-way BSTR, and a null string as a null BSTR.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(59)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(61)))]
        public virtual extern string MobileBeamMaterialName {
            // Mobile counterpart on DispId 61, with the same string marshaling.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(61)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes only the Mobile material name through DispId 61.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(61)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(63)))]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UncheckRemotePointRelatedParameters();
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(64)))]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(65)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_UnitStringByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(66)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(62)))]
        public virtual extern double MobileBeamRadius {
            // Declared before ReferenceBeamRadius although its DispId, 62, is higher. As
            // elsewhere, the attribute number identifies the member, not its place in the class.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(62)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Sends the double by value through DispId 62.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(62)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(60)))]
        public virtual extern double ReferenceBeamRadius {
            // Reference counterpart on DispId 60, read and written independently of Radius and
            // MobileBeamRadius.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(60)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes only the Reference beam radius through DispId 60.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(60)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary/>
        [global::System.Runtime.InteropServices.DispIdAttribute(((int)(68)))]
        public virtual extern string BeamElementName {
            // Read-write string on DispId 68, returned as a BSTR converted to a managed string.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(68)))]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The string is copied into a one-way BSTR for the call. As with every setter here, a
            // failure HRESULT surfaces as an exception.
            [global::System.Runtime.InteropServices.DispIdAttribute(((int)(68)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
