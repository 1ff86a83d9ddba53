/*
 * Serves as the base for definitions that take part in update passes. Each instance is its own
 * doubly linked list node: Data returns the definition itself, and the Next and Previous links are
 * not serialized. Subclasses supply the worker that updates them and that worker's key. For binary
 * serialization it marks DefinitionWithUpdate_v1 as the proxy type. On deserialization that proxy
 * calls back into SetObjectData, which restores nothing beyond what the base class handles.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[Serializable]
	[XmlType(IncludeInSchema = false)]
	public abstract class DefinitionWithUpdate : Definition, IDefinitionWithUpdate
	{
		protected DefinitionWithUpdate(DefinitionWithUpdate other)
			: base(other)
		{
		}

		protected DefinitionWithUpdate(IDefinition parent)
			: base(parent)
		{
		}

		protected DefinitionWithUpdate(IDefinition parent, ObjectId? defUpdateObjectId)
			: base(parent, defUpdateObjectId)
		{
		}

		/// <summary>
		/// By default an update returns true and changes nothing; subclasses override this to do
		/// real work.
		/// </summary>
		public virtual bool Update()
		{
			return true;
		}

		#region ILinkedListNode Members

		/// <summary>
		/// The links are excluded from binary and XML serialization, so a deserialized definition
		/// starts with null Next and Previous.
		/// </summary>
		[NonSerialized, XmlIgnore]
		private ILinkedListNode<IDefinitionWithUpdate> next;

		public ILinkedListNode<IDefinitionWithUpdate> Next
		{
			get { return next; }
			set { next = value; }
		}

		[NonSerialized, XmlIgnore]
		private ILinkedListNode<IDefinitionWithUpdate> previous;

		public ILinkedListNode<IDefinitionWithUpdate> Previous
		{
			get { return previous; }
			set { previous = value; }
		}

		public IDefinitionWithUpdate Data
		{
			get { return this; }
		}

		#endregion ILinkedListNode Members

		/// <summary>
		/// Subclasses supply the worker that updates them, and UpdateWorkerKey identifies which
		/// worker that is.
		/// </summary>
		public abstract DefinitionUpdateWorker CreateDefinitionUpdateWorker();

		public abstract DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get;
		}

		#region ISerializable Members

		protected internal DefinitionWithUpdate(OblaLio.Serialization.IDeserializationProxy proxy)
			: base(proxy)
		{ }

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The base data is written first, and then the proxy type is set so that
			// deserialization goes through DefinitionWithUpdate_v1.
			DeserializationProxy.SetType(info, typeof(DefinitionWithUpdate_v1));
		}

        internal void SetObjectData(DefinitionWithUpdate_v1 data) { }

        #endregion ISerializable Members
    }
}

namespace OblaLio.Serialization
{
	/// <summary>
	/// Deserialize reads no fields of its own, and SetObjectData forwards the proxy to the
	/// definition's empty SetObjectData.
	/// </summary>
	internal class DefinitionWithUpdate_v1 : DeserializationProxy, IDeserializationProxy
	{
        #region ISerializable Members

        public void Deserialize(SerializationInfo info, StreamingContext context) { }

        #endregion ISerializable Members

        public void SetObjectData(object obj)
        {
            ((DefinitionWithUpdate)obj).SetObjectData(this);
        }

        /// <summary>
        /// GetRealObject always throws, so this proxy only passes data to an existing definition
        /// through SetObjectData.
        /// </summary>
        public object GetRealObject()
        {
            throw new InvalidOperationException();
        }
    }
}
