/*
 * Buffers a stream for binary reading and writing. The reader reads up to bufferSize bytes at
 * construction into a managed array that it pins, so the raw pointer m_data stays valid until
 * disposal. The writer collects bytes in m_buffer, with m_offset as the fill count, and writes
 * them on Flush. Disposal drops each class's stream reference without closing the stream.
 */
using System;
using System.IO;

namespace OblaLio
{
  public class BinaryStreamReader : IDisposable
  {
    /// <summary>
    /// Constructor for BinaryStreamReader.
    /// </summary>
    /// <param name="stream">Binary stream to be read from.</param>
    /// <param name="bufferSize">Size of source buffer to read.</param>
    public unsafe BinaryStreamReader(Stream stream, int bufferSize)
    {
      m_stream = stream;
      m_length = stream.Length;
      m_bufferSize = bufferSize;
      // The buffer is clamped to the stream length: a 100-byte stream with bufferSize 4096 gets a
      // 100-byte buffer, while m_bufferSize keeps 4096.
      if (bufferSize > m_length)
      {
        bufferSize = (int)m_length;
      }
      var buffer = new byte[bufferSize];
      m_buffer = buffer;
      // Pinning stops the garbage collector from moving the array, which m_data relies on;
      // ClearBuffer frees the handle.
      var gch = System.Runtime.InteropServices.GCHandle.Alloc(buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
      this.m_gch = gch;
      var a = gch.AddrOfPinnedObject();
      m_data = (byte*)a.ToPointer();
      stream.Read(m_buffer, 0, bufferSize);
      // m_length becomes the stream length minus the bytes requested, so it is 0 in the 100-byte
      // example.
      m_length -= bufferSize;
    }
    ~BinaryStreamReader() { Dispose(false); }
    private Stream m_stream;
    private byte[] m_buffer;
    private System.Runtime.InteropServices.GCHandle m_gch;
    private unsafe byte* m_data;
    private Int64 m_length;
    private int m_offset;
    private int m_bufferSize;
    #region Disposing
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
      ClearBuffer();
    }

    private void ClearBuffer()
    {
      unsafe
      {
        // The null check turns any later call into a no-op, so the handle is freed at most once.
        if (m_data != null)
        {
          m_data = (byte*)0;
          this.m_gch.Free();
          m_stream = null;
          m_buffer = null;
        }
      }
    }
    #endregion
  }

  public class BinaryStreamWriter : IDisposable
  {
    /// <summary>
    /// Constructor for BinaryStreamWriter.
    /// </summary>
    /// <param name="stream">Stream to be written to.</param>
    /// <param name="bufferSize">Buffer size.</param>
    public BinaryStreamWriter(Stream stream, int bufferSize)
    {
      m_stream = stream;
      m_bufferSize = bufferSize;
      m_buffer = new byte[bufferSize];
    }
    ~BinaryStreamWriter() { this.Dispose(false); }
    private Stream m_stream;
    private byte[] m_buffer;

    private int m_offset;
    private int m_bufferSize;

    /// <summary>
    /// Flush immediately.
    /// </summary>
    public void Flush()
    {
      // m_offset is reset only after Write returns, so a throwing Write leaves the bytes counted
      // as pending.
      var len = m_offset;
      if (len != 0)
      {
        m_stream.Write(m_buffer, 0, len);
        m_offset = 0;
      }
    }
    #region Disposing
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
      // Only explicit disposal flushes; when the finalizer runs, the stream may already be
      // finalized, so pending bytes are dropped.
      if (disposing)
      {
        Flush();
      }
      ClearBuffer();
    }

    private void ClearBuffer()
    {
      this.m_offset = 0;
      m_stream = null;
      m_buffer = null;
    }
    #endregion
  }
}
