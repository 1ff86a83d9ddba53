/*
 * Declares managed COM interop definitions for a native object model: IUnknown-based interfaces
 * for unit systems and conversion, three-component vectors, virtual cells and cell groups, cached
 * property-browser checks, annotations and UI tree proxies, along with a creatable COM class and
 * enums whose values cross the native boundary. None of the members has a managed body. Each call
 * is sent by the runtime through the native object's vtable, so the order of declaration inside
 * each interface decides which native slot a method binds to. Results come back through ref, out
 * or return values, and failing HRESULTs surface as exceptions.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// Because this interface is IUnknown-based, the runtime calls its methods by vtable slot in
    /// the order they are declared here. Inserting, removing or reordering any member, the _old
    /// ones included, shifts every later slot and binds calls to the wrong native function.
    /// </summary>
    [ComImport, Guid("1F2AD56B-D146-41e4-B3DC-77036FEFED10"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSUnited
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSystem(WBUnitTypes.WBUnitSystemType unitSystem);
        /// <summary>
        /// The ref parameter is marshaled both in and out, so the language requires the caller to
        /// assign it before the call, and the native side writes the result back into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSystem(ref WBUnitTypes.WBUnitSystemType pUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getType(ref WBUnitTypes.WBUnitCategoryType pUnitType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void convert(double inputValue, WBUnitTypes.WBUnitSystemType outputSystem, ref double pOutputValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void convertUtility(WBUnitTypes.WBUnitCategoryType systemType, WBUnitTypes.WBUnitSystemType inputSystem, double inputValue, WBUnitTypes.WBUnitSystemType outputSystem, ref double pOutputValue);
        /// <summary>
        /// The flag travels as a signed byte rather than a bool, so callers pass numeric values
        /// such as 0 or 1. The getSystemReadOnly call and the suppression calls on IDSVirtualCell
        /// work the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSystemReadOnly(sbyte bReadOnly);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSystemReadOnly(ref sbyte pbReadOnly);
        /// <summary>
        /// The _old members take raw int where their counterparts use WBUnitTypes enums. An enum
        /// marshals as its underlying integer, so the numbers passed must line up with that enum's
        /// numbering.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSystem_old(int unitSystem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSystem_old(ref int pUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getType_old(ref int pUnitType);
        /// <summary>
        /// The BStr is passed by ref, so the native side can read the caller's string and hand back
        /// a replacement, which the marshaler converts into a new managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getString([MarshalAs(UnmanagedType.BStr)] ref string name, WBUnitTypes.WBUnitCategoryType UnitType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getStringByIndex(int index, [MarshalAs(UnmanagedType.BStr)] ref string name);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double convertToUserUnits([In] double inputValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getBSTR([MarshalAs(UnmanagedType.BStr)] ref string name, WBUnitTypes.WBUnitCategoryType UnitType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getBSTRByIndex(int index, [MarshalAs(UnmanagedType.BStr)] ref string name);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double convertToUserUnitsByIndex([In] int index, [In] double inputValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getUserSystem(ref WBUnitTypes.WBUnitSystemType pUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setType(WBUnitTypes.WBUnitCategoryType unitType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setType_old(int unitType);
    }

    [ComImport, Guid("0734C5DE-9336-4f6e-B0BC-0B78AF892AAF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSVectorValue
    {
        /// <summary>
        /// All three components arrive through out parameters, so nothing needs initializing before
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getValue(out double v1, out double v2, out double v3);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setValue([In] double v1, [In] double v2, [In] double v3);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMagnitude(out double mag);
    }

    [ComImport, Guid("E9E736EA-9EF8-4513-95AD-5022FAB0981B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSVirtualCell
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSuppressedState(sbyte bIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void migrateFunctionForUpgradeDatabase();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void migrateAttachedItemsForUpgradeDatabase();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void resetPrototypeList();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void migrateUnderlyingAttachedItemsToReferenceManager();
    }

    [ComImport, Guid("037C104C-5522-403e-9C2A-B92A8CBE4A0C"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSVirtualCellGroup
    {
        /// <summary>
        /// Two outputs come back besides the HRESULT: the state in pVal and a separate numeric code
        /// in error. The runtime does not turn that code into an exception, so the caller has to
        /// inspect it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getDefinedState(ref DSObjectTypes.eObjectState pVal, ref uint error);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateAfterResume();
    }

    /// <summary>
    /// Members take the implicit values 0 to 3 in declaration order. Reordering entries or
    /// inserting one changes the integers exchanged with native code.
    /// </summary>
    public enum _eNamedSelectionInformation
    {
        kSelectionName,
        kSelectionRefId,
        kAttachedElements,
        kAttachedNodes
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("59E55A8E-A866-4b15-99F4-2CC0E30F6DDD")]
    public interface IWBPropertyBrowsingCached
    {
        /// <summary>
        /// Unlike the sbyte flags elsewhere, these flags are declared as bool, which COM interop
        /// marshals by default as a two-byte VARIANT_BOOL. Switching them to sbyte or byte would
        /// change what the native side reads and writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void calculate_AllowDisplay(int dispid, ref bool pFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void calculate_IsValid(int dispid, ref bool pFlag);
    }

    /// <summary>
    /// As a ComImport class with no managed code, creating it asks COM to instantiate the CLSID in
    /// its Guid attribute. ClassInterface None means no class interface is generated, so the object
    /// is reached only through the interface it lists.
    /// </summary>
    [ComImport, Guid("70AC59FE-F128-4a08-AB21-A3B71AB4EF89"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _AnsEnvironmentDeletedEventArgsClass : IAnsEnvironmentDeletedEventArgs
    {
        // Properties
        public virtual extern int Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// Values run implicitly from kFromDeletion as 0 to kFromDatabaseMerge as 6, and that numbering
    /// is what native code receives.
    /// </summary>
    public enum _eUpdateCause
    {
        kFromDeletion,
        kFromSuppression,
        kFromTopology,
        kFromData,
        kFromMultiple,
        kFromCondensed,
        kFromDatabaseMerge
    }
}

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// Numbering is implicit from 0, so kDependencyIteratorAncestor is 2. Adding members anywhere
    /// but the end renumbers the existing ones.
    /// </summary>
    public enum DSDependencyIteratorType
    {
        kDependencyIteratorAll,
        kDependencyIteratorDescendant,
        kDependencyIteratorAncestor
    }

    /// <summary>
    /// kDependencyUnknown takes 0, the default of an uninitialized field of this type, and the
    /// remaining members follow as 1 to 5.
    /// </summary>
    public enum DSDependencyType
    {
        kDependencyUnknown,
        kDependencyInitialConditionEnvironment,
        kDependencyThermalEffectsEnvironment,
        kDependencySolutionCombinationEnvironment,
        kDependencyEmagEffectsEnvironment,
        kDependencyExternalLoadEnvironment
    }

    [Guid("839A651F-9B97-4AFA-8B35-01D458F7CD40"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsSupportAnnotation
    {
        /// <summary>
        /// pbsTitle comes back as a newly marshaled BSTR, while pText is marshaled in only, as an
        /// IDispatch reference to an object the caller supplies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetAnnotationInfo([MarshalAs(UnmanagedType.BStr)] out string pbsTitle, [In, MarshalAs(UnmanagedType.IDispatch)] object pText);
    }

    [Guid("e141235d-cee8-46b2-a469-1c1c1d6eacc8"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsUITreeProxy
    {
        /// <summary>
        /// UnmanagedType.Interface makes the return value the IAnsIDispColl interface pointer
        /// itself rather than an IDispatch reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIDispColl GetChildren();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        /// <summary>
        /// The returned bool marshals as a VARIANT_BOOL by default, like the flags in
        /// IWBPropertyBrowsingCached.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetEnabled();
    }
}
