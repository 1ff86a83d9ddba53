/*
 * Custom input for picking a file to open, with path, filter and starting directory.
 */
using System;

namespace OblaLio.Scripting
{
    public interface IFileOpen : ICustomInput
    {
        String Path { get; set; }
        String Filter { get; set; }
        String InitialDirectory { get; set; }
    }
}
