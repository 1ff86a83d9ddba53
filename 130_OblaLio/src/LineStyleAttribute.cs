/*
 * Holds one line style as an attribute that can be cloned, compared and serialized. Serialization
 * stores only the style id and names LineStyleAttribute_v1 as the data type. On load, the proxy
 * passes that data to SetObjectData, which turns the id back into a style through
 * LineStyle.GetSystemStyle.
 */
using System;
using OblaLio.Serialization;

namespace OblaLio
{
	[Serializable]
	public class LineStyleAttribute : IAttribute, ICloneable<IAttribute>, System.ICloneable, System.Runtime.Serialization.ISerializable
	{
		private ILineStyle linestyle;
		public LineStyleAttribute(ILineStyle linestyle)
		{
			this.linestyle = linestyle;
		}

		public ILineStyle LineStyle { get { return linestyle; } }

		#region ICloneable Members

		/// <summary>
		/// Clone the attribute, so that it can be re-used
		/// </summary>
		/// <returns>An identical clone of this attribute</returns>
		public IAttribute Clone()
		{
			// Clones share the wrapped style object rather than copying it.
			return new LineStyleAttribute(linestyle);
		}

		#endregion

		#region System.ICloneable

		object System.ICloneable.Clone()
		{
			return new LineStyleAttribute(linestyle);
		}

		#endregion

		#region Serialization

		public Boolean Equals(LineStyleAttribute other)
		{
			if (other == null)
				return false;
			if (ReferenceEquals(this, other))
				return true;
			return Equals(other.linestyle, linestyle);
		}

		override public Boolean Equals(object obj)
		{
			if (obj == null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			if (obj.GetType() != typeof(LineStyleAttribute))
				return false;
			return Equals((LineStyleAttribute)obj);
		}

		override public Int32 GetHashCode()
		{
			return linestyle == null ? 0 : linestyle.GetHashCode();
		}

		#region ISerializable Members

		protected internal LineStyleAttribute(IDeserializationProxy proxy)
		{
			proxy.SetObjectData(this);
		}

		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Only the id is written; a missing style is stored as null.
			info.AddValue("lineStyleId", linestyle == null ? null : (object)linestyle.StyleId);
			DeserializationProxy.SetType(info, typeof(LineStyleAttribute_v1));
		}

		internal void SetObjectData(LineStyleAttribute_v1 data)
		{
			// Ids that GetSystemStyle cannot resolve, such as ones that are not
			// SystemLineStyleIds, leave the attribute with a null style.
			this.linestyle = OblaLio.LineStyle.GetSystemStyle(data.lineStyleId);
		}

		#endregion
		#endregion
	}
}
