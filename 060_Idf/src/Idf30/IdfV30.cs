/*
 * Reads a line-based text file made of dot-prefixed sections and exposes it as lazily enumerated
 * sections, records and space-separated fields, and writes sections and records back out. A single
 * FileReader is the shared cursor: WalkSections reads a section start line, and the caller must
 * walk that section's records from the same reader before asking for the next section, because
 * both enumerators consume one stream. Blank lines and lines starting with '#' are never seen by
 * either walker. Lines that are not a known section start are consumed one at a time, so a section
 * whose records are not walked is passed over line by line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Idf30
{
    internal class Record : IRecord
    {
        public int RecordNumber { get; private set; }

        public Line Line { get; private set; }

        internal Record(int recordNumber, Line line)
        {
            this.RecordNumber = recordNumber;
            this.Line = line;
        }

        public IEnumerable<IField> WalkFields()
        {
            int fieldNumber = 1;
            // A field is either a double-quoted run, kept with its quotes and ended at the nearest
            // closing quote, or a run of non-space characters; for example `"MY PART" R1 10.5`
            // gives the three fields `"MY PART"`, `R1` and `10.5`. Only spaces separate fields, so
            // tabs stay inside one.
            return Regex.Matches(Line.Value, @"[\""].+?[\""]|[^ ]+")
                .Cast<Match>()
                .Select(m => m.Value)
                .Select(field => new Field(fieldNumber++, field));
        }
    }

    internal class Field : IField
    {
        public int FieldNumber { get; private set; }

        public string Value { get; private set; }

        internal Field(int fieldNumber, string val)
        {
            this.FieldNumber = fieldNumber;
            this.Value = val;
        }
    }

    internal class Line
    {
        private readonly int lineNumber;
        private readonly string line;

        public Line(int lineNo, string str)
        {
            this.lineNumber = lineNo;
            this.line = str;
        }

        public string Value => this.line;

        public int LineNumber => this.lineNumber;
    }

    public class FileReader : IDisposable
    {
        internal bool EndOfStream => this.streamReader.EndOfStream;

        #region Creation

        /// <summary>
        /// The stream is not opened here; Open or Create must succeed before ReadLine, EndOfStream
        /// or Dispose are used, since they dereference the stream.
        /// </summary>
        internal FileReader(string fileName)
        {
            this.fileName = fileName;
            this.lineNo = 0;
            this.streamReader = null;
        }

        /// <summary>
        /// Any failure to open, such as a missing file, is traced and turned into false, leaving
        /// the stream null.
        /// </summary>
        internal bool Open()
        {
            try
            {
                this.streamReader = new System.IO.StreamReader(
                    this.fileName,
                    System.Text.Encoding.ASCII);

                return this.streamReader != null;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Returns null when the file cannot be opened; both walkers treat a null reader as empty.
        /// </summary>
        public static FileReader Create(string fileName)
        {
            FileReader fileReader = new FileReader(fileName);
            return fileReader.Open() ? fileReader : null;
        }
        #endregion

        /// <summary>
        /// lineNo counts every physical line read, skipped ones included, so the number is the
        /// position in the file; for the lines "# c", "" and ".HEADER" the result is .HEADER
        /// numbered 3. Skipped lines at the end of the file give null.
        /// </summary>
        internal Line ReadLine()
        {
            string line;
            do
            {
                line = this.streamReader.ReadLine();
                if (line == null) return null;
                this.lineNo++;
            } while (string.IsNullOrEmpty(line) || line.StartsWith("#"));

            return new Line(this.lineNo, line);
        }

        private readonly string fileName;
        private int lineNo;
        private System.IO.StreamReader streamReader;

        public void Dispose()
        {
            this.streamReader.Close();
        }
    }

    public static class FileHelper
    {
        public class Section : ISection
        {
            #region Constructors
            public Section(string name, string owner)
            {
                this.Name = name;
                this.Owner = owner;
            }
            #endregion

            #region Properties
            public string Name { get; private set; }

            public string Owner { get; private set; }
            #endregion

           
            /// <summary>
            /// Consumes lines from the shared reader until the line equal to ".END_" plus the name
            /// (ignoring case), which is consumed but not returned, or until the stream ends.
            /// Numbering starts at 2 because the start line counts as record 1. The whole line must
            /// match, so an end line with trailing text is returned as a record.
            /// </summary>
            public IEnumerable<IRecord> WalkRecords(FileReader fileReader)
            {
                if (fileReader == null) yield break;

                int recordNumber = 2; // skip .START
                do
                {
                    Line line = fileReader.ReadLine();
                    if (line == null) yield break;

                    if (string.Compare(line.Value, ".END_" + this.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                        yield break;
                        yield return new Record(recordNumber++, line);
                } while (!fileReader.EndOfStream);
            }

            public void WriteStartRecord(System.IO.StreamWriter writer)
            {
                // The owner is written as it was read, quotes included if it was a quoted field.
                if (this.Owner != null)
                    writer.WriteLine("." + this.Name + " " + this.Owner);
                else
                    writer.WriteLine("." + this.Name);
            }

            public void WriteEndRecord(System.IO.StreamWriter writer)
            {
                writer.WriteLine(".END_" + this.Name);
            }

            /// <summary>
            /// The section keeps no records of its own (they are walked from a reader), so it is
            /// written as its start and end records.
            /// </summary>
            public void Write(System.IO.StreamWriter writer)
            {
                this.WriteStartRecord(writer);
                this.WriteEndRecord(writer);
            }
        }

        /// <summary>
        /// Consumes exactly one non-skipped line, which is lost if it does not start with '.'. The
        /// name is the first field without its dot, and the owner is set only when there are
        /// exactly two fields; ".BOARD_OUTLINE MCAD" gives BOARD_OUTLINE and MCAD, while three
        /// fields give a null owner.
        /// </summary>
        internal static bool TryReadSectionStartRecord(FileReader fileReader, out string name, out string owner)
        {
            name = string.Empty;
            owner = null;
            Line line = fileReader.ReadLine();
            if (line == null) return false;
            if (!line.Value.StartsWith(".")) return false;

            List<string> fields = Regex.Matches(line.Value, @"[\""].+?[\""]|[^ ]+")
                .Cast<Match>()
                .Select(m => m.Value)
                .ToList();
            if (fields.Count == 0) return false;
            name = fields[0].Substring(1);
            owner = fields.Count == 2 ? fields[1] : null;
            return true;
        }

        /// <summary>
        /// Only names in SectionNames are yielded; end lines such as ".END_HEADER" and unknown
        /// sections are read and dropped. EndOfStream is checked after each attempt, after the
        /// caller has had the chance to walk the yielded section.
        /// </summary>
        public static IEnumerable<ISection> WalkSections(FileReader fileReader)
        {
            if (fileReader == null) yield break;

            do
            {
                string name, owner;
                if (TryReadSectionStartRecord(fileReader, out name, out owner) &&
                    SectionNames.Any(sectionName => string.Compare(name, sectionName, StringComparison.InvariantCultureIgnoreCase) == 0))
                {
                    yield return new Section(name, owner);
                }
            } while (!fileReader.EndOfStream);
        }

        /// <summary>
        /// Fields are joined with single spaces, so runs of spaces collapse and leading spaces
        /// disappear. A record with no fields writes nothing.
        /// </summary>
        public static void WriteRecords(System.IO.StreamWriter writer, IEnumerator<IRecord> records)
        {
            while (records.MoveNext())
            {
                IRecord record = records.Current;
                StringBuilder sb = null;
                foreach (IField field in record.WalkFields())
                {
                    if (sb == null)
                        sb = new StringBuilder(field.Value);
                    else
                        sb.Append(" " + field.Value);
                }

                if (sb != null)
                    writer.WriteLine(sb.ToString());
            }
        }

        /// <summary>
        /// Compared case-insensitively against names stored without their leading dot.
        /// </summary>
        private static readonly string[] SectionNames =
            {"HEADER", "BOARD_OUTLINE", "PANEL_OUTLINE", "OTHER_OUTLINE", "ROUTE_OUTLINE", "PLACE_OUTLINE",
             "ROUTE_KEEPOUT", "VIA_KEEPOUT", "PLACE_KEEPOUT", "PLACE_REGION", "DRILLED_HOLES", "NOTES", "PLACEMENT"};
    }
}
