/*
 * Declares an IUnknown-based COM interface identified by its Guid. Its two methods take
 * _sIcemError, _sIcemInputs and eIcemErrorType as parameters.
 */
namespace Melmedex.Common.Interop.IcemInputs
{
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Style", "IDE1006")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("e1b328b0-d677-417f-8fe6-b4e826a9f675")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]

    public interface IICEMINPUTS_DUMMY
    {
        /// <summary>
        /// The methods fill vtable slots after IUnknown's three in declaration order, so reordering
        /// them changes which native function each call reaches. Both structs are passed by value.
        /// </summary>
        void DUMMY_STRUCT_REFERENCES(Melmedex.Common.Interop.IcemInputs._sIcemError error, Melmedex.Common.Interop.IcemInputs._sIcemInputs inputs);

        void DUMMY_ENUM_REFERENCES(Melmedex.Common.Interop.IcemInputs.eIcemErrorType errorType);
    }
}
