// Stand-in for the C runtime's wcscpy_s, which 126's glue calls: copies the wide string with its terminating zero
// when it fits in size characters; else it empties the destination and answers ERANGE (34), as the runtime does.
internal unsafe partial class Module1
{
    internal static int wcscpy_s(ushort* destination, ulong size, ushort* source)
    {
        if (destination == null || size == 0)
            return 22; // EINVAL
        if (source == null)
        {
            *destination = 0;
            return 22; // EINVAL
        }
        ulong length = 0;
        while (source[length] != 0)
            length++;
        if (length + 1 > size)
        {
            *destination = 0;
            return 34; // ERANGE
        }
        for (ulong i = 0; i <= length; i++)
            destination[i] = source[i];
        return 0;
    }
}
