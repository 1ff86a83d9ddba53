using System;
using System.Linq;
using System.Text;

namespace OblaLio
{
	/// <summary>
	/// A StringBuilder with an overall indent level.
	/// This class is not optimized for high performance, and in particular does not use a pool of string builders, 
	/// so it s not suitable for use outside debugging.
	/// </summary>
	public class IndentableStringBuilder
	{
		private readonly StringBuilder builder = new StringBuilder();

		private int level;
		private bool startOfLine = true;

		/// <summary>
		/// Appends an object's string representation to the end of this instance.
		/// </summary>
		/// <param name="text">An object to represent as a string.</param>
		public void Append(string text)
		{
			if (string.IsNullOrEmpty(text))
				return;

			if (startOfLine)
			{
				for (int i = 0; i < level; i++)
				{
					builder.Append("    ");
				}
				startOfLine = false;
			}
			builder.Append(text);
		}

		/// <summary>
		/// Appends strings to the end of this instance. strings are inserted into the text parameter at points indicated by format items.
		/// </summary>
		public void AppendFormat(string text, params object[] args)
		{
			Append(String.Format(text, args));
		}

		/// <summary>
		/// Appends an object's string representation to the end of this instance, followed by a line break.
		/// </summary>
		public void AppendLine(string text)
		{
			Append(text);
			builder.AppendLine();
			startOfLine = true;
		}

		/// <summary>
		/// Appends a line break to the end of this instance.
		/// </summary>
		public void AppendLine()
		{
			AppendLine(String.Empty);
		}

		/// <summary>
		/// Appends a strings followed by a line break to the end of this instance.
		/// strings are inserted into the format parameter at points indicated by format items.
		/// </summary>
		public void AppendLineFormat(string text, params object[] args)
		{
			AppendLine(String.Format(text, args));
		}

		/// <summary>
		/// Increases the indent level by one.
		/// </summary>
		public void Indent()
		{
			level++;
		}

		/// <summary>
		/// Decreases indent level by one.
		/// </summary>
		public void Unindent()
		{
			level--;
		}

		/// <summary>
		/// Converts this instance to a string.
		/// </summary>
		public override string ToString()
		{
			return builder.ToString();
		}

	}
}
