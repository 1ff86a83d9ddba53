/*
 * Exposes native operations on an advanced post-output object: migrating construction line image
 * plane data, and setting or refreshing its image file. Both image calls return a read error code
 * through a caller-supplied ref variable, which is marshaled as a four-byte integer.
 */
namespace Melmedex.Common.Interop.DSObjects;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("78880a3c-6ca0-4b1e-92e7-f2c55e794d33")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComImport]
public interface IDSAdvancedPostOutput
{

  [MethodImpl(MethodImplOptions.InternalCall)]
  void migrateFromConstructionLineImagePlaneData(DSConstructionLineImagePlaneMigrationData imagePlaneMigrationData);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void setImageFilePathNoRecording([MarshalAs(UnmanagedType.BStr)] string bsImageFilePath, [MarshalAs(UnmanagedType.I4)] [In,  Out] ref DSAdvancedPostOutput_ReadImageErrorCode pErrorCode);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void RefreshImageFromFileNoRecording([MarshalAs(UnmanagedType.I4)] [In,  Out] ref DSAdvancedPostOutput_ReadImageErrorCode pErrorCode);
}
