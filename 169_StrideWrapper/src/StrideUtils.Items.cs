using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Stand-in for the Stride kernel's item files (a .stride file holds lightweight bodies; the kernel
/// compresses them while it streams, so it reads and writes only files on disc) and for its
/// heavyweight conversion (each body's Parasolid data, kept on the body as its PS attribute). The
/// kernel is not here: a file is written holding no items, only a missing or empty file is read,
/// and no body is converted.
/// </summary>
public partial class StrideUtils
{
    /// <summary>
    /// Writes the bodies to a new Stride file at path.
    /// </summary>
    public static void SaveStrideItems(ICollection<IStrideBody> bodies, string path)
    {
        if (bodies.Count > 0)
        {
            throw new NotSupportedException("The Stride kernel is not available to write lightweight bodies.");
        }
        File.WriteAllBytes(path, new byte[0]);
    }

    /// <summary>
    /// Reads the bodies of the Stride file at path; a missing or empty file holds none.
    /// </summary>
    public static ICollection<ISolidBody> LoadStrideItems(string path)
    {
        if (File.Exists(path) && new FileInfo(path).Length > 0)
        {
            throw new NotSupportedException("The Stride kernel is not available to read " + path + ".");
        }
        return new List<ISolidBody>();
    }

    /// <summary>
    /// Converts the bodies and stores each one's Parasolid data on it; false when not every body
    /// was converted.
    /// </summary>
    internal static bool PopulatePSAttributes(List<IStrideBody> bodies)
    {
        return bodies.Count == 0;
    }
}
