using System.Reflection;
[assembly: AssemblyTitle("Nom")]
[assembly: AssemblyVersion("1.0.0.0")]
