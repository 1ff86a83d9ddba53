/*
 * Writes a board file in the 3.0 layout: the HEADER, BOARD_OUTLINE, DRILLED_HOLES and PLACEMENT
 * sections are generated from the IdfReader model, using only its first board and first board
 * assembly. Every other recognized section is then copied record by record from the import file
 * through FileReader and FileHelper. The output file is opened in the constructor and closed in
 * Dispose, so Write runs between them.
 */
using System;
using System.Diagnostics;
using System.Text;
using Idf.Reader;
using Idf30;
using OblaLio;
using FileHelper = Idf30.FileHelper;

namespace Idf.Writer
{
    public class Idf30Writer : IDisposable
    {
        public Idf30Writer(string exportFileName, System.Text.Encoding encoding)
        {
            // false overwrites any existing file rather than appending.
            writer = new System.IO.StreamWriter(exportFileName, false, encoding);
        }

        /// <summary>
        /// Blank lines separate the sections. An exception is traced and rethrown without the
        /// Flush, and Dispose still closes the writer.
        /// </summary>
        public void Write(string importFileName, IdfReader idfReader)
        {
            try
            {
                //create .HEADER Section
                WriteHeaderSection(idfReader);
                writer.WriteLine();

                //create .BOARD_OUTLINE Section
                WriteBoardOutlineSection(idfReader);
                writer.WriteLine();

                //create .DRILLED_HOLES Section
                WriteDrilledHolesSection(idfReader);
                writer.WriteLine();

                //create .PLACEMENT Section
                WritePlacementSection(idfReader);

                //create other IDF Sections
                using (FileReader fileReader = FileReader.Create(importFileName))
                {
                    foreach (ISection section in FileHelper.WalkSections(fileReader))
                    {
                        // Substring(1) strips the dot from the keywords so they match section
                        // names stored without one. Skipped sections have their records left
                        // unwalked, so WalkSections passes over their lines.
                        if (string.Compare(section.Name, IdfV30_KeyWords.HEADER.Substring(1), StringComparison.InvariantCultureIgnoreCase) != 0
                        && string.Compare(section.Name, IdfV30_KeyWords.BOARD_OUTLINE.Substring(1), StringComparison.InvariantCultureIgnoreCase) != 0
                        && string.Compare(section.Name, IdfV30_KeyWords.DRILLED_HOLES.Substring(1), StringComparison.InvariantCultureIgnoreCase) != 0
                        && string.Compare(section.Name, IdfV30_KeyWords.PLACEMENT.Substring(1), StringComparison.InvariantCultureIgnoreCase) != 0
                        )
                        {
                            writer.WriteLine();
                            section.WriteStartRecord(this.writer);
                            // This walk must reach the section's end line before WalkSections
                            // reads again, because both share the reader; WriteRecords drains it
                            // here.
                            var recordWalker = section.WalkRecords(fileReader).GetEnumerator();
                            FileHelper.WriteRecords(this.writer, recordWalker);
                            section.WriteEndRecord(this.writer);
                        }
                    }
                }
                writer.Flush();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                throw;
            }
        }

        public void Dispose()
        {
            writer.Close();
        }

        #region Private Methods
        /// <summary>
        /// Numbers in this and the following sections are formatted with the current culture, which
        /// decides the decimal separator.
        /// </summary>
        private void WriteHeaderSection(IdfReader idfReader)
        {
            string possibleTool = idfReader.Header.FindAttribute(IdfV40_KeyWords.Source_App_Name);
            string createDateTime = idfReader.Header.FindAttribute(IdfV40_KeyWords.Creation_Date_Time);
            string units = idfReader.Header.FindAttribute(IdfV40_KeyWords.Default_Units);
            string origin = idfReader.Header.FindAttribute(IdfV30_KeyWords.BoardFileVersion);
            string defName = idfReader.GetBoard(0).PartName;

            writer.WriteLine(IdfV30_KeyWords.HEADER);
            // The first header record is the file type, version 3.0, source tool, creation time
            // and the version attribute.
            writer.WriteLine("{0} {1} {2} {3} {4}"
                , "BOARD_FILE", "3.0", possibleTool.QuoteIfContainsWhiteSpaces(), createDateTime.QuoteIfContainsWhiteSpaces(), origin);
            writer.WriteLine("{0} {1}", defName.QuoteIfContainsWhiteSpaces(), units);
            writer.WriteLine(IdfV30_KeyWords.END_HEADER);
        }

        private void WriteBoardOutlineSection(IdfReader idfReader)
        {
            Extrusion extrusion = idfReader.GetBoard(0).Shape.Extrusion;
            // The board thickness is taken as the extrusion's top height.
            double thickness = extrusion.TopHeight;

            writer.WriteLine("{0} {1}", IdfV30_KeyWords.BOARD_OUTLINE, "UNOWNED");
            writer.WriteLine("{0}", thickness);
            foreach (PointStruct point in extrusion.Outline.PolycurveArea.PointStructList)
            {
                // Each outline point is written as loop label, X, Y and included angle.
                writer.WriteLine("{0} {1} {2} {3}"
                    , point.LoopLabel, point.X, point.Y, point.IncAngle);
            }
            writer.WriteLine(IdfV30_KeyWords.END_BOARD_OUTLINE);
        }
        private void WriteDrilledHolesSection(IdfReader idfReader)
        {
            writer.WriteLine(IdfV30_KeyWords.DRILLED_HOLES);
            foreach (var hole in idfReader.GetBoard(0).Features.HoleList)
            {
                // The diameter is twice the outline circle's radius, so a radius of 0.5 writes 1.
                writer.WriteLine("{0} {1} {2} {3} {4} {5} {6}"
                    , (hole.Outline.Circle.Radius) * 2
                    , hole.XYLoc[0], hole.XYLoc[1]
                    , hole.Plated
                    , hole.AssociatedPart
                    , hole.Type
                    , hole.HoleOwner);
            }
            writer.WriteLine(IdfV30_KeyWords.END_DRILLED_HOLES);
        }
        private void WritePlacementSection(IdfReader idfReader)
        {
            writer.WriteLine(IdfV30_KeyWords.PLACEMENT);
            // Each component is written as two records: names, then location, offset, rotation,
            // side and status.
            foreach (ComponentInstance v in idfReader.BoardAssemblyList[0].ComponentInstanceList)
            {
                writer.WriteLine("{0} {1} {2}", v.PartName.QuoteIfContainsWhiteSpaces(), v.PartNumber.QuoteIfContainsWhiteSpaces(), v.RefDes.QuoteIfContainsWhiteSpaces());
                writer.WriteLine("{0} {1} {2} {3} {4} {5}", v.XYLoc[0], v.XYLoc[1], v.Offset, v.Rotation, v.BoardSide, v.Status);
            }
            writer.WriteLine(IdfV30_KeyWords.END_PLACEMENT);
        }
        #endregion
        private System.IO.StreamWriter writer;
    }
}
