using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Melmedex.Common.Interop.AQWAObjects;

/// <summary>
/// Base interface for AQWA WB objects.
/// </summary>
[Guid("b31d8cac-1118-4e0f-b7a7-9d19e430d544")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAQWAModel
{
  /// <summary>
  ///  guid for all objects in aqwa tree.
  /// </summary>
  [DispId(11)]
  uint ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; }

  /// <summary>
  ///  class of the object (usually class of the slave).
  /// </summary>
  [DispId(12)]
  KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; }

  /// <summary>
  /// Object name.
  /// To rename items in AQWA tree automatically, make sure that Model->GlobalOptions->Tooltips->'Cascade name changes to objects in tree' option is enabled, which is default.
  /// </summary>
  [DispId(1)]
  string? Name { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; [param: In][param: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] set; }

  /// <summary>
  /// Indicates whether this item is propagated (true) or owned (false).
  /// </summary>
  [DispId(24)]
  bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] get; }

  /// <summary>
  /// Indicates whether the underlying data item is linked to a control item.
  /// </summary>
  [DispId(25)]
  bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] get; }

  /// <summary>
  /// Read-only name of the item this one is linked to, returned as a BSTR and declared nullable, so
  /// callers must handle null. Read it together with IsLinked, which reports whether a link exists.
  /// In a ComImport dual interface, members map to vtable slots in declaration order, and
  /// early-bound callers rely on that order. Insert or reorder members here only if the native
  /// object's layout changes the same way. The DispId values are fixed by the same contract, so
  /// late-bound clients break if one is renumbered.
  /// </summary>
  [DispId(23)]
  string? LinkedItemName { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] get; }

  /// <summary>
  /// String appended to object name (as in wizard names).
  /// </summary>
  [DispId(5)]
  string? NameSuffix { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; [param: In][param: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] set; }

  /// <summary>
  /// Internal object hashcode.
  /// </summary>
  [DispId(6)]
  string? Hash { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; [param: In][param: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] set; }

  /// <summary>
  /// Path of an image file to display in tree.
  /// </summary>
  [DispId(13)]
  string? Image { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] get; [param: In][param: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] set; }

  /// <summary>
  /// Path of an image file to be used when the tree item is selected.
  /// </summary>
  [DispId(14)]
  string? SelectedImage { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get; }

  /// <summary>
  /// The number of visible children.
  /// </summary>
  [DispId(15)]
  int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; }

  /// <summary>
  /// Called by AQWA IDE when an options in right click menu is clicked. See also
  /// KAQWAContextMenu enumeration.
  /// When automating AQWA object from outside of IDE there is no need to call this function.
  /// Context menu is fully functional in this case by default.
  /// </summary>
  /// <param name="dispid">[in] Identifies property of context menu.</param>
  /// <param name="pDisp">[in] Pointer to parent object (this object automation interface)</param>
  [DispId(19)]
  [MethodImpl(MethodImplOptions.InternalCall)]
#pragma warning disable RS0016 // Add public types and members to the declared API
  void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
#pragma warning restore RS0016 // Add public types and members to the declared API

  /// <summary>
  /// Rules for updating of the item.
  /// </summary>
  [DispId(4)]
  KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [param: In][MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] set; }

  /// <summary>
  /// Show the item in the tree only when the 'Beta Option flag' is turned on for the Model.
  /// </summary>
  [DispId(7)]
  bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; [param: In][MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] set; }

  /// <summary>
  /// Item's up-to-date state.
  /// </summary>
  [DispId(20)]
  KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get; }

  /// <summary>
  /// Gets whether it is a wizards or not.
  /// Default value is false.
  /// </summary>
  [DispId(21)]
  bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] get; }

  /// <summary>
  /// Read-only flag for whether the item is kept out of the model tree. It is separate from
  /// ShowIfBetaOnly, which can be both read and set and ties visibility to the Model's beta option.
  /// ChildrenCount and get_Children work in terms of visible children, so a caller walking the tree
  /// may not reach every item through them. Like the other getters, this goes straight through to
  /// the native object with no managed logic, so its value always comes from the AQWA side.
  /// </summary>
  [DispId(22)]
  bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] get; }

  /// <summary>
  /// Returns automation interface of child object.
  /// Use ChildrenCount to obtain the number of children.
  /// The visible/invisible depends on the value of show if beta flag
  /// </summary>
  /// <param name="i">[in] 1 based index. 0 - first visible child</param>
  /// <returns>AQWA automation interface</returns>
  [DispId(17)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Struct)]
  object get_Children([In] int i);
}
