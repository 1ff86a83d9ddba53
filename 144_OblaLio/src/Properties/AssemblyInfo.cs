using System.Reflection;

// The program's file version, which Application.FileVersion, Program.InitializeFileVersion (BuildVersion) and the
// About box read: release 23.1 ("2023 R1"); Build = year 2023 (bits 11-15, as 2023 - 2000), service pack 0, patch 0;
// Revision = day 15 (bits 11-15), month 1 (bits 7-10), build 1 (bits 0-6): the R231 release date, 2023-01-15.
[assembly: AssemblyFileVersion("23.1.47104.30849")]
