// Stand-in for the ODA DWG toolkit's example protocol extension OdDbFcf_Dumper (the entity dumper of its samples, an OdRxObject), which 052's glue (DwgOdaSub Module1) reaches only through pointers.
// The toolkit is not here: the stand-in is opaque and holds no field.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct OdDbFcf_Dumper
{
}
