/*
 * Describes a dual COM object holding one legend rule: a rule type, a target name passed as a
 * BSTR, and a target type. The two enum properties cross the boundary as their underlying
 * integers.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;


    [Guid("9dead452-d2ff-4292-9523-db450fd76c4c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAnsLegendRule
    {
        [DispId(1)]
        LegendRuleType Type { get; [param: In] set; }
        
        [DispId(2)]
        string TargetName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(3)]
        _eAnsLegendTargetType TargetType { get; [param: In] set; }
    }
}
