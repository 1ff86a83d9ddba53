/*
 * Binds a creatable COM class to ICAEFatigueRep. Its one method returns an int counted and
 * reported wholly by the COM object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [Guid("d44871d0-b6ec-42a2-b1db-0b39726ff21b")]
    public class _CAEFatigueRepClass : ICAEFatigueRep
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int getNumberOfFatigueTools();
    }
}
