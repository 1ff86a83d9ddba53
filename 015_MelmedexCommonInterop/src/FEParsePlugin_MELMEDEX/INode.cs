/*
 * Gives an unsigned Id plus indexed location and rotation components for a node object, the type
 * returned by INBlockCommand.GetNode.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>INode Interface</summary>
    [Guid("5626306D-E6DF-4297-8F70-6AFB98E18B9D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface INode
    {
        [DispId(1)]
        uint Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        /// <summary>
        /// No count accompanies GetLocation or GetRotation, so the valid index range is set by the
        /// COM object alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        double GetLocation([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        double GetRotation([In] int index);
    }
}
