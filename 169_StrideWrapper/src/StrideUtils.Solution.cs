using OblaLio;
using System;
using System.IO;

/// <summary>
/// Stand-in for the Stride kernel's solution reader (it reads a solution file, with its projects,
/// packages, parts, bodies and sets, into the tree of nodes the translator unpacks, writing what it
/// met to the report file). The kernel is not here: a missing or empty file holds no solution, any
/// other cannot be read.
/// </summary>
public partial class StrideUtils
{
    /// <summary>
    /// The node tree of the solution file at path (its root is the solution node); null when there
    /// is no solution in it.
    /// </summary>
    public static IStrideNode LoadSolution(string path, string reportFile)
    {
        if (File.Exists(path) && new FileInfo(path).Length > 0)
        {
            throw new NotSupportedException("The Stride kernel is not available to read " + path + ".");
        }
        return null;
    }
}
