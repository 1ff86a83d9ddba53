/*
 * Declares a managed wrapper for a COM coclass identified by the CLSID in its Guid attribute:
 * constructing it with new asks COM to create the object, and every member is an extern
 * InternalCall stub that the runtime forwards to that object, so no logic runs in managed code.
 * Each member carries a dispatch identifier, so the same operations can also be reached late-bound
 * through IDispatch. Strings cross as BSTRs, and object-valued members come back as IDispatch
 * pointers wrapped as object. Indexed values, such as tags and per-load-step activity, appear as
 * paired get_/set_ methods that share one dispatch identifier.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{

    /// <summary>
    /// ClassInterfaceType.None means the runtime generates no class interface, so COM clients reach
    /// these members only through IDSNonlinearAdaptivityAuto. FCanCreate marks the coclass as
    /// creatable in the type library. Because the class has no managed state, two wrapper instances
    /// are two separate COM objects, and nothing here stores values between calls. The order of
    /// members in this class differs from the order of their DispIds, and late-bound callers use
    /// the numbers, not the order. Changing a DispId therefore changes which COM member a call
    /// reaches.
    /// </summary>
    [ComImport()]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [Guid("2dd14e1f-d414-4aa1-a5b9-5253a6d7336c")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class _DSNonlinearAdaptivityAutoClass : IDSNonlinearAdaptivityAuto
    {

        /// <summary>
        /// DispId 1 is repeated on the property and on both accessors, so late-bound reads and
        /// writes resolve to one dispatch member.
        /// </summary>
        [DispIdAttribute(1)]
        public extern virtual string Name
        {
            // The returned BSTR is turned into a managed string by the marshaler.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // In() marks the value as passed into COM only, with nothing copied back to the
            // caller.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only, since there is no setter; a write attempt fails at compile time rather than
        /// reaching COM.
        /// </summary>
        [DispIdAttribute(2)]
        public extern virtual int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only integer; the numbers are produced by the COM object and are not interpreted in
        /// this class.
        /// </summary>
        [DispIdAttribute(3)]
        public extern virtual int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The parent comes back as a bare object wrapping an IDispatch pointer. Callers must cast
        /// it to a known interface or call it late-bound, because no typed interface is declared
        /// for it here.
        /// </summary>
        [DispIdAttribute(4)]
        public extern virtual object Parent
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Like Parent, the child collection is returned untyped as IDispatch, so its members are
        /// reached by casting or late binding.
        /// </summary>
        [DispIdAttribute(5)]
        public extern virtual object Children
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only state reported as the eObjectState enum. The marshaler passes it as its
        /// underlying integer, so values outside the declared enum members can still arrive.
        /// </summary>
        [DispIdAttribute(7)]
        public extern virtual DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, so through IDispatch they form one indexed
        /// property keyed by a 32-bit unsigned index. Because the index is a uint, a negative index
        /// cannot be expressed.
        /// </summary>
        [DispIdAttribute(10006)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Tag([In()] uint index);

        /// <summary>
        /// Writes the tag at the given index; the new string is marshaled in as a BSTR and nothing
        /// is returned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10006)]
        public extern virtual void set_Tag([In()] uint index, [In()]  [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Adds a tag under its own DispId 10003, separate from the indexed get and set.
        /// </summary>
        [DispIdAttribute(10003)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void AddTag([In()]  [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The tag to remove is identified by its string value, not by its index.
        /// </summary>
        [DispIdAttribute(10004)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual void RemoveTag([In()]  [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The bool result is marshaled by the COM default for this signature rather than by an
        /// explicit MarshalAs.
        /// </summary>
        [DispIdAttribute(10005)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual bool get_IsTagInUse([In()]  [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Read-only 32-bit unsigned count, which can serve as the upper bound when iterating
        /// get_Tag by index.
        /// </summary>
        [DispIdAttribute(10002)]
        public extern virtual uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Figures, Comments and Images each pair a read-only collection property with a separate
        /// Add method under a neighbouring DispId (66/67, 64/65, 62/63).
        /// </summary>
        [DispIdAttribute(67)]
        public extern virtual object Figures
        {
            [DispId(67)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only comment collection returned untyped as IDispatch.
        /// </summary>
        [DispIdAttribute(65)]
        public extern virtual object Comments
        {
            [DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns the new item as an untyped IDispatch object.
        /// </summary>
        [DispIdAttribute(64)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddComment();

        /// <summary>
        /// Returns the new figure as an untyped IDispatch object, which the caller must cast or
        /// call late-bound.
        /// </summary>
        [DispIdAttribute(66)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddFigure();

        /// <summary>
        /// Read-only image collection, returned untyped as IDispatch.
        /// </summary>
        [DispIdAttribute(62)]
        public extern virtual object Images
        {
            [DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Returns the new image as an untyped IDispatch object.
        /// </summary>
        [DispIdAttribute(63)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddImage();

        /// <summary>
        /// A read/write enum property; the setter passes the enum's underlying integer value into
        /// COM.
        /// </summary>
        [DispIdAttribute(11)]
        public extern virtual DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Write-only, since there is no getter; the selection is passed as an IDispatch pointer,
        /// so the argument must be a COM-visible object. The current selection cannot be read back
        /// through this wrapper.
        /// </summary>
        [DispIdAttribute(12)]
        public extern virtual object GeometrySelection
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Read/write 32-bit signed integer forwarded unchanged to COM.
        /// </summary>
        [DispIdAttribute(13)]
        public extern virtual int ComponentSelection
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// A 32-bit unsigned value, so negative numbers cannot be passed; any other range check
        /// happens inside the COM object.
        /// </summary>
        [DispIdAttribute(25)]
        public extern virtual uint NonlinearAdaptivityCoordinateSystem
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read-only flag computed on the COM side; nothing here links it to GeometrySelection
        /// beyond what the COM object does.
        /// </summary>
        [DispIdAttribute(14)]
        public extern virtual bool HasValidGeoSelection
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read/write flag with getter and setter under the same DispId 15.
        /// </summary>
        [DispIdAttribute(15)]
        public extern virtual bool NonlinearAdaptivityAddedAtRestart
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Criterion, action and update type (DispIds 22, 21, 41) are each a read/write enum
        /// marshaled as its underlying integer.
        /// </summary>
        [DispIdAttribute(22)]
        public extern virtual DSObjectTypes.DSNonlinearAdaptivityCriterionType NonlinearAdaptivityCriterionTypeDefineBy
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read/write enum property of its own enum type, passed into COM as its integer value.
        /// </summary>
        [DispIdAttribute(21)]
        public extern virtual DSObjectTypes.DSNonlinearAdaptivityActionType NonlinearAdaptivityActionTypeDefineBy
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Uses the same DSNonlinearAdaptivityUpdateType enum as
        /// NonlinearAdaptivityHexDomUpdateTypeDefineBy further down, but under a different DispId,
        /// so the two are stored as separate values.
        /// </summary>
        [DispIdAttribute(41)]
        public extern virtual DSObjectTypes.DSNonlinearAdaptivityUpdateType NonlinearAdaptivityUpdateTypeDefineBy
        {
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Signed integer, so negative values reach COM unless the COM object rejects them.
        /// </summary>
        [DispIdAttribute(42)]
        public extern virtual int NonlinearAdaptivityRecurrenceRate
        {
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Signed integer passed through unchanged; it has a counterpart,
        /// NonlinearAdaptivityHexDomNumSpacedPoints, under DispId 107.
        /// </summary>
        [DispIdAttribute(43)]
        public extern virtual int NonlinearAdaptivityNumSpacedPoints
        {
            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read/write flag; this class does not enforce any dependency between it and the TimeStart
        /// and TimeEnd values.
        /// </summary>
        [DispIdAttribute(44)]
        public extern virtual bool NonlinearAdaptivitySpecifyTimeRange
        {
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read/write flag under DispId 61, placed apart from the numbered adaptivity settings.
        /// </summary>
        [DispIdAttribute(61)]
        public extern virtual bool Suppressed
        {
            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Double-precision value passed by value into COM, where any range checking would take
        /// place.
        /// </summary>
        [DispIdAttribute(23)]
        public extern virtual double NonlinearAdaptivityEnergyCoefficient
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// TimeStart (45) and TimeEnd (46) are independent doubles here; nothing in this wrapper
        /// checks that the start is not after the end.
        /// </summary>
        [DispIdAttribute(45)]
        public extern virtual double NonlinearAdaptivityTimeStart
        {
            [DispId(45)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(45)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read/write double, with its setter marked In() like the others.
        /// </summary>
        [DispIdAttribute(46)]
        public extern virtual double NonlinearAdaptivityTimeEnd
        {
            [DispId(46)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(46)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// A 32-bit unsigned count, so a negative value cannot be expressed.
        /// </summary>
        [DispIdAttribute(24)]
        public extern virtual uint NonlinearAdaptivityNumContactElements
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Unlike the other object-valued members, this one is marshaled as a typed interface
        /// pointer (UnmanagedType.Interface) to IAnsDoubleColl rather than as IDispatch, so callers
        /// get an early-bound collection without casting. It is read-only, so the collection itself
        /// is returned rather than replaced.
        /// </summary>
        [DispIdAttribute(29)]
        public extern virtual AnsCoreObjects.IAnsDoubleColl NonlinearAdaptivityXYZRange
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// X, Y and Z (DispIds 26 to 28) are three separate read/write doubles, so setting a point
        /// takes three COM calls.
        /// </summary>
        [DispIdAttribute(26)]
        public extern virtual double NonlinearAdaptivityCoordinateX
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read/write double forwarded to COM under DispId 27.
        /// </summary>
        [DispIdAttribute(27)]
        public extern virtual double NonlinearAdaptivityCoordinateY
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read/write double forwarded to COM under DispId 28.
        /// </summary>
        [DispIdAttribute(28)]
        public extern virtual double NonlinearAdaptivityCoordinateZ
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Skewness, Jacobian ratio and the three shape metrics are read/write doubles; their
        /// DispIds are 30, 38, 31, 32 and 33.
        /// </summary>
        [DispIdAttribute(30)]
        public extern virtual double NonlinearAdaptivitySkewnessCoefficient
        {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Its DispId, 38, sits after the Has* flags (35 to 37) rather than next to skewness, so no
        /// numbering should be inferred from declaration order.
        /// </summary>
        [DispIdAttribute(38)]
        public extern virtual double NonlinearAdaptivityJacobianRatio
        {
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Paired with the NonlinearAdaptivityHasCornerAng flag under DispId 35; the two are set
        /// independently in this class.
        /// </summary>
        [DispIdAttribute(31)]
        public extern virtual double NonlinearAdaptivityShapeCornerAngle
        {
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Paired with the NonlinearAdaptivityHasAspectRat flag under DispId 36; the two are set
        /// independently.
        /// </summary>
        [DispIdAttribute(32)]
        public extern virtual double NonlinearAdaptivityShapeAspectRatio
        {
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Paired with the NonlinearAdaptivityHasParallelDev flag under DispId 37; the two are set
        /// independently.
        /// </summary>
        [DispIdAttribute(33)]
        public extern virtual double NonlinearAdaptivityShapeParallelDeviation
        {
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Takes a dispatch identifier as a plain int, such as the DispIds declared on this class,
        /// and the COM object answers for that member.
        /// </summary>
        [DispIdAttribute(81)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual bool get_CanParameterize([In()] int dispid);

        /// <summary>
        /// Returns an integer unit type for the member with the given dispatch identifier; the
        /// meaning of the integer is defined by the COM object.
        /// </summary>
        [DispIdAttribute(83)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual int get_UnitTypeByDispid([In()] int dispid);

        /// <summary>
        /// Text counterpart of get_UnitTypeByDispid, returning the unit as a BSTR for the same
        /// dispatch identifier.
        /// </summary>
        [DispIdAttribute(84)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_UnitStringByDispid([In()] int dispid);

        /// <summary>
        /// Returns a parameter name for the given dispatch identifier as a BSTR.
        /// </summary>
        [DispIdAttribute(82)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_ParamNameByDispid([In()] int dispid);

        /// <summary>
        /// Read/write 32-bit unsigned count; the COM object decides what happens to entries when it
        /// shrinks or grows.
        /// </summary>
        [DispIdAttribute(101)]
        public extern virtual uint NumSequenceEntries
        {
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        /// <summary>
        /// get_ActiveAtLoadStep and set_ActiveAtLoadStep share DispId 103, so they form one indexed
        /// property keyed by an unsigned load step number.
        /// </summary>
        [DispIdAttribute(103)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern virtual bool get_ActiveAtLoadStep([In()] uint stepNumber);

        /// <summary>
        /// Sets the flag for one step at a time; covering several steps takes one call per step.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(103)]
        public extern virtual void set_ActiveAtLoadStep([In()] uint stepNumber, [In()] bool bActive);

        /// <summary>
        /// Read/write enum selecting the option type; the three Has* flags below are separate
        /// properties with their own DispIds.
        /// </summary>
        [DispIdAttribute(34)]
        public extern virtual DSObjectTypes.DSNonlinearAdaptivityOptionType NonlinearAdaptivityOptionTypeDefineBy
        {
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Flags 35 to 37 and their metric doubles 31 to 33 are independent COM properties, and
        /// this wrapper does not keep them in step.
        /// </summary>
        [DispIdAttribute(35)]
        public extern virtual bool NonlinearAdaptivityHasCornerAng
        {
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read/write flag forwarded under DispId 36.
        /// </summary>
        [DispIdAttribute(36)]
        public extern virtual bool NonlinearAdaptivityHasAspectRat
        {
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read/write flag forwarded under DispId 37.
        /// </summary>
        [DispIdAttribute(37)]
        public extern virtual bool NonlinearAdaptivityHasParallelDev
        {
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// DispIds 105 to 110 form a second set of update-type, recurrence, spacing and time-range
        /// settings alongside those under DispIds 41 to 46. Setting one set does not change the
        /// other through this wrapper.
        /// </summary>
        [DispIdAttribute(105)]
        public extern virtual DSObjectTypes.DSNonlinearAdaptivityUpdateType NonlinearAdaptivityHexDomUpdateTypeDefineBy
        {
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Signed integer counterpart of NonlinearAdaptivityRecurrenceRate, stored under its own
        /// DispId 106.
        /// </summary>
        [DispIdAttribute(106)]
        public extern virtual int NonlinearAdaptivityHexDomRecurrenceRate
        {
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Signed integer counterpart of NonlinearAdaptivityNumSpacedPoints, under DispId 107.
        /// </summary>
        [DispIdAttribute(107)]
        public extern virtual int NonlinearAdaptivityHexDomNumSpacedPoints
        {
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Flag counterpart of NonlinearAdaptivitySpecifyTimeRange; setting it does not change
        /// DispId 44.
        /// </summary>
        [DispIdAttribute(108)]
        public extern virtual bool NonlinearAdaptivityHexDomSpecifyTimeRange
        {
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Double under DispId 109; its ordering against NonlinearAdaptivityHexDomTimeEnd is not
        /// checked here.
        /// </summary>
        [DispIdAttribute(109)]
        public extern virtual double NonlinearAdaptivityHexDomTimeStart
        {
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Last member, a read/write double under DispId 110 that pairs with
        /// NonlinearAdaptivityHexDomTimeStart.
        /// </summary>
        [DispIdAttribute(110)]
        public extern virtual double NonlinearAdaptivityHexDomTimeEnd
        {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


    }
}
