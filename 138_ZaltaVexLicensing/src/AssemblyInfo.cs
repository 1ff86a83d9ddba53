using System.Security;
using System.Security.Permissions;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly:CompilationRelaxationsAttribute(CompilationRelaxations.NoStringInterning)]
[assembly: AssemblyVersion("2011.0.0.0")]
[assembly: AssemblyFileVersion("2011.0.0.0")]
[assembly:AssemblyInformationalVersion("2011.0.0")]
[assembly:AssemblyTitle ("SCtemp")]
[assembly:AssemblyDescription ("Service Center Temp Class")]
