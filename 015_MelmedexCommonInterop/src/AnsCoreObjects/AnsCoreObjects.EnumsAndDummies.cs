/*
 * Declares managed COM interop bindings: one creatable COM class whose members are all extern
 * InternalCall stubs, so each call on an instance is handed by the runtime to the native object
 * created from the class GUID. The file also declares plain enums whose integer values cross that
 * same boundary, and an IUnknown-based interface in a second namespace. The class combines one
 * persistence interface, members that get and put arrays of doubles, directions, axes and
 * reference collections, and eleven enumerator interfaces whose Next, Skip, Reset and Clone
 * members follow below. Members whose C# signatures would clash between interfaces are implemented
 * explicitly. The rest are public virtual methods that satisfy every interface member with a
 * matching signature, and the class keeps no managed state of its own.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects

{
    /// <summary>
    /// Because the class is ComImport and carries a Guid, a C# new expression creates the native
    /// COM object under that CLSID, and FCanCreate marks the type as creatable.
    /// ClassInterfaceType.None means no class interface is generated, so native callers reach the
    /// object only through the interfaces listed below. The GUID and the interface list must match
    /// the native registration, or creation or the interface casts fail at run time.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("7348e869-9c19-40ce-80cb-81440a14adc5")]
    public class _DUMMYACOClass : 
        global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence, 
        IAnsEnumLegendRules, 
        IAnsTransformIUO, 
        IAnsCoordinateSystemIUO, 
        IAnsEnumInts, 
        IAnsEnumULONGs, 
        IAnsEnumDoubles, 
        IAnsEnumVARIANTs, 
        IAnsEnumBSTRs, 
        IAnsEnumIDisps, 
        IAnsEnumUINTUINTPairs, 
        IEnumAnsTransforms, 
        IEnumAnsReferences, 
        IAnsEnumXYZs
    {
        
        /// <summary>
        /// Hands the stream interface to the native object, which writes its own data through it.
        /// Like every stub here, a failing HRESULT from the native call surfaces as a managed
        /// exception, because no PreserveSig is requested.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveData(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMultiplatformStream pStream);
        
        /// <summary>
        /// Takes the same stream interface as SaveData plus a version number, both passed in only.
        /// How the version changes what is read is decided by the native object, not by this stub.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadData(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMultiplatformStream pStream, 
            [System.Runtime.InteropServices.In()] uint version);
        
        /// <summary>
        /// This is a get-only extern property, so every read is a fresh native call. The managed
        /// side declares no setter.
        /// </summary>
        public virtual extern uint PID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is a read-only extern property like PID, and each access goes to the native object.
        /// </summary>
        public virtual extern uint Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is a read-only version number read from the native object on each access. It is
        /// separate from the version argument that LoadData receives.
        /// </summary>
        public virtual extern uint Version
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is the legend-rule overload of Next. It asks for ulNum items, hands back an item
        /// through a single out interface slot, and reports the count actually fetched in
        /// pcFetched. Overloads of Next differ only by the type of the middle out parameter, which
        /// is why most of them can stay public.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Next(
            [System.Runtime.InteropServices.In()] uint ulNum, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsLegendRule pdVals, 
            out uint pcFetched);
        
        /// <summary>
        /// As a public method, this Skip implicitly implements any interface member with the
        /// signature Skip(uint) that is not bound explicitly further down. The enumerator
        /// interfaces below each bind their own Skip explicitly, because C# allows only one public
        /// method with this signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Public Reset with no parameters, bound the same way as Skip. Every later Reset is an
        /// explicit implementation because its signature would be identical.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        /// <summary>
        /// Clone overloads differ by the interface type of their out parameter, so each can be
        /// public without clashing. The native object returns a new enumerator through it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumLegendRules ppEnumLegendRules);
        
        /// <summary>
        /// The array is In/Out with SizeConst 16. The caller allocates the buffer, its contents go
        /// to native code, and the values the native side fills in come back. Pass an array of at
        /// least 16 doubles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAsArray(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] double[] Array);
        
        /// <summary>
        /// Sends a caller-owned array of 16 doubles to the native object, marshalled in only, so
        /// changes made on the native side do not come back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutAsArray(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] double[] Array);
        
        /// <summary>
        /// Despite the 2D name, this has the same managed shape as GetAsArray: one flat In/Out
        /// double array of 16 elements. The order of those elements is set by the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAs2DArray(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] double[] Array);
        
        /// <summary>
        /// Counterpart of GetAs2DArray. It sends a flat array of 16 doubles in only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutAs2DArray(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] double[] Array);
        
        /// <summary>
        /// Unlike GetAsArray, this array is marked Out only, so it is meant to be filled by native
        /// code. The caller must still supply a 16-element array, because the marshaller does not
        /// allocate it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetTransform(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] double[] pdCSys);
        
        /// <summary>
        /// Sends 16 doubles in only. It uses the same array shape as GetTransform, so a buffer from
        /// one can be passed to the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutTransform(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] double[] pdCSys);
        
        /// <summary>
        /// Sends a caller-owned array declared as 3 doubles to native code, in only. The three
        /// direction setters below share this shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutOrigin(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] pdOrigin);
        
        /// <summary>
        /// GetOrigin is In/Out with SizeConst 3, so the caller must pass a 3-element array that
        /// native code overwrites.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetOrigin(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] pdOrigin);
        
        /// <summary>
        /// Sends 3 doubles in only, with the same marshalling as PutOrigin.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutXDirection(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] pdXDirection);
        
        /// <summary>
        /// Same marshalling as PutXDirection: a 3-double array passed in only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutYDirection(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] pdYDirection);
        
        /// <summary>
        /// Same marshalling as PutXDirection: a 3-double array passed in only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutZDirection(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] pdZDirection);
        
        /// <summary>
        /// Returns a reference collection interface created or held by the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetOriginReferences(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// Returns two values at once: which axis the references belong to, as an eAnsCSysData
        /// value from 0 to 6, and the reference collection itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFirstAxialReferences(
            out eAnsCSysData eAxis, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// Mirrors GetFirstAxialReferences for the last axis, returning both the axis value and its
        /// reference collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetLastAxialReferences(
            out eAnsCSysData eAxis, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// Sets three related values in one call: an alignment type, a vector interface and a
        /// reference collection, all passed in. GetOriginData returns the same three as out
        /// parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetOriginData(
            [System.Runtime.InteropServices.In()] eAnsCSysAlignType alignType, 
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ pVector, 
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        
        /// <summary>
        /// Out-parameter mirror of SetOriginData, in the same parameter order, so what one sets the
        /// other reads back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetOriginData(
            out eAnsCSysAlignType alignType, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsXYZ pVector, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// Takes one eAnsCSysData value. For example, kAnsCSysNegXAxis passes the integer 4 to
        /// native code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFirstAxis([System.Runtime.InteropServices.In()] eAnsCSysData dataItem);
        
        /// <summary>
        /// Reads the first axis back as an eAnsCSysData through an out parameter, not as a return
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFirstAxis(out eAnsCSysData dataItem);
        
        /// <summary>
        /// Counterpart of SetFirstAxis for the last axis.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLastAxis([System.Runtime.InteropServices.In()] eAnsCSysData dataItem);
        
        /// <summary>
        /// Reads the last axis back through an out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetLastAxis(out eAnsCSysData dataItem);
        
        /// <summary>
        /// Same three-part shape as SetOriginData (alignment type, vector, references), applied to
        /// the first axis.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFirstAxisData(
            [System.Runtime.InteropServices.In()] eAnsCSysAlignType alignType, 
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ pVector, 
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        
        /// <summary>
        /// Out-parameter mirror of SetFirstAxisData, in the same order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFirstAxisData(
            out eAnsCSysAlignType alignType, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsXYZ pVector, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// Same three-part shape as SetFirstAxisData, applied to the last axis.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLastAxisData(
            [System.Runtime.InteropServices.In()] eAnsCSysAlignType alignType, 
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ pVector, 
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        
        /// <summary>
        /// Out-parameter mirror of SetLastAxisData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetLastAxisData(
            out eAnsCSysAlignType alignType, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsXYZ pVector, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        
        /// <summary>
        /// This is the only method in the class with a non-void managed return. The native result
        /// is marshalled back as a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetAxesCollinear();
        
        /// <summary>
        /// A read-write extern property in which both accessors are separate native calls. The
        /// setter value is marked In only.
        /// </summary>
        public virtual extern bool FlipFirstAxis
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-write like FlipFirstAxis, covering the last axis.
        /// </summary>
        public virtual extern bool FlipLastAxis
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The int overload of Next, public because no other Next has an out int middle parameter.
        /// Its Skip and Reset below must be explicit, because public Skip(uint) and Reset() already
        /// exist.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Next(
            [System.Runtime.InteropServices.In()] uint ulNum, 
            [System.Runtime.InteropServices.Out()] out int pdVals, 
            out uint pcFetched);
        
        /// <summary>
        /// This explicit binding gives IAnsEnumInts its own Skip with DispId 2. Callers reach it
        /// only through a reference typed as IAnsEnumInts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        extern void IAnsEnumInts.Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Explicit Reset for IAnsEnumInts with DispId 3. The same DispId pattern (2 for Skip, 3
        /// for Reset) repeats for each enumerator below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        extern void IAnsEnumInts.Reset();
        
        /// <summary>
        /// Public Clone overload for IAnsEnumInts, distinguished from the others by its out type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumInts ppEnumInts);
        
        /// <summary>
        /// The uint overload of Next, which differs from the int overload only by the middle out
        /// parameter's type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Next(
            [System.Runtime.InteropServices.In()] uint ulNum, 
            [System.Runtime.InteropServices.Out()] out uint pdVals, 
            out uint pcFetched);
        
        /// <summary>
        /// Explicit Skip for IAnsEnumULONGs, for the same signature-clash reason as
        /// IAnsEnumInts.Skip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        extern void IAnsEnumULONGs.Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Explicit Reset for IAnsEnumULONGs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        extern void IAnsEnumULONGs.Reset();
        
        /// <summary>
        /// Public Clone for IAnsEnumULONGs. The parameter name does not change binding; only the
        /// out type IAnsEnumULONGs matters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumULONGs ppEnumDbls);
        
        /// <summary>
        /// The double overload of Next, following the same single-slot-plus-count shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Next(
            [System.Runtime.InteropServices.In()] uint ulNum, 
            [System.Runtime.InteropServices.Out()] out double pdVals, 
            out uint pcFetched);
        
        /// <summary>
        /// Explicit Skip for IAnsEnumDoubles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        extern void IAnsEnumDoubles.Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Explicit Reset for IAnsEnumDoubles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        extern void IAnsEnumDoubles.Reset();
        
        /// <summary>
        /// Public Clone for IAnsEnumDoubles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumDoubles ppEnumDbls);
        
        /// <summary>
        /// UnmanagedType.Struct on an object out parameter marshals it as a VARIANT, so the item
        /// arrives as whatever managed type the VARIANT converts to. This public overload takes the
        /// C# signature Next(uint, out object, out uint), which is why IAnsEnumIDisps.Next further
        /// down has to be explicit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Next(
            [System.Runtime.InteropServices.In()] uint ulNum, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pdVals, 
            out uint pcFetched);
        
        /// <summary>
        /// Explicit Skip for IAnsEnumVARIANTs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        extern void IAnsEnumVARIANTs.Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Explicit Reset for IAnsEnumVARIANTs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        extern void IAnsEnumVARIANTs.Reset();
        
        /// <summary>
        /// Public Clone for IAnsEnumVARIANTs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumVARIANTs ppEnumVars);
        
        /// <summary>
        /// The string overload of Next. The native BSTR is converted to a managed string through
        /// the BStr marshalling hint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Next(
            [System.Runtime.InteropServices.In()] uint ulNum, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pdVals, 
            out uint pcFetched);
        
        /// <summary>
        /// Explicit Skip for IAnsEnumBSTRs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        extern void IAnsEnumBSTRs.Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Explicit Reset for IAnsEnumBSTRs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        extern void IAnsEnumBSTRs.Reset();
        
        /// <summary>
        /// Public Clone for IAnsEnumBSTRs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumBSTRs ppEnumBSTRs);
        
        /// <summary>
        /// This Next must be explicit: its C# signature is identical to the VARIANT overload, and
        /// only the IDispatch marshalling hint differs. Calling Next(n, out object, out c) on the
        /// class itself reaches the VARIANT version. DispId 1 completes the 1/2/3 numbering for
        /// this enumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        extern void IAnsEnumIDisps.Next(
            [System.Runtime.InteropServices.In()] uint ulNum, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pdVals, 
            out uint pcFetched);
        
        /// <summary>
        /// Explicit Skip for IAnsEnumIDisps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        extern void IAnsEnumIDisps.Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Explicit Reset for IAnsEnumIDisps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        extern void IAnsEnumIDisps.Reset();
        
        /// <summary>
        /// Clone can stay public here even though Next is explicit, because its out type
        /// IAnsEnumIDisps is unique.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumIDisps ppVals);
        
        /// <summary>
        /// The pair overload of Next. Its count parameter is named pcFetch rather than pcFetched,
        /// which does not affect binding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Next(
            [System.Runtime.InteropServices.In()] uint ulNum, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsUINTUINTPair piPair, 
            out uint pcFetch);
        
        /// <summary>
        /// Explicit Skip for IAnsEnumUINTUINTPairs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        extern void IAnsEnumUINTUINTPairs.Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Explicit Reset for IAnsEnumUINTUINTPairs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        extern void IAnsEnumUINTUINTPairs.Reset();
        
        /// <summary>
        /// Public Clone for IAnsEnumUINTUINTPairs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumUINTUINTPairs pEnumPairs);
        
        /// <summary>
        /// The transform overload of Next, returning one IAnsTransform interface per slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Next(
            [System.Runtime.InteropServices.In()] uint ulNum, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsTransform piNext, 
            out uint pcFetched);
        
        /// <summary>
        /// Explicit Skip for IEnumAnsTransforms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        extern void IEnumAnsTransforms.Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Explicit Reset for IEnumAnsTransforms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        extern void IEnumAnsTransforms.Reset();
        
        /// <summary>
        /// Public Clone for IEnumAnsTransforms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumAnsTransforms pEnum);
        
        /// <summary>
        /// The reference overload of Next, returning an IAnsReference interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Next(
            [System.Runtime.InteropServices.In()] uint ulNum, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReference piNext, 
            out uint pcFetched);
        
        /// <summary>
        /// Explicit Skip for IEnumAnsReferences.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        extern void IEnumAnsReferences.Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Explicit Reset for IEnumAnsReferences.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        extern void IEnumAnsReferences.Reset();
        
        /// <summary>
        /// Public Clone for IEnumAnsReferences.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumAnsReferences pEnum);
        
        /// <summary>
        /// The IAnsXYZ overload of Next, the last of the eleven Next members in the class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Next(
            [System.Runtime.InteropServices.In()] uint ulNum, 
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsXYZ pdVals, 
            out uint pcFetched);
        
        /// <summary>
        /// Explicit Skip for IAnsEnumXYZs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        extern void IAnsEnumXYZs.Skip([System.Runtime.InteropServices.In()] uint ulNum);
        
        /// <summary>
        /// Explicit Reset for IAnsEnumXYZs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        extern void IAnsEnumXYZs.Reset();
        
        /// <summary>
        /// Public Clone for IAnsEnumXYZs, the final member of the class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone(
            [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumXYZs ppEnumXYZs);
    }
    /// <summary>
    /// Only the first member has an explicit value, so the rest count up by one from 0. These
    /// integers are what native code sees, so inserting or reordering a member shifts every later
    /// value.
    /// </summary>
    public enum _eAnsLegendTargetType
    {
        kAnsLegendTargetUnknown = 0,
        kAnsLegendTargetDeformation,
        kAnsLegendTargetStress,
        kAnsLegendTargetStrain,
        kAnsLegendTargetTemperature,
        kAnsLegendTargetLife,
        kAnsLegendTargetShape,
        kAnsLegendTargetMarginSafety,
        kAnsLegendTargetFactorSafety,
        kAnsLegendTargetContactStatus,
        kAnsLegendTargetPrincipalVector,
        kAnsLegendTargetEulerVector,
        kAnsLegendTargetDamageStatus,
        kAnsLegendTargetReverseRainbow,
        kAnsLegendTargetInverseFactorSafetyACP,
        kAnsLegendTargetMarginSafetyACP,
        kAnsLegendTargetFactorSafetyACP,
        /// <summary>
        /// Counting from Unknown at 0, this last member carries the value 17.
        /// </summary>
        kAnsLegendTargetDamage,
    }
    /// <summary>
    /// The three members take the values 0, 1 and 2 in order, with 0 meaning unknown.
    /// </summary>
    public enum _eAnsStreamType
    {
        kStreamTypeUnknown = 0,
        kStreamTypeForRead,
        kStreamTypeForWrite,
    }
    /// <summary>
    /// The values run from 0 for ReadOnly up to 6 for CheckBox, so the zero default of an
    /// unassigned field means ReadOnly.
    /// </summary>
    public enum _eAnsWorksheetColumnTypes
    {
        kAnsWorksheetColumnReadOnly = 0,
        kAnsWorksheetColumnEditBox,
        kAnsWorksheetColumnCombobox,
        kAnsWorksheetColumnFileSelection,
        kAnsWorksheetColumnAutoIndexed,
        kAnsWorksheetColumnHidden,
        kAnsWorksheetColumnCheckBox,
    }
    /// <summary>
    /// The explicit values start at 1, so default(_eWorksheetColumnItems), which is 0, matches no
    /// named member.
    /// </summary>
    public enum _eWorksheetColumnItems
    {
        kWorksheetColumnLeftJustified = 1,
        kWorksheetColumnCentered = 2,
        kWorksheetColumnRightJustified = 3,
    }
    /// <summary>
    /// All eight values are explicit, from 1 to 8, so reordering the lines does not change them.
    /// Here too, 0 is not a named member.
    /// </summary>
    public enum _eWorksheetItems
    {
        kWorksheetContextCut = 1,
        kWorksheetContextCopy = 2,
        kWorksheetContextPaste = 3,
        kWorksheetContextAddRow = 4,
        kWorksheetContextDeleteRows = 5,
        kWorksheetContextClearSelection = 6,
        kWorksheetContextTraceMaterial = 7,
        kWorksheetContextDielectricMaterial = 8,
    }
    /// <summary>
    /// The values follow declaration order: Fixed 0, Associative 1, GlobalX 2, GlobalY 3, GlobalZ
    /// 4, Free 5, Component 6, HitPoint 7. They are the alignType values passed to and returned
    /// from the Set/Get...Data methods above.
    /// </summary>
    public enum eAnsCSysAlignType
    {
        kAnsCSysAlignTypeFixed = 0,
        kAnsCSysAlignTypeAssociative,
        kAnsCSysAlignTypeGlobalX,
        kAnsCSysAlignTypeGlobalY,
        kAnsCSysAlignTypeGlobalZ,
        kAnsCSysAlignTypeFree,
        kAnsCSysAlignTypeComponent,
        kAnsCSysAlignTypeHitPoint,
    }
    /// <summary>
    /// Used by SetFirstAxis, SetLastAxis and the axial-reference getters. The values run from
    /// Origin 0 to NegZAxis 6, with the three negative axes at 4, 5 and 6.
    /// </summary>
    public enum eAnsCSysData
    {
        kAnsCSysOrigin = 0,
        kAnsCSysXAxis,
        kAnsCSysYAxis,
        kAnsCSysZAxis,
        kAnsCSysNegXAxis,
        kAnsCSysNegYAxis,
        kAnsCSysNegZAxis,
    }
    /// <summary>
    /// The values are 0 to 3 in order, with Unknown as 0 and thus the default.
    /// </summary>
    public enum eAnsCSysPersistType
    {
        kAnsCSysPersistTypeUnknown = 0,
        kAnsCSysPersistTypeReferenced,
        kAnsCSysPersistTypeUserDefined,
        kAnsCSysPersistTypeConstant,
    }
    /// <summary>
    /// The values are Cartesian 0, Cylindrical 1 and Spherical 2, so an unset value reads as
    /// Cartesian.
    /// </summary>
    public enum eAnsCSysType
    {
        kAnsCSysCartesian = 0,
        kAnsCSysCylindrical,
        kAnsCSysSpherical,
    }
    /// <summary>
    /// Holds a single member with the explicit value 2, so neither 0 nor 1 is a named value of this
    /// enum.
    /// </summary>
    public enum eMimeLixressedStreamMode
    {
        kAnsStreamCompressed = 2,
    }
    /// <summary>
    /// Every value is explicit and they are not contiguous: 0, 1, 9 and -1. Integers from 2 to 8
    /// can still be stored by cast, but they have no names.
    /// </summary>
    public enum eMimeLixressionType
    {
        kAnsStreamNoCompression = 0,
        kAnsStreamBestSpeed = 1,
        kAnsStreamBestCompression = 9,
        kAnsStreamDefault = -1,
    }
    /// <summary>
    /// The values follow declaration order from Root 0 to Dirty 4.
    /// </summary>
    public enum eAnsTransOpState
    {
        kAnsTransOpRoot = 0,
        kAnsTransOpIdle,
        kAnsTransOpInProgress,
        kAnsTransOpClean,
        kAnsTransOpDirty,
    }
    /// <summary>
    /// The values follow declaration order, from Custom 0 to Flip 3.
    /// </summary>
    public enum eAnsTransformType
    {
        kAnsTransformTypeCustom = 0,
        kAnsTransformTypeOffset,
        kAnsTransformTypeRotation,
        kAnsTransformTypeFlip,
    }
}
namespace Melmedex.Common.Interop.AnsEngineeringDataDispIds {


    /// <summary>
    /// This is an IUnknown-based COM interface, so its one method sits in the first vtable slot
    /// after the three IUnknown methods. The Guid is the interface ID that native code must match.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("9675c1f0-37e5-4dc0-a755-64bf6deff6c6")]
    public interface IANSENGINEERINGDATADISPIDS_DUMMY
    {
        /// <summary>
        /// Takes one in-only argument of each of the four kDispId_ types and returns nothing. The
        /// parameter names are kept as they stand, and only their order and types affect the native
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(
            kDispId_AnsDataTable _BIDL_NAME_0000, 
            kDispId_AnsDataTableCollection _BIDL_NAME_0001, 
            kDispId_Convection _BIDL_NAME_0002, 
            kDispId_Material _BIDL_NAME_0003);
    }
}
