namespace OblaLio.Api.V23 {

  /// <summary>
  /// This narrows the aspect subject to INominalBody, and both casts throw for other subject types.
  /// </summary>
  public abstract class DesignBodyAspect : OblaLio.Api.V23.Aspect<DesignBody> {
    internal DesignBodyAspect(OblaLio.INominalBody subject) : base(subject) { }
    
    internal new OblaLio.INominalBody RawSubject { get { return (OblaLio.INominalBody)base.RawSubject; } }

    internal new OblaLio.INominalBody Subject { get { return (OblaLio.INominalBody)base.Subject; } }
  }
}
