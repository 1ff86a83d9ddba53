/*
 * Models a mesh report as an XML-serializable tree and checks a report produced during journal
 * replay. MeshReport holds tolerances and a Domain, the Domain holds a bounding box and objects,
 * and each object holds face zone labels, face zones and edge zones. EvaluateXMLValidationOutcome
 * reads the mode string. In Generate mode it only checks that the generated file exists and holds
 * at least one object; in Validate mode it deserializes the generated and golden reports and
 * passes them to ValidationEquals. ValidationEquals walks both trees in a fixed order, applies the
 * golden report's tolerances through ValidateValue and ValidateCount, and stops at the first
 * mismatch, leaving its description in stringForLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Journal = OblaLio.Journal;

using System.IO;
using System.Xml.Serialization;

namespace OblaLio.Validation
{
    /// <summary>
    /// A named group of face zones in an object. Its zone IDs are kept as one comma-separated
    /// string and are parsed on demand by GetFaceZoneIDs.
    /// </summary>
    public class FaceZoneLabel
    {
        string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Compared exactly against the expected label. It is not checked against the number of IDs
        /// in FaceZoneIDs.
        /// </summary>
        int faceZoneCount;
        public int FaceZoneCount
        {
            get { return faceZoneCount; }
            set { faceZoneCount = value; }
        }

        string faceZoneIDs;
        public string FaceZoneIDs
        {
            get { return faceZoneIDs; }
            set { faceZoneIDs = value; }
        }

        /// <summary>
        /// Splits FaceZoneIDs on commas, parses each piece and sorts the result ascending, so the
        /// order in the string does not matter: "7,3,5" yields {3,5,7}. A null string throws. An
        /// empty string, or an empty piece as in "3,,5", makes int.Parse throw a FormatException.
        /// </summary>
        public int[] GetFaceZoneIDs()
        {
            // int.Parse with its default style accepts leading and trailing whitespace, so "3, 5"
            // parses the same as "3,5".
            int[] intArray = Array.ConvertAll(FaceZoneIDs.Split(','), int.Parse);
            Array.Sort(intArray);
            return intArray;
        }


        double area;
        public double Area
        {
            get { return area; }
            set { area = value; }
        }
    }

    /// <summary>
    /// One face zone. ValidationEquals compares ID, Name and Type exactly, EntityCount with the
    /// relative count tolerance, and Area with the absolute area tolerance.
    /// </summary>
    public class FaceZone
    {
        int id;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// Number of faces in the zone. It is compared with the relative
        /// EntityCountRelativeTolerance, so it may differ by a fraction of the expected count.
        /// </summary>
        long entityCount;
        public long EntityCount
        {
            get { return entityCount; }
            set { entityCount = value; }
        }
        double area;
        public double Area
        {
            get { return area; }
            set { area = value; }
        }
    }

    /// <summary>
    /// One edge zone, compared like FaceZone except that Length is checked against the absolute
    /// length tolerance.
    /// </summary>
    public class EdgeZone
    {
        int id;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        long entityCount;
        public long EntityCount
        {
            get { return entityCount; }
            set { entityCount = value; }
        }
        double length;
        public double Length
        {
            get { return length; }
            set { length = value; }
        }
    }

    /// <summary>
    /// One meshed object. Inside this namespace the name Object refers to this class, not
    /// System.Object; the lowercase keyword object still means System.Object.
    /// </summary>
    public class Object
    {
        string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        string cellZoneType;
        public string CellZoneType
        {
            get { return cellZoneType; }
            set { cellZoneType = value; }
        }

        /// <summary>
        /// These counts are stored apart from the array lengths. ValidationEquals loops up to each
        /// count and indexes the matching array, so a count larger than its array throws
        /// IndexOutOfRangeException, and a positive count with a null array throws
        /// NullReferenceException.
        /// </summary>
        int faceZoneLabelCount;
        public int FaceZoneLabelCount
        {
            get { return faceZoneLabelCount; }
            set { faceZoneLabelCount = value; }
        }

        int faceZoneCount;
        public int FaceZoneCount
        {
            get { return faceZoneCount; }
            set { faceZoneCount = value; }
        }

        int edgeZoneCount;
        public int EdgeZoneCount
        {
            get { return edgeZoneCount; }
            set { edgeZoneCount = value; }
        }

        /// <summary>
        /// Object totals, each compared with an absolute tolerance: Area with AreaTolerance and
        /// Length with LengthTolerance.
        /// </summary>
        double area;
        public double Area
        {
            get { return area; }
            set { area = value; }
        }
        double length;
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        FaceZoneLabel[] faceZoneLabels;
        public FaceZoneLabel[] FaceZoneLabels
        {
            get { return faceZoneLabels; }
            set { faceZoneLabels = value; }
        }
        FaceZone[] faceZones;
        public FaceZone[] FaceZones
        {
            get { return faceZones; }
            set { faceZones = value; }
        }
        EdgeZone[] edgeZones;
        public EdgeZone[] EdgeZones
        {
            get { return edgeZones; }
            set { edgeZones = value; }
        }
    }

    /// <summary>
    /// Axis-aligned extents. ValidationEquals compares all six values with exact equality and
    /// applies no tolerance.
    /// </summary>
    public class BoundingBox
    {
        double minX;
        public double MinX
        {
            get { return minX; }
            set { minX = value; }
        }
        double minY;
        public double MinY
        {
            get { return minY; }
            set { minY = value; }
        }
        double minZ;
        public double MinZ
        {
            get { return minZ; }
            set { minZ = value; }
        }
        double maxX;
        public double MaxX
        {
            get { return maxX; }
            set { maxX = value; }
        }
        double maxY;
        public double MaxY
        {
            get { return maxY; }
            set { maxY = value; }
        }
        double maxZ;
        public double MaxZ
        {
            get { return maxZ; }
            set { maxZ = value; }
        }
    }

    /// <summary>
    /// Root content of a report. ValidationEquals fails when either report has no BoundingBox or no
    /// Objects.
    /// </summary>
    public class Domain
    {
        BoundingBox boundingBox;
        public BoundingBox BoundingBox
        {
            get { return boundingBox; }
            set { boundingBox = value; }
        }

        Object[] objects;
        public Object[] Objects
        {
            get { return objects; }
            set { objects = value; }
        }
    }

    /// <summary>
    /// Root of the XML document. When two reports are compared, only the tolerances of the expected
    /// (golden) report are used, and those of the generated report are ignored.
    /// </summary>
    public class MeshReport
    {
        /// <summary>
        /// Absolute tolerance for lengths, in the same units as Length.
        /// </summary>
        double lengthTolerance;
        public double LengthTolerance
        {
            get { return lengthTolerance; }
            set { lengthTolerance = value; }
        }
        double areaTolerance;
        public double AreaTolerance
        {
            get { return areaTolerance; }
            set { areaTolerance = value; }
        }
        /// <summary>
        /// Relative tolerance for face and edge counts, given as a fraction: 0.1 allows a 10%
        /// difference.
        /// </summary>
        double entityCountRelativeTolerance;
        public double EntityCountRelativeTolerance
        {
            get { return entityCountRelativeTolerance; }
            set { entityCountRelativeTolerance = value; }
        }

        Domain domain;
        public Domain Domain
        {
            get { return domain; }
            set { domain = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object when
        /// reading.
        /// </summary>
        public MeshReport() { }

        /// <summary>
        /// Writes meshReport as XML to fileName, replacing any existing file. Errors from creating,
        /// writing, flushing or closing are caught, traced with their message, and turn the result
        /// to false. A null meshReport throws before the try, because GetType is called on it.
        /// </summary>
        public static bool Serialize(string fileName, MeshReport meshReport)
        {
            bool status = true;
            XmlSerializer xmlSerializer = new XmlSerializer(meshReport.GetType());
            StreamWriter s = null;
            try
            {
                // File.CreateText creates the file or truncates an existing one, and writes UTF-8.
                s = File.CreateText(fileName);
                xmlSerializer.Serialize(s, meshReport);
            }
            catch (Exception e)
            {
                status = false;
                System.Diagnostics.Trace.WriteLine(e.Message);

            }
            // s is non-null only if CreateText succeeded. Flush and close are still attempted
            // after a failed Serialize so that the file handle is released.
            if (s != null)
            {
                try
                {
                    s.Flush();
                }
                catch (Exception e)
                {
                    status = false;
                    System.Diagnostics.Trace.WriteLine(e.Message);
                }
                try
                {
                    s.Close();
                }
                catch (Exception e)
                {
                    status = false;
                    System.Diagnostics.Trace.WriteLine(e.Message);
                }
            }
            return status;
        }
        /// <summary>
        /// Reads a report from fileName. Opening happens outside the try, so a missing file throws
        /// to the caller. Once the file is open, the reader is closed even when the XML cannot be
        /// read, and XmlSerializer's exception still propagates.
        /// </summary>
        public static MeshReport Deserialize(string fileName)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(MeshReport));
            StreamReader streamReader = File.OpenText(fileName);
            MeshReport meshReport;
            try
            {
                meshReport = (MeshReport)xmlSerializer.Deserialize(streamReader);
            }
            finally
            {
                streamReader.Close();
            }
            return meshReport;
        }

        /// <summary>
        /// Compares counts with an absolute or relative tolerance. Relative example: actual 105,
        /// target 100 and tolerance 0.05 give |5/100| = 0.05, which passes, while actual 106 gives
        /// 0.06 and fails. A target of 0 passes only for an actual of 0, and a negative target
        /// returns false for any actual.
        /// </summary>
        static bool ValidateCount(long actualCount, long targetCount,
            double tolerance, bool isRelativeTolerance)
        {
            if (targetCount > 0)
            {
                double absVal;
                if (isRelativeTolerance)
                {
                    // The difference is cast to double before dividing, so the ratio is not
                    // truncated by integer division.
                    absVal = Math.Abs((double)(actualCount - targetCount) / targetCount);
                }
                else
                {
                    // Math.Abs works on the long difference, which is then widened to double for
                    // the comparison. An absolute tolerance of 0 means the counts must match
                    // exactly.
                    absVal = Math.Abs((actualCount - targetCount));
                }
                if (absVal <= tolerance)
                {
                    return true;
                }
            }
            else if (targetCount == 0 && actualCount == targetCount)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Follows the same rules as ValidateCount, but for doubles. Absolute example: actual 10.2,
        /// target 10.0 and tolerance 0.5 give 0.2, which passes. A NaN on either side makes every
        /// comparison false.
        /// </summary>
        static bool ValidateValue(double actualValue, double targetValue,
            double tolerance, bool isRelativeTolerance)
        {
            if (targetValue > 0)
            {
                double absVal;
                if (isRelativeTolerance)
                {
                    absVal = Math.Abs((actualValue - targetValue) / targetValue);
                }
                else
                {
                    absVal = Math.Abs((actualValue - targetValue));
                }
                if (absVal <= tolerance)
                {
                    return true;
                }
            }
            else if (targetValue == 0 && actualValue == targetValue)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares meshReport1 (generated) against meshReport2 (expected) and returns at the first
        /// mismatch. stringForLog is set just before each check runs, so on false it names the
        /// failing check with both values; on true it is emptied. A null Domain in either report
        /// throws NullReferenceException.
        /// </summary>
        static bool ValidationEquals(MeshReport meshReport1, MeshReport meshReport2, out string stringForLog)
        {
            stringForLog = string.Empty;

            // All tolerances come from the expected report.
            double lengthTolerance = meshReport2.LengthTolerance;
            double areaTolerance = meshReport2.AreaTolerance;
            double entityCountRelativeTolerance = meshReport2.EntityCountRelativeTolerance;

            // This text remains as the log if either report lacks a bounding box, because the else
            // branch returns false without overwriting it.
            stringForLog = string.Format("BoundingBox == null");
            if (meshReport1.Domain.BoundingBox != null && meshReport2.Domain.BoundingBox != null)
            {
                double minX = meshReport1.Domain.BoundingBox.MinX;
                double minX2 = meshReport2.Domain.BoundingBox.MinX;
                stringForLog = string.Format("Bounding box co-ordinate MinX: actual={0} expected={1}",
                    minX, minX2);
                // Exact floating-point equality, so even a difference of 1e-12 fails this check.
                if (minX != minX2)
                {
                    return false;
                }

                double minY = meshReport1.Domain.BoundingBox.MinY;
                double minY2 = meshReport2.Domain.BoundingBox.MinY;
                stringForLog = string.Format("Bounding box co-ordinate MinY: actual={0} expected={1}",
                    minY, minY2);
                if (minY != minY2)
                {
                    return false;
                }

                double minZ = meshReport1.Domain.BoundingBox.MinZ;
                double minZ2 = meshReport2.Domain.BoundingBox.MinZ;
                stringForLog = string.Format("Bounding box co-ordinate MinZ: actual={0} expected={1}",
                    minZ, minZ2);
                if (minZ != minZ2)
                {
                    return false;
                }

                double maxX = meshReport1.Domain.BoundingBox.MaxX;
                double maxX2 = meshReport2.Domain.BoundingBox.MaxX;
                stringForLog = string.Format("Bounding box co-ordinate MaxX: actual={0} expected={1}",
                    maxX, maxX2);
                if (maxX != maxX2)
                {
                    return false;
                }

                double maxY = meshReport1.Domain.BoundingBox.MaxY;
                double maxY2 = meshReport2.Domain.BoundingBox.MaxY;
                stringForLog = string.Format("Bounding box co-ordinate MaxY: actual={0} expected={1}",
                    maxY, maxY2);
                if (maxY != maxY2)
                {
                    return false;
                }

                double maxZ = meshReport1.Domain.BoundingBox.MaxZ;
                double maxZ2 = meshReport2.Domain.BoundingBox.MaxZ;
                stringForLog = string.Format("Bounding box co-ordinate MaxZ: actual={0} expected={1}",
                    maxZ, maxZ2);
                if (maxZ != maxZ2)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }


            // This text remains as the log if either report has no Objects array.
            stringForLog = string.Format("Objects == null");
            if (meshReport1.Domain.Objects != null && meshReport2.Domain.Objects != null)
            {
                int noOfObjects = meshReport1.Domain.Objects.Length;
                int noOfObjects2 = meshReport2.Domain.Objects.Length;
                stringForLog = string.Format("No. of Objects: actual={0} expected={1}",
                    noOfObjects, noOfObjects2);
                // Objects are paired by array index, so both reports must list them in the same
                // order. An equal count of zero passes with nothing else compared.
                if (noOfObjects == noOfObjects2)
                {
                    if (noOfObjects > 0)
                    {
                        for (int i = 0; i < noOfObjects; ++i)
                        {
                            string name = meshReport1.Domain.Objects[i].Name;
                            string name2 = meshReport2.Domain.Objects[i].Name;
                            stringForLog = string.Format("Name of Object: actual={0} expected={1}",
                                name, name2);
                            // String != is an ordinal, case-sensitive comparison, and two null
                            // names count as equal.
                            if (name != name2)
                            {
                                return false;
                            }

                            string type = meshReport1.Domain.Objects[i].Type;
                            string type2 = meshReport2.Domain.Objects[i].Type;
                            stringForLog = string.Format("Type of Object ({0}): actual={1} expected={2}",
                                name, type, type2);
                            if (type != type2)
                            {
                                return false;
                            }

                            string cellZoneType = meshReport1.Domain.Objects[i].CellZoneType;
                            string cellZoneType2 = meshReport2.Domain.Objects[i].CellZoneType;
                            stringForLog = string.Format("Cell Zone Type of Object ({0}): actual={1} expected={2}",
                                name, cellZoneType, cellZoneType2);
                            if (cellZoneType != cellZoneType2)
                            {
                                return false;
                            }

                            double totalArea = meshReport1.Domain.Objects[i].Area;
                            double totalArea2 = meshReport2.Domain.Objects[i].Area;
                            stringForLog = string.Format("Surface Area of Object ({0}): actual={1} expected={2} tolerance={3}",
                                name, totalArea, totalArea2, areaTolerance);
                            // Absolute area tolerance: an expected value of 10.0 with tolerance
                            // 0.5 accepts actual values from 9.5 to 10.5.
                            if (!ValidateValue(totalArea, totalArea2, areaTolerance,
                                false))
                            {
                                return false;
                            }
                            double totalLength = meshReport1.Domain.Objects[i].Length;
                            double totalLength2 = meshReport2.Domain.Objects[i].Length;
                            stringForLog = string.Format("Edge Length of Object ({0}): actual={1} expected={2} tolerance={3}",
                                name, totalLength, totalLength2, lengthTolerance);
                            if (!ValidateValue(totalLength, totalLength2, lengthTolerance,
                                false))
                            {
                                return false;
                            }


                            int noOfFaceZoneLabels = meshReport1.Domain.Objects[i].FaceZoneLabelCount;
                            int noOfFaceZoneLabels2 = meshReport2.Domain.Objects[i].FaceZoneLabelCount;
                            stringForLog = string.Format("No. of Face Zone Labels in Object ({0}): actual={1} expected={2}",
                                name, noOfFaceZoneLabels, noOfFaceZoneLabels2);
                            // Labels are paired by index within the object, and zero labels on
                            // both sides passes.
                            if (noOfFaceZoneLabels == noOfFaceZoneLabels2)
                            {
                                if (noOfFaceZoneLabels > 0)
                                {
                                    for (int j = 0; j < noOfFaceZoneLabels; ++j)
                                    {
                                        string faceZoneLabelName = meshReport1.Domain.Objects[i].FaceZoneLabels[j].Name;
                                        string faceZoneLabelName2 = meshReport2.Domain.Objects[i].FaceZoneLabels[j].Name;
                                        stringForLog = string.Format("Name of a Face Zone Label in Object ({0}): actual={1} expected={2}",
                                            name, faceZoneLabelName, faceZoneLabelName2);
                                        if (faceZoneLabelName != faceZoneLabelName2)
                                        {
                                            return false;
                                        }

                                        int faceZoneCount = meshReport1.Domain.Objects[i].FaceZoneLabels[j].FaceZoneCount;
                                        int faceZoneCount2 = meshReport2.Domain.Objects[i].FaceZoneLabels[j].FaceZoneCount;
                                        stringForLog = string.Format("No. of Face Zones in Label ({0}) in Object ({1}): actual={2} expected={3}",
                                            faceZoneLabelName, name, faceZoneCount, faceZoneCount2);
                                        // The number of zones inside a label must match exactly,
                                        // with no tolerance.
                                        if (faceZoneCount != faceZoneCount2)
                                        {
                                            return false;
                                        }

                                        string faceZoneIDs = meshReport1.Domain.Objects[i].FaceZoneLabels[j].FaceZoneIDs;
                                        string faceZoneIDs2 = meshReport2.Domain.Objects[i].FaceZoneLabels[j].FaceZoneIDs;
                                        stringForLog = string.Format("List of Face Zone IDs in Label ({0}) in Object ({1}): actual=({2}) expected=({3})",
                                            faceZoneLabelName, name, faceZoneIDs, faceZoneIDs2);
                                        // The IDs are compared after sorting, so "5,3" matches
                                        // "3,5", although the log text shows the unsorted strings.
                                        // A malformed list throws from int.Parse instead of
                                        // returning false.
                                        int[] faceZoneIDArray = meshReport1.Domain.Objects[i].FaceZoneLabels[j].GetFaceZoneIDs();
                                        int[] faceZoneIDArray2 = meshReport2.Domain.Objects[i].FaceZoneLabels[j].GetFaceZoneIDs();
                                        if (!faceZoneIDArray.SequenceEqual(faceZoneIDArray2))
                                        {
                                            return false;
                                        }

                                        double faceZoneLabelArea = meshReport1.Domain.Objects[i].FaceZoneLabels[j].Area;
                                        double faceZoneLabelArea2 = meshReport2.Domain.Objects[i].FaceZoneLabels[j].Area;
                                        stringForLog = string.Format("Surface Area of Label ({0}) in Object ({1}): actual={2} expected={3} tolerance={4}",
                                            faceZoneLabelName, name, faceZoneLabelArea, faceZoneLabelArea2, areaTolerance);
                                        if (!ValidateValue(faceZoneLabelArea, faceZoneLabelArea2, areaTolerance,
                                            false))
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                return false;
                            }

                            int noOfFaceZones = meshReport1.Domain.Objects[i].FaceZoneCount;
                            int noOfFaceZones2 = meshReport2.Domain.Objects[i].FaceZoneCount;
                            stringForLog = string.Format("No. of Face Zones in Object ({0}): actual={1} expected={2}",
                                name, noOfFaceZones, noOfFaceZones2);
                            if (noOfFaceZones == noOfFaceZones2)
                            {
                                // Unlike labels and edge zones, zero face zones fails even when
                                // both reports have zero, so every object must have at least one
                                // face zone.
                                if (noOfFaceZones > 0)
                                {
                                    for (int j = 0; j < noOfFaceZones; ++j)
                                    {
                                        int id = meshReport1.Domain.Objects[i].FaceZones[j].ID;
                                        int id2 = meshReport2.Domain.Objects[i].FaceZones[j].ID;
                                        stringForLog = string.Format("Face Zone ID: actual={0} expected={1}",
                                            id, id2);
                                        // Face zones are paired by index, so their IDs must appear
                                        // in the same order in both reports.
                                        if (id != id2)
                                        {
                                            return false;
                                        }

                                        string faceZoneName = meshReport1.Domain.Objects[i].FaceZones[j].Name;
                                        string faceZoneName2 = meshReport2.Domain.Objects[i].FaceZones[j].Name;
                                        stringForLog = string.Format("Name of Face Zone in Object ({0}): actual={1} expected={2}",
                                            name, faceZoneName, faceZoneName2);
                                        if (faceZoneName != faceZoneName2)
                                        {
                                            return false;
                                        }

                                        string faceZoneType = meshReport1.Domain.Objects[i].FaceZones[j].Type;
                                        string faceZoneType2 = meshReport2.Domain.Objects[i].FaceZones[j].Type;
                                        stringForLog = string.Format("Type of Face Zone ({0}) in Object ({1}): actual={2} expected={3}",
                                            faceZoneName, name, faceZoneType, faceZoneType2);
                                        if (faceZoneType != faceZoneType2)
                                        {
                                            return false;
                                        }

                                        long entityCount = meshReport1.Domain.Objects[i].FaceZones[j].EntityCount;
                                        long entityCount2 = meshReport2.Domain.Objects[i].FaceZones[j].EntityCount;
                                        stringForLog = string.Format("Face Count of Face Zone ({0}) in Object ({1}): actual={2} expected={3}",
                                            faceZoneName, name, entityCount, entityCount2);
                                        // Face counts use the relative tolerance. With 0.1 and an
                                        // expected count of 1000, an actual 1080 gives 0.08 and
                                        // passes, while 1120 gives 0.12 and fails.
                                        if (!ValidateCount(entityCount, entityCount2, entityCountRelativeTolerance,
                                            true))
                                        {
                                            return false;
                                        }

                                        double faceZoneArea = meshReport1.Domain.Objects[i].FaceZones[j].Area;
                                        double faceZoneArea2 = meshReport2.Domain.Objects[i].FaceZones[j].Area;
                                        stringForLog = string.Format("Surface Area of Face Zone ({0}) in Object ({1}): actual={2} expected={3} tolerance={4}",
                                            faceZoneName, name, faceZoneArea, faceZoneArea2, areaTolerance);
                                        if (!ValidateValue(faceZoneArea, faceZoneArea2, areaTolerance,
                                            false))
                                        {
                                            return false;
                                        }
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }

                            int noOfEdgeZones = meshReport1.Domain.Objects[i].EdgeZoneCount;
                            int noOfEdgeZones2 = meshReport2.Domain.Objects[i].EdgeZoneCount;
                            stringForLog = string.Format("No. of Edge Zones in Object ({0}): actual={1} expected={2}",
                                name, noOfEdgeZones, noOfEdgeZones2);
                            // Edge zones are paired by index like face zones, but zero on both
                            // sides passes.
                            if (noOfEdgeZones == noOfEdgeZones2)
                            {
                                if (noOfEdgeZones > 0)
                                {
                                    for (int j = 0; j < noOfEdgeZones; ++j)
                                    {
                                        int id = meshReport1.Domain.Objects[i].EdgeZones[j].ID;
                                        int id2 = meshReport2.Domain.Objects[i].EdgeZones[j].ID;
                                        stringForLog = string.Format("Edge Zone ID: actual={0} expected={1}",
                                            id, id2);
                                        if (id != id2)
                                        {
                                            return false;
                                        }

                                        string edgeZoneName = meshReport1.Domain.Objects[i].EdgeZones[j].Name;
                                        string edgeZoneName2 = meshReport2.Domain.Objects[i].EdgeZones[j].Name;
                                        stringForLog = string.Format("Name of Edge Zone in Object ({0}): actual={1} expected={2}",
                                            name, edgeZoneName, edgeZoneName2);
                                        if (edgeZoneName != edgeZoneName2)
                                        {
                                            return false;
                                        }

                                        string edgeZoneType = meshReport1.Domain.Objects[i].EdgeZones[j].Type;
                                        string edgeZoneType2 = meshReport2.Domain.Objects[i].EdgeZones[j].Type;
                                        stringForLog = string.Format("Type of Edge Zone ({0}) in Object ({1}): actual={2} expected={3}",
                                            edgeZoneName, name, edgeZoneType, edgeZoneType2);
                                        if (edgeZoneType != edgeZoneType2)
                                        {
                                            return false;
                                        }

                                        long entityCount = meshReport1.Domain.Objects[i].EdgeZones[j].EntityCount;
                                        long entityCount2 = meshReport2.Domain.Objects[i].EdgeZones[j].EntityCount;
                                        stringForLog = string.Format("Edge Count of Edge Zone ({0}) in Object ({1}): actual={2} expected={3}",
                                            edgeZoneName, name, entityCount, entityCount2);
                                        if (!ValidateCount(entityCount, entityCount2, entityCountRelativeTolerance,
                                            true))
                                        {
                                            return false;
                                        }

                                        double edgeZoneLength = meshReport1.Domain.Objects[i].EdgeZones[j].Length;
                                        double edgeZoneLength2 = meshReport2.Domain.Objects[i].EdgeZones[j].Length;
                                        stringForLog = string.Format("Length of Edge Zone ({0}) in Object ({1}): actual={2} expected={3} tolerance={4}",
                                            edgeZoneName, name, edgeZoneLength, edgeZoneLength2, lengthTolerance);
                                        // Edge lengths use the absolute length tolerance, the same
                                        // one applied to the object's total Length.
                                        if (!ValidateValue(edgeZoneLength, edgeZoneLength2, lengthTolerance,
                                            false))
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // Reaching this point means every check passed, so the log text is cleared.
            stringForLog = string.Empty;

            return true;
        }

        /// <summary>
        /// Decides a replay outcome from the mode string. Generate returns Diverged if the
        /// generated file is missing or has no objects, otherwise Exact. Validate returns Error if
        /// either file is missing, Diverged on a mismatch, and otherwise the incoming outcome
        /// unchanged. Any other mode also returns the incoming outcome, and outcome is only read
        /// even though it is passed by ref.
        /// </summary>
        public static Journal.ReplayOutcome EvaluateXMLValidationOutcome(
            ref Journal.ReplayOutcome outcome,
            string validateOperationFromCommandLine,
            string goldenFile, string generatedFile, out string stringForLog)
        {
            stringForLog = string.Empty;

            bool goldenFileExists = false;
            bool generatedFileExists = false;
            if (File.Exists(goldenFile))
            {
                goldenFileExists = true;
            }
            if (File.Exists(generatedFile))
            {
                generatedFileExists = true;
            }

            // Mode names are matched case-insensitively using the current culture, so "generate"
            // and "GENERATE" select the same branch.
            if (validateOperationFromCommandLine.Equals("Generate", StringComparison.CurrentCultureIgnoreCase))
            {
                if (generatedFileExists == false)
                {
                    stringForLog = string.Format("Validation error: step#{0}# during replay. {1}.",
                        Journal.JournalManager.Instance.JournalReplayingStepNumber, "Export completely failed");
                    return Journal.ReplayOutcome.Diverged;
                }
                else
                {
                    // Only the generated file is read in this mode, and the golden file is neither
                    // needed nor compared. A parse failure or a missing Domain or Objects throws
                    // rather than returning Diverged.
                    MeshReport meshReport = MeshReport.Deserialize(generatedFile);
                    if (meshReport.Domain.Objects.Length < 1)
                    {
                        stringForLog = string.Format("Validation error: step#{0}# during replay. " +
                            "No Objects created", Journal.JournalManager.Instance.JournalReplayingStepNumber);
                        return Journal.ReplayOutcome.Diverged;
                    }
                }

                return Journal.ReplayOutcome.Exact;
            }
            else if (validateOperationFromCommandLine.Equals("Validate", StringComparison.CurrentCultureIgnoreCase))
            {
                if (goldenFileExists)
                {
                    if (generatedFileExists)
                    {
                        MeshReport meshReport = MeshReport.Deserialize(generatedFile);
                        MeshReport meshReportExpected = MeshReport.Deserialize(goldenFile);

                        // On failure, the log text from ValidationEquals is wrapped with the
                        // replay step number.
                        if (ValidationEquals(meshReport, meshReportExpected, out stringForLog) == false)
                        {
                            stringForLog = string.Format("Validation error: step#{0} during replay. {1}",
                                Journal.JournalManager.Instance.JournalReplayingStepNumber, stringForLog);
                            return Journal.ReplayOutcome.Diverged;
                        }
                    }
                    else
                    {
                        stringForLog = string.Format("Generated validation file not found error: step#{0}# - cannot find {1}",
                            Journal.JournalManager.Instance.JournalReplayingStepNumber, generatedFile);
                        // A missing file is reported as Error, kept apart from Diverged, which
                        // means both files were read and differ.
                        return Journal.ReplayOutcome.Error;
                    }
                }
                else
                {
                    // Validate mode checks the golden file first, so when both files are missing
                    // only the golden file is named.
                    stringForLog = string.Format("Golden file not found error: step#{0}# - cannot find {1}",
                        Journal.JournalManager.Instance.JournalReplayingStepNumber, goldenFile);
                    return Journal.ReplayOutcome.Error;
                }
            }
            // Reached when Validate finds no mismatch, or when the mode is neither Generate nor
            // Validate; the caller's outcome passes through unchanged.
            return outcome;
        }
    }
}
