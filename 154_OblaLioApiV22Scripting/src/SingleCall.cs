using System;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// Creates API objects in the application's main domain when the caller runs in another domain
    /// (as the other versions' SingleCall; V22 holds no Api class either, so the main domain is asked of
    /// the program's AppDomainHelper).
    /// </summary>
    internal class SingleCall : MarshalByRefObject
    {
        public static TMarshalByRefObject Create<TMarshalByRefObject>() where TMarshalByRefObject : MarshalByRefObject, new()
        {
            // In the main domain no marshalling is needed, so the object is built directly.
            if (AppDomain.CurrentDomain.IsMainDomain())
                return new TMarshalByRefObject();

            return (TMarshalByRefObject)new SingleCall().CreateInstance(typeof(TMarshalByRefObject));
        }

        public object CreateInstance(Type type)
        {
            return Activator.CreateInstance(type);
        }
    }
}
