// Stand-in for the 3D digitizer interface of the MicroScribe arm's wrapper (IDigitizer), which the digitizer test
// command starts. See MicroScribeWrapper.cs.
using System;

/// <summary>
/// A 3D digitizer that reports points picked with its arm once started (owner: the window its dialogs belong to).
/// </summary>
public interface IDigitizer
{
    void Start(IntPtr owner);
}
