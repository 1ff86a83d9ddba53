/*
 * Declares a body grouping enumeration with fixed integer values, and an IUnknown-based COM
 * interface whose only method takes that enumeration as its sole parameter.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEDefines
{
  public enum _eBodyGrouping : int
  {
    /// <summary>
    /// Values 0 to 5 equal those of the same-named _eFECBodyGrouping members, so an integer cast
    /// converts between them.
    /// </summary>
    kBodyGroupByNone = 0,
    kBodyGroupByMat = 1,
    kBodyGroupByType = 2,
    kBodyGroupByThickness = 3,
    kBodyGroupByComp = 4,
    kBodyGroupByMatThick = 5,
  }
  [Guid("7e72d7ed-f3ad-4edd-8e0c-19a5cb05d26a")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IFEDEFINES_DUMMY
  {
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void DUMMY_ENUM_REFERENCES(_eBodyGrouping _BIDL_NAME_0000);
  }
}
