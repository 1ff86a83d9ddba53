/*
 * Defines an editable external attachment that holds a derived point reference and evaluates per
 * context.
 */
namespace OblaLio.Annotations
{
  using System;
  using OblaLio;
  using OblaLio.Geometry;

  public interface IExternalAttachmentDef : IAttachmentDef, IDefinition, ICloneable
  {
    IExternalAttachment GetEvaluation(IEvalContext context);

    IDerivedPointGeometry PointReference { get; set; }
  }
}
