/*
 * Lazily reads two assembly collections from the current session's scripting context. From the API
 * assemblies it also collects each type named IDocObject. A successful read is cached in a static
 * field. A failed read returns a fresh empty list and caches nothing, so the next access tries
 * again. DocObjectTypes goes through ApiAssemblies first, so its own cache is built only once the
 * API assemblies are available.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.UserInterface;

namespace ScriptEditor
{
public static class APIHelper
{
    private static ICollection<Assembly> _scriptingApiAssemblies;
    public static ICollection<Assembly> ScriptingApiAssemblies
    {
        get
        {
            if (_scriptingApiAssemblies != null)
            {
                return _scriptingApiAssemblies;
            }
            try
            {
                return _scriptingApiAssemblies = Session.Current.ScriptingContext.AllApiScriptingAssemblies;
            }
            catch
            {
                // The empty list is not stored in the field, so a later get retries the session
                // read.
                return new List<Assembly>();
            }
        }
    }

    private static ICollection<Assembly> _apiAssemblies;
    public static ICollection<Assembly> ApiAssemblies
    {
        get
        {
            if (_apiAssemblies != null)
            {
                return _apiAssemblies;
            }
            try
            {
                return _apiAssemblies = Session.Current.ScriptingContext.AllApiAssemblies;
            }
            catch
            {
                return new List<Assembly>();
            }
        }
    }



    private static ICollection<Type> _docObjects;
    public static ICollection<Type> DocObjectTypes
    {
        get
        {
            try
            {
                if (_docObjects != null)
                {
                    return _docObjects;
                }
                ICollection<Assembly> assemblies = ApiAssemblies;
                // Tests the field rather than the local: if the read failed or gave null, the
                // field is still null and an uncached empty list comes back.
                if (_apiAssemblies == null)
                {
                    return new List<Type>();
                }
                _docObjects = new List<Type>();

                foreach (Assembly assembly in assemblies)
                {
                    // An assembly whose types fail to load is skipped. Matching is by simple name,
                    // so each assembly adds at most one type.
                    try
                    {
                        Type docObject = assembly.GetTypes().FirstOrDefault(t => t.Name == "IDocObject");

                        if (docObject != null)
                        {
                            _docObjects.Add(docObject);
                        }
                    }
                    catch
                    {
                    }
                }
                return _docObjects;
            }
            catch
            {
                return new List<Type>();
            }
        }
    }

}
}
