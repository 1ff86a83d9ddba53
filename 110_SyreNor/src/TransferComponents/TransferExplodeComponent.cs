using OblaLio.Api.V23;

namespace SyreNor.TransferComponents
{
  /// <summary>
  /// Representation of an exploded component.
  /// When an assembly is detected as having multiple occurrences of 
  /// the same part, the occurrences are exploded to only have
  /// one part (master) and the rest occurrences with the optimized 
  /// transforms.
  /// </summary>
  internal class TransferExplodeComponent : TransferPartComponent
  {
    public TransferExplodeComponent(ITransferComponent parentComponent, IPart part, IComponent component = null)
      : base(parentComponent, part, component)
    {
      // Starts with a Null moniker and non-disjoint, and callers set both afterwards.
      PartOccId = Moniker<IDocObject>.Null;
      IsDisjointPart = false;
    }

    /// <summary>
    /// Always false for exploded occurrences.
    /// </summary>
    public override bool IsValidInstance
    {
      get { return false; }
    }

    public Moniker<IDocObject> PartOccId { get; set; }

    public bool IsDisjointPart { get; set; }
  }
}
