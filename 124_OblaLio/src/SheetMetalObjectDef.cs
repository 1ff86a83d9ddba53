using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
	namespace SheetMetal
	{
		/// <summary>
		/// Serializable sheet metal object definition
		/// </summary>
		[Serializable]
		public abstract class SheetMetalObjectDef : DefinitionWithUpdate, ISheetMetalObjectDef
		{
			/// <summary>
			/// Every sheet metal definition shares one worker key, set once in the static
			/// constructor.
			/// </summary>
			private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;
			/// <summary>
			/// Faces associated with the sheetmetal object.
			/// </summary>
			public abstract ICollection<IMoniker<INominalFace>> Faces { get;}
			/// <summary>
			/// Replace the face set
			/// </summary>
			/// <param name="faces">New faces collection</param>
			public abstract void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces);

			public SheetMetalObjectDef(IPartDef parent) : base((IDefinition)parent)
			{
			}

			/// <summary>
			/// Copy constructor. Copies all properties but not user data.
			/// </summary>
			/// <param name="other">Other SheetMetalObjectDef to copy from.</param>
			protected SheetMetalObjectDef(SheetMetalObjectDef other)
				: base(other)
			{}

			/// <summary>
			/// An evaluation of the object associated with the evaluation context.
			/// </summary>
			/// <param name="context">Evaluation context.</param>
			/// <returns>Sheetmetal object evaluation</returns>
			public new ISheetMetalObject GetEvaluation(IEvalContext context)
			{
				return (SheetMetalObject)base.GetEvaluation(context);
			}

			static SheetMetalObjectDef() {
				// The key must match the worker made by CreateDefinitionUpdateWorker so both refer
				// to the same update process.
				definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
			}

			/// <summary>
			/// Create an update worker that can perform the update process on
			/// its own thread.
			/// </summary>
			/// <returns>A worker to perform the Update process.</returns>
			public override DefinitionUpdateWorker CreateDefinitionUpdateWorker() {
				return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
			}

			/// <summary>
			/// A key that identifies the worker returned by
			/// <see cref="CreateDefinitionUpdateWorker"/>.
			/// </summary>
			public override DefinitionUpdateWorkerKey UpdateWorkerKey
			{
				get { return definitionUpdateWorkerKey; }
			}

			/// <summary>
			/// Attempts to update this definition, producing an internal or
			/// evaluated version.
			/// </summary>
			/// <returns>False if the definition could not be updated.</returns>
			public override bool Update()
			{
				// The document is read once and then used to resolve every face.
				IDocument doc = this.Document;
				// With no faces the loop does not run and the update succeeds.
				foreach (IMoniker<INominalFace> moniker in Faces)
				{
					// The first face that cannot be resolved stops the update; later faces are not
					// checked.
					if (!moniker.IsResolvable(doc, this))
					{
						return false;
					}
				}
				return true;
			}

			#region ISerializable Support

			/// <summary>
			/// Initializes a serialization proxy for this instance during deserialization.
			/// </summary>
			/// <param name="proxy">Deserialization proxy.</param>
			protected internal SheetMetalObjectDef(IDeserializationProxy proxy)
				: base(proxy) { }

			/// <summary>
			/// Populates a SerializationInfo with the data needed to serialize the target object.
			/// </summary>
			/// <param name="info">Serialization info.</param>
			/// <param name="context">Streaming context (unused).</param>
			public void GetObjectData(
				SerializationInfo info,
				StreamingContext context)
			{
				// The base data is written first, then the proxy type is set so loading goes
				// through the versioned record.
				base.GetObjectData(info, context);
				DeserializationProxy.SetType(
					info, typeof(SheetMetalObjectDef_v1));
			}

			/// <summary>
			/// The base record holds no data of its own at this level, so there is nothing to
			/// restore here.
			/// </summary>
			internal void SetObjectData(SheetMetalObjectDef_v1 data)
			{
			}
			#endregion
		}
	}
}
