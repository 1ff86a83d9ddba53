// Stand-in for the C runtime's memcpy, strlen, wcslen and wcstombs_s, which 099's glue calls. They work for real:
// memcpy copies count bytes (the ranges must not overlap), strlen and wcslen count up to the terminating zero.
// wcstombs_s converts as the runtime's "C" locale does: a wide char below 256 is the byte of the same value, any other
// stops the conversion with EILSEQ (42) and an empty destination. The converted bytes and their zero must fit in size
// bytes: else the destination is emptied and the answer is ERANGE (34), or with count _TRUNCATE (ulong.MaxValue) what
// fits is kept and the answer is STRUNCATE (80). *converted is the number of bytes written, the zero included.
internal unsafe partial class Module1
{
    internal static void* memcpy(void* destination, void* source, ulong count)
    {
        System.Buffer.MemoryCopy(source, destination, count, count);
        return destination;
    }

    internal static ulong strlen(sbyte* text)
    {
        ulong length = 0;
        while (text[length] != 0)
            length++;
        return length;
    }

    internal static ulong wcslen(char* text)
    {
        ulong length = 0;
        while (text[length] != '\0')
            length++;
        return length;
    }

    internal static int wcstombs_s(ulong* converted, sbyte* destination, ulong size, char* source, ulong count)
    {
        if (converted != null)
            *converted = 0;
        if (destination == null || size == 0 || source == null)
            return 22; // EINVAL
        bool truncate = count == ulong.MaxValue;
        ulong written = 0;
        while (written < count && source[written] != '\0')
        {
            char c = source[written];
            if (c > (char)255)
            {
                *destination = 0;
                return 42; // EILSEQ
            }
            if (written + 1 >= size)
            {
                if (!truncate)
                {
                    *destination = 0;
                    return 34; // ERANGE
                }
                destination[written] = 0;
                if (converted != null)
                    *converted = written + 1;
                return 80; // STRUNCATE
            }
            destination[written] = (sbyte)(byte)c;
            written++;
        }
        destination[written] = 0;
        if (converted != null)
            *converted = written + 1;
        return 0;
    }
}
