#pragma warning disable CS1591

namespace Melmedex.Common.Interop.WBGfxControls
{
    /// <summary>
    /// ComImport together with the Guid makes the runtime treat this class as a coclass.
    /// Constructing it goes through COM activation with that CLSID, and if no class with that CLSID
    /// is registered, the constructor throws a COMException instead of returning an object.
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM sees
    /// only the implemented interfaces. The FCanCreate type-library flag marks the coclass as one
    /// that clients may instantiate.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("94cd0194-7517-4fd1-9e04-a70f693c3e49")]
    [System.Runtime.InteropServices.ComImport()]
    public class _WBLegendClass : Melmedex.Common.Interop.WBGfxControls.IWBLegend
    {
        /// <summary>
        /// DispId 1 is the dispatch identifier that late-bound callers use for this property.
        /// Getter and setter both carry it, because COM pairs propget and propput under one DISPID.
        /// On the managed side the value is typed object; across the boundary it travels as an
        /// IUnknown pointer in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern object Stream
        {
            // The getter wraps the returned IUnknown pointer in a managed object, and a null
            // interface pointer comes back as null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
            // InAttribute marshals the assigned value in one direction only, from caller to COM
            // object. UnmanagedType.IUnknown hands over the IUnknown pointer that the runtime
            // obtains for the managed object before the call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Reads one entry of an indexed value by passing index as a 32-bit int. There is no
        /// managed range check, so the COM implementation decides which indices are valid. A
        /// failure HRESULT it returns is raised here as an exception rather than handed back as a
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern double get_RangeValue(int index);

        /// <summary>
        /// Pairs with get_RangeValue under DispId 2. For example, a late-bound client writing
        /// RangeValue(3) = 1.5 invokes DISPID 2 as a property put with index 3 and value 1.5, and
        /// reading RangeValue(3) invokes the same DISPID as a property get.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern void set_RangeValue(int index, [System.Runtime.InteropServices.InAttribute()] double newVal);

        /// <summary>
        /// EditorBrowsable(Never) hides this member from IntelliSense completion lists but leaves
        /// it callable. It shares DispId 3 with set_ContourColor, and this declaration passes only
        /// the index and yields no value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void get_ContourColor(int index);

        /// <summary>
        /// Reaches DispId 3 as well. As declared, the only argument sent is the index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void set_ContourColor(int index);

        /// <summary>
        /// Takes no arguments and returns nothing on the managed side. Its effect is decided
        /// entirely by the COM object, and a failure HRESULT raises an exception at this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void Clear();

        /// <summary>
        /// Like Clear, this is an argument-free dispatch call, here to DispId 5. Any work it
        /// triggers happens inside the COM object before the call returns, or is reported as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void Recalculate();

        /// <summary>
        /// A plain 32-bit signed count, readable and writable under DispId 6. The managed side does
        /// not reject zero or negative values, so any limits are enforced, if at all, by the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern int ContourCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// With no MarshalAs, bool crosses the COM boundary in its COM default form, VARIANT_BOOL.
        /// The runtime maps true and false to and from that representation in both the getter and
        /// the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern bool UseStyle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// An argument-free dispatch call to DispId 13. It is a separate member from Clear,
        /// Recalculate and ResetColors, and each of them reaches the COM object under its own
        /// identifier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern void Reset();

        /// <summary>
        /// An argument-free dispatch call to DispId 14. It returns nothing, so callers learn of a
        /// failure only through the exception raised from a failure HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern void Draw();

        /// <summary>
        /// A double read and written under DispId 15. Together with resultMax it forms a pair of
        /// values, but the managed side does not check that resultMin is at most resultMax, so any
        /// ordering rule lives in the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern double resultMin
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The upper member of the pair with resultMin, under DispId 16. Writing it alone does not
        /// touch resultMin on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern double resultMax
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The runtime converts the returned BSTR into a managed string and frees the BSTR
        /// afterwards; a null BSTR comes back as null. The index travels as a 32-bit int with no
        /// managed bounds check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern string get_ContourLabel(int index);

        /// <summary>
        /// For the call, the managed string is converted into a newly allocated BSTR and passed in
        /// only, and a null string is passed as a null BSTR. Both label accessors share DispId 28.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern void set_ContourLabel(int index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// A string property carried as a BSTR in both directions under DispId 40.
        /// ApplyLegendStyle, DispId 69, is a separate member that also takes a BSTR, and assigning
        /// this property is a different dispatch call from invoking that method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern string LegendStyle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(40)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(40)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The enum crosses COM as its underlying integer value. The marshaller does not reject
        /// numbers outside the declared members of LegendMode, so a cast integer is passed through
        /// as is.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.LegendMode Mode
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(41)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(41)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A BSTR string under DispId 50. Title2 is a separate string member under DispId 61, so
        /// setting one does not go through the other's dispatch entry.
        /// </summary>
        [System.Runtime.InteropServices.DispId(50)]
        public virtual extern string Title
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(50)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(50)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Get-only, so assigning it does not compile. The returned interface pointer is wrapped as
        /// an IAnsBSTRColl runtime-callable wrapper, and each read makes a fresh call through
        /// DispId 51, so holding the result avoids repeated cross-boundary calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl SubTitles
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(51)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Get-only like SubTitles. It returns an interface pointer wrapped as IAnsLegendLabelColl,
        /// and each access makes a new dispatch call under DispId 52.
        /// </summary>
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern Melmedex.Common.Interop.WBGfxControls.IAnsLegendLabelColl Labels
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(52)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// A bool carried as VARIANT_BOOL under DispId 53, readable and writable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern bool ShowDateTime
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(53)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(53)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A plain int rather than an enum, so the managed side accepts any 32-bit value and the
        /// COM object decides which codes it honours.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern int UnitSystem
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(54)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(54)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Also a plain int, under DispId 55, with the same absence of managed validation as
        /// UnitSystem.
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern int UnitType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(55)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(55)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Only a getter is declared, so the value can be read but not assigned from managed code,
        /// under DispId 56.
        /// </summary>
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern System.IntPtr OnFastRedraw
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(56)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only from managed code, with the single getter reached by DispId 57.
        /// </summary>
        [System.Runtime.InteropServices.DispId(57)]
        public virtual extern System.IntPtr OnUpdatePrefs
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(57)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only from managed code; the getter is dispatched under DispId 58.
        /// </summary>
        [System.Runtime.InteropServices.DispId(58)]
        public virtual extern System.IntPtr OnAdjustToGraphics
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(58)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only from managed code; the getter is dispatched under DispId 59.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern System.IntPtr OnRetrieveMinMaxResult
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(59)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// A bool carried as VARIANT_BOOL under DispId 60. It is independent of resultMin and
        /// resultMax on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern bool ShowMinMax
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(60)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(60)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A second title string under its own DispId 61, marshalled as a BSTR in both directions
        /// in the same way as Title.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern string Title2
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(61)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(61)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only from managed code; the getter is dispatched under DispId 62.
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern System.IntPtr OnSetLegendColorMode
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(62)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Only a setter is declared, so managed code can assign this value but cannot read it
        /// back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern System.IntPtr MultiPageMode
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(63)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
            set;
        }

        /// <summary>
        /// Write-only as well: the setter under DispId 64 is the only accessor, so the current
        /// value cannot be queried from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern System.IntPtr MaxItemsPerPage
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(64)]
            set;
        }

        [System.Runtime.InteropServices.DispId(65)]
        public virtual extern System.IntPtr OnRedraw
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(65)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Write-only bool under DispId 66. Because no getter exists, callers that need the current
        /// setting must track it themselves.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern bool BetaOptions
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(66)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A readable and writable bool under DispId 67, marshalled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(67)]
        public virtual extern bool IsFontSizeCustomized
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(67)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(67)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A readable and writable bool under DispId 68, marshalled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(68)]
        public virtual extern bool IsImgResEnhanced
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(68)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(68)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A method taking one BSTR input argument, bsStyle, under DispId 69. Unlike the
        /// LegendStyle property, it has no getter counterpart and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(69)]
        public virtual extern void ApplyLegendStyle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsStyle);

        /// <summary>
        /// A BSTR string under DispId 70. It is a different dispatch member from Unit, DispId 88,
        /// even though both are strings.
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        public virtual extern string UnitStr
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(70)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(70)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A bool under DispId 71. It and DeformScaleString are separate members, so setting one
        /// does not change the other on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(71)]
        public virtual extern bool ShowDeformScaleFactor
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(71)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(71)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A BSTR string under DispId 72, readable and writable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        public virtual extern string DeformScaleString
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(72)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(72)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only from managed code; the getter is dispatched under DispId 73.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern System.IntPtr OnUpdateLegendPrefs
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(73)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// A LegendOrientation enum passed as its underlying integer under DispId 74. Out-of-range
        /// casts reach the COM object unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispId(74)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.LegendOrientation Orientation
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(74)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(74)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A bool under DispId 75, marshalled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(75)]
        public virtual extern bool Scientific
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(75)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(75)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A bool under DispId 76, marshalled as VARIANT_BOOL. The member name is used exactly as
        /// spelled, and late-bound callers reach it by this name or by its DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(76)]
        public virtual extern bool Lograthimic
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(76)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(76)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A bool under DispId 77, marshalled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(77)]
        public virtual extern bool HighFidelity
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(77)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(77)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A plain 32-bit int under DispId 78. The per-band methods below take their own iColorband
        /// index, and the managed side never compares that index with this value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(78)]
        public virtual extern int NumBands
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A plain 32-bit int under DispId 79. Zero or negative values are not rejected before the
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        public virtual extern int SignificantDigits
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(79)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(79)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A LegendColorMode enum passed as its underlying integer under DispId 80, readable and
        /// writable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(80)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.LegendColorMode ColorScheme
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(80)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(80)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A bool under DispId 81, marshalled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(81)]
        public virtual extern bool SemiTransparency
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(81)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(81)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Returns a 32-bit unsigned value for one band, so the full range 0 to 4294967295 is
        /// representable without sign. For example, reading Color(2) invokes DISPID 82 as a
        /// property get with iColorband 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(82)]
        public virtual extern uint get_Color([System.Runtime.InteropServices.InAttribute()] int iColorband);

        /// <summary>
        /// Pairs with get_Color under DispId 82. Both iColorband and ival are input-only, and the
        /// index is not range-checked before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(82)]
        public virtual extern void set_Color([System.Runtime.InteropServices.InAttribute()] int iColorband, [System.Runtime.InteropServices.InAttribute()] uint ival);

        /// <summary>
        /// Reads a per-band double under DispId 83. The getter and the setter take the same int
        /// band index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(83)]
        public virtual extern double get_LowerBoundValue([System.Runtime.InteropServices.InAttribute()] int iColorband);

        /// <summary>
        /// Writes a per-band lower value. The managed side does not require it to stay below the
        /// matching UpperBoundValue; for example, setting lower 5.0 and upper 1.0 on band 0 both
        /// reach the COM object unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(83)]
        public virtual extern void set_LowerBoundValue([System.Runtime.InteropServices.InAttribute()] int iColorband, [System.Runtime.InteropServices.InAttribute()] double dval);

        /// <summary>
        /// Reads a per-band double under DispId 84, the counterpart of LowerBoundValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(84)]
        public virtual extern double get_UpperBoundValue([System.Runtime.InteropServices.InAttribute()] int iColorband);

        /// <summary>
        /// Writes a per-band upper value under DispId 84, with no managed check against the lower
        /// value or against NumBands.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(84)]
        public virtual extern void set_UpperBoundValue([System.Runtime.InteropServices.InAttribute()] int iColorband, [System.Runtime.InteropServices.InAttribute()] double dval);

        /// <summary>
        /// Reads a per-band bool under DispId 85, returned as VARIANT_BOOL and converted to a
        /// managed bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(85)]
        public virtual extern bool get_AutomaticColor([System.Runtime.InteropServices.InAttribute()] int iColorband);

        /// <summary>
        /// Writes the per-band bool for DispId 85. The band index and the flag are both passed in
        /// only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(85)]
        public virtual extern void set_AutomaticColor([System.Runtime.InteropServices.InAttribute()] int iColorband, [System.Runtime.InteropServices.InAttribute()] bool dval);

        /// <summary>
        /// An argument-free dispatch call under DispId 86. Per-band values set through the methods
        /// above are not touched on the managed side by this call; any reset happens inside the COM
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(86)]
        public virtual extern void ResetColors();

        /// <summary>
        /// Reads a per-band bool under DispId 87. It is a separate member from AutomaticColor,
        /// DispId 85, though both are indexed by band.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(87)]
        public virtual extern bool get_AutomaticValue([System.Runtime.InteropServices.InAttribute()] int iColorband);

        /// <summary>
        /// Writes the per-band bool for DispId 87, sending the band index and the flag as
        /// input-only arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(87)]
        public virtual extern void set_AutomaticValue([System.Runtime.InteropServices.InAttribute()] int iColorband, [System.Runtime.InteropServices.InAttribute()] bool dval);

        /// <summary>
        /// A BSTR string under DispId 88, readable and writable. It is separate from UnitStr.
        /// </summary>
        [System.Runtime.InteropServices.DispId(88)]
        public virtual extern string Unit
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(88)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(88)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only from managed code; the getter is dispatched under DispId 89.
        /// </summary>
        [System.Runtime.InteropServices.DispId(89)]
        public virtual extern System.IntPtr OnGraphicsRedraw
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(89)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only from managed code; the getter is dispatched under DispId 90.
        /// </summary>
        [System.Runtime.InteropServices.DispId(90)]
        public virtual extern System.IntPtr OnFastGraphicsRedraw
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(90)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Pairs with get_DefaultBandColor under DispId 91. Late-bound callers reach either one by
        /// that identifier plus the put or get flag, so declaring the setter first has no effect on
        /// dispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(91)]
        public virtual extern void set_DefaultBandColor([System.Runtime.InteropServices.InAttribute()] int iColorband, [System.Runtime.InteropServices.InAttribute()] uint ival);

        /// <summary>
        /// Returns the per-band 32-bit unsigned value stored under DispId 91, indexed the same way
        /// as get_Color, but it is a different dispatch member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(91)]
        public virtual extern uint get_DefaultBandColor([System.Runtime.InteropServices.InAttribute()] int iColorband);

        /// <summary>
        /// Writes a per-band bool under DispId 92, paired with get_DefaultBandAuto.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(92)]
        public virtual extern void set_DefaultBandAuto([System.Runtime.InteropServices.InAttribute()] int iColorband, [System.Runtime.InteropServices.InAttribute()] bool dval);

        /// <summary>
        /// Reads the per-band bool under DispId 92, converted from VARIANT_BOOL. The band index is
        /// not range-checked on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(92)]
        public virtual extern bool get_DefaultBandAuto([System.Runtime.InteropServices.InAttribute()] int iColorband);
    }
}
