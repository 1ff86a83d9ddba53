// Stand-in for the ODA DWG toolkit's OdString members that 052's glue (DwgOdaSub Module1) calls: fuc, the empty
// string's construction (ebr); ebr with a source, the copy construction (fdt); ebn, c_str (dyu); elt with a wide
// format, formatV (elt). The toolkit is not here and keeps no string data: a string is an empty data pointer (0), a
// copy takes the source's 8 bytes, c_str answers an empty string and a format leaves the string as it is.
using System.Runtime.InteropServices;

namespace DwgOdaSub
{
    internal unsafe partial class Module1
    {
        static ushort* emptyOdString;

        internal static void fuc(OdString* self)
        {
            *(long*)self = 0;
        }

        internal static OdString* ebr(OdString* self, OdString* source)
        {
            *(long*)self = *(long*)source;
            return self;
        }

        internal static ushort* ebn(OdString* self)
        {
            if (emptyOdString == null)
            {
                ushort* empty = (ushort*)Marshal.AllocHGlobal(sizeof(ushort));
                *empty = 0;
                emptyOdString = empty;
            }
            return emptyOdString;
        }

        internal static OdString* elt(OdString* self, ushort* formatString, sbyte* argList)
        {
            return self;
        }
    }
}
