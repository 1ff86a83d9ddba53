/*
 * Defines a format overlay: each evaluation context gets its own FormatOverlay, and Clone copies
 * through the protected clone constructor. GetEvaluation narrows the base result to
 * IFormatOverlay, and the interface form reuses that cast. RelationshipType reports
 * DocumentRelationshipType.DrawingFormat.
 */
namespace OblaLio.Drawing {
	using System;
	using OblaLio.Serialization;

	[Serializable]
	[Lightweight]
	public class FormatOverlayDef : TransformInstanceDef, IFormatOverlayDef, System.Runtime.Serialization.ISerializable {
		#region Constructors
		public FormatOverlayDef(IDefinition parent, IMoniker<IEvaluation> source) : base(parent, source) {}
		// Clone constructor
		protected FormatOverlayDef(FormatOverlayDef other) : base(other) {}
		#endregion

		#region Methods
		public sealed override IEvaluation CreateEvaluation(IEvalContext context) {
  return new FormatOverlay(context, this);
		}
		public sealed override IDefinition Clone() {
  return new FormatOverlayDef(this);
		}
		public new IFormatOverlay GetEvaluation(IEvalContext context) {
  return (IFormatOverlay)base.GetEvaluation(context);
		}
		IDrawingOverlay IDrawingOverlayDef.GetEvaluation(IEvalContext context) => GetEvaluation(context);
		#endregion

		#region Public Properties
		public override string RelationshipType {
			get {
    return DocumentRelationshipType.DrawingFormat;
			}
		}
		#endregion

		#region Serialization
  protected internal FormatOverlayDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy) {}
  /// <summary>
  /// Writes the base data first, then records FormatOverlayDef_v1 as the stored type, so reading
  /// back goes through that data type and SetObjectData.
  /// </summary>
  public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
   base.GetObjectData(info, context);
   DeserializationProxy.SetType(info, typeof(FormatOverlayDef_v1));
  }
  /// <summary>
  /// This type adds no fields of its own, so there is nothing to restore from the data.
  /// </summary>
  internal void SetObjectData(FormatOverlayDef_v1 data) {}
  public override void OnDeserialization(object sender) {}
		#endregion
	}
}
