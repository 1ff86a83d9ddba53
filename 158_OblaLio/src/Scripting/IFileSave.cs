/*
 * Custom input for picking a file to save, with path, filter and starting directory.
 */
using System;

namespace OblaLio.Scripting
{
    public interface IFileSave : ICustomInput
    {
        String Path { get; set; }
        String Filter { get; set; }
        String InitialDirectory { get; set; }
    }
}
