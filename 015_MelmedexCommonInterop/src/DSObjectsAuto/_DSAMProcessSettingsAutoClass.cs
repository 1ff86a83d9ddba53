/*
 * Wraps a COM object that holds one set of settings values, so managed code can create it, read it
 * and change it. Constructing `_DSAMProcessSettingsAutoClass` makes the runtime activate the COM
 * class named by the Guid attribute. Every member is an extern stub that the runtime forwards to
 * the `IDSAMProcessSettingsAuto` interface this class implements, so no data lives on the managed
 * side and each get or set is a separate call into the COM object. Strings cross as BSTRs,
 * object-typed results come back as late-bound IDispatch wrappers, and a failing HRESULT from the
 * COM side arrives as an exception. The DispId on each member, not its place in the class, is what
 * identifies it when it is called through IDispatch.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// TypeLibType 2 is the FCanCreate flag, so the class can be created with new. ClassInterface 0
    /// is ClassInterfaceType.None, so no class interface is produced and members are reached only
    /// through the implemented interface. ComImport makes new go to COM activation using the Guid
    /// as the class id; if that class is not registered, construction throws instead of returning
    /// an object.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    [System.Runtime.InteropServices.Guid("ed4aab6c-173f-41b9-a90f-304e987cb148")]
    [System.Runtime.InteropServices.ComImport()]
    public class _DSAMProcessSettingsAutoClass : global::Melmedex.Common.Interop.DSObjectsAuto.IDSAMProcessSettingsAuto
    {
        /// <summary>
        /// The wrapper checks nothing here. Any string, including null or empty, is handed to the
        /// COM object, and if the object rejects it the failing HRESULT comes back as an exception
        /// at the assignment.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1)]
        public virtual extern string Name
        {
            // The getter and setter both carry DispId 1. Over IDispatch they are told apart by the
            // invoke flag (property get versus property put), not by separate ids, so both must
            // keep the same number.
            [System.Runtime.InteropServices.DispId(0x1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // InAttribute with BStr marshaling makes the value flow only into the COM object;
            // nothing the COM side does flows back into the caller's string.
            [System.Runtime.InteropServices.DispId(0x1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only, so assigning ID does not compile. Nothing is cached, and each read is a fresh
        /// call into the COM object that returns whatever int it holds at that moment.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2)]
        public virtual extern int ID
        {
            [System.Runtime.InteropServices.DispId(0x2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only int. Class is allowed as a member name because it differs in case from the
        /// keyword class; from C# it is read as obj.Class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x3)]
        public virtual extern int Class
        {
            [System.Runtime.InteropServices.DispId(0x3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a late-bound System.Object wrapping an IDispatch pointer. Callers either cast it
        /// to a COM interface the object implements or use dynamic, and a null pointer from the COM
        /// side arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x4)]
        public virtual extern object Parent
        {
            // MarshalAs IDispatch on the return tells the marshaler to expect a dispatch pointer,
            // so the result supports late-bound calls even when no typed interface is known.
            [System.Runtime.InteropServices.DispId(0x4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Same late-bound shape as Parent. Because the static type is object, any indexing or
        /// enumeration on the result is bound at run time, and a member it lacks fails only when
        /// called.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x5)]
        public virtual extern object Children
        {
            [System.Runtime.InteropServices.DispId(0x5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The value crosses as the enum's underlying integer and is not checked against
        /// eObjectState's named members. A number with no matching name can still come back, so a
        /// switch over State needs a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x7)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.InteropServices.DispId(0x7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716 (10006) because C# cannot declare a named
        /// property that takes an index. On the COM side they act as one indexed property, read
        /// through this method. The index is a uint, so a negative position cannot be passed; range
        /// checking is left to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2716)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// Writes newVal at the given uint index under the same DispId as get_Tag, and IDispatch
        /// distinguishes the two by the put flag. An out-of-range index or an unacceptable value is
        /// judged by the COM object and surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2716)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Takes only the string, with no index, so where the new entry lands and whether a
        /// duplicate is refused are decided by the COM object. Afterwards, read TagCount again
        /// rather than reusing an old count.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2713)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Removes by string value rather than by index. What happens when tagToRemove is absent or
        /// appears more than once is determined by the COM object; this stub only forwards the
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2714)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// The get_ prefix makes this a read-only parameterized property on the COM side, called
        /// here as a method. It returns a bool for the given string, and the comparison rules, such
        /// as case handling, belong to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2715)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// A uint, matching get_Tag's index type. With a count of 0, a loop written as i &lt;
        /// TagCount runs zero times. TagCount - 1 instead wraps to 4294967295, because uint
        /// arithmetic is unchecked by default, and using that as an index would go far out of
        /// range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2712)]
        public virtual extern uint TagCount
        {
            [System.Runtime.InteropServices.DispId(0x2712)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A double passed straight through with no range check or unit conversion in the wrapper.
        /// Its DispId 0xc is 12 in decimal, the int form taken by the dispid parameter of the
        /// lookup methods further down.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0xc)]
        public virtual extern double PreheatTemp
        {
            // Each read calls into the COM object; values are not cached, so read once into a
            // local when several uses must see the same value.
            [System.Runtime.InteropServices.DispId(0xc)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter forwards NaN and infinities like any other double; only the COM object
            // can refuse them, and it does so by raising an exception.
            [System.Runtime.InteropServices.DispId(0xc)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0xd, 13 decimal. This wrapper does not link this value to BuildGasPowderTempType
        /// or any other property; any such dependency is applied inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0xd)]
        public virtual extern double BuildGasTemperature
        {
            [System.Runtime.InteropServices.DispId(0xd)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0xd)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0xe, 14 decimal. Plain double get and set with no validation in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0xe)]
        public virtual extern double BuildGasConvectionCoefficient
        {
            [System.Runtime.InteropServices.DispId(0xe)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0xe)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0xf, 15 decimal. As with the other doubles, assigning a value and reading it back
        /// returns whatever the COM object stored, which may differ if that object adjusts inputs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0xf)]
        public virtual extern double BuildPowderTemperature
        {
            [System.Runtime.InteropServices.DispId(0xf)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0xf)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x10, 16 decimal. Every accessor repeats the member's DispId because IDispatch
        /// calls reach the accessor by that number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x10)]
        public virtual extern double BuildPowderConvectionCoefficient
        {
            [System.Runtime.InteropServices.DispId(0x10)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x10)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x11, 17 decimal. No bounds are enforced here, so zero or negative values reach
        /// the COM object unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x11)]
        public virtual extern double BuildPowderKnockdownFactor
        {
            [System.Runtime.InteropServices.DispId(0x11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x12, 18 decimal. This starts a run of properties whose names mirror the Build
        /// group; the wrapper treats each one as an independent double.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x12)]
        public virtual extern double CoolGasTemperature
        {
            [System.Runtime.InteropServices.DispId(0x12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x13, 19 decimal. Get and set cross into the COM object separately, so a read
        /// right after a write costs a second call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x13)]
        public virtual extern double CoolGasConvectionCoefficient
        {
            [System.Runtime.InteropServices.DispId(0x13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x14, 20 decimal. Same pass-through double handling as the other
        /// temperature-named properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x14)]
        public virtual extern double CoolPowderTemperature
        {
            [System.Runtime.InteropServices.DispId(0x14)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x14)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x15, 21 decimal. Plain double with no managed-side checks.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x15)]
        public virtual extern double CoolPowderConvectionCoefficient
        {
            [System.Runtime.InteropServices.DispId(0x15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x16, 22 decimal. Forwarded unchanged in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x16)]
        public virtual extern double CoolPowderKnockdownFactor
        {
            [System.Runtime.InteropServices.DispId(0x16)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x16)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x17, 23 decimal. The wrapper applies no unit. If a unit label is needed,
        /// get_UnitStringByDispid takes an int, and 23 is this member's DispId in that form.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x17)]
        public virtual extern double DepositionThickness
        {
            [System.Runtime.InteropServices.DispId(0x17)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x17)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x18, 24 decimal. Zero or negative input is not refused by the wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x18)]
        public virtual extern double HatchSpacing
        {
            [System.Runtime.InteropServices.DispId(0x18)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x18)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x19, 25 decimal. Plain double read and written on the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x19)]
        public virtual extern double ScanSpeed
        {
            [System.Runtime.InteropServices.DispId(0x19)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x19)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x1a, 26 decimal. Stored independently of DwellTimeMultiple as far as this
        /// wrapper is concerned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1a)]
        public virtual extern double DwellTime
        {
            [System.Runtime.InteropServices.DispId(0x1a)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x1a)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x1b, 27 decimal. Plain double with no checks in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1b)]
        public virtual extern double DwellTimeMultiple
        {
            [System.Runtime.InteropServices.DispId(0x1b)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x1b)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A uint, DispId 0x1c (28 decimal). Assigning from an int needs a cast:
        /// unchecked((uint)-1) gives 4294967295, while a checked cast throws OverflowException, so
        /// negative counts never reach the COM object as negatives.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1c)]
        public virtual extern uint NumberOfHeatSources
        {
            [System.Runtime.InteropServices.DispId(0x1c)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x1c)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Typed as DSAMProcessSettingsType, the same enum as BuildGasPowderTempType and
        /// CoolGasPowderTempType, so the same named values apply to all three. The integer is not
        /// checked against those names in either direction.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1d)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSAMProcessSettingsType CooldownDuration
        {
            [System.Runtime.InteropServices.DispId(0x1d)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x1d)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x1e, 30 decimal. A double, unlike CooldownDuration just before it, which is an
        /// enum.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1e)]
        public virtual extern double CooldownTime
        {
            [System.Runtime.InteropServices.DispId(0x1e)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x1e)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x1f, 31 decimal. Enum values go over as integers, so casting any int to
        /// DSAMProcessSettingsType compiles and is forwarded, even without a named member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1f)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSAMProcessSettingsType BuildGasPowderTempType
        {
            [System.Runtime.InteropServices.DispId(0x1f)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x1f)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x20, 32 decimal. Same enum type and the same unchecked integer passing as
        /// BuildGasPowderTempType.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x20)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSAMProcessSettingsType CoolGasPowderTempType
        {
            [System.Runtime.InteropServices.DispId(0x20)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x20)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x21, 33 decimal. Plain double with no managed-side validation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x21)]
        public virtual extern double RoomTemperature
        {
            [System.Runtime.InteropServices.DispId(0x21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Typed as DSAMProcessType, DispId 0x22 (34 decimal). Enum values travel as integers
        /// without a range check, so handle unnamed values when reading.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x22)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSAMProcessType ProcessType
        {
            [System.Runtime.InteropServices.DispId(0x22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A parameterized read exposed as a method. It takes an int, such as 12, the decimal form
        /// of PreheatTemp's DispId 0xc, and returns an int computed by the COM object. For an id
        /// the object does not recognize, it either returns some value or fails with an exception;
        /// the stub cannot tell which.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Takes the same int key as get_UnitTypeByDispid but returns a BSTR, marshaled to a
        /// managed string. A null result from the COM side arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x24)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_UnitStringByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// A third lookup keyed by the same int, returning a string. Like the other two, it is a
        /// separate call into the COM object each time, so results are not cached here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x25)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// The string parameter named url is forwarded unchanged. Which forms it accepts, and any
        /// write or path failure, are decided by the COM object and arrive as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveXML([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string url);
        
        /// <summary>
        /// Forwards the url string to the COM object, which fills its own state. Values read before
        /// this call and held in locals do not change, so read the properties again afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadXML([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string url);
        
        /// <summary>
        /// No arguments and no return value; the effect happens entirely inside the COM object. Any
        /// values a caller copied out earlier keep their old contents until read again.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResetDefaults();
        
        /// <summary>
        /// Takes no parameters and returns the created object as a late-bound IDispatch wrapper.
        /// The caller must cast it or use dynamic to reach its members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x29)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// Same shape as AddComment: a parameterless call returning an IDispatch-based object typed
        /// as System.Object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2a)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// Same shape as AddComment and AddFigure; the returned object's members are bound at run
        /// time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2b)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// Read-only late-bound object. Each access calls into the COM object again, so hold the
        /// result in a local to avoid repeated calls in a loop.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2c)]
        public virtual extern object Comments
        {
            [System.Runtime.InteropServices.DispId(0x2c)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch-based object with the same late-bound use as Comments.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2d)]
        public virtual extern object Figures
        {
            [System.Runtime.InteropServices.DispId(0x2d)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch-based object; a null pointer from the COM side arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2e)]
        public virtual extern object Images
        {
            [System.Runtime.InteropServices.DispId(0x2e)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// An enum of type DSAMLayerHeightType, DispId 0x2f (47 decimal). Integers with no named
        /// member pass through unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2f)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSAMLayerHeightType LayerHeightType
        {
            [System.Runtime.InteropServices.DispId(0x2f)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x2f)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A double at DispId 0x30 (48 decimal). The wrapper does not tie it to LayerHeightType;
        /// any interplay between them is handled inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x30)]
        public virtual extern double LayerHeightValue
        {
            [System.Runtime.InteropServices.DispId(0x30)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x30)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A bool at DispId 0x31 (49 decimal). The wrapper does not tie this flag to
        /// InherentStrainDefinition or to the strain scaling properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x31)]
        public virtual extern bool InherentStrain
        {
            [System.Runtime.InteropServices.DispId(0x31)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x31)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Its DispId 0x36 (54 decimal) is declared ahead of 0x32 through 0x35. Calls bind by
        /// DispId and by the interface member, not by the order of declarations here, so reordering
        /// this class changes nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x36)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSAMInherentStrainDefinition InherentStrainDefinition
        {
            [System.Runtime.InteropServices.DispId(0x36)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x36)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x32, 50 decimal. Plain double with no checks. The X, Y and Z variants that
        /// follow are separate values as far as this wrapper is concerned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x32)]
        public virtual extern double StrainScalingFactor
        {
            [System.Runtime.InteropServices.DispId(0x32)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x32)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x33, 51 decimal. Not derived from StrainScalingFactor here; each is read and
        /// written on its own.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x33)]
        public virtual extern double StrainScalingFactorX
        {
            [System.Runtime.InteropServices.DispId(0x33)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x33)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x34, 52 decimal. Independent double, forwarded unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x34)]
        public virtual extern double StrainScalingFactorY
        {
            [System.Runtime.InteropServices.DispId(0x34)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x34)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x35, 53 decimal. Independent double, forwarded unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x35)]
        public virtual extern double StrainScalingFactorZ
        {
            [System.Runtime.InteropServices.DispId(0x35)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x35)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 0x37, 55 decimal, the highest id in the class. A plain double with no validation
        /// in managed code; as everywhere else, a value the COM object rejects comes back as an
        /// exception at the assignment.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x37)]
        public virtual extern double ThermalStrainScalingFactor
        {
            [System.Runtime.InteropServices.DispId(0x37)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(0x37)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
