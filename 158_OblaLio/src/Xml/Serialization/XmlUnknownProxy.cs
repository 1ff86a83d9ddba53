using System;

namespace OblaLio.Xml.Serialization {

	/// <summary>
	/// An object that stores unrecognized XML data along with its user object.
	/// </summary>
	public class XmlUnknownProxy : DynamicProxy, System.ICloneable {
		private XmlUnknownData data;
		public XmlUnknownProxy(ICloneable obj, XmlUnknownData data) : base(obj) {
			this.data = data;
		}

		/// <summary>
		/// An extra data storage of XmlElements and XmlAttributes that the
		/// serializer did not recognize.
		/// </summary>
		public XmlUnknownData XmlUnknownData { get { return data; } }

		/// <summary>
		/// The object represented by this proxy
		/// </summary>
		public ICloneable UserObject {
			get { return (ICloneable)base.UserObject;	}
		}

		public new XmlUnknownProxy Clone() {
			// The user object is cloned but the unknown data is shared by reference with the new
			// proxy.
			return TypeGenerator<XmlUnknownProxy>.Instance.CreateProxy(UserObject.Clone(), this.XmlUnknownData);
		}
		/// <summary>
		/// Explicit implementation so ICloneable callers also get the proxy clone that keeps the
		/// data.
		/// </summary>
		object ICloneable.Clone() { return this.Clone(); }
	}
}
