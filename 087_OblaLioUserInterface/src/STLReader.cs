/*
 * Loads triangle positions, and optionally one normal per triangle, from an STL file in either the
 * text or the binary layout: one array per solid for text files and a single array for binary
 * ones. Read calls CheckFormat, whose IsAscii pass tokenizes the whole stream with ReadNext and
 * ReadName. That pass checks the keyword order and counts the triangles it would keep, so that
 * arrays of exactly that size are allocated. If that pass yields arrays, ReadAscii rewinds and
 * fills them under the same acceptance rules; otherwise ReadBinary parses fixed-size records. Both
 * readers grow a shared bounding box that DetermineLengthFactor uses, together with any unit tag
 * found in a name or header, to set LengthFactor. Buffer indexes, counters and the done flag are
 * fields shared by the tokenizer and both passes, so each pass resets them before reading.
 */
using System.IO;
using System;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio;

namespace OblaLio.UserInterface
{
    /// <summary>Reads position and normal data from an STL (stereolithography) file.</summary>
    public partial class StlReader : IDisposable
    {
        /// <summary>
        /// Messages gathered during reading; most additions are skipped once the list holds
        /// maxWarnings entries, but the end-of-file notices in IsAscii are added without that
        /// check.
        /// </summary>
        public List<string> Warnings = new List<string>();
        internal const int maxWarnings = 20;

        /// <summary>
        /// Unit of the file's coordinates; null means unknown, and ParseAndTrimUnits can set it
        /// from a unit tag in an ASCII solid name or in the binary header before
        /// DetermineLengthFactor reads it.
        /// </summary>
        LengthType? lengthType;
        /// <summary>
        /// Overwritten by DetermineLengthFactor after each read; this starting value remains only
        /// if that method throws before its first assignment.
        /// </summary>
        public double LengthFactor = 39.370078741;
        /// <summary>
        /// Bounding box of accepted vertices, grown by ReadAscii and ReadBinary; it has to stay a
        /// plain field of this mutable struct type, because calling Append on a copy would leave
        /// this one unchanged.
        /// </summary>
        MinMaxXYZ minMax = new MinMaxXYZ(0);
        /// <summary>
        /// Maps lowercased words to keywords; any word not in it, including every number, reads as
        /// StlTokens.unknown.
        /// </summary>
        Dictionary<string, StlTokens> stlTokenMap = null;
        FileStream stlStream;

        /// <summary>
        /// Counters reset by CheckFormat and ReadAscii; in the ASCII passes vertexCount is the
        /// number of accepted vertices in the current solid, so it is a multiple of three between
        /// triangles, and solidCount is the index of the solid being filled.
        /// </summary>
        int solidCount = 0;
        int vertexCount = 0;
        int facetCountAscii = 0;
        int facetCountBin = 0;
        int lineCount = 0;
        /// <summary>
        /// Set by ReadNext when the data runs out or a word overflows tokenBuffer, even if that
        /// call still returns a final word, and cleared whenever it returns a word ended by a
        /// delimiter; the parsing loops stop on it.
        /// </summary>
        bool done = false;

        /// <summary>
        /// streamBufferIndex is the next unread byte in streamBuffer and bytes the count of valid
        /// bytes in it; when the two are equal the next byte has to come from stlStream.
        /// </summary>
        int streamBufferIndex = 0;
        int bytes = 0;
        const int streamBufferSize = 8192;
        byte[] streamBuffer = new byte[streamBufferSize];

        /// <summary>
        /// Characters of the word being built, shared by ReadNext and ReadName; a word reaching
        /// tokenBufferSize characters ends the scan. tokenString keeps the last completed word,
        /// lowercased, for number parsing.
        /// </summary>
        int tokenBufferIndex = 0;
        const int tokenBufferSize = 1024;
        char[] tokenBuffer = new char[tokenBufferSize];
        string tokenString;
        /// <summary>
        /// When false, no normal arrays are allocated and the text readers do not parse normal
        /// values.
        /// </summary>
        bool readNormals;

        /// <summary>Array of loaded triangle vertex coordinates.</summary>
        /// <remarks>Triangles are stored as consecutive triple vertex coordinates.</remarks>
        public List<Point3D[]> Positions;

        /// <summary>Array of loaded triangle normal vectors.</summary>
        /// <remarks>Normals are stored as an array indexed by the associated vertex indexes divided by three.</remarks>
        public List<Direction[]> Normals;

        /// <summary>List of solid names within the STL file.</summary>
        /// <remarks>In ASCII STL files the optional name of each solid is stored.</remarks>
        public List<string> SolidNames;

        /// <summary>
        /// Opens the file and fills the map of the keywords the ASCII format uses; "facet normal"
        /// and "outer loop" are put together from their two words while reading.
        /// </summary>
        private StlReader(string file, LengthType? lengthType, bool readNormals)
        {
            this.lengthType = lengthType;
            this.readNormals = readNormals;
            // File.OpenRead throws if the file cannot be opened, so Create passes that failure on;
            // the stream is released by Dispose, or earlier when ReadBinary's BinaryReader is
            // disposed.
            stlStream = File.OpenRead(file);
            // Both spellings of the closing keywords are covered: the one-word forms map directly
            // here, while "end" is joined with the following word by the parsers, so "end loop"
            // and "endloop" both yield endloop.
            stlTokenMap = new Dictionary<string, StlTokens>();
            stlTokenMap.Add("solid", StlTokens.solid);
            stlTokenMap.Add("facet", StlTokens.facet);
            stlTokenMap.Add("normal", StlTokens.normal);
            stlTokenMap.Add("vertex", StlTokens.vertex);
            stlTokenMap.Add("outer", StlTokens.outer);
            stlTokenMap.Add("loop", StlTokens.loop);
            stlTokenMap.Add("end", StlTokens.end);
            stlTokenMap.Add("endloop", StlTokens.endloop);
            stlTokenMap.Add("endsolid", StlTokens.endsolid);
            stlTokenMap.Add("endfacet", StlTokens.endfacet);
        }

        /// <summary>Prepares an STL file for reading.</summary>
        /// <param name="file">STL file to read.</param>
        /// <param name="lengthType">The default length units to use if not specified.</param>
        /// <param name="readNormals">Specify whether to load normal data.</param>
        public static StlReader Create(string file, LengthType? lengthType, bool readNormals)
        {
            return new StlReader(file, lengthType, readNormals);
        }

        /// <summary>Reads the file and autodetects whether the file is ASCII or binary.</summary>
        /// <remarks>
        /// Sometimes an STL file will have garbage or invalid data. Garbage triangles or garbage
        /// facet normal data is silently ignored; invalid triangles are dropped and listed as warnings.<para />
        /// Any triangles that fail basic vertex constraints before they can be processed will cause an
        /// exception and the reader state will be reset.<para />
        /// Certain erroneous STL files will cause the file to load with no errors but there will be
        /// no valid triangle data after the load. e.g., if they have no trianglulated data and only have
        /// stored vectors.
        /// </remarks>
        public bool Read(IProgressTrackerTask progressTask, IEvalContext evalContext)
        {
            // Every branch of the body returns, so the loop runs once.
            while (true)
            {
                // CheckFormat returns false only when the stream is missing or empty or the ASCII
                // pass threw; isAscii is true when that pass allocated arrays for at least one
                // solid.
                if (CheckFormat(out var isAscii))
                {
                    try
                    {
                        if (isAscii)
                            ReadAscii(progressTask);
                        else
                            ReadBinary(progressTask);
                        // Runs after either reader so the bounding box and any unit tag read from
                        // the file are in place; its boolean result is not checked here.
                        DetermineLengthFactor(evalContext);
                    }
                    catch (Exception)
                    {
                        // Here we catch exceptions to create an empty, safe reader.
                        Positions = null;
                        Normals = null;
                    }
                    // True when the ASCII arrays were filled or ReadBinary created its list; a
                    // binary file whose records were all rejected leaves an empty but non-null
                    // list and so still returns true.
                    return Positions != null;
                }
                return false;
            }
        }

        /// <summary>
        /// Takes LengthFactor from the known unit, or else guesses it from the largest bounding-box
        /// extent, then multiplies by 1000 when the document uses a small length scale; returns
        /// false if a helper throws, leaving LengthFactor at the last value assigned.
        /// </summary>
        bool DetermineLengthFactor(IEvalContext evalContext)
        {
            while(true)
            {
                try
                {
                    if (lengthType != null)
                    {
                        // A known unit gives the reciprocal of the modeler factor for that unit,
                        // and small units are further divided by 1000.
                        LengthFactor = 1.0 / UnitsHelper.GetModelerLengthFactor(lengthType.Value, LengthScale.Normal);
                        if (UnitsHelper.IsSmallUnit(lengthType.Value)) { LengthFactor /= 1000; }
                    }
                    else
                    {
                        // With no accepted vertices the box is still inverted, every difference is
                        // negative infinity, and the factor falls through to 1.0.
                        double diffX = minMax.MaxX - minMax.MinX;
                        double diffY = minMax.MaxY - minMax.MinY;
                        double diffZ = minMax.MaxZ - minMax.MinZ;
                        double biggest = diffX;
                        if (diffY > biggest) { biggest = diffY; }
                        if (diffZ > biggest) { biggest = diffZ; }
                        // Example: extents 120, 30 and 10 give biggest 120 and so 0.001; extents
                        // 12, 3 and 1 give 0.0254; a largest extent of 0.5 gives 1.0. The tests
                        // are strict, so exactly 40 takes the 0.0254 branch and exactly 1 takes
                        // 1.0.
                        if (biggest > 40.0) { LengthFactor = 0.001; } // Large extents are assumed to be millimeters

                        // Moderate extents are assumed to be inches, as there is no way to tell what units a file has in it.
                        else if (biggest > 1) { LengthFactor = 0.0254; }
                        else { LengthFactor = 1.0; }
                    }

                    // Example: 0.001 becomes 1.0 and 0.0254 becomes 25.4 when the document's
                    // length scale is small.
                    if (DocumentUnitHelper.IsLengthScaleSmall(evalContext))
                    {
                        LengthFactor *= 1000.0;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Keywords the tokenizer can report; unknown covers numbers and unrecognized words, while
        /// facetnormal and outerloop only arise from joining two words, as do the end forms when
        /// written as two words.
        /// </summary>
        enum StlTokens
        {
            unknown = -1,
            delimiter = 0,
            solid,
            facet,
            normal,
            outer,
            loop,
            vertex,
            end,
            endloop,
            endfacet,
            endsolid,
            facetnormal,
            outerloop,
        }

        /// <summary>
        /// Resets the counters and buffer positions, reads the first block and, if any byte
        /// arrived, runs the ASCII pass; the return value says whether to go on and isAscii says
        /// which reader to use.
        /// </summary>
        bool CheckFormat(out bool isAscii)
        {
            bool result = false;

            // Initialize a lot of fields 
            lineCount = 0;
            solidCount = 0;
            vertexCount = 0;
            facetCountAscii = 0;
            facetCountBin = 0;
            bytes = 0;
            streamBufferIndex = 0;
            tokenBufferIndex = 0;
            isAscii = false;

            // Read the triangle soup
            if (stlStream != null)
            {
                // This block is not reread: the ASCII pass continues from streamBufferIndex 0 with
                // bytes already set.
                bytes = stlStream.Read(streamBuffer, 0, streamBufferSize);
                if (bytes > 0)
                {
                    isAscii = IsAscii(out result);
                }
            }
            return result;
        }

        /// <summary>
        /// Strips quotes and everything from the first NUL on, and if a "&lt;stl unit=" tag is
        /// present, hands its value to lengthType and cuts the name before the tag.
        /// </summary>
        string ParseAndTrimUnits(string nameWithUnits)
        {
            // Trim removes double quotes only at the two ends; quotes inside the name stay.
            var name = nameWithUnits.Trim('\"');
            if (!string.IsNullOrWhiteSpace(name))
            {
                // Trim out any trailing NULLs
                var nullIdx = name.IndexOf('\0');
                // Cutting at the first NUL also drops any unit tag that comes after it.
                if (nullIdx != -1)
                {
                    name = name.Substring(0, nullIdx);
                }

                // If present, parse the STL unit token
                var unitsDetectedIndex = name.IndexOf("<stl unit=", StringComparison.InvariantCultureIgnoreCase);
                // Example: "Bracket <stl unit=Inch>" finds the tag at index 8 and '>' at 22,
                // giving the token "<stl unit=Inch" and then "Inch" for the deserializer; the name
                // becomes "Bracket " with its trailing space kept.
                if (unitsDetectedIndex >= 0)
                {
                    // Searches for '>' from the start of the tag, so the first '>' after the tag
                    // is used.
                    var closingTagIndex = name.IndexOf(">", unitsDetectedIndex, StringComparison.InvariantCultureIgnoreCase);
                    // With no '>' after the tag, lengthType is left as it was, but the name is
                    // still cut before the tag.
                    if (closingTagIndex > 0)
                    {
                        var unitToken = name.Substring(unitsDetectedIndex, closingTagIndex - unitsDetectedIndex);
                        var equalIndex = unitToken.IndexOf("=", StringComparison.InvariantCultureIgnoreCase);
                        if (equalIndex > 0 && equalIndex < unitToken.Length)
                        {
                            unitToken = unitToken.Substring(equalIndex + 1);
                            // The text between '=' and '>' is passed as it stands, so spaces or
                            // quotes around the value are part of it.
                            lengthType = EnumHelper<LengthType>.Deserialize(unitToken, true);
                        }
                    }

                    // Properly trim it before we pass it along to the instance name
                    name = name.Substring(0, unitsDetectedIndex);
                }
            }

            return name;
        }

        /// <summary>
        /// First pass over the whole stream: checks that keywords come in a valid order, counts the
        /// triangles that will be kept in each solid and allocates exactly that many positions and
        /// normals per solid, storing no coordinates. A keyword out of order returns false at once,
        /// which sends the file to the binary reader; result turns false only if something throws.
        /// </summary>
        bool IsAscii(out bool result)
        {
            int i;
            // state is 0 outside a solid, 1 inside a solid between facets, 2 inside a facet and 3
            // inside its vertex loop.
            int state = 0;
            // facetCount counts the valid vertices in the current loop and vertexIndex all vertex
            // lines in it; both restart at each outer loop.
            int facetCount = 0;
            int vertexIndex = 0;
            // pntVals holds the current vertex's three numbers and triangle the valid points of
            // the current loop; both are reused from loop to loop.
            double[] pntVals = new double[3];
            Point3D[] triangle = new Point3D[3];

            done = false;
            result = true;
            StlTokens token, token2;

            //Avoid calling complicated UserSettings.Default call within loop
            bool importObjectNames = UserSettings.Default.FileSettings.ImportProcessing.ImportObjectNames;
            var invariantCulture = CultureInfo.InvariantCulture;

            try
            {
                do
                {
                    token = ReadNext();
                    
                    // For two-word keywords the next word decides the combined token; if the data
                    // ran out, what was counted is kept with a warning, and any other word means
                    // the text is not STL and the pass gives up.
                    if (token == StlTokens.end)
                    {
                        token2 = ReadNext();
                        
                        if (token2 == StlTokens.facet)
                        {
                            token = StlTokens.endfacet;
                        }
                        else if (token2 == StlTokens.loop)
                        {
                            token = StlTokens.endloop;
                        }
                        else if (token2 == StlTokens.solid)
                        {
                            token = StlTokens.endsolid;
                        }
                        else if (done)
                        {
                            Warnings.Add(Properties.Resources.StlUnexpectedEndOfFile);
                            break;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (token == StlTokens.facet)
                    {
                        token2 = ReadNext();
                        
                        if (token2 == StlTokens.normal)
                        {
                            token = StlTokens.facetnormal;
                        }
                        else if (done)
                        {
                            Warnings.Add(Properties.Resources.StlUnexpectedEndOfFile);
                            break;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (token == StlTokens.outer)
                    {
                        token2 = ReadNext();
                        
                        if (token2 == StlTokens.loop)
                        {
                            token = StlTokens.outerloop;
                        }
                        else if (done)
                        {
                            Warnings.Add(Properties.Resources.StlUnexpectedEndOfFile);
                            break;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // A solid may start only outside another one; the rest of its line is read as
                    // its name.
                    if (token == StlTokens.solid)
                    {
                        if (state != 0)
                        {
                            return false;
                        }
                        if (ReadName(0, out var solidName))
                        {
                            string name = ParseAndTrimUnits(solidName);
                            // Every solid line adds a name, including solids that end up with no
                            // accepted triangles and therefore no array in Positions.
                            if (importObjectNames)
                            {
                                if (SolidNames == null)
                                {
                                    SolidNames = new List<string>();
                                }
                                SolidNames.Add(name);
                            }
                            state = 1;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (token == StlTokens.endsolid)
                    {
                        if (state != 1)
                        {
                            return false;
                        }
                        state = 0;
                        // Only solids with at least one accepted triangle get arrays; for example
                        // a solid with 4 kept triangles gets 12 positions and 4 normals. ReadAscii
                        // advances solidCount under the same condition.
                        if (vertexCount > 0)
                        {
                            if (Positions == null)
                            {
                                Positions = new List<Point3D[]>();
                                if (readNormals)
                                {
                                    Normals = new List<Direction[]>();
                                }
                            }
                            var position = new Point3D[vertexCount];
                            Positions.Add(position);
                            if (readNormals)
                            {
                                var normal = new Direction[vertexCount / 3];
                                Normals.Add(normal);
                            }
                            vertexCount = 0;
                            // solidCount here just counts solids given arrays; nothing in this
                            // pass indexes with it.
                            ++solidCount;
                        }
                    }
                    else if (token == StlTokens.facetnormal)
                    {
                        // A facet is accepted before any solid (state 0) or inside one; its three
                        // normal values are read only to step past them.
                        if (state != 0 && state != 1)
                        {
                            return false;
                        }
                        state = 2;
                        for (i = 0; i < 3; ++i)
                        {
                            ReadNext();
                            if (done)
                            {
                                Warnings.Add(Properties.Resources.StlUnexpectedEndOfFile);
                                break;
                            }
                        }
                    }
                    else if (token == StlTokens.endfacet)
                    {
                        if (state != 2)
                        {
                            return false;
                        }
                        state = 1;
                        // facetCountAscii counts closed facets, whether or not their triangle was
                        // accepted.
                        ++facetCountAscii;
                    }
                    else if (token == StlTokens.outerloop)
                    {
                        // Restarting facetCount here means a loop with fewer than three valid
                        // vertices adds nothing.
                        if (state != 2)
                        {
                            return false;
                        }
                        state = 3;
                        vertexIndex = 0;
                        facetCount = 0;
                    }
                    else if (token == StlTokens.endloop)
                    {
                        if (state != 3)
                        {
                            return false;
                        }
                        state = 2;
                    }
                    else if (token == StlTokens.vertex)
                    {
                        if (state != 3)
                        {
                            return false;
                        }
                        // A fourth vertex line in one loop is not valid here and ends the pass.
                        if (vertexIndex++ >= 3)
                        {
                            return false;
                        }

                        bool isInvalid = false;
                        for (i = 0; i < 3; ++i)
                        {
                            ReadNext();
                            if (done)
                            {
                                Warnings.Add(Properties.Resources.StlUnexpectedEndOfFile);
                                break;
                            }

                            // After the first bad number the remaining numbers of the vertex are
                            // still read, so the word stream stays aligned, but they are not
                            // parsed.
                            if (!isInvalid && double.TryParse(tokenString, NumberStyles.Float, invariantCulture, out double val))
                            {
                                pntVals[i] = val;
                            }
                            else
                            {
                                isInvalid = true;
                                if (Warnings.Count < maxWarnings)
                                {
                                    Warnings.Add(string.Format("{0} {1}", Properties.Resources.StlInvalidVertex, lineCount));
                                }
                            }
                        }
                        if (!isInvalid && !done)
                        {
                            triangle[facetCount++] = new Point3D(pntVals[0], pntVals[1], pntVals[2]);
                            // A triangle counts only when all three points differ. ReadAscii
                            // applies the identical test, and the two must stay in step, or
                            // ReadAscii would write past the arrays allocated here.
                            if (facetCount == 3)
                            {
                                if (triangle[0] != triangle[1] && triangle[0] != triangle[2] && triangle[1] != triangle[2])
                                {
                                    vertexCount += 3;
                                }
                                else
                                {
                                    if (Warnings.Count < maxWarnings)
                                    {
                                        Warnings.Add(string.Format("{0} {1}", Properties.Resources.StlInvalidFacet, lineCount));
                                    }
                                }
                            }
                        }
                    }
                } while (!done);
            }
            catch
            {
                // Here we catch exceptions to create an empty, safe reader.
                vertexCount = 0;
                Positions = null;
                Normals = null;
                result = false;
            }

            // Triangles after the last endsolid, or in a file that never closes its solid, still
            // get an array here.
            if (vertexCount > 0)
            {
                if (Positions == null)
                {
                    Positions = new List<Point3D[]>();
                    if (readNormals)
                    {
                        Normals = new List<Direction[]>();
                    }
                }
                var position = new Point3D[vertexCount];
                Positions.Add(position);
                if (readNormals)
                {
                    var normal = new Direction[vertexCount / 3];
                    Normals.Add(normal);
                }
                vertexCount = 0;
                ++solidCount;
            }
            // At the end of the stream the file counts as ASCII only if at least one solid
            // received arrays.
            return Positions != null;
        }

        /// <summary>
        /// Second pass: rewinds the stream and repeats the tokenizing and validity checks of
        /// IsAscii, this time storing each accepted triangle's points and, if requested, its normal
        /// in the arrays that pass allocated. A keyword out of order ends the read but keeps what
        /// was stored. Positions must be non-null on entry; Read only calls this when isAscii is
        /// true.
        /// </summary>
        void ReadAscii(IProgressTrackerTask progressTask)
        {
            int i;
            // Same states as in IsAscii plus -1, meaning no solid keyword has been seen yet.
            int state = -1;
            int vertexIndex = 0;
            int facetCount = 0;

            lineCount = 0;

            solidCount = 0;
            vertexCount = 0;
            facetCountAscii = 0;

            // bytes and streamBufferIndex both at 0 make the first ReadNext refill the buffer from
            // the rewound stream.
            bytes = 0;
            streamBufferIndex = 0;

            double[] normalVals = new double[3];
            double[] pntVals = new double[3];
            Point3D[] triangle = new Point3D[3];
            tokenBufferIndex = 0;
            done = false;
            var positions = Positions[solidCount];
            var normals = readNormals ? Normals[solidCount] : null;
            string name;
            StlTokens token, token2;

            // Numbers parse with the invariant culture, so '.' is the decimal separator; ReadNext
            // has already turned ',' into '.'.
            NumberFormatInfo invFmt = CultureInfo.InvariantCulture.NumberFormat;

            if (stlStream != null)
            {
                using (var tracker = progressTask.CreateSubTask(100))
                {
                    long fileSize  = stlStream.Length;
                    int? prev = default;
                    // IsAscii consumed the stream, so reading starts again from the first byte.
                    stlStream.Seek(0, SeekOrigin.Begin);
                    while (!done)
                    {
                        // Position counts bytes already pulled into streamBuffer, so progress can
                        // run up to one block ahead of parsing; Step is called only when the whole
                        // percentage changes.
                        int pct = (int) ((double) stlStream.Position / (double) fileSize * 100);
                        if (!prev.HasValue || pct != prev.Value)
                        {
                            prev = pct;
                            tracker.Step(pct);
                        }
                        token = ReadNext();
                        // Here an unexpected second word simply stops reading and keeps what was
                        // stored.
                        if (token == StlTokens.end)
                        {
                            token2 = ReadNext();
                            if (token2 == StlTokens.facet) { token = StlTokens.endfacet; }
                            else if (token2 == StlTokens.loop) { token = StlTokens.endloop; }
                            else if (token2 == StlTokens.solid) { token = StlTokens.endsolid; }
                            else { break; }
                        }
                        else if (token == StlTokens.facet)
                        {
                            token2 = ReadNext();
                            if (token2 == StlTokens.normal) { token = StlTokens.facetnormal; }
                            else { break; }
                        }
                        else if (token == StlTokens.outer)
                        {
                            token2 = ReadNext();
                            if (token2 == StlTokens.loop) { token = StlTokens.outerloop; }
                            else { break; }
                        }

                        if (token == StlTokens.solid)
                        {
                            // A new solid cannot open inside another, nor once every allocated
                            // array is in use.
                            if (state > 0 ||solidCount >= Positions.Count)
                            {
                                break;
                            }
                            // Pass 1 only consumes the rest of the line; names were collected
                            // during IsAscii.
                            if (ReadName(1, out name))
                            {
                                positions = Positions[solidCount];
                                if (readNormals)
                                {
                                    normals = Normals[solidCount];
                                }
                                state = 1;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else if (token == StlTokens.endsolid)
                        {
                            if (state == 0) { break; }
                            state = 0;
                            // solidCount moves on only after a solid that stored triangles,
                            // matching the arrays IsAscii created, so the next solid line picks up
                            // the following array.
                            if (vertexCount > 0)
                            {
                                vertexCount = 0;
                                ++solidCount;
                            }
                        }
                        else if (token == StlTokens.facetnormal)
                        {
                            // Facets are allowed before the first solid (-1) or inside one (1),
                            // but not right after an endsolid (0).
                            if (state != -1 && state != 1) { break; }
                            state = 2;
                            for (i = 0; i < 3; ++i)
                            {
                                ReadNext();
                                if (done) { break; }
                                if (readNormals)
                                {
                                    // TryParse leaves val at 0 on failure, so a bad component
                                    // becomes 0 and a normal of all zeros is later replaced by one
                                    // computed from the vertices.
                                    if (!double.TryParse(tokenString, NumberStyles.Float, invFmt, out double val) && Warnings.Count < maxWarnings)
                                    {
                                        Warnings.Add(string.Format("{0} {1}", Properties.Resources.StlInvalidNormal, lineCount));
                                    }
                                    normalVals[i] = val;
                                }
                            }
                            // If the data ended inside a normal, reading stops.
                            if (done) { break; }
                        }
                        else if (token == StlTokens.endfacet)
                        {
                            if (state != 2) { break; }
                            state = 1;
                            ++facetCountAscii;
                        }
                        else if (token == StlTokens.outerloop)
                        {
                            if (state != 2) { break; }
                            state = 3;
                            vertexIndex = 0;
                            facetCount = 0;
                        }
                        else if (token == StlTokens.endloop)
                        {
                            if (state != 3) { break; }
                            state = 2;
                        }
                        else if (token == StlTokens.vertex)
                        {
                            if (state != 3) { break; }
                            // vertexIndex counts every vertex line, so a fourth one stops the
                            // read.
                            if (vertexIndex++ >= 3) { break; }
                            bool isInvalid = false;
                            for (i = 0; i < 3; ++i)
                            {
                                ReadNext();
                                if (done)
                                    break;
                                if (!isInvalid && double.TryParse(tokenString, NumberStyles.Float, invFmt, out double val))
                                {
                                    pntVals[i] = val;
                                }
                                else
                                {
                                    isInvalid = true;
                                }
                            }
                            if (done) { break; }
                            // An unparsable vertex is skipped without a warning here; IsAscii
                            // already reported it.
                            if (isInvalid)
                            {
                                continue;
                            }
                            triangle[facetCount++] = new Point3D(pntVals[0], pntVals[1], pntVals[2]);
                            // Example: the third accepted triangle arrives with vertexCount 6, so
                            // its normal goes to normals[2] and its points to positions[6], [7]
                            // and [8].
                            if (facetCount == 3
                                && triangle[0] != triangle[1]
                                && triangle[0] != triangle[2]
                                && triangle[1] != triangle[2])
                            {
                                if (readNormals)
                                {
                                    var normal = new Direction(normalVals[0], normalVals[1], normalVals[2]);
                                    // A zero normal is replaced by the direction of the cross
                                    // product of two edges, which points to the side from which
                                    // the vertices run counterclockwise.
                                    if (normal.IsZero)
                                    {
                                        Vector vec = Vector.Cross(triangle[1] - triangle[0], triangle[2] - triangle[0]);
                                        normal = vec.Direction;
                                    }
                                    normals[vertexCount / 3] = normal;
                                }
                                positions[vertexCount++] = triangle[0];
                                positions[vertexCount++] = triangle[1];
                                positions[vertexCount++] = triangle[2];
                                // Only accepted triangles grow the box that DetermineLengthFactor
                                // uses.
                                minMax.Append(ref triangle[0]);
                                minMax.Append(ref triangle[1]);
                                minMax.Append(ref triangle[2]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the next word as a token, refilling streamBuffer as needed and leaving the
        /// word's text in tokenString. '\r' is ignored, '\n', spaces and tabs end a word, ',' is
        /// read as '.', and a space right after '-' or '+' is skipped so the sign joins the number
        /// that follows.
        /// </summary>
        StlTokens ReadNext()
        {
            var token = StlTokens.unknown;

            while (true)
            {
                // At the end of the data a pending word is still returned, with done already true,
                // so callers see the last word and the end at once.
                if (streamBufferIndex == bytes)
                {
                    streamBufferIndex = 0;
                    bytes = stlStream.Read(streamBuffer, 0, streamBufferSize);
                    if (bytes == 0)
                    {
                        token = StlTokens.unknown;
                        if (tokenBufferIndex != 0)
                        {
                            tokenString = new string(tokenBuffer, 0, tokenBufferIndex).ToLower(CultureInfo.InvariantCulture);
                            if (!stlTokenMap.TryGetValue(tokenString, out token))
                            {
                                token = StlTokens.unknown;
                            }
                        }
                        done = true;
                        break;
                    }
                }

                {
                    char c = (char)streamBuffer[streamBufferIndex];

                    if (c == '\r')
                    {
                        ++streamBufferIndex;
                        continue;
                    }
                    // Empty lines and runs of whitespace produce no token; the scan just moves
                    // past them.
                    if (c == '\n')
                    {
                        ++lineCount;
                        if (tokenBufferIndex != 0)
                        {
                            tokenString = new string(tokenBuffer, 0, tokenBufferIndex).ToLower(CultureInfo.InvariantCulture);
                            if (!stlTokenMap.TryGetValue(tokenString, out token))
                            {
                                token = StlTokens.unknown;
                            }
                            ++streamBufferIndex;
                            tokenBufferIndex = 0;
                            done = false;
                            return token;
                        }
                    }
                    else if (c == ' ' || c == '\t')
                    {
                        // Example: for "- 1.5" the space after '-' is skipped without ending the
                        // word, and "-1.5" is returned.
                        if (tokenBufferIndex != 0 && tokenBuffer[tokenBufferIndex - 1] != '-' && tokenBuffer[tokenBufferIndex - 1] != '+')
                        {
                            tokenString = new string(tokenBuffer, 0, tokenBufferIndex).ToLower(CultureInfo.InvariantCulture);
                            if (!stlTokenMap.TryGetValue(tokenString, out token))
                            {
                                token = StlTokens.unknown;
                            }
                            ++streamBufferIndex;
                            tokenBufferIndex = 0;
                            done = false;
                            return token;
                        }
                    }
                    else
                    {
                        if (c == ',')
                        {
                            c = '.';
                        }
                        else if (c == '-' && tokenBufferIndex > 0)
                        {
                            // A '-' directly after "normal" returns that keyword without consuming
                            // the '-', so "normal-0.5" gives "normal" and then "-0.5"; after other
                            // text the '-' is kept, as in "1e-5".
                            tokenString = new string(tokenBuffer, 0, tokenBufferIndex).ToLower(CultureInfo.InvariantCulture);
                            if (tokenString == "normal" && stlTokenMap.TryGetValue(tokenString, out token))
                            {
                                tokenBufferIndex = 0;
                                done = false;
                                return token;
                            }
                        }
                        tokenBuffer[tokenBufferIndex++] = c;
                        // A word of tokenBufferSize characters stops the scan as if the data had
                        // ended.
                        if (tokenBufferIndex == tokenBufferSize)
                        {
                            done = true;
                            return StlTokens.unknown;
                        }
                    }
                    ++streamBufferIndex;
                }
            }
            return token;
        }

        // Reads the rest of the current line as the solid name
        bool ReadName(int pass, out string name)
        {
            // Called right after ReadNext returned "solid", so the byte before streamBufferIndex
            // is the delimiter that ended that word; a '\n' there means an empty name. Pass 0,
            // from IsAscii, stores the name and traces it when debug options are on; pass 1 only
            // skips the line.
            name = string.Empty;
            if (streamBuffer[streamBufferIndex - 1] == '\n')
            {
                if (pass == 0 && Session.ShowDebugOptions) { System.Diagnostics.Trace.WriteLine($"dev: stl solid: \"\""); }
                return true;
            }

            // Leading spaces and tabs are skipped; once a visible character appears, later spaces
            // and tabs are kept as part of the name, trailing ones included.
            var firstChar = true;
            while (true)
            {
                if (streamBufferIndex == bytes)
                {
                    streamBufferIndex = 0;
                    bytes = stlStream.Read(streamBuffer, 0, streamBufferSize);
                    // Running out of data before the line ends counts as failure, which makes
                    // IsAscii reject the text and ReadAscii stop.
                    if (bytes == 0) { return false; }
                }
                while (streamBufferIndex < bytes)
                {
                    char c = (char)streamBuffer[streamBufferIndex];
                    switch (c)
                    {
                        case '\r':
                            // ignore a return
                            ++streamBufferIndex;
                            continue;
                        case '\n':
                            ++lineCount;
                            if (tokenBufferIndex != 0)
                            {
                                if (pass == 0)
                                {
                                    var solidName = new string(tokenBuffer, 0, tokenBufferIndex);
                                    name = solidName;
                                    if (Session.ShowDebugOptions) { System.Diagnostics.Trace.WriteLine($"dev: stl solid: \"{solidName}\""); }
                                }
                            }
                            else
                            {
                                if (pass == 0 && Session.ShowDebugOptions) { System.Diagnostics.Trace.WriteLine($"dev: stl solid: \"\""); }
                            }
                            ++streamBufferIndex;
                            tokenBufferIndex = 0;
                            return true;

                        case ' ':
                        case '\t':
                            if (!firstChar) break;
                            // skip the end of prefix whitespace
                            ++streamBufferIndex;
                            continue;

                        default:
                            firstChar = false;
                            break;
                    }
                    tokenBuffer[tokenBufferIndex++] = c;
                    // A name reaching tokenBufferSize characters without a newline also fails.
                    if (tokenBufferIndex == tokenBufferSize) { return false; }
                    ++streamBufferIndex;
                }
            }
        }



        /// <summary>
        /// Parses the binary layout: an 80-byte header, a 32-bit facet count, then 50-byte records
        /// of twelve single-precision values (normal, then three vertices) and a two-byte
        /// attribute. Values are widened to double, records with an out-of-range component are
        /// skipped with a warning, and the arrays are trimmed to the triangles kept. Unlike the
        /// text path, triangles with repeated points are kept.
        /// </summary>
        void ReadBinary(IProgressTrackerTask progressTask)
        {
            // 134 bytes is the header, the count and one record (80 + 4 + 50); shorter files leave
            // Positions null.
            if (stlStream.Length >= 134)
            {
                // Disposing this reader at the end of the block also closes stlStream.
                using (BinaryReader stlReader = new BinaryReader(stlStream))
                {
                    stlStream.Seek(0, SeekOrigin.Begin);
                    StringBuilder sb = new StringBuilder();
                    // Each header byte becomes the char with the same code, so bytes above 127 map
                    // to the matching Latin-1 characters.
                    for (int index = 0; index < 80; index++)
                    {   // the first 80 bytes are the file description
                       var c = (char)stlReader.ReadByte();
                       sb.Append(c);
                    }

                    // Only the side effect matters here: a unit tag in the header can set
                    // lengthType; the trimmed name is discarded.
                    ParseAndTrimUnits(sb.ToString());
                    stlStream.Seek(80, SeekOrigin.Begin);
                    facetCountBin = stlReader.ReadInt32();
                    // A negative count sets facetCountBin to 0, so no records are read and
                    // Positions stays null.
                    if (facetCountBin < 0) { facetCountBin = 0; }
                    else
                    {
                        // might not be as dictated by the internal parameter count, so check for file corruption
                        int maxFacets = (int)((stlStream.Length - 84) / 50);
                        // Example: a 1,084-byte file holds (1084 - 84) / 50 = 20 records, so a
                        // stated count of 0 or above 20 is replaced by 20 with a warning.
                        if (facetCountBin == 0 || facetCountBin > maxFacets)
                        {
                            if (Warnings.Count < maxWarnings)
                                Warnings.Add(Properties.Resources.StlTriangleCountMismatch);
                            facetCountBin = maxFacets;
                        }

                    }
                    if (facetCountBin > 0)
                    {   // stl file pos normal are single not double precision
                        // Arrays are sized for every record and shrunk afterwards if some were
                        // rejected.
                        int evalCount = facetCountBin * 3;
                        Positions = new List<Point3D[]>();
                        if (readNormals)
                        {
                            Normals = new List<Direction[]>();
                        }

                        var positions = new Point3D[evalCount];
                        var normals = readNormals ? new Direction[facetCountBin] : null;
                        using (var tracker = progressTask.CreateSubTask(100))
                        {
                            int prev = -1;
                            int vertexCount = 0;
                            // i is the first vertex index in the unfiltered numbering, not a count
                            // of accepted points.
                            for (int i = 0; i < evalCount; i += 3)
                            {
                                int pct = (int)((double)i / (double)evalCount * 100);
                                if (prev != pct)
                                    tracker.Step(prev = pct);
                                // binary file does not alway have a valid normal data, we check in the next step
                                double normalX = stlReader.ReadSingle();
                                double normalY = stlReader.ReadSingle();
                                double normalZ = stlReader.ReadSingle();

                                double pos1X = stlReader.ReadSingle();
                                double pos1Y = stlReader.ReadSingle();
                                double pos1Z = stlReader.ReadSingle();

                                double pos2X = stlReader.ReadSingle();
                                double pos2Y = stlReader.ReadSingle();
                                double pos2Z = stlReader.ReadSingle();

                                double pos3X = stlReader.ReadSingle();
                                double pos3Y = stlReader.ReadSingle();
                                double pos3Z = stlReader.ReadSingle();

                                // The attribute field is read only to move on to the next record.
                                stlReader.ReadInt16();
                                // Reject normals and vertices outside the valid range
                                if (normalX < -(Accuracy.MaxDouble) || normalX > Accuracy.MaxDouble
                                    || normalY < -(Accuracy.MaxDouble) || normalY > Accuracy.MaxDouble
                                    || normalZ < -(Accuracy.MaxDouble) || normalZ > Accuracy.MaxDouble)
                                {
                                    // Warnings give i, which steps by three, so the fourth record
                                    // is reported as 9; a record with a bad normal is dropped even
                                    // if its points are in range.
                                    if (Warnings.Count < maxWarnings)
                                    {
                                        Warnings.Add(string.Format("{0} {1}", Properties.Resources.StlInvalidNormal, i));
                                    }
                                }
                                else if (pos1X < -(Accuracy.MaxDouble) || pos1X > Accuracy.MaxDouble
                                    || pos1Y < -(Accuracy.MaxDouble) || pos1Y > Accuracy.MaxDouble
                                    || pos1Z < -(Accuracy.MaxDouble) || pos1Z > Accuracy.MaxDouble)
                                {
                                    if (Warnings.Count < maxWarnings)
                                    {
                                        Warnings.Add(string.Format("{0} {1}", Properties.Resources.StlInvalidVertex, i));
                                    }
                                }
                                else if (pos2X < -(Accuracy.MaxDouble) || pos2X > Accuracy.MaxDouble
                                    || pos2Y < -(Accuracy.MaxDouble) || pos2Y > Accuracy.MaxDouble
                                    || pos2Z < -(Accuracy.MaxDouble) || pos2Z > Accuracy.MaxDouble)
                                {
                                    if (Warnings.Count < maxWarnings)
                                    {
                                        Warnings.Add(string.Format("{0} {1}", Properties.Resources.StlInvalidVertex, i));
                                    }
                                }
                                else if (pos3X < -(Accuracy.MaxDouble) || pos3X > Accuracy.MaxDouble
                                    || pos3Y < -(Accuracy.MaxDouble) || pos3Y > Accuracy.MaxDouble
                                    || pos3Z < -(Accuracy.MaxDouble) || pos3Z > Accuracy.MaxDouble)
                                {
                                    if (Warnings.Count < maxWarnings)
                                    {
                                        Warnings.Add(string.Format("{0} {1}", Properties.Resources.StlInvalidVertex, i));
                                    }
                                }
                                else
                                {
                                    minMax.Append(pos1X, pos1Y, pos1Z);
                                    minMax.Append(pos2X, pos2Y, pos2Z);
                                    minMax.Append(pos3X, pos3Y, pos3Z);
                                    var pos1 = new Point3D(pos1X, pos1Y, pos1Z);
                                    var pos2 = new Point3D(pos2X, pos2Y, pos2Z);
                                    var pos3 = new Point3D(pos3X, pos3Y, pos3Z);
                                    if (readNormals)
                                    {
                                        Direction normal = new Direction(normalX, normalY, normalZ);
                                        // A zero normal is rebuilt from the edge cross product
                                        // divided by its length; for three collinear points that
                                        // length is 0 and the zero normal is kept.
                                        if (normal.IsZero)
                                        {
                                            Vector vec = Vector.Cross(pos2 - pos1, pos3 - pos1);
                                            double magnitude = vec.Magnitude;
                                            if (magnitude > 0) { normal = new Direction(vec.X / magnitude, vec.Y / magnitude, vec.Z / magnitude); }
                                        }
                                        // vertexCount counts only accepted points, so
                                        // normals[vertexCount / 3] is the slot of the triangle
                                        // just accepted, in record order.
                                        normals[vertexCount / 3] = normal;
                                    }
                                    positions[vertexCount++] = pos1;
                                    positions[vertexCount++] = pos2;
                                    positions[vertexCount++] = pos3;
                                }
                            }
                            // When every record was rejected nothing is added, leaving Positions
                            // an empty list rather than null.
                            if (vertexCount > 0)
                            {
                                if (vertexCount != evalCount)
                                {
                                    // Example: 20 records with 2 rejected shrink positions from 60
                                    // to 54 entries and normals to 18.
                                    Array.Resize(ref positions, vertexCount);
                                    if (readNormals)
                                    {
                                        Array.Resize(ref normals, vertexCount / 3);
                                    }
                                }
                                Positions.Add(positions);
                                if (readNormals) { Normals.Add(normals); }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Releases internal resources.</summary>
        public void Dispose()
        {
            // A second call does nothing because stlStream is set to null.
            if (stlStream != null)
            {
                stlTokenMap.Clear();
                stlStream.Close();
                stlStream.Dispose();
                stlStream = null;
            }
        }
        /// <summary>
        /// Axis-aligned bounding box kept as six running extremes.
        /// </summary>
        struct MinMaxXYZ
        {
            public double MinX;
            public double MinY;
            public double MinZ;
            public double MaxX;
            public double MaxY;
            public double MaxZ;

            /// <summary>
            /// The argument is not read; the constructor starts the box inverted, minimums at
            /// double.MaxValue and maximums at its negation, so the first point sets both sides on
            /// every axis.
            /// </summary>
            public MinMaxXYZ(int stub)
            {
                this.MinX = double.MaxValue;
                this.MinY = double.MaxValue;
                this.MinZ = double.MaxValue;
                this.MaxX = -MinX;
                this.MaxY = -MinY;
                this.MaxZ = -MinZ;
            }

            /// <summary>
            /// Widens the box to include the point, each axis on its own; a point already inside
            /// changes nothing.
            /// </summary>
            public void Append(double x, double y, double z)
            {
                if (MinX > x) { MinX = x; }
                if (MinY > y) { MinY = y; }
                if (MinZ > z) { MinZ = z; }
                if (MaxX < x) { MaxX = x; }
                if (MaxY < y) { MaxY = y; }
                if (MaxZ < z) { MaxZ = z; }
            }
            /// <summary>
            /// Same update as the other overload, reading the coordinates of the point passed by
            /// reference.
            /// </summary>
            public void Append(ref Point3D pnt)
            {
                if (MinX > pnt.X) { MinX = pnt.X; }
                if (MinY > pnt.Y) { MinY = pnt.Y; }
                if (MinZ > pnt.Z) { MinZ = pnt.Z; }
                if (MaxX < pnt.X) { MaxX = pnt.X; }
                if (MaxY < pnt.Y) { MaxY = pnt.Y; }
                if (MaxZ < pnt.Z) { MaxZ = pnt.Z; }
            }
        }
    }
}
