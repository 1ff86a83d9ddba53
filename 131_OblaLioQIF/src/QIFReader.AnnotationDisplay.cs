/*
 * Reads the visualization, note and characteristic parts of a QIF XML document into model objects
 * and turns parsed displays into annotation views and PMI annotations. GetVisualizationSet reads
 * fonts into fontDict and then each PMIDisplay into pmiDisplayDict, keyed by its Reference Id.
 * Each display holds a plane, texts, leaders, witness lines and frames, with positions and lengths
 * multiplied by UnitScale. Notes and note flags share noteDict. CreateAnnotationView,
 * CreatePmiAnnotation, GetDimensionPositionInfo and GetDimensionType then map a parsed display and
 * a dimensional nominal onto annotation data.
 */
namespace OblaLio.QIF
{
    using Geometry;
    using System.Xml;
    using System;
    using Geometry;
    using System.Collections.Generic;
    using Pmi;
    using Collections;
    using DimensionType = OblaLio.Pmi.DimensionType;

    public partial class QIFReader
    {
        /// <summary>
        /// Returns at once when the Characteristics element is absent; otherwise it handles the
        /// standard, then the definitions and then the nominals, in that order.
        /// </summary>
        private void GetCharacteristics(System.Xml.XmlElement characteristics)
        {
            if (characteristics == null)
            {
                return;
            }
            XmlElement formalStandardElement = QIFHelper.GetFirstChildElement(characteristics, "FormalStandard");
            // The chained InnerText expects FormalStandard and its FormalStandardEnum child to be
            // present whenever Characteristics exists.
            string formalStandard = QIFHelper.GetFirstChildElement(formalStandardElement, "FormalStandardEnum").InnerText;

            XmlElement characteristicDefinitionsElement = QIFHelper.GetFirstChildElement(characteristics, "CharacteristicDefinitions");
            GetCharacteristicDefinitions(characteristicDefinitionsElement);

            XmlElement characteristicNominalsElement = QIFHelper.GetFirstChildElement(characteristics, "CharacteristicNominals");
            GetCharacteristicNominals(characteristicNominalsElement);
        }

        /// <summary>
        /// Builds one Font from a Font element and stores it in fontDict under its index attribute.
        /// The index attribute, Name and Size are required, while bold, italic and underline are
        /// optional flags. With a standard dictionary, a second font with the same index makes Add
        /// throw, so indices must be unique within the file.
        /// </summary>
        private void GetFont(System.Xml.XmlElement fontElement)
        {
            int id = XmlConvert.ToInt32(fontElement.Attributes["index"].Value);

            bool bold = false;
            // Only the exact text "1" turns a flag on: bold="1" gives true, while bold="true" or
            // bold="0" gives false, and a missing attribute leaves the default false.
            if (fontElement.Attributes["bold"] != null)
            {
                bold = fontElement.Attributes["bold"].Value == "1";
            }

            bool italic = false;
            if (fontElement.Attributes["italic"] != null)
            {
                italic = fontElement.Attributes["italic"].Value == "1";
            }

            bool underline = false;
            if (fontElement.Attributes["underline"] != null)
            {
                underline = fontElement.Attributes["underline"].Value == "1";
            }

            string name = QIFHelper.GetFirstChildElement(fontElement, "Name").InnerText;
            // Size goes through XmlConvert.ToInt32, so it must be whole-number text ("12" works,
            // "10.5" throws FormatException). Unlike geometric lengths, it is not multiplied by
            // UnitScale.
            int size = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(fontElement, "Size").InnerText);
            Font font = new Font(id, name, size, bold, italic, underline);
            fontDict.Add(id, font);
        }

        /// <summary>
        /// A missing Fonts element is allowed and adds nothing; each Font child is stored through
        /// GetFont.
        /// </summary>
        private void GetFonts(System.Xml.XmlElement fonts)
        {
            if (fonts == null)
            {
                return;
            }

            foreach(XmlElement font in QIFHelper.GetChildElements(fonts, "Font"))
            {
                GetFont(font);
            }
        }

        /// <summary>
        /// Returns null when the Texts element is missing, but returns an empty list when the
        /// element exists and has no Text children. Callers therefore need to tell these two cases
        /// apart.
        /// </summary>
        private IList<Text> GetTexts(System.Xml.XmlElement texts)
        {
            if (texts == null)
            {
                return null;
            }

            IList<Text> result = new List<Text>();
            IEnumerable<XmlElement> textElements = QIFHelper.GetChildElements(texts, "Text");
            foreach(XmlElement text in textElements)
            {
                string data = QIFHelper.GetFirstChildElement(text, "Data").InnerText;
                // Each text's XY anchor is scaled by UnitScale on both axes, the same as every
                // other 2D point in this reader.
                Point3D xy = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(text, "XY"), UnitScale, UnitScale);
                result.Add(new Text(data, xy));
            }

            return result;
        }

        /// <summary>
        /// The six leader readers share one pattern. StartPoint, EndPoint, HeadForm and HeadHeight
        /// are always read, and each variant adds its own elements: a second head form, a
        /// connection point, an extension point or a circle center. Every element a variant reads
        /// is required.
        /// </summary>
        private Leader GetLeaderDoubleHeadExtend(System.Xml.XmlElement element)
        {
            Point3D startPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "StartPoint"), UnitScale, UnitScale);
            Point3D endPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "EndPoint"), UnitScale, UnitScale);
            // Enum.Parse is called with ignoreCase true, so HeadForm text matches a LeaderHeadForm
            // member name in any letter case. Text that matches no member throws
            // ArgumentException.
            LeaderHeadForm headForm = (LeaderHeadForm)(Enum.Parse(typeof(LeaderHeadForm), QIFHelper.GetFirstChildElement(element, "HeadForm").InnerText, true));
            // The head height is a length, so it is scaled. For example, "0.5" with a UnitScale of
            // 25.4 gives 12.7.
            double headHeight = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(element, "HeadHeight").InnerText);
            LeaderHeadForm headForm2 = (LeaderHeadForm)(Enum.Parse(typeof(LeaderHeadForm), QIFHelper.GetFirstChildElement(element, "HeadForm2").InnerText, true));
            Point3D pointConnection = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "PointConnection"), UnitScale, UnitScale);
            Point3D extension = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "PointExtension"), UnitScale, UnitScale);
            return new LeaderDoubleHeadExtend(startPoint, endPoint, headForm, headForm2, headHeight, pointConnection, extension);
        }

        /// <summary>
        /// Same as the extend variant, except that it reads a Center point instead of
        /// PointExtension, which gives an arc-shaped double-headed leader.
        /// </summary>
        private Leader GetLeaderDoubleHeadCircular(System.Xml.XmlElement element)
        {
            Point3D startPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "StartPoint"), UnitScale, UnitScale);
            Point3D endPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "EndPoint"), UnitScale, UnitScale);
            LeaderHeadForm headForm = (LeaderHeadForm)(Enum.Parse(typeof(LeaderHeadForm), QIFHelper.GetFirstChildElement(element, "HeadForm").InnerText, true));
            double headHeight = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(element, "HeadHeight").InnerText);
            LeaderHeadForm headForm2 = (LeaderHeadForm)(Enum.Parse(typeof(LeaderHeadForm), QIFHelper.GetFirstChildElement(element, "HeadForm2").InnerText, true));
            Point3D pointConnection = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "PointConnection"), UnitScale, UnitScale);
            Point3D center = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "Center"), UnitScale, UnitScale);
            return new LeaderDoubleHeadCircular(startPoint, endPoint, headForm, headForm2, headHeight, pointConnection, center);
        }

        /// <summary>
        /// A double-headed leader with a connection point and no extra geometry.
        /// GetDimensionPositionInfo reads StartPoint and PointConnection from it for linear and
        /// diameter dimensions.
        /// </summary>
        private Leader GetLeaderDoubleHead(System.Xml.XmlElement element)
        {
            Point3D startPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "StartPoint"), UnitScale, UnitScale);
            Point3D endPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "EndPoint"), UnitScale, UnitScale);
            LeaderHeadForm headForm = (LeaderHeadForm)(Enum.Parse(typeof(LeaderHeadForm), QIFHelper.GetFirstChildElement(element, "HeadForm").InnerText, true));
            double headHeight = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(element, "HeadHeight").InnerText);
            LeaderHeadForm headForm2 = (LeaderHeadForm)(Enum.Parse(typeof(LeaderHeadForm), QIFHelper.GetFirstChildElement(element, "HeadForm2").InnerText, true));
            Point3D pointConnection = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "PointConnection"), UnitScale, UnitScale);
            return new LeaderDoubleHead(startPoint, endPoint, headForm, headForm2, headHeight, pointConnection);
        }

        /// <summary>
        /// A single-headed leader with a circle Center. It has no HeadForm2 and no PointConnection.
        /// </summary>
        private Leader GetLeaderCircular(System.Xml.XmlElement element)
        {
            Point3D startPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "StartPoint"), UnitScale, UnitScale);
            Point3D endPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "EndPoint"), UnitScale, UnitScale);
            LeaderHeadForm headForm = (LeaderHeadForm)(Enum.Parse(typeof(LeaderHeadForm), QIFHelper.GetFirstChildElement(element, "HeadForm").InnerText, true));
            double headHeight = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(element, "HeadHeight").InnerText);
            Point3D center = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "Center"), UnitScale, UnitScale);
            return new LeaderCircular(startPoint, endPoint, headForm, headHeight, center);
        }

        private Leader GetLeaderExtend(System.Xml.XmlElement element)
        {
            Point3D startPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "StartPoint"), UnitScale, UnitScale);
            Point3D endPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "EndPoint"), UnitScale, UnitScale);
            LeaderHeadForm headForm = (LeaderHeadForm)(Enum.Parse(typeof(LeaderHeadForm), QIFHelper.GetFirstChildElement(element, "HeadForm").InnerText, true));
            double headHeight = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(element, "HeadHeight").InnerText);
            Point3D extension = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "PointExtension"), UnitScale, UnitScale);
            // LeaderExtend takes the extension point before the head form and height, which is a
            // different argument order from the double-headed constructors.
            return new LeaderExtend(startPoint, endPoint, extension, headForm, headHeight);
        }

        /// <summary>
        /// The plain leader reads only the four shared values.
        /// </summary>
        private Leader GetLeader(System.Xml.XmlElement element)
        {
            Point3D startPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "StartPoint"), UnitScale, UnitScale);
            Point3D endPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "EndPoint"), UnitScale, UnitScale);
            LeaderHeadForm headForm = (LeaderHeadForm)(Enum.Parse(typeof(LeaderHeadForm), QIFHelper.GetFirstChildElement(element, "HeadForm").InnerText, true));
            double headHeight = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(element, "HeadHeight").InnerText);
            return new Leader(startPoint, endPoint, headForm, headHeight);
        }

        /// <summary>
        /// Leaders are direct children of the PMIDisplay element itself, not of a container
        /// element. Each child element is sent to a reader by exact name, so siblings such as
        /// Plane, Texts or Frames fall through and are skipped. The result keeps document order and
        /// is an empty list, never null, when no leader is found.
        /// </summary>
        private IList<Leader> GetLeaders(System.Xml.XmlElement PMIDisplay)
        {
            IList<Leader> result = new List<Leader>();
            foreach(XmlNode node in PMIDisplay.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    Leader leader = null;
                    XmlElement element = node as XmlElement;
                    // XmlElement.Name includes any namespace prefix and the comparison is
                    // case-sensitive, so a prefixed or differently cased leader element would not
                    // match and would be dropped.
                    if (element.Name == "LeaderDoubleHeadExtend")
                    {
                        leader = GetLeaderDoubleHeadExtend(element);
                    }
                    else if (element.Name == "LeaderDoubleHeadCircular")
                    {
                        leader = GetLeaderDoubleHeadCircular(element);
                    }
                    else if (element.Name == "LeaderDoubleHead")
                    {
                        leader = GetLeaderDoubleHead(element);
                    }
                    else if (element.Name == "LeaderCircular")
                    {
                        leader = GetLeaderCircular(element);
                    }
                    else if (element.Name == "LeaderExtend")
                    {
                        leader = GetLeaderExtend(element);
                    }
                    else if (element.Name == "Leader")
                    {
                        leader = GetLeader(element);
                    }
                    if (leader != null)
                    {
                        result.Add(leader);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when the display has no WitnessLines element. If the element is present,
        /// the width attribute and both Segment1 and Segment2 with their start and end points are
        /// required.
        /// </summary>
        private WitnessLines GetWitnessLines(System.Xml.XmlElement witnessLinesElement)
        {
            if (witnessLinesElement == null)
            {
                return null;
            }
            // The width is used as written and not multiplied by UnitScale, while the four segment
            // points below are scaled.
            double width = XmlConvert.ToDouble(witnessLinesElement.Attributes["width"].Value);
            XmlElement segment = QIFHelper.GetFirstChildElement(witnessLinesElement, "Segment1");
            Point3D startPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(segment, "StartPoint"), UnitScale, UnitScale);
            Point3D endPoint = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(segment, "EndPoint"), UnitScale, UnitScale);
            XmlElement segment2 = QIFHelper.GetFirstChildElement(witnessLinesElement, "Segment2");
            Point3D startPoint2 = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(segment2, "StartPoint"), UnitScale, UnitScale);
            Point3D endPoint2 = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(segment2, "EndPoint"), UnitScale, UnitScale);
            return new WitnessLines(width, startPoint, endPoint, startPoint2, endPoint2);
        }

        /// <summary>
        /// The right attribute is optional and is true only for the exact text "1". The XY
        /// position, width and height are scaled by UnitScale.
        /// </summary>
        private FrameType GetFrameFlag(System.Xml.XmlElement element)
        {
            bool right = false;
            if (element.Attributes["right"] != null)
            {
                right = element.Attributes["right"].Value == "1";
            }
            Point3D xy = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "XY"), UnitScale, UnitScale);
            double width = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(element, "Width").InnerText);
            double height = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(element, "Height").InnerText);
            return new FrameFlag(xy, width, height, right);
        }

        /// <summary>
        /// A rectangular frame is an anchor point plus a scaled width and height.
        /// </summary>
        private FrameType GetFrameRectangular(System.Xml.XmlElement element)
        {
            Point3D xy = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "XY"), UnitScale, UnitScale);
            double width = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(element, "Width").InnerText);
            double height = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(element, "Height").InnerText); ;
            return new FrameRectangular(xy, width, height);
        }

        /// <summary>
        /// The circle center is read from the XY element. The radius is scaled, and crossed follows
        /// the same "1"-only rule as the other flags.
        /// </summary>
        private FrameType GetFrameCircular(System.Xml.XmlElement element)
        {
            bool crossed = false;
            if (element.Attributes["crossed"] != null)
            {
                crossed = element.Attributes["crossed"].Value == "1";
            }
            Point3D center = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "XY"), UnitScale, UnitScale);
            double radius = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(element, "Radius").InnerText);
            return new FrameCircular(center, radius, crossed);
        }

        /// <summary>
        /// Reads an irregular outline as a flat list of numbers in the Points text, taken two at a
        /// time.
        /// </summary>
        private FrameType GetFrameIrregularForm(System.Xml.XmlElement element)
        {
            Point3D xy = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(element, "XY"), UnitScale, UnitScale);
            XmlElement pointsElement = QIFHelper.GetFirstChildElement(element, "Points");
            int n = XmlConvert.ToInt32(pointsElement.Attributes["N"].Value);
            IList<double> points = QIFHelper.ConvertToDoubles(pointsElement.InnerText);
            IList<Point3D> resultPoints = new List<Point3D>();
            // Values are used in (x, y) pairs with z set to 0, so the text must hold an even
            // count. For example, "1 2 3 4" with a scale of 10 gives (10,20,0) and (30,40,0).
            for(int i = 0; i < points.Count; i += 2)
            {
                Point3D p = new Point3D(points[i] * UnitScale, points[i + 1] * UnitScale, 0);
                resultPoints.Add(p);
            }
            return new FrameIrregularForm(xy, resultPoints);
        }

        /// <summary>
        /// Works like GetLeaders: each element child of Frames is dispatched by exact name, unknown
        /// names are skipped and order is kept. It returns null only when Frames is absent.
        /// </summary>
        private IList<FrameType> GetFrames(System.Xml.XmlElement framesElement)
        {
            if (framesElement == null)
            {
                return null;
            }
            IList<FrameType> result = new List<FrameType>();
            foreach(XmlNode node in framesElement.ChildNodes)
            {
                if(node.NodeType == XmlNodeType.Element)
                {
                    FrameType frame = null;
                    XmlElement element = node as XmlElement;
                    if(element.Name == "FrameFlag")
                    {
                        frame = GetFrameFlag(element);
                    }
                    else if (element.Name == "FrameRectangular")
                    {
                        frame = GetFrameRectangular(element);
                    }
                    else if (element.Name == "FrameCircular")
                    {
                        frame = GetFrameCircular(element);
                    }
                    else if (element.Name == "FrameIrregularForm")
                    {
                        frame = GetFrameIrregularForm(element);
                    }
                    if (frame != null)
                    {
                        result.Add(frame);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one PMIDisplay and registers it in pmiDisplayDict under its Reference Id, so a
        /// repeated Id among displays would make Add fail for a standard dictionary.
        /// </summary>
        private void GetPMIDisplay(System.Xml.XmlElement pmiDisplayElement)
        {
            XmlElement planeElement = QIFHelper.GetFirstChildElement(pmiDisplayElement, "Plane");
            // Only the origin point is scaled; the normal and direction are vectors and take no
            // scale.
            Point3D p0 = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(planeElement, "Point"), UnitScale);
            Direction normal = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(planeElement, "Normal"));
            Direction direction = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(planeElement, "Direction"));
            // The plane's second in-plane axis is normal × direction. With the usual cross
            // product, normal (0,0,1) and direction (1,0,0) give (0,1,0), so the plane's X axis is
            // the given Direction and its Y axis lies in the plane.
            Direction normal2 = Direction.Cross(normal, direction);
            Plane plane = new Plane(p0, direction, normal2);

            XmlElement textsElement = QIFHelper.GetFirstChildElement(pmiDisplayElement, "Texts");
            // Texts and its lineHeight and fontIndex attributes are dereferenced here, so every
            // display must have a Texts element. lineHeight is kept unscaled, and fontIndex refers
            // to a key of fontDict.
            double lineHeight = XmlConvert.ToDouble(textsElement.Attributes["lineHeight"].Value);
            int fontIndex = XmlConvert.ToInt32(textsElement.Attributes["fontIndex"].Value);
            IList<Text> texts = GetTexts(textsElement);
            // Leaders are collected from the display element itself, because leader elements sit
            // beside Plane and Texts.
            IList<Leader> leaders = GetLeaders(pmiDisplayElement);

            XmlElement witnessLinesElement = QIFHelper.GetFirstChildElement(pmiDisplayElement, "WitnessLines");
            WitnessLines witnessLines = GetWitnessLines(witnessLinesElement);

            XmlElement framesElement = QIFHelper.GetFirstChildElement(pmiDisplayElement, "Frames");
            IList<FrameType> frames = GetFrames(framesElement);

            XmlElement referenceElement = QIFHelper.GetFirstChildElement(pmiDisplayElement, "Reference");
            // The Reference Id is the key under which the display is stored.
            int id = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(referenceElement, "Id").InnerText);
            PMIDisplay pmiDisplay = new PMIDisplay(plane, texts, lineHeight, fontIndex, leaders, frames, witnessLines, id);
            pmiDisplayDict.Add(id, pmiDisplay);
        }

        /// <summary>
        /// A missing PMIDisplaySet is allowed; each PMIDisplay child is handled on its own.
        /// </summary>
        private void GetPMIDisplaySet(System.Xml.XmlElement PMIDisplaySet)
        {
            if (PMIDisplaySet == null)
            {
                return;
            }
            foreach(XmlElement pmiDisplayElement in QIFHelper.GetChildElements(PMIDisplaySet, "PMIDisplay"))
            {
                GetPMIDisplay(pmiDisplayElement);
            }
        }

        /// <summary>
        /// Reads fonts before displays. Each display keeps only a fontIndex, so the fonts in
        /// fontDict are the place where that index is looked up.
        /// </summary>
        private void GetVisualizationSet(XmlElement visualizationSet)
        {
            if (visualizationSet == null)
            {
                return;
            }
            XmlElement fonts = QIFHelper.GetFirstChildElement(visualizationSet, "Fonts");
            GetFonts(fonts);
            XmlElement pmiDisplaySet = QIFHelper.GetFirstChildElement(visualizationSet, "PMIDisplaySet");
            GetPMIDisplaySet(pmiDisplaySet);
        }

        /// <summary>
        /// Builds a NoteType from required id, label and form attributes plus EntityInternalIds and
        /// Text children, and stores it in noteDict by id.
        /// </summary>
        private void GetNote(System.Xml.XmlElement noteElement)
        {
            int id = XmlConvert.ToInt32(noteElement.Attributes["id"].Value);
            string label = noteElement.Attributes["label"].Value;
            // The form is true only for the exact text "3D".
            bool form_3D = (noteElement.Attributes["form"].Value == "3D");
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(noteElement, "EntityInternalIds"));
            string text = QIFHelper.GetFirstChildElement(noteElement, "Text").InnerText;
            NoteType note = new NoteType(null, id, ids, text, label);
            // Notes and note flags go into the same noteDict, so a Note and a NoteFlag with the
            // same id collide in one key space.
            noteDict.Add(id, note);
        }

        /// <summary>
        /// A missing NoteSet is allowed; each Note child is added in document order.
        /// </summary>
        private void GetNoteSet(XmlElement noteSet)
        {
            if (noteSet == null)
            {
                return;
            }

            foreach (XmlElement noteElement in QIFHelper.GetChildElements(noteSet, "Note"))
            {
                GetNote(noteElement);
            }
        }

        /// <summary>
        /// Reads a NoteFlag the same way as a Note, so both kinds can be fetched from noteDict by
        /// id.
        /// </summary>
        private void GetNoteFlag(System.Xml.XmlElement noteFlagElement)
        {
            int id = XmlConvert.ToInt32(noteFlagElement.Attributes["id"].Value);
            string label = noteFlagElement.Attributes["label"].Value;
            bool form_3D = (noteFlagElement.Attributes["form"].Value == "3D");
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(noteFlagElement, "EntityInternalIds"));
            string text = QIFHelper.GetFirstChildElement(noteFlagElement, "Text").InnerText;
            NoteFlag note = new NoteFlag(null, id, ids, text, label);
            noteDict.Add(id, note);
        }

        /// <summary>
        /// A missing NoteFlagSet is allowed; each NoteFlag child is stored through GetNoteFlag.
        /// </summary>
        private void GetNoteFlagSet(XmlElement noteFlagSet)
        {
            if (noteFlagSet == null)
            {
                return;
            }

            foreach (XmlElement noteFlagElement in QIFHelper.GetChildElements(noteFlagSet, "NoteFlag"))
            {
                GetNoteFlag(noteFlagElement);
            }
        }

        /// <summary>
        /// Finds the annotation view whose origin and axes equal the display's plane, or creates
        /// one. A new view is appended to annViews, so later displays on the same plane reuse it
        /// instead of making a duplicate.
        /// </summary>
        private AnnotationView CreateAnnotationView(PMIDisplay pmiDisplay, IList<AnnotationView> annViews)
        {
            Argument.IsNotNull("annViews", annViews);

            AnnotationView annView = null;
            foreach (AnnotationView anView in annViews)
            {
                // Each view stores its origin and axes as arrays of at least three values; these
                // are wrapped in a Plane only so they can be compared with the display plane.
                IPlane plane = new Plane(new Point3D(anView.Origin[0], anView.Origin[1], anView.Origin[2]),
                                            new Direction(anView.DirX[0], anView.DirX[1], anView.DirX[2]),
                                            new Direction(anView.DirY[0], anView.DirY[1], anView.DirY[2]));
                // The match uses == on the Point3D and Direction values as those types define it.
                // The first matching view wins and the loop stops.
                if (pmiDisplay.Plane.Origin == plane.Origin && pmiDisplay.Plane.DirX == plane.DirX && pmiDisplay.Plane.DirY == plane.DirY)
                {
                    annView = anView;
                    break;
                }
            }
            if (annView == null)
            {
                // The new view copies the display plane's components into fresh arrays, in the
                // same layout that the loop above reads back.
                double[] origin = { pmiDisplay.Plane.Origin.X, pmiDisplay.Plane.Origin.Y, pmiDisplay.Plane.Origin.Z };
                double[] dirx = { pmiDisplay.Plane.DirX.X, pmiDisplay.Plane.DirX.Y, pmiDisplay.Plane.DirX.Z };
                double[] diry = { pmiDisplay.Plane.DirY.X, pmiDisplay.Plane.DirY.Y, pmiDisplay.Plane.DirY.Z };
                annView = new AnnotationView(origin, dirx, diry);
                annViews.Add(annView);
            }
            return annView;
        }

        /// <summary>
        /// Creates an annotation for a nominal, places it at the first text's X and Y in the view
        /// plane, picks a frame style and links the annotation and its view in both directions.
        /// </summary>
        private PmiAnnotation CreatePmiAnnotation(int nominalId, PMIDisplay pmiDisplay, AnnotationType annType, AnnotationView annotationView)
        {
            // Texts must be non-null and hold at least one entry, because its first member's
            // origin gives the annotation position.
            double[] pos = { pmiDisplay.Texts.GetFirstMember().Origin.X, pmiDisplay.Texts.GetFirstMember().Origin.Y };
            bool highlight = false;
            Orientation orient = Orientation.Horizontal;
            double radians = 0;
            double height = 0;
            AnchorPosition anchor = AnchorPosition.CenterCenter;
            OblaLio.Pmi.FrameType framType = OblaLio.Pmi.FrameType.None;
            // A frame style is derived only for feature control frames that have at least one
            // frame, and only the first frame is inspected.
            if (annType == AnnotationType.FeatureControlFrame && pmiDisplay.Frames != null && !pmiDisplay.Frames.IsEmpty())
            {
                FrameType frame = pmiDisplay.Frames.GetFirstMember();
                // Any circular frame maps to CircularCrossed, whatever its crossed flag says.
                // Rectangular and irregular frames fall through and keep None.
                if (frame is FrameCircular)
                {
                    framType = OblaLio.Pmi.FrameType.CircularCrossed;
                }
                else if (frame is FrameFlag)
                {
                    framType = OblaLio.Pmi.FrameType.Rectangular;
                    FrameFlag flag = frame as FrameFlag;
                    // A flag frame becomes RectangularRight only when Right has a value and that
                    // value is true; otherwise it stays Rectangular.
                    if (flag.Right.HasValue)
                    {
                        if (flag.Right.Value)
                        {
                            framType = OblaLio.Pmi.FrameType.RectangularRight;
                        }
                    }
                }
            }
            // Highlight, orientation, rotation, height and anchor are fixed defaults here. Only
            // the nominal id, position and frame style come from the display.
            PmiAnnotation newAnnotation =  PmiAnnotation.CreatePmiAnnotation(nominalId, UnitScale, string.Empty, annType, highlight, pos, orient, radians, height * UnitScale, anchor, framType);
            newAnnotation.AnnotationPlane = annotationView;
            annotationView.Add(newAnnotation);
            return newAnnotation;
        }

        /// <summary>
        /// Extracts dimension geometry from a display's first leader and its witness lines. Every
        /// output starts at Point3D.Origin, so any value a dimension type does not set is returned
        /// as the origin. The method always returns true.
        /// </summary>
        private bool GetDimensionPositionInfo(PMIDisplay pmiDisplay, DimensionType dimensionType,
                                                out Point3D anchor1, out Point3D anchor2, out Point3D extensionLinesCenter,
                                                out Point3D dimensionLineStart, out Point3D dimensionLineEnd, out Point3D angleDimensionCenter)
        {
            anchor1 = anchor2 = extensionLinesCenter = dimensionLineStart = dimensionLineEnd = angleDimensionCenter = Point3D.Origin;
            if (dimensionType == DimensionType.Linear)
            {
                // For linear dimensions, the first leader is used only if it is a LeaderDoubleHead
                // or a type derived from it. Its StartPoint becomes the line end and its
                // PointConnection the line start.
                LeaderDoubleHead leader = pmiDisplay.Leaders.GetFirstMember() as LeaderDoubleHead;
                if (leader != null)
                {
                    dimensionLineEnd = leader.StartPoint ;
                    dimensionLineStart = leader.PointConnection;
                }
            }
            else if (dimensionType == DimensionType.Diameter)
            {
                // For diameters with a double-headed leader, the anchors also take the leader's
                // points. Any other leader supplies only the line end, so this branch and the
                // radius branch need at least one leader.
                Leader leader = pmiDisplay.Leaders.GetFirstMember();
                LeaderDoubleHead leader1 = leader as LeaderDoubleHead;
                if (leader1 != null)
                {
                    anchor2 = dimensionLineEnd = leader1.StartPoint;
                    anchor1 = dimensionLineStart = leader1.PointConnection;
                }
                else
                {
                    dimensionLineEnd = leader.StartPoint;
                }
            }
            else if (dimensionType == DimensionType.Radius)
            {
                Leader leader = pmiDisplay.Leaders.GetFirstMember();
                dimensionLineEnd = leader.StartPoint;
            }
            else if (dimensionType == DimensionType.Angular || dimensionType == DimensionType.AngularForm)
            {
                // Angular and angular-form dimensions also take the arc center, but only from a
                // LeaderDoubleHeadCircular or a derived type.
                LeaderDoubleHeadCircular leader = pmiDisplay.Leaders.GetFirstMember() as LeaderDoubleHeadCircular;
                if (leader != null)
                {
                    dimensionLineEnd = leader.StartPoint;
                    dimensionLineStart = leader.PointConnection;
                    angleDimensionCenter = leader.Center;
                }
            }
            // Witness lines are applied last and replace both anchors, including the ones the
            // diameter branch set. Distance and None types, which have no branch above, can get
            // anchors only here.
            if (pmiDisplay.WitnessLines != null)
            {
                anchor1 = pmiDisplay.WitnessLines.StartPoint1;
                anchor2 = pmiDisplay.WitnessLines.StartPoint2;
            }
            return true;
        }

        /// <summary>
        /// Maps a dimensional nominal to a DimensionType by its runtime type. The first matching
        /// is-check wins, so for types related by inheritance the order of branches decides the
        /// result.
        /// </summary>
        private DimensionType GetDimensionType(DimensionalCharacteristicNominalBaseType dimNominal)
        {
            DimensionType dimType = DimensionType.None;
            // A curve length nominal maps to AngularForm, which GetDimensionPositionInfo handles
            // together with Angular.
            if (dimNominal is CurveLengthCharacteristicNominal)
            {
                dimType = DimensionType.AngularForm;
            }
            else if (dimNominal is DiameterCharacteristicNominal)
            {
                dimType = DimensionType.Diameter;
            }
            else if (dimNominal is DistanceBetweenCharacteristicNominal)
            {
                // Both distance nominals map to Distance, for which GetDimensionPositionInfo reads
                // no leader data.
                dimType = DimensionType.Distance;
            }
            else if (dimNominal is DistanceFromCharacteristicNominal)
            {
                dimType = DimensionType.Distance;
            }
            else if (dimNominal is LengthCharacteristicNominal)
            {
                dimType = DimensionType.Linear;
            }
            else if (dimNominal is RadiusCharacteristicNominal)
            {
                dimType = DimensionType.Radius;
            }
            else if (dimNominal is AngleCharacteristicNominal)
            {
                dimType = DimensionType.Angular;
            }
            else if (dimNominal is AngleBetweenCharacteristicNominal)
            {
                dimType = DimensionType.Angular;
            }
            else if (dimNominal is AngleFromCharacteristicNominal)
            {
                dimType = DimensionType.Angular;
            }
            // A nominal of any unlisted type returns None.
            return dimType;
        }
    }
}
