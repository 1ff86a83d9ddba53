/*
 * Declares a COM-imported class that exposes a native boundary-condition object to managed code.
 * Every member is an extern stub with InternalCall, so each call, property read or property write
 * is sent by the runtime to the native object created from the class GUID, and all state stays on
 * the native side. The members cover several areas: saving to and resuming from a stream, tables
 * of load-variation data keyed by an AnsBCLVType value, coordinate-system setup, activation per
 * load step, and string identifiers and enum selections. Getter and setter pairs share one DispId,
 * and parameterized properties appear as separate get_ and set_ methods.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    /// <summary>
    /// ComImport with Guid means that `new _AnsBCClass()` asks COM to create the object registered
    /// under this CLSID, and it throws a COMException if that class is not registered. TypeLibType
    /// 2 is the can-create flag. ClassInterface 0 is None, so no class interface is generated, and
    /// callers reach the members through IAnsBC or through this class's declarations.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.Guid("58ca1a2d-df03-47fa-b26c-631f66a3360d")]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    public class _AnsBCClass : IAnsBC {
        /// <summary>
        /// piStream crosses as a raw IUnknown pointer, so the compiler accepts any object here. A
        /// managed object is passed through a COM callable wrapper, and a runtime-callable wrapper
        /// hands over its underlying native pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern void Save([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown), System.Runtime.InteropServices.In]
        object piStream);

        /// <summary>
        /// Takes the same IUnknown-marshalled stream argument as Save, with the same rules for what
        /// can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern void Resume([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown), System.Runtime.InteropServices.In]
        object piStream);

        /// <summary>
        /// pDisp is marshalled as the IAnsBC interface pointer. Another instance of this class
        /// qualifies because the class implements IAnsBC, and so does any object whose wrapper can
        /// supply that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void Copy([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]
        IAnsBC pDisp);
        /// <summary>
        /// The property, its getter and its setter all carry DispId 4, which is how IDispatch
        /// models one property with separate get and put invocations. Renumbering any one of the
        /// three would split the pair.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern AnsBCType Type {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            // The setter marks its implicit value parameter [In], so the new Type value travels
            // only toward the native object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Adds a load-variation object for the slot named by bcLVType. pDisp is marshalled as
        /// IDispatch rather than IUnknown, so the argument must be able to supply an IDispatch
        /// pointer. RemoveLoadVariation, get_LoadVariation and set_LoadVariation address the same
        /// slots with the same AnsBCLVType key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void AddLoadVariation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch), System.Runtime.InteropServices.In]
        object pDisp, [System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType);

        /// <summary>
        /// Takes only the slot key, so the removed variation is picked by bcLVType alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void RemoveLoadVariation([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType);

        /// <summary>
        /// get_LoadVariation and set_LoadVariation share DispId 7 and form one COM property indexed
        /// by bcLVType. C# cannot declare a named indexed property, so the property appears as this
        /// method pair. The result comes back as an IDispatch-based object, and the caller must
        /// cast it to a concrete interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern object get_LoadVariation([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType);
        /// <summary>
        /// Following the COM property-put convention, the index argument comes first and the new
        /// value last, so the call is set_LoadVariation(type, variation) and not the other way
        /// round.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern void set_LoadVariation([System.Runtime.InteropServices.In] AnsBCLVType bcLVType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch), System.Runtime.InteropServices.In]
        object pLoadVariationDisp);

        /// <summary>
        /// Reads one double from the table selected by bcLVType. The cell is addressed by the
        /// variable kind (variationVariableType), the row (dataIndex) and a unit-system code.
        /// dataIndex is a signed int, so a negative number crosses unchanged and whatever the
        /// native side does with it decides the outcome.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern double get_Value([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType, [System.Runtime.InteropServices.In]
        uint variationVariableType, [System.Runtime.InteropServices.In]
        int dataIndex, [System.Runtime.InteropServices.In]
        uint unitSystem);
        /// <summary>
        /// Takes the same four key arguments as get_Value, in the same order, with the new value
        /// last. A read and a write of one cell therefore differ only by the trailing dValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern void set_Value([System.Runtime.InteropServices.In] AnsBCLVType bcLVType, [System.Runtime.InteropServices.In] uint variationVariableType, [System.Runtime.InteropServices.In] int dataIndex, [System.Runtime.InteropServices.In] uint unitSystem, [System.Runtime.InteropServices.In] double dValue);

        /// <summary>
        /// Returns the row count of the bcLVType table as a 32-bit unsigned value, so it can never
        /// be negative.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern uint get_DataLength([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType);
        /// <summary>
        /// Writes the row count for one table through the same DispId 9 as get_DataLength. ulVal is
        /// unsigned, so a negative int must be cast before it can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern void set_DataLength([System.Runtime.InteropServices.In] AnsBCLVType bcLVType, [System.Runtime.InteropServices.In] uint ulVal);

        /// <summary>
        /// Returns one whole row, selected by rowIndex and expressed in unitSystem, as an
        /// IDispatch-based object. set_VariationData, AddDataPoint and InsertDataPoint all take the
        /// same kind of row object, so a row read here has the shape those methods accept.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern object get_VariationData([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType, [System.Runtime.InteropServices.In]
        int rowIndex, [System.Runtime.InteropServices.In]
        uint unitSystem);
        /// <summary>
        /// The row object comes last, after table, row and unit system, following the put
        /// convention used by the other get_/set_ pairs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern void set_VariationData([System.Runtime.InteropServices.In] AnsBCLVType bcLVType, [System.Runtime.InteropServices.In] int rowIndex, [System.Runtime.InteropServices.In] uint unitSystem, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch), System.Runtime.InteropServices.In]
        object iDoubles);
        /// <summary>
        /// A read-only count with no setter. The vIndex arguments of get_LoadVariationType and
        /// get_LVBCType are declared alongside it as indexes into the variations.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern uint NumVariations {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            get;
        }

        /// <summary>
        /// Adds a column to a table, keyed by bcLVType and variationVariableType. The two bool
        /// flags carry no MarshalAs, so they use the runtime's default bool marshalling and not the
        /// explicit VariantBool used elsewhere in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern void AddField([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType, [System.Runtime.InteropServices.In]
        uint variationVariableType, [System.Runtime.InteropServices.In]
        bool vbIsDependent, [System.Runtime.InteropServices.In]
        bool vbCanBeVariation);

        /// <summary>
        /// Takes the same (bcLVType, variationVariableType) pair as AddField's first two arguments,
        /// so a column is removed with the key it was added under.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern void RemoveField([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType, [System.Runtime.InteropServices.In]
        uint variationVariableType);

        /// <summary>
        /// Removes the rows between two signed int indexes in the table named by bcLVType. Both
        /// bounds are passed through without managed-side checks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern void RemoveDataPoints([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType, [System.Runtime.InteropServices.In]
        int startIndex, [System.Runtime.InteropServices.In]
        int endIndex);

        /// <summary>
        /// The argument order here differs from InsertDataPoint. This method takes (type, row,
        /// unitSystem), while InsertDataPoint takes (type, index, unitSystem, row). A uint converts
        /// to object, so passing a unit code in the row position still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern void AddDataPoint([System.Runtime.InteropServices.In] AnsBCLVType bcLVType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch), System.Runtime.InteropServices.In]
        object iDoubleDisp, [System.Runtime.InteropServices.In]
        uint unitSystem);
        /// <summary>
        /// The getter returns the native list through IAnsConnectionList, which the runtime wraps
        /// in a runtime-callable wrapper. Each read crosses into native code again and is not
        /// cached on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern IAnsConnectionList Connections {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            get;
        }

        /// <summary>
        /// Returns a uint for the variation at vIndex. get_LVBCType takes the same vIndex and
        /// returns it as an AnsBCLVType, marshalled as I4, so the two calls give differently typed
        /// answers for one index.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern uint get_LoadVariationType([System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int vIndex);

        /// <summary>
        /// Puts the new row before rowIndexToAddBefore. Every argument but the row object comes
        /// first, matching set_VariationData and not AddDataPoint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern void InsertDataPoint([System.Runtime.InteropServices.In] AnsBCLVType bcLVType, [System.Runtime.InteropServices.In] int rowIndexToAddBefore, [System.Runtime.InteropServices.In] uint unitSystem, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch), System.Runtime.InteropServices.In]
        object iDoubles);
        /// <summary>
        /// The setter marshals the enum as a 4-byte signed integer (I4), and the getter uses the
        /// enum's default marshalling through the same DispId 19.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern AnsBCVariationType VariationType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// The return is explicitly I4, so a value the native side sends that is not a defined
        /// AnsBCLVType member still arrives as that raw integer cast to the enum.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern AnsBCLVType get_LVBCType([System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int vIndex);

        /// <summary>
        /// Builds a load variation from a kind code (lvType), a slot (bclvType) and a list of
        /// variables passed as the IDSListWrapper interface pointer.
        /// CreateLoadVariationForMigration takes the same three arguments plus a DefineByType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern void CreateLoadVariation([System.Runtime.InteropServices.In]
        uint lvType, [System.Runtime.InteropServices.In]
        AnsBCLVType bclvType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]
        idlDSLibrary.IDSListWrapper variableList);

        /// <summary>
        /// dOrigin is marshalled as a C-style array with SizeConst 3, so x, y and z are sent as
        /// three doubles. The unit code here is a signed int, while most other unit-system
        /// arguments in this class are uint; both are 32 bits wide, so a cast keeps the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern void SetCoordSystemOrigin([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3), System.Runtime.InteropServices.In]
        double[] dOrigin, [System.Runtime.InteropServices.In]
        int unitSystemForOrigin);

        /// <summary>
        /// Sends two direction vectors of three doubles each. Each vector is followed by its own
        /// uint code for how it is interpreted, giving the argument order (vector, kind, vector,
        /// kind).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern void OrientCoordSystemUsingDirectionVectors([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3), System.Runtime.InteropServices.In]
        double[] dPrimaryDirection, [System.Runtime.InteropServices.In]
        uint primaryDirectionType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3), System.Runtime.InteropServices.In]
        double[] dSecondaryDirection, [System.Runtime.InteropServices.In]
        uint secondaryDirectionType);

        /// <summary>
        /// Returns a transformed copy of the bcLVType variation as an IDispatch-based object.
        /// isGlobal uses default bool marshalling. The FrequencyBased and FromComplexHarmonic
        /// variants (DispIds 52 and 54) take the same pair of arguments, and the latter adds a
        /// DefineByType in front.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern object GetTransformedLoadVariation([System.Runtime.InteropServices.In] AnsBCLVType bcLVType, [System.Runtime.InteropServices.In] bool isGlobal);
        /// <summary>
        /// The getter and setter share DispId 25. Like the other enum selections below, the setter
        /// passes the value as I4 and the getter returns it as the DSObjectTypes enum.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern DSObjectTypes.DSLoadBehavior Behavior {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// One of several enum-valued selection properties. Each is a plain get/put pair on its own
        /// DispId, with I4 on the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern DSObjectTypes.DSShellFaceEnum ShellFaceSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// The return is marshalled as an array of SizeConst 3, so each call builds a new
        /// three-element managed array from the native result. Writing to that array does not
        /// change the origin; SetCoordSystemOrigin does.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern double[] GetCoordSystemOrigin([System.Runtime.InteropServices.In]
        int unitSystemForOrigin);

        /// <summary>
        /// vectorToGet is a uint selector, and the result is three doubles built fresh on each
        /// call, just as GetCoordSystemOrigin's result is.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern double[] GetCoordSystemVector([System.Runtime.InteropServices.In]
        uint vectorToGet);

        /// <summary>
        /// The result crosses as a 16-bit VARIANT_BOOL, where -1 means true and 0 means false, and
        /// is converted to a C# bool. set_ActiveAtLoadStep uses the same DispId 29 and encoding for
        /// the other direction.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern bool get_ActiveAtLoadStep([System.Runtime.InteropServices.In]
        uint stepNumber);
        /// <summary>
        /// stepNumber comes before the flag, following the put convention, and bActive is converted
        /// back to VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern void set_ActiveAtLoadStep([System.Runtime.InteropServices.In]
        uint stepNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool), System.Runtime.InteropServices.In]
        bool bActive);

        /// <summary>
        /// A read-write count of steps. InsertLoadStep and RemoveLoadStep also take uint step
        /// numbers, so every step argument in this class is unsigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern uint NumLoadSteps {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Inserts a step before the given step number, which crosses as a uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern void InsertLoadStep([System.Runtime.InteropServices.In]
        uint stepNumberToInsertBefore);

        /// <summary>
        /// Removes the numbered step. The argument is passed as is, with no managed-side range
        /// check against NumLoadSteps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern void RemoveLoadStep([System.Runtime.InteropServices.In]
        uint stepNumberToRemove);

        /// <summary>
        /// Works like get_ActiveAtLoadStep but is keyed by both bcLVType and the step, so
        /// activation can differ per component. It shares DispId 33 with the setter and uses
        /// VariantBool encoding.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern bool get_ComponentActiveAtLoadStep([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType, [System.Runtime.InteropServices.In]
        uint stepNumber);
        /// <summary>
        /// The table key and step come first and the flag last, converted to VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern void set_ComponentActiveAtLoadStep([System.Runtime.InteropServices.In] AnsBCLVType bcLVType, [System.Runtime.InteropServices.In] uint stepNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool), System.Runtime.InteropServices.In]
        bool bActive);

        /// <summary>
        /// Takes no arguments and returns three doubles, marshalled the same way as
        /// GetCoordSystemOrigin but without a unit-system parameter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern double[] GetCoordSystemEulerAngles();

        /// <summary>
        /// Sets the coordinate-system kind as a uint code. GetCoordSystemType reads it back through
        /// a ref argument and not through a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern void SetCoordSystemType([System.Runtime.InteropServices.In]
        uint eSystemType);

        /// <summary>
        /// The result comes back through eSystemType, which is passed by ref and marshalled as U4.
        /// C# requires the variable to be assigned before the call, e.g. `uint t = 0;
        /// GetCoordSystemType(ref t);`. After the call, t holds the value the native side wrote.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern void GetCoordSystemType([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
        ref uint eSystemType);

        /// <summary>
        /// Neither the parameter nor the return has a MarshalAs, so the AnsBCDataViewType enum
        /// crosses as its underlying integer through DispId 37.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern AnsBCDataViewType get_DataViewType([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType);
        /// <summary>
        /// Per-table setter for the view type. The key comes first and the value (pVal) last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern void set_DataViewType([System.Runtime.InteropServices.In] AnsBCLVType bcLVType, [System.Runtime.InteropServices.In] AnsBCDataViewType pVal);

        /// <summary>
        /// The string is returned as a BSTR and converted to a managed string. The runtime frees
        /// the native BSTR after the copy, so the caller owns only the managed string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern string get_DependentUnitString([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4), System.Runtime.InteropServices.In]
        uint unitSystem);

        /// <summary>
        /// Returns a BSTR name for the bcLVType slot, converted the same way as
        /// get_DependentUnitString.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern string get_VariationName([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType);
        /// <summary>
        /// The property has only a setter, so reading IsUsedBy does not compile. The value is sent
        /// as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern string IsUsedBy {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(40)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A read-write string passed as a BSTR in both directions through DispId 41.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        public virtual extern string Caption {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(41)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(41)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The single scoping id, read and written as a BSTR. get_/set_AnsScopingIdBySubset (DispId
        /// 47) keep separate ids keyed by an int subset.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        public virtual extern string AnsScopingId {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(42)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(42)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A read-write BSTR property on DispId 43 with the same shape as AnsScopingId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        public virtual extern string RemotePointId {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(43)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(43)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Returns the BSTR id for the coordinate system of kind csType. set_CoordinateSystemId
        /// shares DispId 44 and takes the same key first.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(44)]
        public virtual extern string get_CoordinateSystemId([System.Runtime.InteropServices.In]
        AnsBCCSType csType);
        /// <summary>
        /// The id string comes last and is marshalled as a BSTR, so a null string crosses as a null
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(44)]
        public virtual extern void set_CoordinateSystemId([System.Runtime.InteropServices.In] AnsBCCSType csType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]
        string bsId);

        /// <summary>
        /// DispIds jump from 44 to 47 here. The ids must stay as declared because IDispatch calls
        /// resolve members by these numbers.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(47)]
        public virtual extern string get_AnsScopingIdBySubset([System.Runtime.InteropServices.In]
        int subset);
        /// <summary>
        /// The subset index comes first and the BSTR id last, following the put convention.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(47)]
        public virtual extern void set_AnsScopingIdBySubset([System.Runtime.InteropServices.In] int subset, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]
        string bsId);

        /// <summary>
        /// Declared as nint and the getter is marshalled as SysInt, so the value is a raw interface
        /// pointer. The caller must treat it as a COM reference and not as a number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(48)]
        public virtual extern nint AllAnsScopingIds {
            // nint follows the process bitness, so the pointer is 4 bytes in a 32-bit process and
            // 8 bytes in a 64-bit one.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SysInt)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(48)]
            get;
        }

        /// <summary>
        /// An enum selection on DispId 49, following the get/put pattern with I4 on the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(49)]
        public virtual extern DSObjectTypes.DSInstantBurnEnum InstantBurnSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(49)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(49)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// A method and not a property setter, since there is no matching get_ member. It sends a
        /// point count (U4), a double (R8) and a kEDDataType for the table selected by bcLVType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(50)]
        public virtual extern void put_NumLoadStepsWithValue([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4), System.Runtime.InteropServices.In]
        uint numberOfPoints, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8), System.Runtime.InteropServices.In]
        double newValue, [System.Runtime.InteropServices.In]
        ValteFen.kEDDataType eDataType);

        /// <summary>
        /// Asks the native side whether a value is present for the given table, variable kind and
        /// unit system. The answer crosses as a VARIANT_BOOL. The double is passed by value with no
        /// managed-side comparison or tolerance.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern bool ValueExists([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType, [System.Runtime.InteropServices.In]
        uint variableType, [System.Runtime.InteropServices.In]
        double _value, [System.Runtime.InteropServices.In]
        uint unitSystem);

        /// <summary>
        /// A variant of GetTransformedLoadVariation under DispId 52. It takes the same arguments
        /// and returns an IDispatch-based object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern object GetTransformedLoadVariationFrequencyBased([System.Runtime.InteropServices.In] AnsBCLVType bcLVType, [System.Runtime.InteropServices.In] bool isGlobal);
        /// <summary>
        /// An enum selection on DispId 53, following the get/put pattern with I4 on the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern DSObjectTypes.DSLoadRealImaginaryType LoadRealImgSetting {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(53)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(53)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// DefineByType comes before the table key, unlike the other transform methods, whose first
        /// argument is bcLVType.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern object GetTransformedLoadVariationFromComplexHarmonic([System.Runtime.InteropServices.In]
        DSObjectTypes.DefineByType defineBy, [System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType, [System.Runtime.InteropServices.In]
        bool isGlobal);

        /// <summary>
        /// Takes the same first three arguments as CreateLoadVariation, with lvType explicitly U4,
        /// plus a trailing DefineByType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern void CreateLoadVariationForMigration([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4), System.Runtime.InteropServices.In]
        uint lvType, [System.Runtime.InteropServices.In]
        AnsBCLVType bclvType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]
        idlDSLibrary.IDSListWrapper variableList, [System.Runtime.InteropServices.In]
        DSObjectTypes.DefineByType defineBy);

        /// <summary>
        /// Returns one transformed double for a step. unitSystem is a signed int here while most
        /// other unit arguments are uint, and vbToGlobal uses default bool marshalling.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern double GetTransformedLoadVariationValueAtStep([System.Runtime.InteropServices.In]
        AnsBCLVType bcLVType, [System.Runtime.InteropServices.In]
        uint step, [System.Runtime.InteropServices.In]
        int unitSystem, [System.Runtime.InteropServices.In]
        bool vbToGlobal);

        /// <summary>
        /// The return bool has no MarshalAs, so it uses the runtime's default bool marshalling,
        /// unlike the VariantBool returns around it. Adding or changing the attribute would change
        /// how the native result is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(57)]
        public virtual extern bool GetAllowLoadDataSendByConstant();

        /// <summary>
        /// Takes no arguments, and the result is marshalled explicitly as a VARIANT_BOOL.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(58)]
        public virtual extern bool GetIsCoordinateSystemAlignedToIdentity();
        /// <summary>
        /// The properties from here through ArtificialViscosityForShellsSelection each have their
        /// own DispId (59 to 66). Each is an enum get/put pair with I4 on the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern DSObjectTypes.DSBeamSolutionTypeEnum BeamSolutionTypeSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(59)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(59)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// An enum selection on DispId 60, following the same get/put pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern DSObjectTypes.DSShellBWCWarpCorrectionEnum ShellBWCWarpCorrectionSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(60)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(60)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// An enum selection on DispId 61, following the same get/put pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern DSObjectTypes.DSShellThicknessUpdateEnum ShellThicknessUpdateSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(61)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(61)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// An enum selection on DispId 62, following the same get/put pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern DSObjectTypes.DSShellInertiaUpdateEnum ShellInertiaUpdateSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(62)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(62)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// An enum selection on DispId 63, following the same get/put pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern DSObjectTypes.DSTetIntegrationTypeEnum TetIntegrationTypeSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(63)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(63)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// An enum selection on DispId 64, following the same get/put pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern DSObjectTypes.DSHexIntegrationTypeEnum HexIntegrationTypeSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(64)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(64)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// An enum selection on DispId 65, following the same get/put pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        public virtual extern DSObjectTypes.DSHourglassDampingTypeEnum HourglassDampingTypeSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(65)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(65)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// The last of the numbered selection properties before DispId 67, following the same
        /// get/put pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern DSObjectTypes.DSArtificialViscosityForShellsEnum ArtificialViscosityForShellsSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(66)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(66)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }

        /// <summary>
        /// Takes no step argument, only the table key and a default-marshalled bool. The result is
        /// returned as an R8 double.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(67)]
        public virtual extern double GetComponentsContributionValueAtStep([System.Runtime.InteropServices.In] AnsBCLVType bcLVType, [System.Runtime.InteropServices.In] bool vbIsLoadConstant);
        /// <summary>
        /// An enum selection on DispId 68 and the last member of the class. It follows the same
        /// get/put pattern with I4 on the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(68)]
        public virtual extern DSObjectTypes.DSLimitBCDirectionEnum LimitBCDirectionSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(68)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(68)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
    }
}
