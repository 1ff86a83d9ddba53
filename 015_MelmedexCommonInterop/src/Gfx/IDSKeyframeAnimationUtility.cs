/*
 * Declares a COM interface, bound by vtable, for driving a keyframe animation: starting, stopping
 * and pausing playback, building and editing an indexed list of keyframes with subframe counts per
 * keyframe, stepping the current frame, and saving, loading or exporting. Calls go to the
 * unmanaged object's vtable slots in declaration order, so members must not be reordered. Each
 * method returns void, so a failing HRESULT from the unmanaged side is raised as an exception.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.Gfx;

[ComImport()]
[Guid("5C391CC0-DC4E-4951-B8CF-13063CB42E97")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSKeyframeAnimationUtility
{
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] void StartAnimation();
    /// <summary>
    /// Optional defaults such as false here are filled in at each C# call site, so changing one
    /// only affects callers built afterwards; the bool crosses COM as a VARIANT_BOOL.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] void StopAnimation([In] bool vbPause = false);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] void PauseAnimation();
    /// <summary>
    /// AddKeyframe, InsertKeyframe and ReplaceKeyframe all default to 30 subframes when the caller
    /// omits the count.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] void AddKeyframe([In] int subframeCount = 30);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] void ClearKeyframes();
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] void RemoveKeyframe([In] int keyframeIndex);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] void SetCurrentFrame([In] int keyframeIndex, [In] int subframe = 0, [In] bool vbSetView = false);
    /// <summary>
    /// Returns two values through out parameters, the keyframe index and the subframe within it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] void GetCurrentFrame(out int keyframeIndex, out int subframe);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] void KeyframeCount(out int count);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] void GetSubframeCount([In] int keyframeIndex, out int subframeCount);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] void GetTotalTime(out double totalTime);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] void ModifySubframeCount([In] int keyframeIndex, [In] int newSubframeCount);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] void ModifyTotalTime([In] double newTotalTime);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] void NextFrame([In] bool vbSetView);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] void PreviousFrame([In] bool vbSetView);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] void InsertKeyframe([In] int keyframeIndex, [In] int subframeCount = 30);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] void ReplaceKeyframe([In] int keyframeIndex, [In] int subframeCount = 30);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] void SaveAnimation();
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] void LoadAnimation();
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] void ExportAnimationVideo();
    /// <summary>
    /// The getter and setter share DispId 21 and take two consecutive vtable slots, getter first.
    /// </summary>
    [DispId(21)] bool Loop { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] [param: In] set; }
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] void SetInterpolatedCameraView([In] int iFrame, [In] int numFrames);
    /// <summary>
    /// EditorBrowsable Never only hides Save and Load from IntelliSense; they stay callable and
    /// keep their vtable slots.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] [EditorBrowsable(EditorBrowsableState.Never)] void Save();
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] [EditorBrowsable(EditorBrowsableState.Never)] void Load(int version);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] void SetExportStreamWidthHeight([In] int w, [In] int h);
}
