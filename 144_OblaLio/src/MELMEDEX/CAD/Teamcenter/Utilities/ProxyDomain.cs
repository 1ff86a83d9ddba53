/*
 * Loads an assembly from a file path with Assembly.LoadFrom and returns it; Connection uses it to
 * get the plugin library whose wrapper type it calls.
 */
using System;
using System.Reflection;


namespace MELMEDEX.CAD.Teamcenter.Utilities
{
    class ProxyDomain : MarshalByRefObject
    {
        public Assembly GetAssembly(String AssemblyPath)
        {
            try
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(AssemblyPath);
                return assembly;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
