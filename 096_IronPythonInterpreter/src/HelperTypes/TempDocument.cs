/*
 * Wraps a loose text string as a document with no path, so code that expects a document can work
 * on plain text. Its version object compares equal to every other version, and `Equals` matches
 * nothing, so no temporary document is ever taken as the same as another or as newer than one.
 */
using ScriptFoundation.Document;
using System;
using System.Collections.Generic;

namespace IronPythonInterpreter.HelperTypes
{
    internal class TempDocument : IDocument
    {
        public TempDocument(string text)
        {
            Path = null;
            Text = text;
            Version = new TempDocumentVersion();
        }

        public IDocumentAst DocumentAst { get; set; }

        public string Path { get; }

        public string Text { get; }

        public IDocumentVersion Version { get; }
        /// <summary>
        /// Returns false for every argument, including this same instance.
        /// </summary>
        public bool Equals(IDocument other)
        {
            return false;
        }
    }

    /// <summary>
    /// Both typed `CompareTo` overloads return 0. So for two non-null instances the operators
    /// report `&gt;=` and `&lt;=` as true, and `&gt;` and `&lt;` as false.
    /// </summary>
    internal class TempDocumentVersion : IDocumentVersion, IComparable<IDocumentVersion>, IComparable<TempDocumentVersion>, IComparable
    {
        public static bool operator >(TempDocumentVersion left, TempDocumentVersion right)
        {
            return Comparer<TempDocumentVersion>.Default.Compare(left, right) > 0;
        }

        public static bool operator >=(TempDocumentVersion left, TempDocumentVersion right)
        {
            return Comparer<TempDocumentVersion>.Default.Compare(left, right) >= 0;
        }

        public static bool operator <(TempDocumentVersion left, TempDocumentVersion right)
        {
            return Comparer<TempDocumentVersion>.Default.Compare(left, right) < 0;
        }

        public static bool operator <=(TempDocumentVersion left, TempDocumentVersion right)
        {
            return Comparer<TempDocumentVersion>.Default.Compare(left, right) <= 0;
        }

        public int CompareTo(TempDocumentVersion other)
        {
            return 0;
        }

        /// <summary>
        /// A null argument ranks below this version and the same instance returns 0. Any type other
        /// than `TempDocumentVersion` throws `ArgumentException`; everything else goes to the typed
        /// overload, which returns 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            if (ReferenceEquals(this, obj))
            {
                return 0;
            }

            if (!(obj is TempDocumentVersion))
            {
                throw new ArgumentException("Object must be of type TempDocumentVersion");
            }

            return CompareTo((TempDocumentVersion)obj);
        }

        public int CompareTo(IDocumentVersion other)
        {
            return 0;
        }
    }
}
