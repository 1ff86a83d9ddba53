/*
 * Declares two COM-imported class wrappers and one enum so managed code can create and call native
 * objects through the runtime's COM interop. Every extern method marked InternalCall has no
 * managed body; the runtime forwards calls on _CoordinateSystemClass and _FloatsClass instances to
 * the COM object created from each class Guid, through the ICoordinateSystem and IFloats
 * interfaces they implement. No managed state is kept in these classes, so any state lives in the
 * native object. The AnsCoreObjects import supplies the stream interface that the Save and Resume
 * methods of _FloatsClass take.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Melmedex.Common.Interop.AnsCoreObjects;

    /// <summary>
    /// Using new on this class makes the runtime create the COM object whose CLSID is the Guid
    /// below. TypeLibType value 2 is the creatable flag, and ClassInterfaceType.None means no class
    /// interface is generated, so members are reached through ICoordinateSystem.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("e0ec93d1-f487-41e2-a99d-7a7d9d70cfaf")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _CoordinateSystemClass : ICoordinateSystem {
        
        /// <summary>
        /// All seven arguments go to the native object by value. dirOfAxis is a plain int with no
        /// managed range check. DispId 1 is the member id used when the object is called late-bound
        /// through IDispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InitCoordinateSystem([global::System.Runtime.InteropServices.InAttribute()] double originX, [global::System.Runtime.InteropServices.InAttribute()] double originY, [global::System.Runtime.InteropServices.InAttribute()] double originZ, [global::System.Runtime.InteropServices.InAttribute()] int dirOfAxis, [global::System.Runtime.InteropServices.InAttribute()] double axisX, [global::System.Runtime.InteropServices.InAttribute()] double axisY, [global::System.Runtime.InteropServices.InAttribute()] double axisZ);
        
        /// <summary>
        /// Takes no arguments, so whatever it sets up depends only on the native object's own
        /// logic.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InitAsGlobal();
        
        /// <summary>
        /// The three origin coordinates are passed by value, and nothing is returned to the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetOrigin([global::System.Runtime.InteropServices.InAttribute()] double dOriginX, [global::System.Runtime.InteropServices.InAttribute()] double dOriginY, [global::System.Runtime.InteropServices.InAttribute()] double dOriginZ);
        
        /// <summary>
        /// The type is a raw int rather than an enum, so any value compiles and reaches the native
        /// object without a managed check.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetType([global::System.Runtime.InteropServices.InAttribute()] int iCoordinateSystemType);
        
        /// <summary>
        /// The first three doubles go in by value. The last three are by reference so the native
        /// method can write its results into the caller's variables, which C# requires to be
        /// assigned before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WorldToLocal([global::System.Runtime.InteropServices.InAttribute()] double dGlobalX, [global::System.Runtime.InteropServices.InAttribute()] double dGlobalY, [global::System.Runtime.InteropServices.InAttribute()] double dGlobalZ, [global::System.Runtime.InteropServices.InAttribute()] ref double dLocalX, [global::System.Runtime.InteropServices.InAttribute()] ref double dLocalY, [global::System.Runtime.InteropServices.InAttribute()] ref double dLocalZ);
        
        /// <summary>
        /// Mirrors WorldToLocal's argument layout with the roles swapped: three input doubles by
        /// value, then three ref outputs, under DispId 6.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LocalToWorld([global::System.Runtime.InteropServices.InAttribute()] double dLocalX, [global::System.Runtime.InteropServices.InAttribute()] double dLocalY, [global::System.Runtime.InteropServices.InAttribute()] double dLocalZ, [global::System.Runtime.InteropServices.InAttribute()] ref double dGlobalX, [global::System.Runtime.InteropServices.InAttribute()] ref double dGlobalY, [global::System.Runtime.InteropServices.InAttribute()] ref double dGlobalZ);
        
        /// <summary>
        /// EditorBrowsable Never hides this member from IntelliSense but does not block calls.
        /// Unlike the Save of _FloatsClass, it takes no stream.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Save();
        
        /// <summary>
        /// Hidden from IntelliSense like Save and also parameterless, so any stored data it uses is
        /// held by the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Resume();
        
        /// <summary>
        /// Takes the same four axis arguments as the tail of InitCoordinateSystem, without the
        /// origin values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetTransformByDir([global::System.Runtime.InteropServices.InAttribute()] int dirOfAxis, [global::System.Runtime.InteropServices.InAttribute()] double axisX, [global::System.Runtime.InteropServices.InAttribute()] double axisY, [global::System.Runtime.InteropServices.InAttribute()] double axisZ);
    }

    /// <summary>
    /// Explicit values keep each member's integer fixed even if members are reordered or added,
    /// which matters whenever the value is cast to int.
    /// </summary>
    public enum _DrawType {
        /// <summary>
        /// Because kPolyLine is 0, it is also default(_DrawType) and the value of any unassigned
        /// field of this type.
        /// </summary>
        kPolyLine = 0,
        kPoint = 1,
    }

    /// <summary>
    /// As with the class above, new creates the COM object named by this Guid. Value 2 marks it
    /// creatable, and members are reached through IFloats because no class interface is generated.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("a490425d-a05e-435c-b4ee-fd85c08fe2ad")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _FloatsClass : IFloats {
        
        /// <summary>
        /// Count is read-only from managed code because only a getter is declared.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Count {
            // The getter repeats the property's DispId, so late-bound reads of Count use id 1.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes a single-precision float, so a double argument needs an explicit cast and loses
        /// precision in the conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.InAttribute()] float fVal);

        /// <summary>
        /// MarshalAs Interface passes the other collection as a COM interface pointer. The meaning
        /// of the int result comes entirely from the native implementation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Compare([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IFloats piOther);

        /// <summary>
        /// The source collection is marshaled as a COM interface pointer in the same way as in
        /// Compare, and nothing is returned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Copy([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IFloats piOther);

        /// <summary>
        /// No arguments are taken, and Count is read from the native object, so a later read
        /// reflects whatever state Clear leaves behind.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// Item access is a plain get_Item method rather than a C# indexer, so callers write
        /// get_Item(i). Index is not bounds-checked in managed code before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern float get_Item([global::System.Runtime.InteropServices.InAttribute()] int Index);

        /// <summary>
        /// The stream is passed as a COM interface pointer. This Save is not hidden from
        /// IntelliSense, unlike the parameterless Save on _CoordinateSystemClass.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

        /// <summary>
        /// Takes the same stream interface type as Save and marshals it the same way, under DispId
        /// 10.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Resume([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
    }

}
