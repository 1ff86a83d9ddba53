global using System.ComponentModel;
global using System.Runtime.CompilerServices;
global using System.Runtime.InteropServices;
global using Melmedex.Common.Interop.AnsSharedArrays;
global using Melmedex.Common.Interop.idldsgelib;
global using Melmedex.Common.Interop.AnsCoreObjects;
global using Melmedex.Common.Interop.idlDSLibrary;
