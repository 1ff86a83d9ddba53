using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto;

/// <summary>
/// Provides automation access to the mechanical Spot Weld Connection Changed Args Object.
/// </summary>
[ComImport]
[Guid("00953ae8-f22c-11ea-adc1-0242ac120002")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSSpotWeldConnectionChangedArgs
{
    /// <summary>
    /// Gets/Sets X.
    /// </summary>
    [DispId(1)]
    double X
    {
        // This interface is IUnknown-only, so the DispIds carry no meaning at run time.
        // Declaration order alone fixes the vtable, so each getter must stay ahead of its setter.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
        // The setter slot directly follows the getter, so X occupies two consecutive slots.
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets/Sets Y.
    /// </summary>
    [DispId(2)]
    double Y
    {
        // Y must stay between X and Z to keep the slot layout.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets/Sets Z.
    /// </summary>
    [DispId(3)]
    double Z
    {
        // Z is the third coordinate, matching the x, y, z arguments of NotifyOnHitPointAdded.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        get;
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets/Sets ID.
    /// </summary>
    [DispId(4)]
    int ID
    {
        // ID is an int, the same type as the spot-weld IDs used in AddNewSpotWeld and
        // DoesSpotWeldExist.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        get;
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }
}
