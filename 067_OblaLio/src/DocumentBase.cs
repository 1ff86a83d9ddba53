/*
 * Base for documents that gives each instance a distinct integer key from a shared counter. The
 * key is exposed raw internally and wrapped as RuntimeDocumentKey, and it is added to the string
 * format. It also holds an evaluation context.
 */
using System.Xml.Serialization;
using System.Threading;
using System.Security.Permissions;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public class DocumentBase : ExtensibleBase
	{
		static int nextKey;
		/// <summary>
		/// Excluded from XML serialization.
		/// </summary>
		[XmlIgnore]
		IEvalContext context;
		[XmlIgnore]
		readonly int key = Interlocked.Increment(ref nextKey);

		protected DocumentBase()
			: base()
		{
		}

		protected internal DocumentBase(IHasXmlUnknownData other)
			: base(other)
		{ }

		public RuntimeDocumentKey RuntimeKey
		{
			get { return new RuntimeDocumentKey(key); }
		}

		internal int Key
		{
			get { return key; }
		}

		internal IEvalContext Context
		{
			get { return context; }
			set { context = value; }
		}

		protected override StringFormat StringFormat
		{
			get
			{
				StringFormat format = base.StringFormat;
				format.AddProperty("key", key);
				return format;
			}
		}
	}
}
