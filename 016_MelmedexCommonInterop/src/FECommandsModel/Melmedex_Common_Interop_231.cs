/*
 * Declares managed views of COM types so .NET code can create native consumer components and call
 * them without hand-written marshaling. A settable wrapper interface exposes one uint value
 * through a separate read property and write property. Four coclasses, each created from its own
 * class GUID, share the same four methods required by IFEConsumer. A dual settings interface and a
 * set of ulong bit constants carry the options passed into those methods. Along the signatures, a
 * command repository and a settings object go into Consume, GetIncludedAbsoluteFilePaths or
 * ConsumeMaterials, and no member has a managed body, so every call goes through the runtime to
 * the native object.
 */
namespace Melmedex.Common.Interop.FECommandsModel
{
    /// <summary>
    /// ComImport with InterfaceIsIUnknown makes the runtime call through a plain vtable, and the
    /// slots this interface adds follow the order of the members declared below. Moving the setter
    /// above the getter, or inserting a member between them, would send calls to the wrong native
    /// method. The Guid is the interface ID used in QueryInterface when a COM object is cast to
    /// this type, and the cast throws InvalidCastException if the object does not answer to that
    /// ID.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("9195b853-0975-4c1f-90f4-0e575d6c873d")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISettableImplementationWrapper : global::Melmedex.Common.Interop.FECommandsModel.IImplementationWrapper
    {
        /// <summary>
        /// Read side of the value. C# does not allow two properties with one name, so the write
        /// side lives under Implementation_1, and callers read and write through two different
        /// names.
        /// </summary>
        uint Implementation
        {
            // InternalCall with no body tells the runtime to supply the call, here a vtable call
            // on the native object. A failing HRESULT returned from it is turned into a .NET
            // exception instead of a return value.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Write-only property with no getter, so reading Implementation_1 does not compile and
        /// reads must go through Implementation.
        /// </summary>
        uint Implementation_1
        {
            // The In attribute marks the argument as flowing only into the native call, and as a
            // uint it goes across by value.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
namespace Melmedex.Common.Interop.FEConsumePlugin_ABAQUS
{
    /// <summary>
    /// Because of ComImport plus Guid, using new on this class asks COM to create the object
    /// registered under this class ID. If that class is not registered, construction fails with a
    /// COMException. ClassInterfaceAttribute value 0 is ClassInterfaceType.None, so no class
    /// interface is generated and callers work through the IFEConsumer members.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute((short)0)]
    [global::System.Runtime.InteropServices.GuidAttribute("cad993c3-ed7b-4ed4-bfac-7200ba36e2fb")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _AbaqusConsumerClass : global::Melmedex.Common.Interop.FEConsumer.IFEConsumer
    {
        /// <summary>
        /// DispId 100 is the dispatch ID that late-bound callers use. The four methods take 100
        /// through 103 in the same order in all four consumer classes. The return attribute
        /// requests a plain interface pointer, which the runtime wraps in a runtime callable
        /// wrapper typed as ICommandRepository.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository CreateCommandRepository();

        /// <summary>
        /// All three arguments are interface pointers marked In, so the callee cannot replace the
        /// caller's references. A null reference goes across as a null interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void Consume([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerDataModel piConsumerDataModel);

        /// <summary>
        /// The two results come back as IDispatch pointers wrapped in object, so callers must use
        /// dynamic, reflection or a cast to a COM interface to read them. The directory string is
        /// marshaled as a BSTR that the marshaler allocates for the call and frees afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern void GetIncludedAbsoluteFilePaths([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsMasterFileDirPath, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppValidFilesBSTRCollDisp, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppInvalidFilesBSTRCollDisp);

        /// <summary>
        /// The output file name and unit system are passed as separate BSTR strings alongside the
        /// settings object, which also has a UnitSystem string property of its own.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern void ConsumeMaterials([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOutputFilename, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnitSystem);
    }
}
namespace Melmedex.Common.Interop.FEConsumePlugin_MELMEDEX
{
    /// <summary>
    /// Same layout as the class above except for the name and the class ID. The Guid alone decides
    /// which native component new creates.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute((short)0)]
    [global::System.Runtime.InteropServices.GuidAttribute("2da08b8b-ef17-4ee3-bc05-411466e2fbcc")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _CDBConsumerClass : global::Melmedex.Common.Interop.FEConsumer.IFEConsumer
    {
        /// <summary>
        /// The returned wrapper keeps a reference to the native repository until the wrapper is
        /// collected or released with Marshal.ReleaseComObject. Code that creates many repositories
        /// can release each one explicitly so it does not wait for garbage collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository CreateCommandRepository();

        /// <summary>
        /// piConsumerSettings is the dual IFEConsumerSettings interface declared below. Whatever
        /// ConsumerFilterType and UnitSystem hold at the moment of the call is what the native
        /// object can read through it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void Consume([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerDataModel piConsumerDataModel);

        /// <summary>
        /// The marshaler assigns both out parameters after the native call returns. If the call
        /// fails, the HRESULT becomes an exception, and the caller cannot use the out values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern void GetIncludedAbsoluteFilePaths([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsMasterFileDirPath, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppValidFilesBSTRCollDisp, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppInvalidFilesBSTRCollDisp);

        /// <summary>
        /// A null string marshals as a null BSTR, which is a different value from an empty string
        /// across the boundary.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern void ConsumeMaterials([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOutputFilename, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnitSystem);
    }
}
namespace Melmedex.Common.Interop.FEConsumePlugin_LSDYNA
{
    /// <summary>
    /// Apart from its name and Guid, this declaration matches the two classes before it. Because
    /// each class implements IFEConsumer, a change to one method signature has to be made in every
    /// consumer class.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute((short)0)]
    [global::System.Runtime.InteropServices.GuidAttribute("fd771987-3604-4567-ac95-7a4f261eb631")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _LSDYNAConsumerClass : global::Melmedex.Common.Interop.FEConsumer.IFEConsumer
    {
        /// <summary>
        /// Requesting UnmanagedType.Interface rather than a VARIANT or IDispatch means the result
        /// arrives typed, so no cast is needed before using it as ICommandRepository.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository CreateCommandRepository();

        /// <summary>
        /// The class holds no managed state, so every effect of Consume lives in the native object
        /// it wraps.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void Consume([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerDataModel piConsumerDataModel);

        /// <summary>
        /// No path handling happens on the managed side. The directory string crosses unchanged as
        /// a BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern void GetIncludedAbsoluteFilePaths([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsMasterFileDirPath, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppValidFilesBSTRCollDisp, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppInvalidFilesBSTRCollDisp);

        /// <summary>
        /// The unit system travels as free text, so this declaration does not restrict which values
        /// can be passed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern void ConsumeMaterials([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOutputFilename, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnitSystem);
    }
}
namespace Melmedex.Common.Interop.FEConsumePlugin_NASTRAN
{
    /// <summary>
    /// TypeLibTypeAttribute value 2 is TypeLibTypeFlags.FCanCreate, which records that the type
    /// library marks this class as creatable, as using new on it requires.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute((short)0)]
    [global::System.Runtime.InteropServices.GuidAttribute("d229fdab-24b6-44e6-a856-0237f2664cd2")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _NastranConsumerClass : global::Melmedex.Common.Interop.FEConsumer.IFEConsumer
    {
        /// <summary>
        /// Same repository factory slot as in the other three classes, with DispId 100.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository CreateCommandRepository();

        /// <summary>
        /// Consume returns void, so a failing HRESULT is its only error signal, raised as a
        /// COMException or a mapped .NET exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void Consume([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerDataModel piConsumerDataModel);

        /// <summary>
        /// Because both outputs are typed object and hold COM objects rather than marshaled arrays,
        /// casting them to a managed type such as string[] fails.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern void GetIncludedAbsoluteFilePaths([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsMasterFileDirPath, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppValidFilesBSTRCollDisp, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppInvalidFilesBSTRCollDisp);

        /// <summary>
        /// bsUnitSystem is a string, unlike the ulong filter, so a misspelled value is not caught
        /// at compile time.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern void ConsumeMaterials([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOutputFilename, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnitSystem);
    }
}
namespace Melmedex.Common.Interop.FEConsumer
{
    /// <summary>
    /// Bit-flag values meant to be combined with the | operator. NodeComponents, ElementComponents
    /// and ElementFaceComponents use bits 0, 1 and 2, Materials uses bit 63 alone, and All sets
    /// every bit. For example, NodeComponents | ElementFaceComponents is 1 | 4 = 5, and Materials |
    /// NodeComponents is 9223372036854775809. As ulong constants they fit the ulong
    /// ConsumerFilterType property without casts.
    /// </summary>
    public static class FEConsumerFilterConstants
    {
        /// <summary>
        /// Zero has no bits set, so (mask &amp; flag) != 0 is false for every named flag when the
        /// mask is Default.
        /// </summary>
        public const ulong Default = 0;

        /// <summary>
        /// Bit 0, value 1.
        /// </summary>
        public const ulong NodeComponents = 1;

        /// <summary>
        /// Bit 1, value 2. Among the named constants, 8 and every bit from 3 to 62 are still
        /// unused.
        /// </summary>
        public const ulong ElementComponents = 2;

        /// <summary>
        /// Bit 2, value 4. Combined with the two flags above it gives 7.
        /// </summary>
        public const ulong ElementFaceComponents = 4;

        /// <summary>
        /// This is 2^63, the top bit of a 64-bit value. The literal is one more than long.MaxValue,
        /// so it is valid only as ulong. Testing (mask &amp; Materials) != 0 checks it apart from
        /// the low component bits.
        /// </summary>
        public const ulong Materials = 9223372036854775808;

        /// <summary>
        /// This is ulong.MaxValue, 2^64 − 1. Besides every named flag, it also sets the unnamed
        /// bits 3 through 62.
        /// </summary>
        public const ulong All = 18446744073709551615;
    }
    /// <summary>
    /// InterfaceIsDual makes these members reachable both through a vtable that follows IDispatch's
    /// seven methods and by DispId through IDispatch::Invoke. Early-bound and late-bound callers
    /// therefore reach the same two properties.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("60195082-3670-4fa5-8e6b-bef702ff9880")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFEConsumerSettings
    {
        /// <summary>
        /// Getter and setter share DispId 1, as COM expects for a property get/put pair. The value
        /// is 64 bits wide, like the FEConsumerFilterConstants values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        ulong ConsumerFilterType
        {
            // The getter's slot comes before the setter's. The order of these accessors and of the
            // two properties fixes the vtable slot numbers, so it must not be rearranged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            // Writing sends the full 64-bit mask by value. For example, assigning NodeComponents |
            // Materials passes 9223372036854775809 unchanged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// DispId 2 for both accessors. The string is marshaled as a BSTR in each direction.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        string UnitSystem
        {
            // The marshaler copies the returned BSTR into a managed string and then frees the
            // native copy, so the caller owns only the managed string.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Assigning null passes a null BSTR, and assigning an empty string passes a
            // zero-length BSTR.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
