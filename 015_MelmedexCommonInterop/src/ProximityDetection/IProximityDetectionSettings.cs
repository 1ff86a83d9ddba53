using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ProximityDetection;

#pragma warning disable CS1591
//-------------------------------------------------------------------
// Interface: IProximityDetectionSettings
// GUID     : {5f9d5ae2-c73b-4e29-9279-6968c121e498}
//-------------------------------------------------------------------
/// <summary>
/// Defines Proximity Detection Settings
/// </summary>
[ComImport, Guid("5f9d5ae2-c73b-4e29-9279-6968c121e498"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IProximityDetectionSettings
{
    /// <summary>
    /// Gets the property value  
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall),DispId(1)]
    int GetPropertyValue([In] int propertyMask);
    /// <summary>
    /// Sets the property value
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall),DispId(2)]
    void SetPropertyValue([In] int propertyMask, [In] int propertyValue);
    /// <summary>
    /// Property returns or sets whether or not self proximity detected 
    /// </summary>
    [DispId(3)]
    int SelfContact { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][param: In] set; }
    /// <summary>
    /// Property returns or sets the proximity grouping type
    /// </summary>
    [DispId(4)]
    _eProximityGrouping EntityGrouping { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In] set; }
    /// <summary>
    /// Property returns or sets the shell thickness used
    /// </summary>
    [DispId(5)]
    int ShellThickness { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][param: In] set; }
    /// <summary>
    /// Property returns or sets the collection of configuration ids to take part in prox detection
    /// </summary>
    [DispId(6)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ConfigurationId
    {  [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.Interface)] get;
        // The getter carries MarshalAs Interface but the setter does not, so the setter relies on
        // default interface marshalling for IAnsUINTColl.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][param: In] set;
    }
    /// <summary>
    /// Property returns or sets the face angle tolerance
    /// </summary>
    [DispId(7)]
    double FaceAngleTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][param: In] set; }
    /// <summary>
    /// Property returns or sets the edge overlap tolerance
    /// </summary>
    double EdgeOverlapTolerance { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
    /// <summary>
    /// Property returns or sets the face overlap tolerance
    /// </summary>
    double FaceOverlapTolerance { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
}
#pragma warning restore CS1591
