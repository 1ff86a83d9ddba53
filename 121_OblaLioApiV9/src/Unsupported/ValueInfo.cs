namespace OblaLio.Api.V9.Unsupported
{
  /// <summary>
  /// An object that describes the values of a dimension (its kind of number and unit); passed to
  /// UIDimension.Add. After V19's ValueInfo.
  /// </summary>
  public class ValueInfo : Base
  {
    internal ValueInfo(OblaLio.Numeric.ValueInfo subject) : base(subject)
    {
    }

    private new OblaLio.Numeric.ValueInfo RawSubject
    {
      get { return (OblaLio.Numeric.ValueInfo) base.RawSubject; }
    }

    internal static ValueInfo Wrap(OblaLio.Numeric.ValueInfo subject)
    {
      return (ValueInfo) Base.CreateWrapper(subject);
    }

    /// <summary>
    /// Null gives null, so the value info stays optional.
    /// </summary>
    internal static OblaLio.Numeric.ValueInfo Unwrap(string argName, ValueInfo wrapper)
    {
      if ((Base) wrapper == null)
        return null;
      return wrapper.RawSubject;
    }

    [Extension(typeof(OblaLio.Numeric.ValueInfo))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new ValueInfo((OblaLio.Numeric.ValueInfo) subject);
      }
    }
  }
}
