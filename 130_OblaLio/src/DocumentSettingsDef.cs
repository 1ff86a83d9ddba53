using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio
{
	/// <summary>
	/// The document's settings definition, the root of <see cref="DocumentSettings.DocSection"/>. Its children are
	/// the document's units, detail settings, materials and surface finish templates; it keeps the top view direction.
	/// </summary>
	[Serializable()]
	[Lightweight]
	public class DocumentSettingsDef : Definition, IDocumentSettingsDef, ISerializable
	{
		private ExtensibleEnum<TopViewDirection> topViewDirection;

		public DocumentSettingsDef(IDocument doc, TopViewDirection topViewDirection)
			: base(doc, DocumentSettings.DocSection)
		{
			this.topViewDirection = topViewDirection;
		}

		protected DocumentSettingsDef(DocumentSettingsDef other)
			: base(other)
		{
			this.topViewDirection = other.topViewDirection;
		}

		/// <summary>
		/// Documents saved before the settings existed have none: they get a settings definition with the top view
		/// direction such documents were made with (the one a file without the field reads).
		/// </summary>
		public static void AddDocumentSettingsToOldDocuments(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
		{
			if (doc == null)
				return;

			if (DocumentSettings.GetDocumentSettingsDef(doc) != null)
				return;

			new DocumentSettingsDef(doc, default(TopViewDirection));
		}

		public new IDocumentSettings GetEvaluation(IEvalContext context)
		{
			return (IDocumentSettings)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new DocumentSettings(context, this);
		}

		/// <summary>see ICloneable.Clone</summary>
		public sealed override IDefinition Clone()
		{
			return new DocumentSettingsDef(this);
		}

		public TopViewDirection TopViewDirection
		{
			get { return this.topViewDirection; }
		}

		#region ISerializable Members

		protected internal DocumentSettingsDef(IDeserializationProxy proxy) : base(proxy)
		{ }

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("topViewDirection", this.topViewDirection);
			DeserializationProxy.SetType(info, typeof(DocumentSettingsDef_v1));
		}

		#endregion

		internal void SetObjectData(DocumentSettingsDef_v1 data)
		{
			this.topViewDirection = data.topViewDirection;
		}
	}
}
