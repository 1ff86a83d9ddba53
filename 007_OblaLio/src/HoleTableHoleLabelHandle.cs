using OblaLio.Annotations;

namespace OblaLio
{
  /// <summary>
  /// Handle on one hole label of a hole table, named by the label's id.
  /// </summary>
  public class HoleTableHoleLabelHandle : HoleTableHandle, IHoleTableHoleLabelHandle
  {
    private readonly ulong labelId;

    public HoleTableHoleLabelHandle(IHoleTable parent, ulong labelId)
      : base(parent, "HoleLabel" + labelId)
    {
      this.labelId = labelId;
    }

    public ulong LableId
    {
      get { return this.labelId; }
    }

    /// <summary>
    /// The table's label with this handle's id; null once the table no longer has it.
    /// </summary>
    public IHoleTableLabel Label
    {
      get
      {
        foreach (IHoleTableLabel label in Parent.Labels)
        {
          if (label.Id == this.labelId)
          {
            return label;
          }
        }
        return null;
      }
    }

    public override bool IsValid
    {
      get { return base.IsValid && Label != null; }
    }
  }
}
