using System;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Creates API objects in the application's main domain when the caller runs in another domain.
    /// </summary>
    internal class SingleCall : MarshalByRefObject
    {
        public static TMarshalByRefObject Create<TMarshalByRefObject>() where TMarshalByRefObject : MarshalByRefObject, new()
        {
            // In the main domain no marshalling is needed, so the object is built directly.
            if (Api.IsMainDomain)
                return new TMarshalByRefObject();

            if (!Api.IsInitialized)
                throw new InvalidOperationException("Api.Initialize has not been called.");
            if (!Api.IsAttached)
                throw new InvalidOperationException("The API is not attached to a OblaLio session.");
            // This SingleCall is remoted into the main domain, so Activator there builds the
            // instance and the caller gets back a proxy.
            return (TMarshalByRefObject) new SingleCall().CreateInstance(typeof(TMarshalByRefObject));
        }

        public object CreateInstance(Type type)
        {
            return Activator.CreateInstance(type);
        }

        public string ApiVersion
        {
            get { return Api.Version; }
        }
    }
}
