using System;
using System.ComponentModel;

namespace OblaLio.Api.V19
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class SingleCall : MarshalByRefObject
  {
    #region Internal
    
    /// <summary>
    /// Creates an instance of a remote type. 
    /// </summary>
    /// <typeparam name="TMarshalByRefObject">The remote type to create.</typeparam>
    /// <returns>An instance of the remote class.</returns>
    public static TMarshalByRefObject Create<TMarshalByRefObject>()
      where TMarshalByRefObject : MarshalByRefObject, new()
    {
      // In the main domain, the instance can be created directly.
      if (Api.IsMainDomain)
        return (TMarshalByRefObject)Activator.CreateInstance(typeof(TMarshalByRefObject));

      // Otherwise, we need to use
      // SingleCall to instantiate a proxy.
      if (!Api.IsInitialized)
        throw new InvalidOperationException("Api.Initialize has not been called.");

      if (!Api.IsAttached)
        throw new InvalidOperationException("The API is not attached to a OblaLio session.");

      // The SingleCall instance is created in the caller's domain, and CreateInstance is then
      // called on it under remoting.
      return (TMarshalByRefObject)new SingleCall().CreateInstance(typeof(TMarshalByRefObject));
    }

    /// <summary>
    /// Creates an instance of the specified type in the domain of this object.
    /// </summary>
    public object CreateInstance(Type type)
    {
      // The type must have a public parameterless constructor.
      return Activator.CreateInstance(type);
    }
    #endregion

    /// <summary>
    /// Returns the OblaLio API Version
    /// </summary>
    public string ApiVersion
    {
      get
      {
        return Api.Version;
      }
    }

  }
}
