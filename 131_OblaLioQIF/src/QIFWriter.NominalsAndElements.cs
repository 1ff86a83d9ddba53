/*
 * Serializes several QIF characteristic nominals (perpendicularity, line profile, surface profile,
 * circular runout and total runout) to XML and supplies the WriteElement overloads that turn ids,
 * tolerances, values, points, directions, vectors and intervals into single elements. Each writer
 * method opens its element, sets an id attribute, delegates the shared geometric-characteristic
 * content to WriteGeometricCharacteristicNominalBaseType, then closes the element. Every helper is
 * self-contained: it opens exactly one element, writes its content and closes it, so callers must
 * already be positioned inside the intended parent element. Linear quantities are multiplied by a
 * scale factor on output, while directions, angles and intervals are written as stored.
 */
#pragma warning disable CA1305, CA1825, CA2104, IDE0008, IDE0010, IDE0051, IDE0060, IDE1006
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

using OblaLio.Geometry;

namespace OblaLio.QIF
{
    public partial class QIFWriter
    {
        private void WritePerpendicularityCharacteristicNominal(XmlWriter writer, PerpendicularityCharacteristicNominal perpendicularity)
        {
            writer.WriteStartElement("PerpendicularityCharacteristicNominal");
            // The id is written as an attribute before any child content, because XmlWriter only
            // accepts attributes while the start tag is still open.
            writer.WriteAttributeString("id", XmlConvert.ToString(perpendicularity.Id));
            // Children appear in call order, so the shared base content always precedes any
            // type-specific elements such as the line profile's Vector.
            WriteGeometricCharacteristicNominalBaseType(writer, perpendicularity);
            writer.WriteEndElement();
        }

        private void WriteLineProfileCharacteristicNominal(XmlWriter writer, LineProfileCharacteristicNominal lineProfile)
        {
            writer.WriteStartElement("LineProfileCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(lineProfile.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, lineProfile);
            // A scale of 1 writes the vector components unchanged rather than converting them by
            // UnitScale.
            WriteElement(writer, "Vector", lineProfile.Vector, 1);
            writer.WriteEndElement();
        }

        private void WriteSurfaceProfileCharacteristicNominal(XmlWriter writer, SurfaceProfileCharacteristicNominal surfaceProfile)
        {
            writer.WriteStartElement("SurfaceProfileCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(surfaceProfile.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, surfaceProfile);
            writer.WriteEndElement();
        }

        private void WriteCircularRunoutCharacteristicNominal(XmlWriter writer, CircularRunoutCharacteristicNominal circularRunout)
        {
            writer.WriteStartElement("CircularRunoutCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(circularRunout.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, circularRunout);
            writer.WriteEndElement();
        }

        private void WriteTotalRunoutCharacteristicNominal(XmlWriter writer, TotalRunoutCharacteristicNominal totalRunout)
        {
            writer.WriteStartElement("TotalRunoutCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(totalRunout.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, totalRunout);
            writer.WriteEndElement();
        }


        /// <summary>
        /// Writes a counted id list, for example ids [4, 7] give an element with N="2" holding two
        /// Id children, 4 and 7; an empty list gives N="0" and no children.
        /// </summary>
        private void WriteElement(XmlWriter writer, string elementName, IList<int> ids)
        {
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("N", XmlConvert.ToString(ids.Count));
            foreach (int x in ids)
                WriteElement(writer, "Id", x);
            writer.WriteEndElement();
        }

        private void WriteElement(XmlWriter writer, string elementName, int value)
        {
            writer.WriteStartElement(elementName);
            writer.WriteString(XmlConvert.ToString(value));
            writer.WriteEndElement();
        }

        private void WriteElement(XmlWriter writer, string elementName, AngularTolerance angularTolerance)
        {
            writer.WriteStartElement(elementName);
            // A null limit is omitted entirely rather than written as an empty element, so a
            // one-sided tolerance emits only the limit that is set.
            if (angularTolerance.MaxValue != null)
                WriteElement(writer, "MaxValue", angularTolerance.MaxValue);
            if (angularTolerance.MinValue != null)
                WriteElement(writer, "MinValue", angularTolerance.MinValue);
            WriteElement(writer, "DefinedAsLimit", XmlConvert.ToString(angularTolerance.DefinedAsLimit));
            writer.WriteEndElement();
        }

        private void WriteElement(XmlWriter writer, string elementName, LinearTolerance linearTolerance)
        {
            writer.WriteStartElement(elementName);
            // Linear limits are scaled by UnitScale on output; angular limits above receive no
            // scale.
            if (linearTolerance.MaxValue != null)
                WriteElement(writer, "MaxValue", linearTolerance.MaxValue, UnitScale);
            if (linearTolerance.MinValue != null)
                WriteElement(writer, "MinValue", linearTolerance.MinValue, UnitScale);
            WriteElement(writer, "DefinedAsLimit", XmlConvert.ToString(linearTolerance.DefinedAsLimit));
            writer.WriteEndElement();
        }

        private void WriteElement(XmlWriter writer, string elementName, AngularValue angularValue)
        {
            writer.WriteStartElement(elementName);
            if (angularValue.DecimalPlaces != null)
                writer.WriteAttributeString("decimalPlaces", XmlConvert.ToString((int)angularValue.DecimalPlaces));
            if (angularValue.SignificantFigures != null)
                writer.WriteAttributeString("significantFigures", XmlConvert.ToString((int)angularValue.SignificantFigures));
            writer.WriteString(XmlConvert.ToString(angularValue.Value));
            writer.WriteEndElement();
        }

        private void WriteElement(XmlWriter writer, string elementName, LinearValue linearValue, double scale)
        {
            writer.WriteStartElement(elementName);
            if (linearValue.DecimalPlaces != null)
                writer.WriteAttributeString("decimalPlaces", XmlConvert.ToString((int)linearValue.DecimalPlaces));
            if (linearValue.SignificantFigures != null)
                writer.WriteAttributeString("significantFigures", XmlConvert.ToString((int)linearValue.SignificantFigures));
            // The stored value is multiplied by the scale before formatting, for example 2.5 with
            // a scale of 25.4 is written as 63.5.
            writer.WriteString(XmlConvert.ToString(linearValue.Value * scale));
            writer.WriteEndElement();
        }

        private void WriteElement(XmlWriter writer, string elementName, double x, double y, double scale)
        {
            writer.WriteStartElement(elementName);
            // Formatting uses the invariant culture, so the decimal separator is a period whatever
            // the thread culture; the two coordinates are separated by a single space.
            writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0} {1}", x * scale, y * scale));
            writer.WriteEndElement();
        }

        private void WriteElement(XmlWriter writer, string elementName, double value, double scale)
        {
            writer.WriteStartElement(elementName);
            writer.WriteString(XmlConvert.ToString(value * scale));
            writer.WriteEndElement();
        }

        private void WriteElement(XmlWriter writer, string elementName, string value)
        {
            writer.WriteStartElement(elementName);
            writer.WriteString(value);
            writer.WriteEndElement();
        }

        private void WriteElement(XmlWriter writer, string elementName, Interval interval)
        {
            writer.WriteStartElement(elementName);
            // Interval endpoints are written without any scale factor, unlike the coordinate
            // overloads.
            writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0} {1}", interval.Start, interval.End));
            writer.WriteEndElement();
        }

        private void WriteElement(XmlWriter writer, string elementName, Point3D pnt, double scale)
        {
            writer.WriteStartElement(elementName);
            // Each coordinate is scaled independently, for example (1, 2, 3) with scale 10 becomes
            // "10 20 30".
            writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", pnt.X * scale, pnt.Y * scale, pnt.Z * scale));
            writer.WriteEndElement();
        }

        private void WriteElement(XmlWriter writer, string elementName, Direction dir)
        {
            writer.WriteStartElement(elementName);
            // Direction components are written as stored with no scale parameter, unlike Point3D
            // and Vector.
            writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", dir.X, dir.Y, dir.Z));
            writer.WriteEndElement();
        }

        private void WriteElement(XmlWriter writer, string elementName, Vector vec, double scale)
        {
            writer.WriteStartElement(elementName);
            writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", vec.X * scale, vec.Y * scale, vec.Z * scale));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Being static, this counter is shared by every QIFWriter instance and keeps its value
        /// from one write to the next within the process.
        /// </summary>
        private static int id = 1;
    }
}
