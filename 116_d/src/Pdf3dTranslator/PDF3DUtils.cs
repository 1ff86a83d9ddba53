/*
 * Parses parts of a PDF object dictionary and copies the embedded 3D stream out to a file.
 * GetFormatType classifies the stream by its /PRC or /U3D marker, and GetStreamLength reads its
 * /Length entry. ExtractFile then reads that many bytes from the stream's current position and
 * writes them to an intermediate file, either raw or inflated through UncompressToFileStream.
 * AddColorToColorTables separately assigns sequential color IDs shared by a global table and a
 * per-part table.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using Pdf3dTranslator;

namespace Pdf3dTranslator
{
    /// <summary>
    /// The classification GetFormatType returns; Unknown means neither marker was found in the
    /// header.
    /// </summary>
    enum PDFFileFormatType
    {
        PDFFileFormatType_Unknown,
        PDFFileFormatType_PRC,
        PDFFileFormatType_U3D
    }
}

partial class Programs
{
    /// <summary>
    /// PRC is tested first, so a header containing both markers is classified as PRC.
    /// </summary>
    internal static PDFFileFormatType GetFormatType(String header)
    {
        const String u3dFileHeader = "/U3D";
        const String prcFileHeader = "/PRC";

        if (header.IndexOf(prcFileHeader) > 0)
            return PDFFileFormatType.PDFFileFormatType_PRC;

        if (header.IndexOf(u3dFileHeader) > 0)
            return PDFFileFormatType.PDFFileFormatType_U3D;

        return PDFFileFormatType.PDFFileFormatType_Unknown;
    }

    internal static int GetStreamLength(String header)
    {
        const string streamLength = "/Length";

        int index = header.IndexOf(streamLength);
        if (index < 0)
        {
            System.Diagnostics.Debug.WriteLine("ERROR: could not get length of stream");
            return 0;
        }

        // Skips "/Length" and the one separator character after it, keeping the rest of the
        // header. Example: "<</Length 1234/Filter" gives s1 "1234/Filter", index2 4 and a length
        // of 1234.
        string s1 = header.Substring(index + streamLength.Length + 1, header.Length - index - streamLength.Length - 1);
        int index2 = s1.IndexOf('/');
        if (index2 < 0)
        {
            // With no following key, the number ends at the first non-digit, and a leading minus
            // is allowed; "56>>" gives index2 2 and a length of 56.
            index2 = 0;
            while (index2 < s1.Length && (char.IsDigit(s1[index2]) || (index2 == 0 && s1[index2] == '-')))
                index2++;
        }

        int length = Convert.ToInt32(s1.Substring(0, index2), System.Globalization.CultureInfo.InvariantCulture);
        // A negative length is clamped to 0.
        return length < 0 ? 0 : length;
    }

    internal static bool ExtractFile(System.IO.FileStream inputStream, int length, bool compressed, string intermediateFile)
    {
        long remaining = inputStream.Length - inputStream.Position;
        // The declared length is checked against the bytes left after the current position, so the
        // input must already sit at the start of the stream data.
        if (length < 0 || length > remaining)
        {
            OblaLio.Debug.WriteLine("Stream length exceeds remaining file data");
            return false;
        }

        byte[] buffer = new byte[length];
        System.IO.FileStream outputStream;

        inputStream.Read(buffer, 0, length);
        outputStream = System.IO.File.Create(intermediateFile);

        if (compressed)
        {
            if (!UncompressToFileStream(buffer, length, outputStream))
            {
                OblaLio.Debug.WriteLine("Error while uncompressing data");
                outputStream.Close();
                return false;
            }
        }
        else
        {
            outputStream.Write(buffer, 0, length);
        }

        long newLength = outputStream.Length;
        outputStream.Close();
        // Success also needs a non-empty result, so a zero length or an empty inflation counts as
        // failure.
        return newLength > 0;
    }

    /// <summary>
    /// Inflates a FlateDecode stream (zlib: two header bytes, deflate data, Adler-32) of length bytes
    /// into outputStream; false when the data is not a valid zlib stream.
    /// </summary>
    internal static bool UncompressToFileStream(byte[] buffer, int length, System.IO.FileStream outputStream)
    {
        // The low four bits of the zlib header's first byte give the compression method, and 8
        // means deflate; any other method, or fewer than two bytes, is rejected.
        if (length < 2 || (buffer[0] & 0x0f) != 8)
            return false;

        try
        {
            // DeflateStream expects raw deflate data, so the two header bytes are skipped; it
            // stops at the final deflate block and does not read the trailing checksum.
            using (var input = new System.IO.MemoryStream(buffer, 2, length - 2))
            using (var inflater = new System.IO.Compression.DeflateStream(input, System.IO.Compression.CompressionMode.Decompress))
            {
                inflater.CopyTo(outputStream);
            }
        }
        catch (System.IO.InvalidDataException)
        {
            return false;
        }
        return true;
    }

    internal static void AddColorToColorTables(Color color, IDictionary<int, int> globalColorDict, IDictionary<int, ColorIDs> partLocalColorIDDict)
    {
        // An empty color adds nothing to either table.
        if (!color.IsEmpty)
        {
            int globalColorID = 0;
            // A new ID is the table's size before insertion, so IDs run 0, 1, 2 in the order
            // colors are first seen.
            int globalColorIDMax = globalColorDict.Count;
            int localColorIDMax = partLocalColorIDDict.Count;
            int argb = color.ToArgb();

            // Example: with three global colors and one local color, a new ARGB value gets global
            // ID 3 and local ID 1; a color already present keeps the IDs it was first given.
            if (!globalColorDict.TryGetValue(argb, out globalColorID))
            {
                globalColorID = globalColorIDMax;
                globalColorDict.Add(argb, globalColorIDMax);
            }

            if (!partLocalColorIDDict.ContainsKey(color.ToArgb()))
            {
                ColorIDs colorIDs;
                colorIDs.localId = localColorIDMax;
                colorIDs.globalId = globalColorID;
                partLocalColorIDDict.Add(argb, colorIDs);
            }
        }
    }
}
