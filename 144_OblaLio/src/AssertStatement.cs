using System.Diagnostics;

namespace OblaLio
{
    /// <summary>
    /// One assert of the code, told apart by the place it fails at: the method, the file and the line of its stack
    /// frame. The debug listener counts the asserts and remembers the ones the user chose to ignore by it.
    /// </summary>
    public struct AssertStatement
    {
        private readonly string method;
        private readonly string fileName;
        private readonly int lineNumber;

        public AssertStatement(StackFrame frame)
        {
            var methodBase = frame.GetMethod();
            method = methodBase == null ? string.Empty : (methodBase.DeclaringType == null ? methodBase.Name : methodBase.DeclaringType.FullName + "." + methodBase.Name);
            fileName = frame.GetFileName() ?? string.Empty;
            lineNumber = frame.GetFileLineNumber();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is AssertStatement))
                return false;
            var other = (AssertStatement)obj;
            return method == other.method && fileName == other.fileName && lineNumber == other.lineNumber;
        }

        public override int GetHashCode()
        {
            return ((method ?? string.Empty).GetHashCode() * 31 + (fileName ?? string.Empty).GetHashCode()) * 31 + lineNumber;
        }

        public override string ToString()
        {
            return string.Format("{0} ({1}:{2})", method, fileName, lineNumber);
        }
    }
}
