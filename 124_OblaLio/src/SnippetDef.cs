/*
 * Defines a snippet as a moniker for a reference face plus a point relative to that face, and
 * creates Snippet evaluations from that definition. Update succeeds only when the base update
 * succeeds and the face moniker resolves in the document's evaluation context. Serialization
 * writes both fields and records SnippetDef_v1 as the proxy type, and SetObjectData copies that
 * proxy's fields back. The property setters call Backup before changing a field and do nothing
 * when the value is unchanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Serialization;
using OblaLio.Geometry;   
namespace OblaLio
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[Serializable]
	public class SnippetDef : DefinitionWithUpdate, ISnippetDef, ISerializable
	{
		#region fields
		private IMoniker<INominalFace> referenceFace;
		private Point3D point; // relative to reference face

		/// <summary>
		/// One key shared by all instances, matching the worker that CreateDefinitionUpdateWorker
		/// builds.
		/// </summary>
		private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        
		#endregion

		#region constructor

		internal SnippetDef(IPartDef parent, IMoniker<INominalFace> referenceFace, Point3D point)
			: base(parent)
		{
            this.referenceFace = referenceFace;
			this.point = point;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="other"></param>
		protected SnippetDef(SnippetDef other)
			: base(other)
		{
			// The copy shares the same moniker object as the source, while the point value is
			// copied.
			this.referenceFace = other.referenceFace;
			this.point = other.point;
		}
		#endregion

		#region ISnippetDef
		/// <summary>
		/// Get the definition's evaluation in the given context.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Return")]
		public new ISnippet GetEvaluation(IEvalContext context)
		{
			// Narrows the base result. The cast holds because CreateEvaluation produces a Snippet,
			// and it throws if a different evaluation type is returned.
			return (ISnippet)base.GetEvaluation(context);
		}

		/// <summary>
		/// Create the definition's evaluation in the given context.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new Snippet(context, this);
		}

		/// <summary>
		/// Clone a SnippetDef
		/// </summary>
		/// <returns></returns>
		public sealed override IDefinition Clone()
		{
			return new SnippetDef(this);
		}
		#endregion

		#region DefinitionWithUpdate
		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

		public override DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get { return definitionUpdateWorkerKey; }
		}

        /// <summary>
        /// Fails early when the base update fails.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }

            IDocument doc = Document;
            IEvalContext container = DocManager.Instance.GetContext(doc);
            // The resolved face is only checked for null and is not stored, so Update reports
            // whether the reference face still resolves.
            INominalFace nomFace = this.referenceFace.Resolve(container);
            if (nomFace == null)
            {
                return false;
            }

            return true;
        }

		#endregion

		#region ISerializable
		/// <summary>
		/// Used by the serialization system. Do not call directly.
		/// </summary>
		/// <param name="proxy"></param>
		protected internal SnippetDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		/// <summary>
		/// Used by the serialization system. Do not call directly.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes")]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// Stored under the keys "referenceFace" and "point", and SetType names SnippetDef_v1
			// as the type that receives this data.
			info.AddValue("referenceFace", referenceFace);
			info.AddValue("point", point);
			DeserializationProxy.SetType(info, typeof(SnippetDef_v1));
		}

		[SuppressMessage("Microsoft.Usage", "CA2238:ImplementISerializableCorrectly")]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		internal void SetObjectData(SnippetDef_v1 data)
		{
			// Restores both fields from the proxy without calling Backup.
			referenceFace = data.referenceFace;
			point = data.point;
		}

		#endregion
		#region FaceFeature public properties

		public IMoniker<INominalFace> ReferenceFace
		{
			get
			{
				return referenceFace;
			}
			set
			{
				// Skips Backup when the same value is assigned again.
				if (referenceFace == value)
				{
					return;
				}
				Backup();
				referenceFace = value;
			}
		}

		public Point3D Point
		{
			get
			{
				return point;
			}
			set
			{
				// Point3D equality decides whether the change and its Backup happen at all.
				if (point == value)
				{
					return;
				}
				Backup();
				point = value;
			}
		}
		#endregion
	}
}
