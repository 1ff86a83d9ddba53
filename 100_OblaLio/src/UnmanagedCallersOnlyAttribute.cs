// Stand-in for .NET 5's System.Runtime.InteropServices.UnmanagedCallersOnlyAttribute, which the target
// framework (net48) lacks: the compiler takes a method's address as a `delegate* unmanaged[Cdecl]` only when
// the method carries it, as Module1.8 does for the OpenMP regions it forks (Module1.Native.cs, hux...jmb).
namespace System.Runtime.InteropServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class UnmanagedCallersOnlyAttribute : Attribute
    {
        public Type[] CallConvs;
        public string EntryPoint;
    }
}
