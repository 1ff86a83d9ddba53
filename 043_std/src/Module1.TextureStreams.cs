using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// The texture readers of the Direct3D 11 device (D11.Device) over a stream: the stream is read whole and handed to
/// the native loader (CanCreateTexture(byte[]), CreateCubeTextureFromBytes). Kept once here, out of Module11s.cs.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// Reads the stream from its start until data is full or the stream ends; a single Read may return fewer
    /// bytes than asked for. Any tail that is not read stays zero.
    /// </summary>
    private static void ReadWhole(Stream stream, byte[] data)
    {
        stream.Position = 0L;
        int offset = 0;
        while (offset < data.Length)
        {
            int read = stream.Read(data, offset, data.Length - offset);
            if (read <= 0)
                break;
            offset += read;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanCreateTexture(Stream stream)
    {
        int length = (int)stream.Length;
        bool flag = false;
        try
        {
            byte[] data = new byte[length];
            ReadWhole(stream, data);
            // Failure only reports false after tracing. Nothing is thrown to the caller.
            flag = CanCreateTexture(data);
        }
        catch (Exception ex)
        {
            Trace.WriteLine(string.Format("CreateTexture failed: {0}", (object)ex.Message));
        }
        return flag;
    }

    internal static unsafe CNativeCubeTexture* CreateCubeTextureFromStream(
        CNativeDevice* ptDev,
        Stream stream,
        int* width,
        int* height,
        [MarshalAs(UnmanagedType.U1)] bool mipmap)
    {
        CNativeCubeTexture* cubeTexture = null;
        int length = (int)stream.Length;
        try
        {
            byte[] data = new byte[length];
            ReadWhole(stream, data);
            cubeTexture = CreateCubeTextureFromBytes(ptDev, data, width, height, mipmap);
        }
        catch (Exception ex)
        {
            *width = 0;
            *height = 0;
            Trace.WriteLine(string.Format("CreateTexture failed: {0}", (object)ex.Message));
        }
        return cubeTexture;
    }
}
