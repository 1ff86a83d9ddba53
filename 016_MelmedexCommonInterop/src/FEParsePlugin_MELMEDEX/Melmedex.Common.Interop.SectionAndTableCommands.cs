/*
 * Gives .NET code a typed, read-only view of section and table commands held by a native COM
 * command repository, plus the repository class used to create, fill, query and serialize it.
 * Creating _CDBCommandsRepositoryClass with new makes the runtime activate the COM class named by
 * its GUID. None of its members has a managed body, so every call goes to the native object, just
 * as every interface call below does. Commands come back typed as the base command interface,
 * either from GetCommandByIndex or inside the collection from GetCommandsByName. Casting one to an
 * interface declared here makes the runtime ask the native object for that interface's GUID. Each
 * command interface pairs scalar getters with a count-and-getter pair for repeated data, the table
 * interfaces nest those pairs two or three levels deep, and none of them declares a setter.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// ComImport with this GUID makes the interface a description of an existing COM interface
    /// rather than something managed code implements. A cast to it succeeds only if the native
    /// object reports support for this interface id, and otherwise throws InvalidCastException.
    /// Because the interface is dual, early-bound calls go through vtable slots in declaration
    /// order. Reordering, inserting or removing members shifts every later slot and sends calls to
    /// the wrong native method; the DispIds govern only late-bound calls.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("920beba5-9e3c-472b-9655-89aa4d3b6bfe")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ISFEBlockCommand : Melmedex.Common.Interop.FECommandsModel.ICommand
    {
        /// <summary>
        /// Name and Index carry DispIds 100 and 101 in every command interface in this namespace,
        /// which leaves ids from 1 upward for each interface's own members. An id must be unique
        /// within one interface but may repeat across interfaces, since each interface is
        /// dispatched on its own.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        string Name
        {
            // The accessor repeats the property's DispId and marks its return as a BSTR. The
            // marshaler turns the native string into a managed string and frees the BSTR, so the
            // caller holds only the managed copy.
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Index arrives as an unsigned 32-bit value, unlike the int index parameters of the getter
        /// methods. For example, 3000000000 arrives intact as a uint but becomes -1294967296 if it
        /// is cast to int unchecked.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        uint Index
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Lab has DispId 1 here and in both table commands but DispId 3 in ISFECommand, so a
        /// late-bound caller must use the id of the interface it actually holds.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Lab
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// ElementSurfaceLoadCount sizes the list that GetElementSurfaceLoad reads; read it before
        /// looping, and when it is 0 no call to the getter is needed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int ElementSurfaceLoadCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper. The index is
        /// passed by value, and its valid range is decided by the native object. A failing HRESULT
        /// from the native call is raised as an exception rather than returned as null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        IElementSurfaceLoad GetElementSurfaceLoad([global::System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// Unlike the block command above, this interface holds no nested objects: it has three
    /// unsigned keys, a label, and a flat list of doubles read through ValueCount and GetValue.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("11874a86-d3ad-46a3-8178-22020a94ff89")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ISFECommand : Melmedex.Common.Interop.FECommandsModel.ICommand
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        string Name
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        uint Index
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Elem, LKey and Key all arrive as uint, with the same width and signedness as Index, so
        /// compare them as uint rather than as int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Elem
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        uint LKey
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Lab takes DispId 3 here because ids 1 and 2 are already used by Elem and LKey; the
        /// early-bound slot likewise follows them in declaration order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        string Lab
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        uint Key
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// ValueCount bounds the GetValue loop. With a ValueCount of 4, a full read makes four
        /// GetValue calls, and each is a separate call into the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        int ValueCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A double is blittable, so no MarshalAs is needed and the value comes back as is. The
        /// [In] int index is passed by value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetValue([global::System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// ISecBlockCommand adds nothing beyond Name and Index, so what it tells the caller is which
    /// interface the native object answers to. A successful cast is what sets this command apart
    /// from the others.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("7ead34ff-e717-48fe-8384-9fefb880472d")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ISecBlockCommand : Melmedex.Common.Interop.FECommandsModel.ICommand
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        string Name
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        uint Index
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// ISeccontrolCommand and ISecdataCommand have the same members with the same DispIds, yet they
    /// are separate COM interfaces with different GUIDs. Casting selects by GUID, so code written
    /// against one cannot take an object that answers only to the other, even though the calls
    /// would look identical.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("8e2859de-cd43-4a37-b297-30bcbf724506")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ISeccontrolCommand : Melmedex.Common.Interop.FECommandsModel.ICommand
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        string Name
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        uint Index
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// ValueCount is signed here, as is every count in this namespace, while Index is unsigned.
        /// A loop over GetValue should stop at ValueCount and treat a count of 0 as an empty list.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        int ValueCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// GetValue has DispId 2 here because ValueCount took 1. Late-bound callers need these ids,
        /// while early-bound callers depend only on the order of declaration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetValue([global::System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// ISecdataCommand has the same layout as ISeccontrolCommand, slot for slot, but it is reached
    /// only through its own GUID.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("55aed1b6-0d74-445d-aa55-71d1e241b45c")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ISecdataCommand : Melmedex.Common.Interop.FECommandsModel.ICommand
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        string Name
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        uint Index
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        int ValueCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetValue([global::System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// ISecoffsetCommand puts the Location string before the count-and-values pair. That moves
    /// ValueCount and GetValue to DispIds 2 and 3 and one vtable slot later than in the two
    /// interfaces above.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("353daf62-dc14-44da-8976-b30edf6e2bc0")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ISecoffsetCommand : Melmedex.Common.Interop.FECommandsModel.ICommand
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        string Name
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        uint Index
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Location is marshaled from a BSTR like Name, so the caller gets a managed string and no
        /// native memory to release.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Location
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int ValueCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Indexes run against ValueCount from this same command object; a count read from another
        /// command does not apply here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetValue([global::System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// ISectypeCommand has no list at all: after Name and Index it exposes only scalar getters,
    /// three strings and two numbers.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("2673f15d-3a2a-4283-8dfe-5a84a8a80934")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ISectypeCommand : Melmedex.Common.Interop.FECommandsModel.ICommand
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        string Name
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        uint Index
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Secid is unsigned, like the keys of ISFECommand and like Index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Secid
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        string Type
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        string Subtype
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        string Secname
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Refinekey is a signed int, unlike Secid, LKey and Key, so negative values can arrive and
        /// need a check before any cast to uint.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        int Refinekey
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// IShellSecBlockCommand pairs a Type string with a list of layer objects; LayerCount sizes the
    /// list, and GetLayer returns each item as an interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("b6e7a365-5ea4-4feb-a9d5-8ea9c5369d4b")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IShellSecBlockCommand : Melmedex.Common.Interop.FECommandsModel.ICommand
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        string Name
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        uint Index
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Type
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int LayerCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The ILayer pointer is wrapped for managed use in the same way as the other interface
        /// returns, and a failed native call is raised as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ILayer GetLayer([global::System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// ITBDataCommand holds a two-level table. The command has scalar header getters and a list of
    /// ITBDataValues entries, and each entry has its own Temp and its own list of doubles.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("5d5a3088-e733-4dcb-8508-e2f2d369ca0d")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ITBDataCommand : Melmedex.Common.Interop.FECommandsModel.ICommand
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        string Name
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        uint Index
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Lab
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Mat, Ntemp and Npts are plain signed ints. Nothing here ties Ntemp or Npts to
        /// DataValueCount or to any entry's ValueCount, so loops should use those count properties
        /// directly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int Mat
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int Ntemp
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        int Npts
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Tbopt is a BSTR returned as a managed string, as with Lab.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        string Tbopt
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// DataValueCount is the number of entries that GetDataValue can return, not the number of
        /// doubles; the doubles are counted per entry.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        int DataValueCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Each entry comes back as a separate interface wrapper. Reading a whole table takes one
        /// GetDataValue call per entry, then that entry's ValueCount and GetValue calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ITBDataValues GetDataValue([global::System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// ITBDataValues does not derive from the command interface, and within this namespace only
    /// GetDataValue returns it. Its DispIds start at 1 because it has no Name or Index.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("90c59245-1cb8-48ab-9605-11b83b72b5f1")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ITBDataValues
    {
        /// <summary>
        /// Temp is this entry's own double and is read once per entry, separately from the entry's
        /// values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        double Temp
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Each entry reports its own ValueCount, so read it per entry rather than reusing the
        /// first entry's count for the rest.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int ValueCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The index here runs against this entry's ValueCount, not against the command's
        /// DataValueCount.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetValue([global::System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// ITBPTCommand holds a three-level table: command, ITBPTData entries, and ITBPTValues lists of
    /// doubles. Reading everything costs many native calls. For example, 2 entries with 3 value
    /// lists each, and 4 doubles per list, take 2 GetTBPTData calls, 6 GetTBPTValues calls and 24
    /// GetValue calls, plus the count reads.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("37d1b445-fda4-4897-9bbd-90344f387bec")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ITBPTCommand : Melmedex.Common.Interop.FECommandsModel.ICommand
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        string Name
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        uint Index
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Lab
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Mat, Ntemp and Npts mirror the same DispIds as in ITBDataCommand, but the two interfaces
        /// differ from DispId 6 on.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int Mat
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int Ntemp
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        int Npts
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        string Tbopt
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// TBPTDataCount sizes only the outer level; each ITBPTData entry then reports its own
        /// TBPTCount.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        int TBPTDataCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Each ITBPTData returned holds a Temp and its own list of ITBPTValues, so this getter
        /// starts the second level of the walk.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ITBPTData GetTBPTData([global::System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// ITBPTData is the middle level. Like ITBDataValues it carries a Temp, but in place of doubles
    /// it holds a list of further interface objects.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("41d1381b-6aaa-47ad-b969-000913f7a2f8")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ITBPTData
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        double Temp
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// TBPTCount is per entry and sizes the GetTBPTValues loop for this entry only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int TBPTCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The returned ITBPTValues is the innermost level, and its doubles are read through a
        /// further count-and-getter pair.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ITBPTValues GetTBPTValues([global::System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// ITBPTValues is the innermost level: it has no Temp and no key, only a count and the doubles
    /// it bounds.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("232b54d1-5da3-426f-82b1-b04cc36f700a")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ITBPTValues
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        int ValueCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The index runs against this list's ValueCount; with a ValueCount of 0, GetValue has
        /// nothing to return and need not be called.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetValue([global::System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// FCanCreate together with ComImport lets new create the native object, which the runtime
    /// activates by the class GUID. ClassInterfaceType.None means no class interface is generated,
    /// so late-bound callers reach it only through its interfaces. Every member is extern with
    /// InternalCall, so the class holds no managed state.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("f7660570-7555-4fe1-b025-a5cd1af71e64")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _CDBCommandsRepositoryClass : Melmedex.Common.Interop.FECommandsModel.ICommandRepository
    {
        /// <summary>
        /// This public overload also returns a version number. ppStream is a raw native pointer to
        /// pLength bytes, which the garbage collector does not track. Copy the bytes into a managed
        /// array before keeping them. For example, with pLength 1024, allocate a 1024-byte array
        /// and use Marshal.Copy from ppStream; the length must be cast to int, which fails for
        /// values above int.MaxValue.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Serialize(out nint ppStream, out ulong pLength, out int pVersion);

        /// <summary>
        /// Through an ICommandRepository reference, Serialize resolves to this explicit
        /// two-argument version, which returns no version number. This member has no DispId, so it
        /// is reached only through the interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Melmedex.Common.Interop.FECommandsModel.ICommandRepository.Serialize(out nint ppStream, out ulong pLength);

        /// <summary>
        /// SizeParamIndex = 1 names length, the second parameter, as the element count of pStream,
        /// so length should equal pStream.Length. For example, bytes copied out after Serialize
        /// reported pLength 1024 and a version of 2 go back as Deserialize(bytes, 1024, 2).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Deserialize([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pStream, [global::System.Runtime.InteropServices.In()] ulong length, [global::System.Runtime.InteropServices.In()] int version);

        /// <summary>
        /// Clear runs entirely on the native side; command wrappers obtained before the call may
        /// still be held by managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// pMemory is a native pointer passed by value; FreeMemory is the repository member that
        /// takes a pointer of the same kind as Serialize's ppStream.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FreeMemory([global::System.Runtime.InteropServices.In()] nint pMemory);

        /// <summary>
        /// The name is marshaled as a BSTR for the call, and the result is a collection interface
        /// wrapped for managed use; each command in it can be cast to the interfaces above.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FECommandsModel.ICommandColl GetCommandsByName([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string name);

        /// <summary>
        /// The result is typed as the base command interface. Casting it to, for example,
        /// ISecdataCommand makes the runtime query the native object for that interface's GUID and
        /// throws InvalidCastException if it is not supported.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FECommandsModel.ICommand GetCommandByIndex([global::System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// GetCommandNamesCount and GetCommandName work as a pair for the same FECommandsType
        /// value. The enum is passed as its underlying integer, so its members must match the
        /// numbering the native side expects.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetCommandNamesCount([global::System.Runtime.InteropServices.In()] Melmedex.Common.Interop.FECommandsModel.FECommandsType eCommandsType);

        /// <summary>
        /// The returned BSTR becomes a managed string; read the count for the same eCommandsType
        /// first to bound the index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetCommandName([global::System.Runtime.InteropServices.In()] Melmedex.Common.Interop.FECommandsModel.FECommandsType eCommandsType, [global::System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// Format is a read-only extern property whose BSTR is converted to a managed string on
        /// each read.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern string Format
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// GetCommandsCount bounds the index passed to GetCommandByIndex. A count of 0 means the
        /// repository holds no commands, for example right after Clear.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetCommandsCount();
    }
}
