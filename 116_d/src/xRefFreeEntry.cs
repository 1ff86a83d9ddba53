/// <summary>
/// The free entry of object 0 that heads the cross-reference table: the 20 bytes
/// "0000000000 65535 f" CR LF.
/// </summary>
class xRefFreeEntry
{
    public int[] entry;

    public xRefFreeEntry()
    {
        entry = new int[0x14];
        string text = "0000000000 65535 f\r\n";
        for (int i = 0; i < 0x14; i++)
        {
            entry[i] = text[i];
        }
    }
}
