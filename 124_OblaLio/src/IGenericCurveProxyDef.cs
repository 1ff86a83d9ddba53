namespace OblaLio{
    /// <summary>
    /// Definition of a curve proxy in the constraint solver, told apart from constraint proxy
    /// definitions by this type.
    /// </summary>
    public interface IGenericCurveProxyDef : IGenericDCMProxyDef {
    }
}
