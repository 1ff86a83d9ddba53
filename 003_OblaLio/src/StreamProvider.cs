using System.IO;

/// <summary>
/// The stream the kernel's old and new serializers read from and write to (Module1's Transfer/Read/Write/Seek
/// members): one stream shared by all of them, so bytes written are there to be read back from the start.
/// </summary>
internal static class StreamProvider
{
    private static Stream m_stream;

    internal static Stream GetStream()
    {
        if (m_stream == null)
            m_stream = new MemoryStream();
        return m_stream;
    }
}
