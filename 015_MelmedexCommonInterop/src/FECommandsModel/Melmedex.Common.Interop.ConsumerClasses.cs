/*
 * Declares managed views of native COM types so .NET code can create four consumer components and
 * call them through one shared consumer interface. Each consumer class is a creatable coclass
 * whose methods are extern and have no body, so the runtime forwards every call to the native
 * object identified by the class GUID. Interface pointers and BSTR strings are marshalled as the
 * attributes say. The command repository interface flows both ways: one method returns it and the
 * other three take it as input. The two interfaces declared here are IUnknown-based, so their
 * member order is their binary layout.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FECommandsModel
{
    /// <summary>
    /// Because this interface is IUnknown-based rather than dispatch-based, callers reach its
    /// members only through vtable slots. The runtime numbers those slots from the members declared
    /// here, in source order, after the three IUnknown slots. Reordering or inserting members
    /// shifts every later slot and makes calls land on the wrong native entry. The inherited
    /// interface adds no slots to this layout.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("9195b853-0975-4c1f-90f4-0e575d6c873d")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISettableImplementationWrapper : IImplementationWrapper
    {
        /// <summary>
        /// Only a getter is declared, so this maps to a single slot that returns a 32-bit unsigned
        /// value reported by the native object.
        /// </summary>
        uint Implementation
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Only a setter is declared, and it is marked In, so the value travels one way into the
        /// native object and cannot be read back through this property. It occupies the slot right
        /// after the getter above.
        /// </summary>
        uint ImplementationValue
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}

namespace Melmedex.Common.Interop.FEConsumePlugin_ABAQUS
{
    /// <summary>
    /// FCanCreate together with ComImport lets managed code use new on this class, which makes the
    /// runtime create the native object from the GUID below and wrap it. ClassInterfaceType.None
    /// means no class interface is generated, so calls made through an IFEConsumer reference use
    /// that interface's layout. Every member is an InternalCall extern, so no managed code runs
    /// here.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("cad993c3-ed7b-4ed4-bfac-7200ba36e2fb")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AbaqusConsumerClass : global::Melmedex.Common.Interop.FEConsumer.IFEConsumer
    {
        /// <summary>
        /// Returns the repository as a COM interface pointer wrapped by the runtime so managed code
        /// can call it. The native object is held while the wrapper is reachable, or until it is
        /// released explicitly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(100)]
        [return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository CreateCommandRepository();

        /// <summary>
        /// All three arguments are input-only interface pointers, so the native side receives
        /// references but passes nothing back through them. A null argument arrives as a null
        /// pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Consume(
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerDataModel piConsumerDataModel);

        /// <summary>
        /// Takes a directory path as a BSTR plus a repository, and returns two results through out
        /// parameters marshalled as IDispatch. The caller receives them as plain object references
        /// and must use late binding or cast them to a known interface before reading them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetIncludedAbsoluteFilePaths(
            [In] [MarshalAs(UnmanagedType.BStr)] string bsMasterFileDirPath,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [MarshalAs(UnmanagedType.IDispatch)] out object ppValidFilesBSTRCollDisp,
            [MarshalAs(UnmanagedType.IDispatch)] out object ppInvalidFilesBSTRCollDisp);

        /// <summary>
        /// Nothing is written back to the caller. The repository and settings go in as interface
        /// pointers, and the two strings are passed as BSTRs that the marshaller allocates for the
        /// duration of the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ConsumeMaterials(
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings,
            [In] [MarshalAs(UnmanagedType.BStr)] string bsOutputFilename,
            [In] [MarshalAs(UnmanagedType.BStr)] string bsUnitSystem);
    }
}

namespace Melmedex.Common.Interop.FEConsumePlugin_MELMEDEX
{
    /// <summary>
    /// This class has the same members, marshalling and DispId numbering as the consumer class in
    /// the previous namespace; only the GUID differs, so it creates a different native object
    /// behind the same IFEConsumer calls. Keeping the members identical across all four classes
    /// keeps them interchangeable behind that interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("2da08b8b-ef17-4ee3-bc05-411466e2fbcc")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CdbConsumerClass : global::Melmedex.Common.Interop.FEConsumer.IFEConsumer
    {
        [global::System.Runtime.InteropServices.DispId(100)]
        [return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository CreateCommandRepository();

        /// <summary>
        /// Parameter order and types here must match the IFEConsumer declaration this class
        /// implements: repository first, then settings, then data model.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Consume(
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerDataModel piConsumerDataModel);

        /// <summary>
        /// Both outputs are declared out, so the caller need not initialize them. After the call,
        /// each one holds either a wrapper for the returned dispatch object or null if the native
        /// side returned a null pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetIncludedAbsoluteFilePaths(
            [In] [MarshalAs(UnmanagedType.BStr)] string bsMasterFileDirPath,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [MarshalAs(UnmanagedType.IDispatch)] out object ppValidFilesBSTRCollDisp,
            [MarshalAs(UnmanagedType.IDispatch)] out object ppInvalidFilesBSTRCollDisp);

        /// <summary>
        /// The unit system is passed as free text in a BSTR, and nothing in this declaration
        /// restricts its value. A null string marshals as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ConsumeMaterials(
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings,
            [In] [MarshalAs(UnmanagedType.BStr)] string bsOutputFilename,
            [In] [MarshalAs(UnmanagedType.BStr)] string bsUnitSystem);
    }
}

namespace Melmedex.Common.Interop.FEConsumePlugin_LSDYNA
{
    /// <summary>
    /// This third creatable consumer has the same members and DispIds as the two above and differs
    /// only by its GUID. Creating it with new throws a COMException at run time if no native class
    /// with that GUID is registered.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("fd771987-3604-4567-ac95-7a4f261eb631")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _LSDYNAConsumerClass : global::Melmedex.Common.Interop.FEConsumer.IFEConsumer
    {
        [global::System.Runtime.InteropServices.DispId(100)]
        [return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository CreateCommandRepository();

        /// <summary>
        /// A failing HRESULT from the native method is thrown as an exception here, because no
        /// PreserveSig attribute keeps the raw result for the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Consume(
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerDataModel piConsumerDataModel);

        [global::System.Runtime.InteropServices.DispId(102)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetIncludedAbsoluteFilePaths(
            [In] [MarshalAs(UnmanagedType.BStr)] string bsMasterFileDirPath,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [MarshalAs(UnmanagedType.IDispatch)] out object ppValidFilesBSTRCollDisp,
            [MarshalAs(UnmanagedType.IDispatch)] out object ppInvalidFilesBSTRCollDisp);

        [global::System.Runtime.InteropServices.DispId(103)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ConsumeMaterials(
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings,
            [In] [MarshalAs(UnmanagedType.BStr)] string bsOutputFilename,
            [In] [MarshalAs(UnmanagedType.BStr)] string bsUnitSystem);
    }
}

namespace Melmedex.Common.Interop.FEConsumePlugin_NASTRAN
{
    /// <summary>
    /// This is the last of the four consumers: the members and DispIds are the same, and only the
    /// GUID selects which native object new creates.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("d229fdab-24b6-44e6-a856-0237f2664cd2")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _NastranConsumerClass : global::Melmedex.Common.Interop.FEConsumer.IFEConsumer
    {
        [global::System.Runtime.InteropServices.DispId(100)]
        [return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository CreateCommandRepository();

        [global::System.Runtime.InteropServices.DispId(101)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Consume(
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerDataModel piConsumerDataModel);

        [global::System.Runtime.InteropServices.DispId(102)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetIncludedAbsoluteFilePaths(
            [In] [MarshalAs(UnmanagedType.BStr)] string bsMasterFileDirPath,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [MarshalAs(UnmanagedType.IDispatch)] out object ppValidFilesBSTRCollDisp,
            [MarshalAs(UnmanagedType.IDispatch)] out object ppInvalidFilesBSTRCollDisp);

        [global::System.Runtime.InteropServices.DispId(103)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ConsumeMaterials(
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [In] [MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.FEConsumer.IFEConsumerSettings piConsumerSettings,
            [In] [MarshalAs(UnmanagedType.BStr)] string bsOutputFilename,
            [In] [MarshalAs(UnmanagedType.BStr)] string bsUnitSystem);
    }
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// This is an IUnknown-based interface whose two methods take one value of each listed enum and
    /// struct type. As with the interface above, slot order follows declaration order after
    /// IUnknown, so the two methods must stay in this order.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("bd521fbb-67bb-453b-bf4b-9e232b8d36cb")]
    public interface FEControllerObjectsLib
    {
        /// <summary>
        /// Takes six enum values by value. Each one marshals as its underlying integer, so the
        /// native side receives plain integers in exactly this parameter order.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(
            _eFE_DOF dof,
            _eParameterType parameterType,
            _eFECBodyGrouping bodyGrouping,
            _eFECIDHandling idHandling,
            _eOutputType outputType,
            _eStringType stringType);

        /// <summary>
        /// Takes three structs by value, so each is copied into the call and the callee cannot
        /// change the caller's instances. Changing a struct's fields or their order changes what
        /// the native method reads.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DUMMY_STRUCT_REFERENCES(
            _sEdgeInfo edgeInfo,
            _sTypeInfo typeInfo,
            _sIdList idList);
    }
}
