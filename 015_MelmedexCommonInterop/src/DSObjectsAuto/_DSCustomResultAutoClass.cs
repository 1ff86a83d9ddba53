/*
 * Declares a COM class that managed code can create and then use to read, set and call members on
 * a native object, by way of the IDSCustomResultAuto interface it implements. Every member is
 * extern and marked InternalCall, so the runtime wrapper sends each call straight to the native
 * side, and all behaviour lives there. Strings cross as BSTRs, members typed object cross as
 * IDispatch pointers, enums cross as their underlying integers, and a failed call reaches the
 * caller as an exception rather than a return code. Managed code keeps no state of its own, so a
 * getter's value reflects the native object at the moment of the call. Any order in which members
 * must be called is enforced, if at all, by the native object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport together with the Guid makes `new _DSCustomResultAutoClass()` ask COM to create
    /// the object registered under that class ID instead of running a managed constructor.
    /// ClassInterfaceType.None means no extra class interface is generated, so COM clients reach
    /// these members only through the implemented interface. The class declares no fields, so
    /// copying a reference to an instance shares the same native object rather than duplicating it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("a33dda0c-7299-4628-9fbe-44849a16f64b")]
    public  class _DSCustomResultAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSCustomResultAuto    
    {
        
        /// <summary>
        /// This is a read/write string. The property and both of its accessors carry DispId 1, and
        /// they must keep the same number, because a late-bound caller names the member by that
        /// number alone. Changing it would silently point such callers at another member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public extern virtual string Name
        {
            // The marshaler turns the returned BSTR into a managed string and frees the native
            // copy, and a null BSTR comes back as null.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // [In] means the string only travels to the native side and nothing is copied back. A
            // null string is passed as a null BSTR, not as an empty one.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This is read-only because it has no setter, so an assignment to it fails at compile time
        /// rather than at run time. The value is a signed 32-bit int read fresh from the native
        /// object on every access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public extern virtual int ID
        {
            // Each read is a separate native call, so callers that need the same value repeatedly
            // should cache it themselves, because nothing here caches it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }
        
        /// <summary>
        /// A property may be called Class because C# identifiers are case-sensitive and only the
        /// lower-case `class` is a keyword. It is read-only and returns a signed 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public extern virtual int Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }
        
        /// <summary>
        /// This is a read-only object marshaled as IDispatch. The caller receives a
        /// runtime-callable wrapper, or null for a null pointer, and must cast it to a known
        /// interface or use dynamic or late binding to call anything on it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public extern virtual object Parent
        {
            // Every read returns a wrapper around whatever IDispatch pointer the native side hands
            // back. Comparing two reads with == compares wrappers, so equality holds only when the
            // runtime reuses the same wrapper for the same native identity.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// This is a read-only IDispatch object like Parent, exposed as plain object. Its members
        /// can be reached only by casting or by late binding.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public extern virtual object Children
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// This enum is read-only and arrives as its underlying integer. C# does not check enum
        /// values, so a number the native side returns that has no named member still comes
        /// through, and callers should allow for values outside the declared set.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
        }
        
        /// <summary>
        /// This method takes no arguments and returns an IDispatch object. Each call is a fresh
        /// native call, so two calls can produce two different objects. The returned wrapper holds
        /// a native reference until it is collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public extern virtual object AddComment();
        
        /// <summary>
        /// Like AddComment, this method takes no input and returns an IDispatch object as plain
        /// object. Any failure reported by the native side is raised as an exception, so a null
        /// result is not how errors are signalled here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public extern virtual object AddFigure();
        
        /// <summary>
        /// This is the third no-argument method returning an IDispatch object. Its DispId of 12
        /// follows those of AddComment (10) and AddFigure (11), and that matters only to late-bound
        /// callers, who address it by that number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public extern virtual object AddImage();
        
        /// <summary>
        /// This property is write-only. It has a setter and no getter, so this class gives no way
        /// to read back what was assigned, and anyone who needs the value later must keep their own
        /// reference.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        public extern virtual object GeometrySelection
        {
            // When a managed object that is not already a COM wrapper is assigned, the runtime
            // hands the native side a COM-callable wrapper for it. An existing wrapper is passed
            // as its underlying IDispatch pointer. Null becomes a null pointer.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// This is a read-only string, returned as a BSTR that is converted and freed by the
        /// marshaler on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public extern virtual string TypeString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// This is a read/write enum with DispId 49. It is declared here between DispIds 21 and 50,
        /// and declaration order does not affect late binding, which uses only the number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(49)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(49)]
            get;
            // The setter passes the enum's integer value, so a cast such as
            // (DSGeometryDefineByType)999 compiles and sends 999 without any check on the managed
            // side. Rejecting such a value, if it happens, is up to the native object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(49)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write unsigned 32-bit value. An unchecked cast of -1 to uint becomes
        /// 4294967295 and is sent as that value. In a checked context the same cast of a runtime
        /// value throws OverflowException before any native call is made.
        /// </summary>
        [System.Runtime.InteropServices.DispId(50)]
        public extern virtual uint PathSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(50)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(50)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write enum marshaled as its integer value. Its DispId of 22 is lower than
        /// those of the two properties just above it, which again shows that the numbers, not the
        /// member order, define the dispatch mapping.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSShellFaceEnum ShellFaceEnum
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write string. Any text the caller assigns is passed through unchanged as
        /// a BSTR, and its content is checked, if at all, only on the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        public extern virtual string Expression
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // A null string and an empty string are sent differently: null becomes a null BSTR and
            // "" becomes a zero-length BSTR, so callers should not treat the two as
            // interchangeable here.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This is a read-only signed int that is kept under its name UnitSytemForExpression
        /// exactly as written. Renaming it would break managed callers that bind to the name, but
        /// it would not affect late-bound callers, who use DispId 24.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public extern virtual int UnitSytemForExpression
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            get;
        }
        
        /// <summary>
        /// This read/write enum comes from the WBUnitTypes namespace, not DSObjectTypes like most
        /// of the enums here, so code that uses it needs that namespace too.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public extern virtual Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType OutputUnitType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(28)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(28)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write uint with DispId 26. Because it is unsigned, negative numbers
        /// cannot be passed without an explicit cast that wraps around, for example -2 becomes
        /// 4294967294.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public extern virtual uint CoordinateSystemSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read-only double copied bit for bit across the boundary, so NaN or infinity
        /// from the native side comes through unchanged. Callers should check double.IsNaN before
        /// doing arithmetic if the native object can return such values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public extern virtual double Minimum
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(29)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double marshaled like Minimum. The two are fetched in separate
        /// native calls, so if the native state changes between reads, the pair need not describe
        /// the same moment.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public extern virtual double Maximum
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double. There is no setter, so code that needs to change this value
        /// must use a writable member such as DisplayTime, if that is the intent, and cannot assign
        /// it here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        public extern virtual double Time
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(31)]
            get;
        }
        
        /// <summary>
        /// This is a read-only signed int, fetched from the native object on every access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        public extern virtual int LoadStep
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(32)]
            get;
        }
        
        /// <summary>
        /// This is a read-only signed int with DispId 33, one above LoadStep. Each is a separate
        /// native call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        public extern virtual int Substep
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(33)]
            get;
        }
        
        /// <summary>
        /// This is a read-only signed int. Being signed, it can carry negative values if the native
        /// side returns them, and nothing here clamps it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        public extern virtual int IterationNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(34)]
            get;
        }
        
        /// <summary>
        /// Bool crosses as a VARIANT_BOOL. True is sent as -1 and false as 0, and on the way back
        /// any nonzero value becomes true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        public extern virtual bool CalculateTimeHistory
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(35)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(35)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write enum marshaled as its underlying integer, with no range check in
        /// managed code in either direction.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSSetDriverStyle SetDriver
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(36)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(36)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write uint. Values above int.MaxValue, such as 3000000000, are valid to
        /// pass here, although they would overflow an int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        public extern virtual uint SetNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(37)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(37)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write double with DispId 27. It is declared after DispId 37 and before
        /// 39, and that ordering matters to no caller because dispatch depends only on the number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        public extern virtual double DisplayTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(27)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(27)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write double. Doubles pass by value with no conversion, so the native
        /// side receives exactly the bits that were assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        public extern virtual double RequestedFrequency
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(39)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(39)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write string with DispId 25, marshaled as a BSTR both ways: converted and
        /// freed on read, passed [In] and not copied back on write.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        public extern virtual string Identifier
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This method takes no arguments and returns void, so its only effect is on the native
        /// object. A failure shows up only as an exception, and callers who need the result must
        /// read properties such as Name afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(38)]
        public extern virtual void RenameBasedOnDefinition();
        
        /// <summary>
        /// This is a read-only string. Each read allocates a new managed string from the returned
        /// BSTR, so comparisons should use string equality, not reference equality.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        public extern virtual string MinimumBodyName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(40)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// This is a read-only string paired in form with MinimumBodyName, fetched in its own
        /// native call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        public extern virtual string MaximumBodyName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(41)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// This is a read/write double with DispId 42.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        public extern virtual double PhaseAngle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(42)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(42)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write double with DispId 105, which is far above its neighbours' numbers.
        /// Late-bound code must use 105 whatever the declaration order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(105)]
        public extern virtual double PhaseIncrement
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(105)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(105)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// A C# property cannot take a parameter by name, so this getter, which takes an int
        /// argument, is exposed as an ordinary method with a get_ prefix. The argument is passed
        /// [In] by value and the int result is returned directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(43)]
        public extern virtual int get_UnitTypeByDispid([System.Runtime.InteropServices.In] int dispid);
        
        /// <summary>
        /// This takes the same kind of int argument as get_UnitTypeByDispid but returns a BSTR
        /// converted to a managed string. A null result reaches the caller as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(44)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public extern virtual string get_UnitStringByDispid([System.Runtime.InteropServices.In] int dispid);
        
        /// <summary>
        /// This is a third int-keyed getter written as a method, returning a string. An argument
        /// the native side does not accept surfaces as an exception, not as an empty result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(45)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public extern virtual string get_ParamNameByDispid([System.Runtime.InteropServices.In] int dispid);
        
        /// <summary>
        /// This is a read/write signed int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(46)]
        public extern virtual int Layer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(46)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(46)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// Inside this class the name Type refers to this string property, so any code added here
        /// that means System.Type must write it out in full.
        /// </summary>
        [System.Runtime.InteropServices.DispId(47)]
        public extern virtual string Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(47)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(47)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This is a read/write string, marshaled as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(48)]
        public extern virtual string Component
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(48)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(48)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This is a read/write enum from DSObjectTypes, passed as its integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSResultGraphType GraphControlsXAxis
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(51)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(51)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write signed int. It is typed int rather than an enum, so the compiler
        /// gives no help with which values make sense, and the caller must know the accepted
        /// numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(52)]
        public extern virtual int ResultAveraging
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(52)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(52)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This takes a string argument named filePath, passed [In] as a BSTR, and returns a
        /// string. What is done with the path, and what the returned text holds, is decided
        /// entirely by the native implementation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(53)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public extern virtual string CreateTabbedFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath);
        
        /// <summary>
        /// This is one of four read-only doubles with consecutive DispIds from 54 to 57. Each is
        /// fetched in its own call, so a set of values read one after another reflects the native
        /// state at slightly different times.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        public extern virtual double MinimumOfMinimumOverTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(54)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double, DispId 55, marshaled bit for bit like the others in its
        /// group.
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        public extern virtual double MaximumOfMinimumOverTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(55)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double, DispId 56.
        /// </summary>
        [System.Runtime.InteropServices.DispId(56)]
        public extern virtual double MinimumOfMaximumOverTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(56)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double, DispId 57, and the last of its group of four.
        /// </summary>
        [System.Runtime.InteropServices.DispId(57)]
        public extern virtual double MaximumOfMaximumOverTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(57)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double with DispId 58.
        /// </summary>
        [System.Runtime.InteropServices.DispId(58)]
        public extern virtual double Average
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(58)]
            get;
        }
        
        /// <summary>
        /// Its signature mirrors CreateTabbedFile, taking a string and returning a string, but the
        /// argument is named fileText. Both directions go through BSTR conversion, so embedded null
        /// characters are kept by the length-prefixed BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(59)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public extern virtual string ReadTabbedFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileText);
        
        /// <summary>
        /// This is a read-only double with DispId 60.
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        public extern virtual double Flow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(60)]
            get;
        }
        
        /// <summary>
        /// This is a read-only bool sent as a VARIANT_BOOL, in which any nonzero native value reads
        /// as true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        public extern virtual bool IsSolved
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(62)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double with DispId 84, placed between DispIds 62 and 63 in the
        /// declaration order without any effect on dispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        public extern virtual double LoadMultiplier
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(84)]
            get;
        }
        
        /// <summary>
        /// This is the first of four read-only doubles with DispIds 63 to 66. None has a setter, so
        /// they can only be observed through this class, never assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63)]
        public extern virtual double CyclicMinimumOverPhase
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(63)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double, DispId 64.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        public extern virtual double CyclicMaximumOverPhase
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(64)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double, DispId 65.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        public extern virtual double CyclicPhaseForMinimum
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(65)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double, DispId 66, the last of the four.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        public extern virtual double CyclicPhaseForMaximum
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(66)]
            get;
        }
        
        /// <summary>
        /// This is a read/write uint. It is unsigned, so a value like (uint)-1 arrives as
        /// 4294967295 rather than being refused in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(67)]
        public extern virtual uint CyclicHarmonicIndex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(67)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(67)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write double with DispId 68.
        /// </summary>
        [System.Runtime.InteropServices.DispId(68)]
        public extern virtual double CyclicPhaseAngle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(68)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(68)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write uint typed as a plain number rather than an enum, so the accepted
        /// values are not visible here and any 32-bit unsigned value will be marshaled.
        /// </summary>
        [System.Runtime.InteropServices.DispId(69)]
        public extern virtual uint CyclicMode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(69)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(69)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write uint with DispId 70, marshaled by value with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        public extern virtual uint ComponentSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(70)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(70)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write uint with DispId 71.
        /// </summary>
        [System.Runtime.InteropServices.DispId(71)]
        public extern virtual uint CyclicPhaseHistory
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(71)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(71)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read-only double with DispId 72.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        public extern virtual double ActualFrequency
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(72)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double with DispId 75, declared ahead of the member with DispId 73.
        /// </summary>
        [System.Runtime.InteropServices.DispId(75)]
        public extern virtual double ActualStability
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(75)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double with DispId 76.
        /// </summary>
        [System.Runtime.InteropServices.DispId(76)]
        public extern virtual double ActualModalDampingRatio
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(76)]
            get;
        }
        
        /// <summary>
        /// This is a read-only double with DispId 77.
        /// </summary>
        [System.Runtime.InteropServices.DispId(77)]
        public extern virtual double ActualLogarithmicDecrement
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(77)]
            get;
        }
        
        /// <summary>
        /// This is a read/write IDispatch object. On read the caller gets a wrapper or null. On
        /// write a managed object is exposed to the native side through a COM-callable wrapper,
        /// which stays alive while the native side holds a reference to it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        public extern virtual object ExternalObject
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(73)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            // Assigning null passes a null IDispatch pointer. Whether that clears the value or is
            // rejected with an error is decided natively.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(73)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// This is a read-only string returned as a converted BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(74)]
        public extern virtual string ResultFileName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(74)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// This is a read/write bool passed as a VARIANT_BOOL, -1 for true and 0 for false.
        /// </summary>
        [System.Runtime.InteropServices.DispId(78)]
        public extern virtual bool Suppressed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// get_Tag and set_Tag both use DispId 10006. COM tells a property get from a put by the
        /// invoke kind, not by the number, so the two methods stand for one indexed property. The
        /// index is a uint, so a negative value cannot be passed without wrapping.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public extern virtual string get_Tag([System.Runtime.InteropServices.In] uint index);
        
        /// <summary>
        /// This writes the indexed value paired with get_Tag: the index goes first and the new
        /// string second, both [In]. Any index checking is done natively, and a rejected index
        /// comes back as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        public extern virtual void set_Tag([System.Runtime.InteropServices.In] uint index, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// This passes a single string [In] and returns nothing. Its DispId of 10003 sits with the
        /// other tag members in the 10000 range, apart from the rest of the class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10003)]
        public extern virtual void AddTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// This is a read/write signed int with DispId 79, declared among the tag members but
        /// numbered with the ordinary ones.
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        public extern virtual int CrackID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(79)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(79)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This takes the string to remove and returns void, so a caller cannot tell from the
        /// return whether anything matched. get_IsTagInUse, called beforehand, gives a bool answer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10004)]
        public extern virtual void RemoveTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// This is a string-keyed getter written as a method because it takes an argument. The bool
        /// result crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10005)]
        public extern virtual bool get_IsTagInUse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// This is a read-only uint, DispId 10002, and so part of the 10000-range tag group. It is
        /// unsigned, so it cannot be negative, and an empty collection would read as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        public extern virtual uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10002)]
            get;
        }
        
        /// <summary>
        /// This is a read/write signed int, typed as a plain number like ResultAveraging.
        /// </summary>
        [System.Runtime.InteropServices.DispId(80)]
        public extern virtual int ResultAveragingAcross
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(80)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(80)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write bool marshaled as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(81)]
        public extern virtual bool IsACTResult
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(81)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(81)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This takes an object marshaled as IDispatch, so the argument must be something that can
        /// be exposed as IDispatch: a COM wrapper, a managed object given a COM-callable wrapper,
        /// or null. It returns a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(82)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public extern virtual string ExportNodalResults([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// This is a read-only bool. There is no setter, so its value can change only through
        /// native-side logic, perhaps when ExternalObject is assigned, which this class does not
        /// show.
        /// </summary>
        [System.Runtime.InteropServices.DispId(83)]
        public extern virtual bool IsExternalObjectBased
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(83)]
            get;
        }
        
        /// <summary>
        /// This is a read/write string with DispId 85.
        /// </summary>
        [System.Runtime.InteropServices.DispId(85)]
        public extern virtual string ResultLegendStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(85)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(85)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This is a read/write enum with DispId 87, declared before the member with DispId 86.
        /// </summary>
        [System.Runtime.InteropServices.DispId(87)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSSubScopingDefineByType SubScopeDefineBy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(87)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(87)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write IDispatch object, with the same wrapper rules as ExternalObject on
        /// reads and writes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(86)]
        public extern virtual object PlySelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(86)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(86)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// This is the only member in the class with no DispId attribute. Calls made through the
        /// interface vtable do not need one, but late-bound callers cannot look it up by a number
        /// taken from this class. It takes an int and returns a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool get_CanAddId([System.Runtime.InteropServices.In] int lDSId);
        
        /// <summary>
        /// This is a read/write enum with DispId 88.
        /// </summary>
        [System.Runtime.InteropServices.DispId(88)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSCoreResultType CoreResultType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(88)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(88)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write enum with DispId 89, passed as its integer value without range
        /// checks.
        /// </summary>
        [System.Runtime.InteropServices.DispId(89)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.ResultRelativityType ResultRelativity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(89)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(89)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write enum with DispId 90.
        /// </summary>
        [System.Runtime.InteropServices.DispId(90)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.ResultScopeByType ResultScopeBy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(90)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(90)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write double. Any double, including 0, a negative number or NaN, is
        /// marshaled unchanged, and only the native side can refuse it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(91)]
        public extern virtual double ResultScaleFactor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(91)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(91)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write double with DispId 92. The range of values that makes sense is not
        /// enforced by anything in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(92)]
        public extern virtual double ResultPSDProbability
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(92)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(92)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write string with DispId 94, marshaled as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(94)]
        public extern virtual string SolverComponentSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(94)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(94)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This is a read/write enum with DispId 97, declared ahead of DispIds 95 and 96.
        /// </summary>
        [System.Runtime.InteropServices.DispId(97)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSSolverComponentTypeEnum SolverComponentTypeSelectionEnum
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(97)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(97)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read-only value marshaled as a typed interface rather than IDispatch, so the
        /// caller gets an IDSListWrapper and can call its members directly without a cast or late
        /// binding.
        /// </summary>
        [System.Runtime.InteropServices.DispId(95)]
        public extern virtual Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper SolverComponentSelectionList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(95)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// This is a read/write uint with DispId 96.
        /// </summary>
        [System.Runtime.InteropServices.DispId(96)]
        public extern virtual uint IterationStep
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(96)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(96)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write uint with DispId 98.
        /// </summary>
        [System.Runtime.InteropServices.DispId(98)]
        public extern virtual uint RpmSetNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(98)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(98)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write int. Unlike the uint selections it is signed, so negative values
        /// such as -1 reach the native side as they are.
        /// </summary>
        [System.Runtime.InteropServices.DispId(99)]
        public extern virtual int CyclicSectorDisplayRangeBegin
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(99)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(99)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write enum with DispId 100.
        /// </summary>
        [System.Runtime.InteropServices.DispId(100)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSSolutionCombinationDriverStyle SolutionCombinationDriver
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(100)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(100)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read-only string, fetched on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(101)]
        public extern virtual string PlotDataUnitString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(101)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// This takes an int argument and returns a string. Its DispId of 102 is one above that of
        /// the read-only PlotDataUnitString.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(102)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public extern virtual string PlotDataUnitStringFromType([System.Runtime.InteropServices.In] int uType);
        
        /// <summary>
        /// This is a read/write string with DispId 103, passed as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(103)]
        public extern virtual string GlobalIDSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(103)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(103)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This is a no-argument method returning a bool as a VARIANT_BOOL, written as a method
        /// rather than as a read-only property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(104)]
        public extern virtual bool GetShowGeomDefineBySolverComponent();
        
        /// <summary>
        /// This is a read/write bool with DispId 106.
        /// </summary>
        [System.Runtime.InteropServices.DispId(106)]
        public extern virtual bool ForceInputUnitSysToSolverUnitSys
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(106)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(106)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read/write IDispatch object with DispId 107, following the same wrapper and
        /// null rules as PlySelection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(107)]
        public extern virtual object PliesSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(107)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(107)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// This is a read/write signed int with DispId 108.
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        public extern virtual int PliesId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(108)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(108)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// This is a read-only string with DispId 109, the highest DispId below the 10000-range tag
        /// group.
        /// </summary>
        [System.Runtime.InteropServices.DispId(109)]
        public extern virtual string ACTName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(109)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
}
