/// <summary>
/// One in-use entry of the cross-reference table: the 20 bytes "oooooooooo 00000 n" CR LF, whose
/// first 10 digits the writer fills with the object's byte offset.
/// </summary>
class xRefEntry
{
    public int[] entry;

    public xRefEntry()
    {
        entry = new int[0x14];
        string text = "0000000000 00000 n\r\n";
        for (int i = 0; i < 0x14; i++)
        {
            entry[i] = text[i];
        }
    }
}
