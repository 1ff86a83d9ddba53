/*
 * Builds a one-line debug description of an object: its runtime type name, then the added
 * name=value pairs and bare statements in parentheses in the order added. For example,
 * AddProperty("x", 5) then AddStatement("empty") gives "Foo (x=5, empty)" for a Foo.
 */
using System.Collections.Generic;
using System.Text;

namespace OblaLio
{
	/// <summary>
	/// Build a property list string in helpful debug format.
	/// </summary>
	public class StringFormat
	{
		private object obj;
		private List<KeyValuePair<string, string>> fieldValuePairs = new List<KeyValuePair<string, string>>();

		public StringFormat(object obj)
		{
			this.obj = obj;
		}

		public void AddProperty<T>(string name, T value)
		{
			// The value is turned into text now, so later changes to it do not show in the output.
			fieldValuePairs.Add(new KeyValuePair<string, string>(name, value.ToString()));
		}

		public void AddStatement(string statement)
		{
			// A null value marks a statement, which ToString prints without "=".
			fieldValuePairs.Add(new KeyValuePair<string, string>(statement, null));
		}

		/// <summary>
		/// Lets an instance be passed wherever a string is expected.
		/// </summary>
		public static implicit operator string(StringFormat builder)
		{
			return builder.ToString();
		}

		/// <summary>
		/// Return a pretty-print compliant with debugging methods
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
            string name = this.obj.GetType().Name;
			if( this.fieldValuePairs.Count == 0 ) // minimal formatting for 0 properties, special case
				return name;

			StringBuilder str = new StringBuilder(name);
			str.Append(" (");
			bool first = true;
			foreach( KeyValuePair<string, string> keyValuePair in this.fieldValuePairs )
			{
				if (first)
				{
					first = false;
				} else {
					str.Append(", ");
				}
				if( keyValuePair.Value == null )
				{
					str.Append(keyValuePair.Key);
				}
				else
				{
					str.AppendFormat("{0}={1}", keyValuePair.Key, keyValuePair.Value);
				}
			}
			str.Append(")");
			return str.ToString();
		}
	}
}
