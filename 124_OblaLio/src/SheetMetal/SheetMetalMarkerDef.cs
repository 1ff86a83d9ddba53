using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.SheetMetal
{
	/// <summary>
	/// A definition class for <see cref="ISheetMetalMarker"/> that encapsulates
	/// all the geometric/semantic aspects that determine its behavior.
	/// </summary>
	[Serializable]
	public class SheetMetalMarkerDef : SheetMetalMarkerBaseDef, ISheetMetalMarkerDef
	{
		#region IHasLayerDef Implementation
		/// <summary>
		/// Gets and sets the <see cref="ISheetMetalMarkerDef"/> layer ID.
		/// </summary>
		ObjectId IHasLayerDef.LayerId
		{
			get
			{
				return layerId;
			}
			set
			{
				// Setting the same layer returns early so no backup is taken for a no-op change.
				if (value == layerId)
					return;
				// Backup must run before the field changes so undo restores the previous layer.
				Backup();
				layerId = value;
			}
		}
		/// <summary>
		/// Not supported.
		/// </summary>
		bool? IHasLayerDef.IsLocked
		{
			// Lock state, line style and line weight are not stored; setters discard the value and
			// getters return fixed defaults.
			get { return null; }
			set { }
		}
		/// <summary>
		/// Not supported.
		/// </summary>
		LineStyleId IHasLayerDef.LineStyleId
		{
			get { return null; }
			set { }
		}
		/// <summary>
		/// Not supported.
		/// </summary>
		LineWeight IHasLayerDef.LineWeight
		{
			get { return LineWeight.None; }
			set { }
		}
		#endregion // IHasLayerDef Implementation

		/// <summary>
		/// The only definition state added on top of the base; it is copied, serialized and
		/// restored below.
		/// </summary>
		private ObjectId layerId;

		#region Construction

		/// <summary>
		/// Initializes a new <see cref="SheetMetalMarkerDef"/> instance.
		/// </summary>
		/// <param name="parent">The parent definition.</param>
		/// <param name="face">The moniker to the face to which the marker will be attached.</param>
		/// <param name="uv">The UV coordinates on the surface that the marker will attach to.</param>
		/// <param name="point">The global location that the marker will position near.</param>
		/// <param name="dirU">The u-direction vector.</param>
		/// <param name="dirV">The v-direction vector.</param>
		public SheetMetalMarkerDef( IPartDef parent, IMoniker<INominalFace> face, Geometry.ParamUV uv, Geometry.Point3D point, Geometry.Direction dirU, Geometry.Direction dirV )
			: base( parent, face, uv, point, dirU, dirV )
		{

		}

		/// <summary>
		/// Internal copy constructor.
		/// </summary>
		/// <param name="other">The definition to copy from.</param>
		/// <remarks>Never call this directly.  Use <see cref="Clone"/> instead.</remarks>
		protected SheetMetalMarkerDef( SheetMetalMarkerDef other )
			: base( other )
		{
			// The copy constructor must copy layerId too, or clones would lose their layer.
			this.layerId = other.layerId;
		}
		#endregion // Construction

		#region IDefinition Implementation
		/// <summary>
		/// Returns the current definition as an evaluation. Re-uses the existing evaluation from
		/// an earlier call to this method (such as from within the first definition update worker 
		/// sequence stage) while the definition is still valid.
		/// </summary>
		/// <param name="context">The evaluation context.</param>
		/// <returns>An evaluation.</returns>
		public new ISheetMetalMarker GetEvaluation( IEvalContext context )
		{
			// The cast holds because CreateEvaluation always builds a SheetMetalMarker.
			return (ISheetMetalMarker)base.GetEvaluation( context );
		}

		/// <summary>
		/// Creates a new instance of <see cref="Evaluation"/>.
		/// (Do not call directly, use <see cref="GetEvaluation"/> instead.)
		/// </summary>
		/// <param name="context">The evaluation context.</param>
		/// <returns>A new instance of <see cref="Evaluation"/>.</returns>
		public sealed override IEvaluation CreateEvaluation( IEvalContext context )
		{
			// Sealed so every marker definition evaluates to this type, keeping the cast in
			// GetEvaluation valid.
			return new SheetMetalMarker( context, this );
		}

		/// <summary>
		/// Creates a new instance of the current definition.
		/// </summary>
		/// <returns>A new <see cref="SheetMetalMarkerDef"/>.</returns>
		public sealed override IDefinition Clone()
		{
			// Clone goes through the copy constructor so the base and layer state are both copied.
			return new SheetMetalMarkerDef( this );
		}

		/// <summary>
		/// The worker key shared by all instances of <see cref="SheetMetalMarkerDef"/>.
		/// </summary>
		private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

		/// <summary>
		/// Constructs a new parameterize definition update worker.
		/// </summary>
		/// <returns>A new definition update worker.</returns>
		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

		/// <summary>
		/// The definition update worker key, which is shared by all instances.
		/// </summary>
		public override DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			// Must match the worker kind built by CreateDefinitionUpdateWorker.
			get { return definitionUpdateWorkerKey; }
		}
		#endregion // IDefinition Implementation

		#region ISerializable Implementation

		/// <summary>
		/// Deserializes the current definition.
		/// </summary>
		/// <param name="proxy">The deserialization proxy.</param>
		protected internal SheetMetalMarkerDef( IDeserializationProxy proxy )
			: base( proxy )
		{

		}

		/// <summary>
		/// Serializes the current definition.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The seralization context.</param>
		public new void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			// The "layerId" name must match what SheetMetalMarkerDef_v1 reads, or the layer is
			// lost on load.
			info.AddValue( "layerId", this.layerId );

			// Deserialization is redirected to the v1 data type, which SetObjectData then copies
			// from.
			DeserializationProxy.SetType( info, typeof( SheetMetalMarkerDef_v1 ) );
		}

		/// <summary>
		/// Copies the data from the given serialization data into the current object.
		/// </summary>
		/// <param name="data">The serialized data.</param>
		internal new void SetObjectData( SheetMetalMarkerDef_v1 data )
		{
			// Only the layer is restored here; base state comes through the deserialization
			// constructor.
			this.layerId = data.layerId;
		}
		#endregion // ISerializable Implementation
	}
}
