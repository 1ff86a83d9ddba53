/*
 * Writes the writer's collected feature definitions, datum targets, datums, datum reference
 * frames, notes, visualization data and characteristic definitions as nested XML elements through
 * one shared XmlWriter. Collection methods such as WriteDatumTargetDefinitions, WriteNoteSet and
 * WriteVisualizationSet read fields of the partial class (datumTargetSet, noteSet, fonts,
 * PMIDisplaySet and others). They open a wrapper element only when there is something to put in
 * it, and hand each entry to a per-type method picked by runtime type tests. Each per-item method
 * opens its element and writes its attributes first, then its children through the WriteElement
 * helpers, and closes exactly what it opened so the writer's nesting stays balanced. Lengths and
 * coordinates are passed together with UnitScale, while direction vectors, ids, counts and enum
 * names are passed without it.
 */
using System.Collections.Generic;
using System.Xml;

namespace OblaLio.QIF
{
    using Geometry;
    using Annotations;
    using Collections;

    using System;
    using System.Globalization;
    using System.Text;
    using OblaLio.Modeler;

    public partial class QIFWriter
    {
        /// <summary>
        /// write an individual Feature definition
        /// </summary>
        void WriteFeatureDefinition(XmlWriter writer, FeatureDefinitionBaseType feature)
        {
            // determine type and write it
            if (feature is PlaneFeatureDefinition planeFeatureDef) {
                // The six type tests are separate if statements, not an else-if chain, so every
                // test is evaluated and each one that matches writes its own element; a feature
                // whose runtime type matches none of them produces no output.
                WritePlaneFeatureDefinition(writer, planeFeatureDef);
            }
            if (feature is CylinderFeatureDefinition cylinderFeatureDef) {
                WriteCylinderFeatureDefinition(writer, cylinderFeatureDef);
            }
            if (feature is SphereFeatureDefinition sphereFeatureDef) {
                WriteSphereFeatureDefinition(writer, sphereFeatureDef);
            }
            if (feature is OppositePlanesFeatureDefinition oppositePlanesFeatureDef) {
                WriteOppositePlanesFeatureDefinition(writer, oppositePlanesFeatureDef);
            }
            if (feature is PatternFeatureDefinition patternFeatureDef) {
                WritePatternFeatureDefinition(writer, patternFeatureDef);
            }
            if (feature is ConeFeatureDefinition coneFeatureDef) {
                WriteConeFeatureDefinition(writer, coneFeatureDef);
            }
        }

        /// <summary>
        /// write a single Plane Feature definition
        /// </summary>
        void WritePlaneFeatureDefinition(XmlWriter writer, PlaneFeatureDefinition planeFeatureDef)
        {
            // Only the id attribute is written and the element has no children;
            // XmlConvert.ToString formats the id the same way whatever the current culture is.
            writer.WriteStartElement("PlaneFeatureDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(planeFeatureDef.Id));
            writer.WriteEndElement();
        }
        /// <summary>
        /// write a single Cylinder Feature definition
        /// </summary>
        void WriteCylinderFeatureDefinition(XmlWriter writer, CylinderFeatureDefinition cylinderFeatureDef)
        {
            writer.WriteStartElement("CylinderFeatureDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(cylinderFeatureDef.Id));
            // Enum.GetName turns the enum value into its member name as text; for a value that is
            // not a defined member it returns null, and that null is what WriteElement receives.
            WriteElement(writer, "InternalExternal"
                , Enum.GetName(typeof(InternalExternal), cylinderFeatureDef.InternalExternal));
            // Diameter and Length go out as stored through XmlConvert, without the UnitScale
            // factor that the datum target and annotation methods below pass along with their
            // lengths.
            WriteElement(writer, "Diameter", XmlConvert.ToString(cylinderFeatureDef.Diameter));
            WriteElement(writer, "Length", XmlConvert.ToString(cylinderFeatureDef.Length));
            // Bottom is a wrapper holding a single BottomEnum child, so two WriteEndElement calls
            // follow: the first closes Bottom, the second closes CylinderFeatureDefinition;
            // dropping either one leaves the rest of the document nested one level too deep.
            writer.WriteStartElement("Bottom");
            WriteElement(writer, "BottomEnum", Enum.GetName(typeof(Bottom), cylinderFeatureDef.Bottom));
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        /// <summary>
        /// write a single Sphere Feature definition
        /// </summary>
        void WriteSphereFeatureDefinition(XmlWriter writer, SphereFeatureDefinition sphereFeatureDef)
        {
            writer.WriteStartElement("SphereFeatureDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(sphereFeatureDef.Id));
            // Same pattern as the cylinder, but with no Length or Bottom; Diameter is again
            // written unscaled.
            WriteElement(writer, "InternalExternal"
                , Enum.GetName(typeof(InternalExternal), sphereFeatureDef.InternalExternal));
            WriteElement(writer, "Diameter", XmlConvert.ToString(sphereFeatureDef.Diameter));
            writer.WriteEndElement();
        }
        /// <summary>
        /// write a single Opposite Planes Feature definition
        /// </summary>
        void WriteOppositePlanesFeatureDefinition(XmlWriter writer, OppositePlanesFeatureDefinition oppositePlanesFeatureDef)
        {
            writer.WriteStartElement("OppositePlanesFeatureDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(oppositePlanesFeatureDef.Id));
            WriteElement(writer, "InternalExternal"
                , Enum.GetName(typeof(InternalExternal), oppositePlanesFeatureDef.InternalExternal));
            WriteElement(writer, "Width", XmlConvert.ToString(oppositePlanesFeatureDef.Width));
            // EndType wraps one SlotEndEnum child, read from the nested EndType.SlotEndEnum
            // property, and must be closed before the outer element.
            writer.WriteStartElement("EndType");
            WriteElement(writer, "SlotEndEnum"
                , Enum.GetName(typeof(SlotEnd), oppositePlanesFeatureDef.EndType.SlotEndEnum));
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        /// <summary>
        /// write a single Pattern Feature definition
        /// </summary>
        void WritePatternFeatureDefinition(XmlWriter writer, PatternFeatureDefinition patternFeatureDef)
        {
            writer.WriteStartElement("PatternFeatureDefinition");
            // Like the plane definition, only the id attribute is written.
            writer.WriteAttributeString("id", XmlConvert.ToString(patternFeatureDef.Id));
            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes a ConeFeatureDefinition with its id attribute and InternalExternal, Diameter and
        /// HalfAngle children; HalfAngle is formatted as stored, so it keeps whatever angle unit
        /// the model uses, and Diameter gets no UnitScale.
        /// </summary>
        void WriteConeFeatureDefinition(XmlWriter writer, ConeFeatureDefinition coneFeatureDef)
        {
            writer.WriteStartElement("ConeFeatureDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(coneFeatureDef.Id));
            WriteElement(writer, "InternalExternal"
                , Enum.GetName(typeof(InternalExternal), coneFeatureDef.InternalExternal));
            WriteElement(writer, "Diameter", XmlConvert.ToString(coneFeatureDef.Diameter));
            WriteElement(writer, "HalfAngle", XmlConvert.ToString(coneFeatureDef.HalfAngle));
            writer.WriteEndElement();
        }

        /// <summary>
        /// write The Datum Target Definitions
        /// </summary>
        void WriteDatumTargetDefinitions(XmlWriter writer)
        {
            // When datumTargetSet is empty nothing is written, so the output never holds an empty
            // DatumTargetDefinitions element.
            if (datumTargetSet.Count > 0) {
                writer.WriteStartElement("DatumTargetDefinitions");
                // Entries come out in the order datumTargetSet.Values yields them; the first
                // matching type test picks the writer, and an entry matching none of the four
                // kinds is skipped with no element written.
                foreach (var item in datumTargetSet.Values) {
                    if (item is DatumTargetPointDefinition datumTargetPointDefinition) {
                        WriteDatumTargetPointDefinition(writer, datumTargetPointDefinition);
                    }
                    else if (item is DatumTargetLineDefinition datumTargetLineDefinition) {
                        WriteDatumTargetLineDefinition(writer, datumTargetLineDefinition);
                    }
                    else if (item is DatumTargetCircularAreaDefinition datumTargetCircularAreaDefinition) {
                        WriteDatumTargetCircularAreaDefinition(writer, datumTargetCircularAreaDefinition);
                    }
                    else if (item is DatumTargetRectangularAreaDefinition datumTargetRectangularAreaDefinition) {
                        WriteDatumTargetRectangularAreaDefinition(writer, datumTargetRectangularAreaDefinition);
                    }
                }
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// write an individual Datum Target definition
        /// </summary>
        void WriteDatumTargetDefinition(XmlWriter writer, DatumTargetDefinitionBaseType datumTarget)
        {
            // Children shared by every datum target kind; each per-kind method calls this right
            // after its id attribute, so the label and the feature nominal id precede the
            // kind-specific geometry in the output.
            WriteElement(writer, "DatumTargetLabel", datumTarget.DatumTargetLabel);
            WriteElement(writer, "FeatureNominalId", datumTarget.FeatureNominalId);
        }
        /// <summary>
        /// write a single Datum Target Point definition
        /// </summary>
        void WriteDatumTargetPointDefinition(XmlWriter writer, DatumTargetPointDefinition datumTargetPoint)
        {
            writer.WriteStartElement("DatumTargetPointDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(datumTargetPoint.Id));
            WriteDatumTargetDefinition(writer, datumTargetPoint);
            // The point goes to WriteElement together with UnitScale, the same factor
            // WriteFrameIrregularForm multiplies coordinates by.
            WriteElement(writer, "Point", datumTargetPoint.Point, UnitScale);
            writer.WriteEndElement();
        }
        /// <summary>
        /// write a single Datum Target Line definition
        /// </summary>
        void WriteDatumTargetLineDefinition(XmlWriter writer, DatumTargetLineDefinition datumTargetLine)
        {
            writer.WriteStartElement("DatumTargetLineDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(datumTargetLine.Id));
            WriteDatumTargetDefinition(writer, datumTargetLine);
            // Line is a wrapper for the two end points, so it is closed before
            // DatumTargetLineDefinition.
            writer.WriteStartElement("Line");
            WriteElement(writer, "StartPoint", datumTargetLine.StartPoint, UnitScale);
            WriteElement(writer, "EndPoint", datumTargetLine.EndPoint, UnitScale);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        /// <summary>
        /// write a single Datum Target Circular Area definition
        /// </summary>
        void WriteDatumTargetCircularAreaDefinition(XmlWriter writer, DatumTargetCircularAreaDefinition datumTargetCircularArea)
        {
            writer.WriteStartElement("DatumTargetCircularAreaDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(datumTargetCircularArea.Id));
            WriteDatumTargetDefinition(writer, datumTargetCircularArea);
            writer.WriteStartElement("Circle");
            // Circle nests CenterPoint, Diameter and Normal; the model stores a radius, but a
            // diameter is what gets written.
            WriteElement(writer, "CenterPoint", datumTargetCircularArea.Circle.Origin, UnitScale);
            // The diameter is twice the stored radius, for example a radius of 2.5 gives 5, and it
            // is passed with UnitScale like the other lengths.
            WriteElement(writer, "Diameter", datumTargetCircularArea.Circle.Radius * 2, UnitScale);
            // Normal is a direction, and like every direction in this file it is passed without
            // UnitScale.
            WriteElement(writer, "Normal", datumTargetCircularArea.Circle.Direction);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        /// <summary>
        /// write a single Datum Target Rectangular Area definition
        /// </summary>
        void WriteDatumTargetRectangularAreaDefinition(XmlWriter writer, DatumTargetRectangularAreaDefinition datumTargetRectangularArea)
        {
            writer.WriteStartElement("DatumTargetRectangularAreaDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(datumTargetRectangularArea.Id));
            WriteDatumTargetDefinition(writer, datumTargetRectangularArea);
            writer.WriteStartElement("Rectangle");
            // Children are written in this fixed order: Length, CornerPoint, Width,
            // WidthDirection, LengthDirection. The three length and position values take UnitScale
            // and the two direction vectors do not.
            WriteElement(writer, "Length", datumTargetRectangularArea.Length, UnitScale);
            WriteElement(writer, "CornerPoint", datumTargetRectangularArea.CornerPoint, UnitScale);
            WriteElement(writer, "Width", datumTargetRectangularArea.Width, UnitScale);
            WriteElement(writer, "WidthDirection", datumTargetRectangularArea.WidthDirection);
            WriteElement(writer, "LengthDirection", datumTargetRectangularArea.LengthDirection);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// write The Datum Definitions
        /// </summary>
        void WriteDatumDefinitions(XmlWriter writer)
        {
            // An empty datumFeatureSet writes nothing, not even the DatumDefinitions wrapper.
            if (datumFeatureSet.Count > 0) {
                writer.WriteStartElement("DatumDefinitions");
                foreach (var pair in datumFeatureSet.Values) {
                    // Each value's Id, DatumLabel and FeatureNominalIds are unpacked and passed
                    // separately, so WriteDatumDefinition does not depend on the type stored in
                    // datumFeatureSet.
                    WriteDatumDefinition(writer, pair.Id, pair.DatumLabel, pair.FeatureNominalIds);
                }
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// write an individual Datum definition
        /// </summary>
        void WriteDatumDefinition(XmlWriter writer, Int32 id, String datumLabel, IList<Int32> featureNominalIds)
        {
            writer.WriteStartElement("DatumDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            WriteElement(writer, "DatumLabel", datumLabel);

            // The id list is handed to the IList<Int32> overload of WriteElement even when it is
            // empty, unlike WriteNote, which skips EntityInternalIds for an empty list.
            WriteElement(writer, "FeatureNominalIds", featureNominalIds);
            writer.WriteEndElement();
        }

        /// <summary>
        /// write The Datum Reference Frames
        /// </summary>

        void WriteDatumReferenceFrames(XmlWriter writer)
        {
            // Skipped entirely when datumReferenceFrameSet is empty.
            if (datumReferenceFrameSet.Count > 0) {
                writer.WriteStartElement("DatumReferenceFrames");
                foreach (var item in datumReferenceFrameSet.Values) {
                    WriteDatumReferenceFrame(writer, item);
                }
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// write an individual Datum Reference Frame
        /// </summary>
        void WriteDatumReferenceFrame(XmlWriter writer, DatumReferenceFrame datumReferenceFrame)
        {
            writer.WriteStartElement("DatumReferenceFrame");
            writer.WriteAttributeString("id", XmlConvert.ToString(datumReferenceFrame.Id));
            // Datums are written in the order of the frame's Datums list; the definition id,
            // material modifier and referenced component come from each entry's SimpleDatum, while
            // Precedence sits on the entry itself.
            foreach (var item in datumReferenceFrame.Datums) {
                WriteDatum(writer, item.SimpleDatum.DatumDefinitionId
                    , item.SimpleDatum.MaterialModifier
                    , item.SimpleDatum.ReferencedComponent
                    , item.Precedence);
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// write an individual Datum in a Datum Reference Frame
        /// </summary>
        void WriteDatum(XmlWriter writer, Int32 datumDefinitionId, MaterialModifier materialModifier, ReferencedComponent referencedComponent, Precedence precedence)
        {
            // Produces Datum containing SimpleDatum (three children) followed by Precedence
            // wrapping PrecedenceEnum; the three WriteEndElement calls close SimpleDatum,
            // Precedence and Datum in turn.
            writer.WriteStartElement("Datum");
            writer.WriteStartElement("SimpleDatum");
            WriteElement(writer, "DatumDefinitionId", datumDefinitionId);
            WriteElement(writer, "MaterialModifier", Enum.GetName(typeof(MaterialModifier), materialModifier));
            WriteElement(writer, "ReferencedComponent", Enum.GetName(typeof(ReferencedComponent), referencedComponent));
            writer.WriteEndElement();
            writer.WriteStartElement("Precedence");
            WriteElement(writer, "PrecedenceEnum", Enum.GetName(typeof(Precedence), precedence));
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// write leader
        /// </summary>
        void WriteLeader(XmlWriter writer, Leader leader)
        {
            writer.WriteStartElement("Leader");
            // Leader points pass only their X and Y components plus UnitScale, so every leader
            // position in this file is a two-coordinate value; positions in three dimensions
            // appear only in the Plane that WritePMIDisplay writes.
            WriteElement(writer, "StartPoint", leader.StartPoint.X, leader.StartPoint.Y, UnitScale);
            WriteElement(writer, "EndPoint", leader.EndPoint.X, leader.EndPoint.Y, UnitScale);
            WriteElement(writer, "HeadForm", Enum.GetName(typeof(LeaderHeadForm), leader.HeadForm));
            // HeadHeight is a length and is passed with UnitScale, while HeadForm is written as
            // the enum member name.
            WriteElement(writer, "HeadHeight", leader.HeadHeight, UnitScale);
            writer.WriteEndElement();
        }
        /// <summary>
        /// write leaderDoubleHead
        /// </summary>
        void WriteLeaderDoubleHead(XmlWriter writer, LeaderDoubleHead leaderDoubleHead)
        {
            writer.WriteStartElement("LeaderDoubleHead");
            // Starts with the same four children as WriteLeader, then adds a second head form and
            // a connection point.
            WriteElement(writer, "StartPoint", leaderDoubleHead.StartPoint.X, leaderDoubleHead.StartPoint.Y, UnitScale);
            WriteElement(writer, "EndPoint", leaderDoubleHead.EndPoint.X, leaderDoubleHead.EndPoint.Y, UnitScale);
            WriteElement(writer, "HeadForm", Enum.GetName(typeof(LeaderHeadForm), leaderDoubleHead.HeadForm));
            WriteElement(writer, "HeadHeight", leaderDoubleHead.HeadHeight, UnitScale);
            WriteElement(writer, "HeadForm2", Enum.GetName(typeof(LeaderHeadForm), leaderDoubleHead.HeadForm2));
            WriteElement(writer, "PointConnection", leaderDoubleHead.PointConnection.X, leaderDoubleHead.PointConnection.Y, UnitScale);
            writer.WriteEndElement();
        }
        /// <summary>
        /// write leaderExtend
        /// </summary>
        void WriteLeaderExtend(XmlWriter writer, LeaderExtend leaderExtend)
        {
            writer.WriteStartElement("LeaderExtend");
            // The single-head leader with an extra PointExtension written after the head fields.
            WriteElement(writer, "StartPoint", leaderExtend.StartPoint.X, leaderExtend.StartPoint.Y, UnitScale);
            WriteElement(writer, "EndPoint", leaderExtend.EndPoint.X, leaderExtend.EndPoint.Y, UnitScale);
            WriteElement(writer, "HeadForm", Enum.GetName(typeof(LeaderHeadForm), leaderExtend.HeadForm));
            WriteElement(writer, "HeadHeight", leaderExtend.HeadHeight, UnitScale);
            WriteElement(writer, "PointExtension", leaderExtend.PointExtension.X, leaderExtend.PointExtension.Y, UnitScale);
            writer.WriteEndElement();
        }
        /// <summary>
        /// write leaderDoubleHeadExtend
        /// </summary>
        void WriteLeaderDoubleHeadExtend(XmlWriter writer, LeaderDoubleHeadExtend leaderDoubleHeadExtend)
        {
            writer.WriteStartElement("LeaderDoubleHeadExtend");
            // Combines the double-head fields and the extension point, in that order.
            WriteElement(writer, "StartPoint", leaderDoubleHeadExtend.StartPoint.X, leaderDoubleHeadExtend.StartPoint.Y, UnitScale);
            WriteElement(writer, "EndPoint", leaderDoubleHeadExtend.EndPoint.X, leaderDoubleHeadExtend.EndPoint.Y, UnitScale);
            WriteElement(writer, "HeadForm", Enum.GetName(typeof(LeaderHeadForm), leaderDoubleHeadExtend.HeadForm));
            WriteElement(writer, "HeadHeight", leaderDoubleHeadExtend.HeadHeight, UnitScale);
            WriteElement(writer, "HeadForm2", Enum.GetName(typeof(LeaderHeadForm), leaderDoubleHeadExtend.HeadForm2));
            WriteElement(writer, "PointConnection", leaderDoubleHeadExtend.PointConnection.X, leaderDoubleHeadExtend.PointConnection.Y, UnitScale);
            WriteElement(writer, "PointExtension", leaderDoubleHeadExtend.PointExtension.X, leaderDoubleHeadExtend.PointExtension.Y, UnitScale);
            writer.WriteEndElement();
        }
        /// <summary>
        /// write leaderCircular
        /// </summary>
        void WriteLeaderCircular(XmlWriter writer, LeaderCircular leaderCircular)
        {
            writer.WriteStartElement("LeaderCircular");
            // The single-head leader with an extra Center point.
            WriteElement(writer, "StartPoint", leaderCircular.StartPoint.X, leaderCircular.StartPoint.Y, UnitScale);
            WriteElement(writer, "EndPoint", leaderCircular.EndPoint.X, leaderCircular.EndPoint.Y, UnitScale);
            WriteElement(writer, "HeadForm", Enum.GetName(typeof(LeaderHeadForm), leaderCircular.HeadForm));
            WriteElement(writer, "HeadHeight", leaderCircular.HeadHeight, UnitScale);
            WriteElement(writer, "Center", leaderCircular.Center.X, leaderCircular.Center.Y, UnitScale);
            writer.WriteEndElement();
        }
        /// <summary>
        /// write leaderDoubleHeadCircular
        /// </summary>
        void WriteLeaderDoubleHeadCircular(XmlWriter writer, LeaderDoubleHeadCircular leaderDoubleHeadCircular)
        {
            writer.WriteStartElement("LeaderDoubleHeadCircular");
            // The double-head fields followed by a Center point.
            WriteElement(writer, "StartPoint", leaderDoubleHeadCircular.StartPoint.X, leaderDoubleHeadCircular.StartPoint.Y, UnitScale);
            WriteElement(writer, "EndPoint", leaderDoubleHeadCircular.EndPoint.X, leaderDoubleHeadCircular.EndPoint.Y, UnitScale);
            WriteElement(writer, "HeadForm", Enum.GetName(typeof(LeaderHeadForm), leaderDoubleHeadCircular.HeadForm));
            WriteElement(writer, "HeadHeight", leaderDoubleHeadCircular.HeadHeight, UnitScale);
            WriteElement(writer, "HeadForm2", Enum.GetName(typeof(LeaderHeadForm), leaderDoubleHeadCircular.HeadForm2));
            WriteElement(writer, "PointConnection", leaderDoubleHeadCircular.PointConnection.X, leaderDoubleHeadCircular.PointConnection.Y, UnitScale);
            WriteElement(writer, "Center", leaderDoubleHeadCircular.Center.X, leaderDoubleHeadCircular.Center.Y, UnitScale);
            writer.WriteEndElement();
        }
        /// <summary>
        /// write witnesslines
        /// </summary>
        void WriteWitnessLines(XmlWriter writer, WitnessLines witnessLines)
        {
            writer.WriteStartElement("WitnessLines");
            // width is written as an attribute, so it must come before the Segment1 start tag
            // because XmlWriter only accepts attributes while the start tag is still open; this
            // width is not multiplied by UnitScale.
            writer.WriteAttributeString("width", XmlConvert.ToString(witnessLines.Width));
            // The two witness segments go into Segment1 and Segment2, each closed before the next
            // opens, and each holding a scaled start point and end point.
            writer.WriteStartElement("Segment1");
            WriteElement(writer, "StartPoint", witnessLines.StartPoint1.X, witnessLines.StartPoint1.Y, UnitScale);
            WriteElement(writer, "EndPoint", witnessLines.EndPoint1.X, witnessLines.EndPoint1.Y, UnitScale);
            writer.WriteEndElement();
            writer.WriteStartElement("Segment2");
            WriteElement(writer, "StartPoint", witnessLines.StartPoint2.X, witnessLines.StartPoint2.Y, UnitScale);
            WriteElement(writer, "EndPoint", witnessLines.EndPoint2.X, witnessLines.EndPoint2.Y, UnitScale);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        /// <summary>
        /// write rectangular frame
        /// </summary>
        void WriteFrameRectangular(XmlWriter writer, FrameRectangular frameRectangular)
        {
            writer.WriteStartElement("FrameRectangular");
            // XY is a scaled two-coordinate position; Width and Height are passed with UnitScale
            // as lengths.
            WriteElement(writer, "XY", frameRectangular.XY.X, frameRectangular.XY.Y, UnitScale);
            WriteElement(writer, "Width", frameRectangular.Width, UnitScale);
            WriteElement(writer, "Height", frameRectangular.Height, UnitScale);
            writer.WriteEndElement();
        }
        /// <summary>
        /// write circular frame
        /// </summary>
        void WriteFrameCircular(XmlWriter writer, FrameCircular frameCircular)
        {
            writer.WriteStartElement("FrameCircular");

            //check for optional fields
            if (frameCircular.Crossed != null)
            {
                // Crossed is a nullable bool: null leaves the attribute out, true writes "1" and
                // false writes "0". It has to be written before the XY child, while the start tag
                // is still open.
                writer.WriteAttributeString("crossed", frameCircular.Crossed == true ? "1" : "0");
            }
            WriteElement(writer, "XY", frameCircular.XY.X, frameCircular.XY.Y, UnitScale);
            WriteElement(writer, "Radius", frameCircular.Radius, UnitScale);
            writer.WriteEndElement();
        }
        /// <summary>
        /// write flag frame
        /// </summary>
        void WriteFrameFlag(XmlWriter writer, FrameFlag frameFlag)
        {
            writer.WriteStartElement("FrameFlag");

            //check for optional fields
            if (frameFlag.Right != null)
            {
                // Same three-way rule as crossed: null omits right, true gives "1", false gives
                // "0".
                writer.WriteAttributeString("right", frameFlag.Right == true ? "1" : "0");
            }
            WriteElement(writer, "XY", frameFlag.XY.X, frameFlag.XY.Y, UnitScale);
            WriteElement(writer, "Width", frameFlag.Width, UnitScale);
            WriteElement(writer, "Height", frameFlag.Height, UnitScale);
            writer.WriteEndElement();
        }
        /// <summary>
        /// write frame irregularForm
        /// </summary>
        void WriteFrameIrregularForm(XmlWriter writer, FrameIrregularForm frameIrregularForm)
        {
            writer.WriteStartElement("FrameIrregularForm");
            // Position of the frame, scaled like the other frame origins.
            WriteElement(writer, "XY", frameIrregularForm.XY.X, frameIrregularForm.XY.Y, UnitScale);

            writer.WriteStartElement("Points");
            // N counts points, not numbers: three points give N="3" while the text content holds
            // six numbers. It is set before WriteString because attributes cannot follow content.
            writer.WriteAttributeString("N", XmlConvert.ToString(frameIrregularForm.Points.Count));
            var sb = new StringBuilder();

            // All coordinates are gathered into one string so that Points receives a single text
            // node.
            foreach (var item in frameIrregularForm.Points)
            {
                // Each point adds "x y " after multiplying by UnitScale; with UnitScale 1 and
                // points (1,2) and (3.5,4) the text is "1 2 3.5 4 ". InvariantCulture keeps "." as
                // the decimal separator whatever the thread culture, and the trailing space is
                // left in place.
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} ", item.X * UnitScale, item.Y * UnitScale);
            }
            writer.WriteString(sb.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();

        }

        /// <summary>
        /// write NoteSet
        /// </summary>
        void WriteNoteSet(XmlWriter writer)
        {
            // An empty noteSet writes nothing; otherwise N holds the number of notes that follow.
            if (noteSet.Count > 0) {
                writer.WriteStartElement("NoteSet");
                writer.WriteAttributeString("N", XmlConvert.ToString(noteSet.Count));
                foreach (var item in noteSet) {
                    // Every note is written with NoteForm.ThreeD, so the form attribute of each
                    // note in the set comes out as "3D".
                    WriteNote(writer, item.Id, item.Label, NoteForm.ThreeD, item.EntityInternalIds, item.Text);
                }
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// write NoteFlagSet
        /// </summary>
        void WriteNoteFlagSet(XmlWriter writer)
        {
            // Mirrors WriteNoteSet for noteFlagSet, writing NoteFlag elements under a NoteFlagSet
            // with its own N count.
            if (noteFlagSet.Count > 0) {
                writer.WriteStartElement("NoteFlagSet");
                writer.WriteAttributeString("N", XmlConvert.ToString(noteFlagSet.Count));
                foreach (var item in noteFlagSet) {
                    // As with notes, the form passed is always NoteForm.ThreeD.
                    WriteNoteFlag(writer, item.Id, item.Label, NoteForm.ThreeD, item.EntityInternalIds, item.Text);
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// write VisualizationSet
        /// </summary>
        void WriteVisualizationSet(XmlWriter writer)
        {
            // The wrapper opens if either fonts or PMIDisplaySet has entries; each helper checks
            // its own count again, so with fonts but no displays the VisualizationSet holds only
            // Fonts.
            if (fonts.Count > 0 || PMIDisplaySet.Count > 0) {
                writer.WriteStartElement("VisualizationSet");
                WriteFonts(writer);
                WritePMIDisplaySet(writer);
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// write Fonts
        /// </summary>
        void WriteFonts(XmlWriter writer)
        {
            if (fonts.Count > 0) {
                writer.WriteStartElement("Fonts");
                // N is the number of Font children written below, one per entry in fonts.
                writer.WriteAttributeString("N", XmlConvert.ToString(fonts.Count));
                foreach (var item in fonts) {
                    WriteFont(writer, item);
                }
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// write an individual font
        /// </summary>
        void WriteFont(XmlWriter writer, Font font)
        {
            writer.WriteStartElement("Font");
            // index is written for every font; the style attributes that follow are optional.
            writer.WriteAttributeString("index", XmlConvert.ToString(font.Index));
            // A style attribute is written only when its value is true: null and false both leave
            // it out, so "0" never appears for bold, italic or underline.
            if (font.Bold != null) {
                if (font.Bold.Value) {
                    writer.WriteAttributeString("bold", "1");
                }
            }
            if (font.Italic != null) {
                if (font.Italic.Value) {
                    writer.WriteAttributeString("italic", "1");
                }
            }
            if (font.Underline != null) {
                if (font.Underline.Value) {
                    writer.WriteAttributeString("underline", "1");
                }
            }
            // Name and Size are children after all attributes; Size is passed without UnitScale.
            WriteElement(writer, "Name", font.Name);
            WriteElement(writer, "Size", font.Size);
            writer.WriteEndElement();
        }
        /// <summary>
        /// write PMIDisplaySet
        /// </summary>
        void WritePMIDisplaySet(XmlWriter writer)
        {
            // An empty PMIDisplaySet writes nothing.
            if (PMIDisplaySet.Count > 0) {
                writer.WriteStartElement("PMIDisplaySet");
                foreach (var item in PMIDisplaySet) {
                    WritePMIDisplay(writer, item);
                }
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// write one PMIDisplay
        /// </summary>
        void WritePMIDisplay(XmlWriter writer, PMIDisplay pmiDisplay)
        {
            // Children come out in a fixed order: Plane, Texts, each leader, optional
            // WitnessLines, optional Frames, then Reference.
            writer.WriteStartElement("PMIDisplay");
            writer.WriteStartElement("Plane");
            // The plane origin takes UnitScale; Normal and the in-plane Direction (from DirX) are
            // directions and are passed unscaled.
            WriteElement(writer, "Point", pmiDisplay.Plane.Origin, UnitScale);
            WriteElement(writer, "Normal", pmiDisplay.Plane.Direction);
            WriteElement(writer, "Direction", pmiDisplay.Plane.DirX);
            writer.WriteEndElement();
            // Texts is written for every display, so an empty text list still yields a Texts
            // element with N="0".
            WriteTexts(writer, pmiDisplay.Texts, pmiDisplay.LineHeight, pmiDisplay.FontIndex);

            //check leaders
            foreach (var item in pmiDisplay.Leaders) {
                // The first matching test wins, so any leader type that derives from another
                // listed here must be tested before its base; reordering these branches could send
                // a more specific leader to a method that drops its extra fields.
                if (item is LeaderDoubleHeadExtend leaderDoubleHeadExtend) {
                    WriteLeaderDoubleHeadExtend(writer, leaderDoubleHeadExtend);
                }
                else if (item is LeaderDoubleHeadCircular leaderDoubleHeadCircular) {
                    WriteLeaderDoubleHeadCircular(writer, leaderDoubleHeadCircular);
                }
                else if (item is LeaderDoubleHead leaderDoubleHead) {
                    WriteLeaderDoubleHead(writer, leaderDoubleHead);
                }
                else if (item is LeaderCircular leaderCircular) {
                    WriteLeaderCircular(writer, leaderCircular);
                }
                else if (item is LeaderExtend leaderExtend) {
                    WriteLeaderExtend(writer, leaderExtend);
                }
                else {
                    // Anything not matched above is written as a plain Leader with only the start,
                    // end and head fields.
                    WriteLeader(writer, item);
                }
            }

            // WitnessLines is optional and omitted when null.
            if (pmiDisplay.WitnessLines != null) {
                WriteWitnessLines(writer, pmiDisplay.WitnessLines);
            }
            // Frames is written only when the display has frames, with N set to the list's count.
            if (pmiDisplay.Frames.Count > 0) {
                writer.WriteStartElement("Frames");
                writer.WriteAttributeString("N", XmlConvert.ToString(pmiDisplay.Frames.Count));

                foreach (var item in pmiDisplay.Frames) {

                    // Each frame is written by the first test that matches its runtime type; a
                    // frame of none of these four types gets no element of its own.
                    if (item is FrameFlag frameFlag) {
                        WriteFrameFlag(writer, frameFlag);
                    }
                    else if (item is FrameRectangular frameRectangular) {
                        WriteFrameRectangular(writer, frameRectangular);
                    }
                    else if (item is FrameCircular frameCircular) {
                        WriteFrameCircular(writer, frameCircular);
                    }
                    else if (item is FrameIrregularForm frameIrregularForm) {
                        WriteFrameIrregularForm(writer, frameIrregularForm);
                    }
                }
                writer.WriteEndElement();
            }
            //reference
            writer.WriteStartElement("Reference");
            // Reference wraps a single Id child holding ReferenceId; it is written for every
            // display, after all optional parts, and the following WriteEndElement closes
            // PMIDisplay.
            WriteElement(writer, "Id", pmiDisplay.ReferenceId);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        /// <summary>
        /// write Texts 
        /// </summary>
        void WriteTexts(XmlWriter writer, IList<Text> texts, Double lineHeight, int fontIndex)
        {
            writer.WriteStartElement("Texts");
            // lineHeight is written as given, with no UnitScale, and fontIndex is written as
            // given; WriteFont emits each font's Index in its index attribute.
            writer.WriteAttributeString("lineHeight", XmlConvert.ToString(lineHeight));
            writer.WriteAttributeString("fontIndex", XmlConvert.ToString(fontIndex));
            // All three attributes must be written before the Text children; N equals texts.Count.
            writer.WriteAttributeString("N", XmlConvert.ToString(texts.Count));
            foreach (var item in texts) {
                WriteText(writer, item);
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// write one Text
        /// </summary>
        void WriteText(XmlWriter writer, Text text)
        {
            writer.WriteStartElement("Text");
            // Data holds the string content and XY its position, scaled by UnitScale like the
            // other two-coordinate points.
            WriteElement(writer, "Data", text.Data);

            WriteElement(writer, "XY", text.Origin.X, text.Origin.Y, UnitScale);

            writer.WriteEndElement();
        }
        /// <summary>
        /// write Note
        /// </summary>
        void WriteNote(XmlWriter writer, Int32 id, String label, NoteForm noteForm, IList<Int32> entityInternalIds, String text)
        {
            writer.WriteStartElement("Note");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteAttributeString("label", label);
            // ThreeD is written as the literal "3D" and any other form as its enum member name;
            // with NoteForm.ThreeD the attribute becomes form="3D".
            writer.WriteAttributeString("form", noteForm == NoteForm.ThreeD ? "3D" : Enum.GetName(typeof(NoteForm), noteForm));
            // An empty entityInternalIds list leaves out the EntityInternalIds element, so the
            // note holds only Text.
            if (entityInternalIds.Count > 0) {
                WriteElement(writer, "EntityInternalIds", entityInternalIds);
            }
            WriteElement(writer, "Text", text);
            writer.WriteEndElement();
        }
        /// <summary>
        /// write NoteFlag
        /// </summary>
        void WriteNoteFlag(XmlWriter writer, Int32 id, String label, NoteForm noteForm, IList<Int32> entityInternalIds, String text)
        {
            writer.WriteStartElement("NoteFlag");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteAttributeString("label", label);
            // Same form rule as WriteNote: ThreeD becomes "3D", anything else its member name.
            writer.WriteAttributeString("form", noteForm == NoteForm.ThreeD ? "3D" : Enum.GetName(typeof(NoteForm), noteForm));
            // As in WriteNote, an empty id list skips EntityInternalIds.
            if (entityInternalIds.Count > 0) {
                WriteElement(writer, "EntityInternalIds", entityInternalIds);
            }
            WriteElement(writer, "Text", text);
            writer.WriteEndElement();
        }

        /// <summary>
        /// write formal standard
        /// </summary>
        void WriteFormalStandard(XmlWriter writer)
        {
            // Starts as null so that a formalGDTStandard matching neither case leaves it null
            // through the default branch.
            string gdtStandard = null;
            switch (this.formalGDTStandard) {
                default:
                    break;
                case GDTStandard.ASME:
                    // The ASME and ISO members each map to one fixed string.
                    gdtStandard = "ASME-Y14.5-2009";
                    break;
                case GDTStandard.ISO:
                    gdtStandard = "ISO1101:2012";
                    break;
            }
            // FormalStandard is written whenever this method runs, even when gdtStandard is still
            // null, and that null is what goes to WriteElement.
            writer.WriteStartElement("FormalStandard");
            WriteElement(writer, "FormalStandardEnum", gdtStandard);
            writer.WriteEndElement();
        }

        /// <summary>
        /// write characteristics
        /// </summary>
        void WriteCharacteristics(XmlWriter writer)
        {
            // Characteristics opens when any of three sources has entries: geometric definitions,
            // geometric nominals or dimensions.
            if (geometricCharacteristicDefinitions.Count > 0
                || geometricCharacteristicNominals.Count > 0
                || dimensionSet.Values.Count > 0) {
                writer.WriteStartElement("Characteristics");
                // Order inside Characteristics is fixed: FormalStandard, then the definitions,
                // then the nominals.
                WriteFormalStandard(writer);
                WriteCharacteristicDefinitions(writer);
                WriteCharacteristicNominals(writer);
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes CharacteristicDefinitions only when there are geometric definitions or
        /// dimensions; nominals are not counted here, so when only nominals exist Characteristics
        /// holds FormalStandard and the nominals but no CharacteristicDefinitions.
        /// </summary>
        void WriteCharacteristicDefinitions(XmlWriter writer)
        {
            if (geometricCharacteristicDefinitions.Count > 0 || dimensionSet.Values.Count > 0) {
                writer.WriteStartElement("CharacteristicDefinitions");
                // Geometric characteristic definitions are written first, then one definition per
                // dimension, all under the same CharacteristicDefinitions element.
                foreach (var item in geometricCharacteristicDefinitions) {
                    WriteCharacteristicDefinition(writer, item);
                }

                foreach (var item in dimensionSet.Values) {
                    // Each dimensionSet value passes its First member to WriteDimensionDefinition.
                    WriteDimensionDefinition(writer, item.First);
                }

                writer.WriteEndElement();
            }
        }
    }
}
