#pragma warning disable 1591

namespace OblaLio
{
  public class SimpleEdgeOcc : GeneratedEdgeOcc, ISimpleEdgeOcc
  {
    
    /// <summary>
    /// CreateOccurrence passes this object as original, so a nested copy wraps an occurrence; its
    /// instance cast throws InvalidCastException for a non-IComponent.
    /// </summary>
    public SimpleEdgeOcc(IComponent instance, ISimpleEdge original)
      : base(instance, original)
    {
    }

    /// <summary>
    /// This API is not intended for external use.
    /// </summary>
    public new ISimpleEdge Original => (ISimpleEdge)base.Original;

    /// <summary>
    /// This API is not intended for external use.
    /// </summary>
    public new ISimpleEdge Master => (ISimpleEdge)base.Master;

    /// <summary>
    /// This API is not intended for external use.
    /// </summary>
    public IMoniker<ISimpleEdge> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<ISimpleEdge>(sourceContext);

    /// <summary>
    /// This API is not intended for external use.
    /// </summary>
    public new IMoniker<ISimpleEdge> Moniker
    { get { return GetMoniker<ISimpleEdge>(Context); } }
    
    /// <summary>
    /// This API is not intended for external use.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance) { return new SimpleEdgeOcc((IComponent)instance, this); }
    
    /// <summary>
    /// Maps the original's nominal source through GetOccurrence rather than returning it directly,
    /// so the result belongs to this occurrence's component.
    /// </summary>
    public new INominalEdge NominalSource => GetOccurrence<INominalEdge>(Original.NominalSource);
    
    /// <summary>
    /// The fragment index is taken from the original unchanged; placing a copy does not renumber
    /// it.
    /// </summary>
    public int FragmentIndex => Original.FragmentIndex;
    /// <summary>
    /// Makes the IGeneratedObject view return the same mapped nominal edge as the typed property
    /// above.
    /// </summary>
    IEvaluation IGeneratedObject.NominalSource => NominalSource;

    /// <summary>
    /// This API is not intended for external use.
    /// </summary>
    public new OblaLio.Modeler.IEdge ModelerEdge
    { get { throw Error.NotImplementedException(this); } }
  }

  public class SimpleFaceOcc : GeneratedFaceOcc, ISimpleFaceOcc
  {
    
    public SimpleFaceOcc(IComponent instance, ISimpleFace original)
      : base(instance, original)
    {
    }

    /// <summary>
    /// This API is not intended for external use.
    /// </summary>
    public new ISimpleFace Original => (ISimpleFace)base.Original;

    /// <summary>
    /// This API is not intended for external use.
    /// </summary>
    public new ISimpleFace Master => (ISimpleFace)base.Master;

    /// <summary>
    /// This API is not intended for external use.
    /// </summary>
    public IMoniker<ISimpleFace> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<ISimpleFace>(sourceContext);

    /// <summary>
    /// This API is not intended for external use.
    /// </summary>
    public new IMoniker<ISimpleFace> Moniker
    { get { return GetMoniker<ISimpleFace>(Context); } }
    
    /// <summary>
    /// This API is not intended for external use.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance) { return new SimpleFaceOcc((IComponent)instance, this); }
    
    /// <summary>
    /// Same mapping as for edges, yielding the nominal face as seen from this component.
    /// </summary>
    public new INominalFace NominalSource => GetOccurrence<INominalFace>(Original.NominalSource);
    
    public int FragmentIndex => Original.FragmentIndex;
    IEvaluation IGeneratedObject.NominalSource => NominalSource;

    /// <summary>
    /// This API is not intended for external use.
    /// </summary>
    public new OblaLio.Modeler.IFace ModelerFace
    { get { throw Error.NotImplementedException(this); } }
  }
  #pragma warning restore 1591
}
