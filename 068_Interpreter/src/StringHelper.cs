/*
 * Collects script output into a static StringBuilder, which must be assigned before any Write.
 * Each line is prefixed with four spaces per WriteIndent level. A WriteIndent in a using block
 * raises the level and restores it on Dispose, so with Level 1, new WriteIndent(2) gives twelve
 * spaces until disposed.
 */
using System;
using System.Text;

public static class Output
{
    public static StringBuilder Builder { get; set; }

	public static void Write(object obj)
	{
		Builder.AppendLine(WriteIndent.Padding + obj);
	}

	public static void Write(string format, params object[] args)
	{
		Builder.AppendFormat(WriteIndent.Padding + format, args);
        Builder.AppendLine();
	}
}

public class ScriptAbortedException : Exception
{
    public ScriptAbortedException()
		: base("Script Aborted")
	{
	}
}

public class WriteIndent : IDisposable
{
	public static int Level { get; set; }

	public static string Padding { get { return new string(' ', 4 * Level); } }

	private readonly int oldLevel;

	public WriteIndent()
		: this(1)
	{
	}

	public WriteIndent(int levels)
	{
		oldLevel = Level;
		Level += levels;
	}

	public void Dispose()
	{
		Level = oldLevel;
	}
}

public static class StringHelper
{
	/// <summary>
	/// Adds surrounding double quotes without escaping, so callers escape first.
	/// </summary>
	public static string Quote(this string value)
	{
		return string.Format("\"{0}\"", value);
	}
}
