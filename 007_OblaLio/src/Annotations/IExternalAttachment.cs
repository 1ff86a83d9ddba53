/*
 * Describes an evaluated external attachment that holds a settable derived point reference and
 * offers typed access to its moniker, target moniker and definition.
 */
namespace OblaLio.Annotations
{
  using OblaLio;
  using OblaLio.Geometry;

  public interface IExternalAttachment : IAttachment, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAttachment>, IValidEvaluation, IHasMoniker<IExternalAttachment>
  {
    IMoniker<IExternalAttachment> Moniker { get; }

    IMoniker<IExternalAttachment> GetTargetMoniker(IEvalContext sourceContext);

    IExternalAttachmentDef Definition { get; }

    IDerivedPointGeometry PointReference { get; set; }
  }
}
