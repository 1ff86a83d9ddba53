/*
 * Provides one lazily created helper with six properties, and each property fetches one internal
 * ValueInfo singleton inside RemoteObject.Result and wraps it with ValueInfo.Wrap. Only the helper
 * itself is cached here, so every property read repeats the remote call and the wrap.
 */
using OblaLio.Api.V19;

namespace OblaLio.Api.V19.Unsupported
{
  internal class ValueInfoStatic : RemoteStatic
  {
    private static ValueInfoStatic instance;
    public static ValueInfoStatic Instance
    {
      get
      {
        // Creates the helper through SingleCall.Create on the first read and returns the stored
        // object afterwards.
        return instance ??
          (instance = SingleCall.Create<ValueInfoStatic>());
      }
    }

    public ValueInfo UnitlessInstance
    {
      get
      {
        return RemoteObject.Result<ValueInfo>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          // The Unitless property maps to the internal UnitlessDoubleValueInfo singleton.
          return ValueInfo.Wrap(OblaLio.Numeric.UnitlessDoubleValueInfo.Instance);
        }
        );
      }
    }

    public ValueInfo LengthInstance
    {
      get
      {
        return RemoteObject.Result<ValueInfo>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          // Each of the following properties follows the same pattern, differing only in which
          // internal singleton it wraps.
          return ValueInfo.Wrap(OblaLio.Numeric.LengthValueInfo.Instance);
        }
        );
      }
    }

    public ValueInfo AngleInstance
    {
      get
      {
        return RemoteObject.Result<ValueInfo>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          return ValueInfo.Wrap(OblaLio.Numeric.AngleValueInfo.Instance);
        }
        );
      }
    }

    public ValueInfo RadiusInstance
    {
      get
      {
        return RemoteObject.Result<ValueInfo>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          return ValueInfo.Wrap(OblaLio.Numeric.RadiusValueInfo.Instance);
        }
        );
      }
    }

    public ValueInfo DiameterInstance
    {
      get
      {
        return RemoteObject.Result<ValueInfo>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          return ValueInfo.Wrap(OblaLio.Numeric.DiameterValueInfo.Instance);
        }
        );
      }
    }

    public ValueInfo CountInstance
    {
      get
      {
        return RemoteObject.Result<ValueInfo>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
        {
          // The Count property maps to the internal CountValueInfo singleton.
          return ValueInfo.Wrap(OblaLio.Numeric.CountValueInfo.Instance);
        }
        );
      }
    }
  }
}
