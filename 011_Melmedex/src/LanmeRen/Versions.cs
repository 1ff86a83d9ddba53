/*
 * Compile-time version constants in several formats; the dotted, undotted and major/minor forms
 * must be changed together to stay consistent.
 */
using System;

namespace LanmeRen
{
  // Version constants
  internal static class Versions
  {
    internal const string InternalVersionString = "23.1";
    internal const string InternalVersionNoDotString = "231";
    internal const int InternalMajorVersion = 23;
    internal const int InternalMinorVersion = 1;
    internal const string ExternalVersionString = "2023 R1";
  }
}
