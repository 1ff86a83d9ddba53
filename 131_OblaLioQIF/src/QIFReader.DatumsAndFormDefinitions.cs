/*
 * Reads PMI definitions from a QIF XML document and writes them out as PMI annotation files. The
 * private parsers each read one kind of QIF element (datum definitions, datum targets, datum
 * reference frames, feature nominals, and position, circularity, cylindricity, flatness and
 * straightness definitions). Each stores its result in a dictionary keyed by the element's integer
 * id, with lengths multiplied by UnitScale. ReadPMI then walks dataDict and, for each part or
 * assembly element, looks up the listed ids in those dictionaries and in pmiDisplayDict, builds
 * views and annotations, and saves one XML file per element. The dictionaries must therefore be
 * filled before ReadPMI runs, and because they are filled with Add, a repeated id throws
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

using OblaLio.Collections;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Pmi;
using OblaLio.Tools;
using OblaLio.TranslatorUtilities;

namespace OblaLio.QIF
{
  public partial class QIFReader
  {

#region setup

    /// <summary>
    /// Each dataDict entry pairs a part or assembly id with an index into data, where -1 is allowed
    /// only for assemblies. Each entry gets its own PmiImporter, AnnotationSet and
    /// annotationViewList, so nothing carries over between entries. The same view list is handed to
    /// CreateAnnotationView for datums, targets, characteristics and notes alike, and the Contains
    /// checks keep a view that comes back more than once from entering the set twice.
    /// </summary>
    public void ReadPMI(List<TranUtil.DataArray> data)
		{
      foreach(KeyValuePair<int, int> entry in dataDict)
      {
        XmlElement part = null;
        bool flagP0 = true;
        // partDict is tried first, so an id found in both dictionaries is treated as a part.
        // flagP0 records which one matched and later chooses how the output file is named. An id
        // found in neither is skipped without output.
        if (partDict.TryGetValue(entry.Key, out part))
        {          
          flagP0 = true;
        }
        else if (assemblyDict.TryGetValue(entry.Key, out part))
        {
          flagP0 = false;
        }
        else
        {
          continue;
        }

        // The unit field is handed to the importer, while the lengths in the dictionaries were
        // already multiplied by UnitScale when parsed.
        PmiImporter pmiImporter = new PmiImporter(unit);
				AnnotationSet annotationSet = new AnnotationSet();
        pmiImporter.Add(annotationSet);

        IList<AnnotationView> annotationViewList = new List<AnnotationView>();

				// DatumDefinition
				foreach (int i in QIFHelper.GetIds(QIFHelper.GetFirstChildElement(part, "DatumDefinitionIds")))
				{
					DatumDefinition datumDefinition = null;
					// An id with no parsed definition, or with no PMIDisplay entry, is skipped
					// silently and yields no annotation.
					if (datumDefinitionDict.TryGetValue(i, out datumDefinition))
					{
            PMIDisplay pmiDisplay = null;
            if (pmiDisplayDict.TryGetValue(i, out pmiDisplay))
            {
              AnnotationView annotationView = CreateAnnotationView(pmiDisplay, annotationViewList);
              if (!annotationSet.Contains(annotationView))
              {
                annotationSet.Add(annotationView);
              }
              // The cast assumes CreatePmiAnnotation returns the subclass matching the
              // AnnotationType passed in; any other type would throw InvalidCastException here.
              PmiAnnotation pmiAnnotation = CreatePmiAnnotation(i, pmiDisplay, AnnotationType.DatumFeatureSymbol, annotationView);
              ImportDatumFeatureSymbol(datumDefinition, pmiDisplay, (PmiAnnotationDatumFeatureSymbol)pmiAnnotation);
            }
          }
        }

				// DatumTargetDefinition
				foreach (int i in QIFHelper.GetIds(QIFHelper.GetFirstChildElement(part, "DatumTargetDefinitionIds")))
				{
					DatumTargetDefinitionBaseType datumTarget = null;
          if (datumTargetDict.TryGetValue(i, out datumTarget))
					{
            PMIDisplay pmiDisplay = null;
            if (pmiDisplayDict.TryGetValue(i, out pmiDisplay))
            {
              AnnotationView annotationView = CreateAnnotationView(pmiDisplay, annotationViewList);
              if (!annotationSet.Contains(annotationView))
              {
                annotationSet.Add(annotationView);
              }

              // Only point, circular-area and rectangular-area targets are matched here, so a
              // DatumTargetLineDefinition parsed by GetDatumTargetDefinitions produces no
              // annotation.
              if (datumTarget is DatumTargetPointDefinition || datumTarget is DatumTargetCircularAreaDefinition || datumTarget is DatumTargetRectangularAreaDefinition)
              {
                // Each matching target yields two annotations. The point annotation reuses the QIF
                // id, while the area annotation takes a fresh id from GetNextId so the two ids do
                // not collide.
                PmiAnnotation pmiAnnotation1 = CreatePmiAnnotation(i, pmiDisplay, AnnotationType.DatumTargetPoint, annotationView);
                ImportDatumTargetPoint(datumTarget, pmiDisplay, (PmiAnnotationDatumTargetPoint)pmiAnnotation1);

                // need an annotation for the area
                PmiAnnotation pmiAnnotation2 = CreatePmiAnnotation(GetNextId(), pmiDisplay, AnnotationType.DatumTarget, annotationView);
                ImportDatumTarget(datumTarget, pmiDisplay, (PmiAnnotationDatumTarget)pmiAnnotation2);
                
                AssociativeType associativeType = AssociativeType.TargetPoint;
                AssociativeProjectionMode projectionDirection = AssociativeProjectionMode.ProjectionDistance;

                // The area annotation is tied to the point annotation by the point's id, as a
                // TargetPoint link with ProjectionDistance mode.
                PmiAssociativeLink pmiAssociativeLink = new PmiAssociativeLink(pmiAnnotation1.Id, associativeType, projectionDirection);
                pmiAnnotation2.AssociativeLinks.Add(pmiAssociativeLink);

              }
            }
          }
				}

				// DatumReferenceFrame
				QIFHelper.GetIds(QIFHelper.GetFirstChildElement(part, "DatumReferenceFrameIds"));

				// CharacteristicNominal
				foreach (int i in QIFHelper.GetIds(QIFHelper.GetFirstChildElement(part, "CharacteristicNominalIds")))
				{
          // The display lookup comes first, so the view is added to the set even when the id is in
          // neither nominal dictionary and no annotation is made.
          PMIDisplay pmiDisplay = null;
          if (pmiDisplayDict.TryGetValue(i, out pmiDisplay))
          {
            AnnotationView annotationView = CreateAnnotationView(pmiDisplay, annotationViewList);
            if (!annotationSet.Contains(annotationView))
            {
              annotationSet.Add(annotationView);
            }
            // gdtNominalDict is checked before dimNominalDict, so an id present in both becomes a
            // GDT annotation.
            if (gdtNominalDict.ContainsKey(i))
            {
              PmiAnnotation pmiAnnotation = CreatePmiAnnotation(i, pmiDisplay, AnnotationType.GDT, annotationView);
              ImportGDT(i, pmiDisplay, (PmiAnnotationGDT)pmiAnnotation);
            }
            else if (dimNominalDict.ContainsKey(i))
            {
              PmiAnnotation pmiAnnotation = CreatePmiAnnotation(i, pmiDisplay, AnnotationType.Dimension, annotationView);
              ImportDimension(i, pmiDisplay, (PmiAnnotationDimension)pmiAnnotation);
            }
          }
        }

        // Note
        foreach (int i in QIFHelper.GetIds(QIFHelper.GetFirstChildElement(part, "NoteIds")))
        {
          NoteType note = null;
          if (noteDict.TryGetValue(i, out note))
          {
            PMIDisplay pmiDisplay = null;
            if (pmiDisplayDict.TryGetValue(i, out pmiDisplay))
            {
              AnnotationView annotationView = CreateAnnotationView(pmiDisplay, annotationViewList);
              if (!annotationSet.Contains(annotationView))
              {
                annotationSet.Add(annotationView);
              }
              // A NoteFlag becomes a Flag annotation and any other note becomes Text. ImportNote
              // takes the base PmiAnnotation, so no cast is needed.
              AnnotationType annotationType = (note is NoteFlag) ? AnnotationType.Flag : AnnotationType.Text;

              PmiAnnotation pmiAnnotation = CreatePmiAnnotation(i, pmiDisplay, annotationType, annotationView);
              ImportNote(note, pmiDisplay, pmiAnnotation);
            }
          }
        }

        if (pmiImporter.Count > 0)
				{
          // if part in assembly, Output file name * PMI *.xml, else assembly level pmi, save as FileName * PMI *.xml
          string pmiXml = null;
          // A part is named from its body file. An assembly with index -1 is named from the input
          // file's name placed in the temp folder, and any other assembly from its data name in
          // the temp folder. Path.GetTempPath ends with a separator, so plain concatenation forms
          // a valid path. A part entry needs a valid index into data, because -1 would throw here.
          if (flagP0)
          {
            pmiXml = PmiImporter.MakePmiXmlFileName(data[entry.Value].BodyFile);
          }
          else if (entry.Value == -1)
          {
            pmiXml = PmiImporter.MakePmiXmlFileName(Path.GetTempPath() + Path.GetFileName(fileName));
          }
          else
          {
            pmiXml = PmiImporter.MakePmiXmlFileName(Path.GetTempPath() + data[entry.Value].Name);
          }
          pmiImporter.Save(pmiXml);
        }
      }
    }

#endregion

#region element parsers

    /// <summary>
    /// Reads the id attribute, the DatumLabel text and the FeatureNominalIds list, and passes null
    /// as the first constructor argument. A missing DatumLabel makes InnerText throw
    /// NullReferenceException, since GetFirstChildElement returns null for an absent child.
    /// </summary>
    private DatumDefinition GetDatumDefinition(XmlElement datumDefinition)
    {
      int _id = XmlConvert.ToInt32(datumDefinition.Attributes["id"].Value);
      string _datumLabel = QIFHelper.GetFirstChildElement(datumDefinition, "DatumLabel").InnerText;
      IList<int> _featureNominalIds = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(datumDefinition, "FeatureNominalIds"));
      return (new DatumDefinition(null, _id, _datumLabel, _featureNominalIds));
    }

    /// <summary>
    /// A null container adds nothing. Only DatumDefinition children are read, each keyed by its id
    /// attribute.
    /// </summary>
    private void GetDatumDefinitions(XmlElement datumDefinitions)
		{
			if (datumDefinitions is null)
				return;
			foreach (XmlElement datumDefinition in QIFHelper.GetChildElements(datumDefinitions, "DatumDefinition"))
			{
				var id = XmlConvert.ToInt32(datumDefinition.Attributes["id"].Value);
				var d = GetDatumDefinition(datumDefinition);
				datumDefinitionDict.Add(id, d);
			}
		}

		/// <summary>
		/// The single FeatureNominalId is parsed as an int, and the point's coordinates are
		/// multiplied by UnitScale.
		/// </summary>
		private DatumTargetDefinitionBaseType GetDatumTargetPointDefinition(XmlElement datumTargetPointDefinition)
		{
			var id = XmlConvert.ToInt32(datumTargetPointDefinition.Attributes["id"].Value);
			var label = QIFHelper.GetFirstChildElement(datumTargetPointDefinition, "DatumTargetLabel").InnerText;
			int fd = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(datumTargetPointDefinition, "FeatureNominalId").InnerText);
			Point3D p = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(datumTargetPointDefinition, "Point"),UnitScale);

			var def = new DatumTargetPointDefinition(null, id, label,fd, p);
			return def;
		}

		/// <summary>
		/// Both endpoints come from the nested Line element and are scaled the same way as a point
		/// target.
		/// </summary>
		private DatumTargetDefinitionBaseType GetDatumTargetLineDefinition(XmlElement datumTargetLineDefinition)
		{
			var id = XmlConvert.ToInt32(datumTargetLineDefinition.Attributes["id"].Value);
			var label = QIFHelper.GetFirstChildElement(datumTargetLineDefinition, "DatumTargetLabel").InnerText;
			int fd = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(datumTargetLineDefinition, "FeatureNominalId").InnerText);
			var line = QIFHelper.GetFirstChildElement(datumTargetLineDefinition, "Line");
			Point3D sp = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(line, "StartPoint"), UnitScale);
			Point3D ep = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(line, "EndPoint"), UnitScale);

			var def = new DatumTargetLineDefinition(null, id, label,fd, sp, ep);
			return def;
		}

		private DatumTargetDefinitionBaseType GetDatumTargetCircularAreaDefinition(XmlElement datumTargetCircularAreaDefinition)
		{
			var id = XmlConvert.ToInt32(datumTargetCircularAreaDefinition.Attributes["id"].Value);
			var label = QIFHelper.GetFirstChildElement(datumTargetCircularAreaDefinition, "DatumTargetLabel").InnerText;
			int fd = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(datumTargetCircularAreaDefinition, "FeatureNominalId").InnerText);

			var circle  = QIFHelper.GetFirstChildElement(datumTargetCircularAreaDefinition, "Circle");
			Point3D cp = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(circle, "CenterPoint"), UnitScale);
			// Diameter is scaled and then halved because Circle takes a radius. For example, a
			// Diameter of 10 with UnitScale 1 gives a radius of 5. The Normal is a direction and
			// is not scaled.
			double diameter = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(circle, "Diameter").InnerText) * UnitScale;
			Direction dir = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(circle, "Normal"));
			ICircle area = new Circle(cp, dir, diameter * 0.5);

			var def = new DatumTargetCircularAreaDefinition(null, id, label,fd, area);
			return def;
		}

		private DatumTargetDefinitionBaseType GetDatumTargetRectangularAreaDefinition(XmlElement datumTargetRectangularAreaDefinition)
		{
			var id = XmlConvert.ToInt32(datumTargetRectangularAreaDefinition.Attributes["id"].Value);
			var label = QIFHelper.GetFirstChildElement(datumTargetRectangularAreaDefinition, "DatumTargetLabel").InnerText;
			int fd = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(datumTargetRectangularAreaDefinition, "FeatureNominalId").InnerText);

			XmlElement rectangle = QIFHelper.GetFirstChildElement(datumTargetRectangularAreaDefinition, "Rectangle");
      // Length, width and the corner point are scaled, while the two directions are not. The
      // constructor takes length, corner, width, then length direction before width direction, an
      // order that differs from the order they are read here.
      double length = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(rectangle, "Length").InnerText) * UnitScale;
      Point3D cp = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(rectangle, "CornerPoint"), UnitScale);
			double width = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(rectangle, "Width").InnerText) * UnitScale;
			Direction wdir = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(rectangle, "WidthDirection"));
			Direction ldir = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(rectangle, "LengthDirection"));

			var def = new DatumTargetRectangularAreaDefinition(null, id, label,fd, length, cp, width, ldir, wdir);
			return def;
		}

		/// <summary>
		/// ChildNodes is filtered to elements so that whitespace and comment nodes are skipped, and
		/// the element name then picks the parser. The id attribute is read before the name is
		/// checked, so every child element needs one, even a kind that is not handled. Unknown
		/// kinds leave d null and are not stored.
		/// </summary>
		private void GetDatumTargetDefinitions(XmlElement datumTargetDefinitions)
		{
      if (datumTargetDefinitions is null)
				return;

			foreach (XmlNode node in datumTargetDefinitions.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Element)
				{
					var datumTargetDefinition = node as XmlElement;
					var id = XmlConvert.ToInt32(datumTargetDefinition.Attributes["id"].Value);
					DatumTargetDefinitionBaseType d = null;

					if (datumTargetDefinition.Name == "DatumTargetPointDefinition")
						d = GetDatumTargetPointDefinition(datumTargetDefinition);
					else if (datumTargetDefinition.Name == "DatumTargetLineDefinition")
						d = GetDatumTargetLineDefinition(datumTargetDefinition);
					else if (datumTargetDefinition.Name == "DatumTargetCircularAreaDefinition")
						d = GetDatumTargetCircularAreaDefinition(datumTargetDefinition);
					else if (datumTargetDefinition.Name == "DatumTargetRectangularAreaDefinition")
						d = GetDatumTargetRectangularAreaDefinition(datumTargetDefinition);

					if (d != null)
						datumTargetDict.Add(id, d);
				}
			}
		}

		/// <summary>
		/// Enum.Parse is case-insensitive here, but the text must still name a member of
		/// MaterialModifier or ReferencedComponent, or ArgumentException is thrown. Both child
		/// elements are required.
		/// </summary>
		private DatumType GetSimpleDatum(XmlElement simpleDatum)
		{
			int did= XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(simpleDatum, "DatumDefinitionId").InnerText);
			var m = (MaterialModifier)Enum.Parse(typeof(MaterialModifier), QIFHelper.GetFirstChildElement(simpleDatum, "MaterialModifier").InnerText, true);
			var rc = (ReferencedComponent)Enum.Parse(typeof(ReferencedComponent), QIFHelper.GetFirstChildElement(simpleDatum, "ReferencedComponent").InnerText, true);
			var datum = new DatumType(did, m, rc);
			return datum;
		}

		/// <summary>
		/// The precedence text sits two levels down, in Precedence/PrecedenceEnum, and is parsed
		/// case-insensitively into Precedence.
		/// </summary>
		private DatumWithPrecedence GetDatum(XmlElement datum)
		{
			var datumType = GetSimpleDatum(QIFHelper.GetFirstChildElement(datum, "SimpleDatum"));
			var prestr = QIFHelper.GetFirstChildElement(QIFHelper.GetFirstChildElement(datum, "Precedence"), "PrecedenceEnum").InnerText;
			var pre = (Precedence)Enum.Parse(typeof(Precedence), prestr, true);
			return new DatumWithPrecedence(datumType, pre);
		}

		/// <summary>
		/// The datums are kept in document order, and the frame is stored under its id with a null
		/// first constructor argument.
		/// </summary>
		private void GetDatumReferenceFrames(XmlElement datumReferenceFrames)
		{
			if (datumReferenceFrames == null)
				return;

			foreach (XmlElement drf in QIFHelper.GetChildElements(datumReferenceFrames, "DatumReferenceFrame"))
			{
				int id = XmlConvert.ToInt32(drf.Attributes["id"].Value);
				IList<DatumWithPrecedence> datums = new List<DatumWithPrecedence>();
				foreach (XmlElement d in QIFHelper.GetChildElements(drf, "Datum"))
				{
					var datum = GetDatum(d);
					datums.Add(datum);
				}

				DatumReferenceFrame f = new DatumReferenceFrame(null, id, datums);
				datumReferenceFrameDict.Add(id, f);
			}
		}

		/// <summary>
		/// A non-null container must contain a FeatureNominals child, or iterating ChildNodes on
		/// null throws. Each element child maps its id to its EntityInternalIds list in
		/// featureNominal2EntityIds.
		/// </summary>
		private void GetFeatures(XmlElement features)
    {
      if (features == null)
        return;

      XmlNode _featurenominal = QIFHelper.GetFirstChildElement(features, "FeatureNominals");
      foreach (XmlNode feature in _featurenominal.ChildNodes)
      {
        if (feature.NodeType == XmlNodeType.Element)
        {
          var element = feature as XmlElement;
          int _id = XmlConvert.ToInt32(element.Attributes["id"].Value);
          int _feadef = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(element, "FeatureDefinitionId").InnerText);
          IList<int> _idlist = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(element, "EntityInternalIds"));
          featureNominal2EntityIds.Add(_id, _idlist);
        }
      }
    }

    /// <summary>
    /// Concatenates the entity ids from feature nominals, dimension nominals and notes into
    /// pmiEntityIds, keeping any duplicates. It must run after GetFeatures and after dimNominalDict
    /// and noteDict are filled, or the missing entries are simply not collected.
    /// </summary>
    private void CollectPMIEntityIds()
    {
      foreach (KeyValuePair<int, IList<int>> pair in featureNominal2EntityIds)
      {
        pmiEntityIds.AddRange(pair.Value);
      }
      foreach (KeyValuePair<int, DimensionalCharacteristicNominalBaseType> pair in dimNominalDict)
      {
        pmiEntityIds.AddRange(pair.Value.EntityInternalIds);
      }
      foreach (KeyValuePair<int, NoteType> pair in noteDict)
      {
        pmiEntityIds.AddRange(pair.Value.EntityInternalIds);
      }
    }

		/// <summary>
		/// A null element returns null, which is how an absent second, third or fourth composite
		/// segment reaches the definition constructor.
		/// </summary>
		private CompositeSegmentPositionDefinition GetCompositeSegmentPositionDefinition(XmlElement compositeSegment)
		{
			if (compositeSegment == null)
				return null;

			var drfid = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(compositeSegment, "DatumReferenceFrameId").InnerText);
			var v = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(compositeSegment, "ToleranceValue").InnerText);
			var m = (MaterialModifier)Enum.Parse(typeof(MaterialModifier), QIFHelper.GetFirstChildElement(compositeSegment, "MaterialCondition").InnerText, true);
			// The zone shape is taken from the name of the first child of ZoneShape, not from its
			// text, and that name must match a PositionZoneShape member, ignoring case.
			XmlElement zs = QIFHelper.GetFirstChildElement(QIFHelper.GetFirstChildElement(compositeSegment, "ZoneShape"));
			var zoneShape = (PositionZoneShape)Enum.Parse(typeof(PositionZoneShape), zs.Name, true);
			// The projected zone value is optional and stays null when absent. When present it is
			// scaled like the tolerance.
			double? pv = null;
			if (QIFHelper.GetFirstChildElement(compositeSegment, "ProjectedToleranceZoneValue") != null)
				pv = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(compositeSegment, "ProjectedToleranceZoneValue").InnerText);

			return new CompositeSegmentPositionDefinition(v,drfid,m,zoneShape,pv);
		}

		private void GetPositionCharacteristicDefinition(XmlElement definition)
		{
			var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
			// FreeState, MedianFeature and StatisticalCharacteristic are optional and stay null
			// when absent. XmlConvert.ToBoolean accepts true, false, 1 or 0.
			bool? freestate = null;
			if (QIFHelper.GetFirstChildElement(definition, "FreeState") != null)
				freestate = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "FreeState").InnerText);
			bool? medianf = null;
			if (QIFHelper.GetFirstChildElement(definition, "MedianFeature") != null)
				medianf = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "MedianFeature").InnerText);
			bool? stat = null;
			if (QIFHelper.GetFirstChildElement(definition, "StatisticalCharacteristic") != null)
				stat = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "StatisticalCharacteristic").InnerText);
			// ToleranceValue, DatumReferenceFrameId, MaterialCondition and ZoneShape are required.
			// Only the frame id is stored, not the frame object, so frames can be parsed in any
			// order relative to this.
			var v = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(definition, "ToleranceValue").InnerText);
			var drfid = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(definition, "DatumReferenceFrameId").InnerText);
			var m = (MaterialModifier)Enum.Parse(typeof(MaterialModifier), QIFHelper.GetFirstChildElement(definition, "MaterialCondition").InnerText, true);
			XmlElement zs = QIFHelper.GetFirstChildElement(QIFHelper.GetFirstChildElement(definition, "ZoneShape"));
			var zoneShape = (PositionZoneShape)Enum.Parse(typeof(PositionZoneShape), zs.Name, true);
			double? pv = null;
			if (QIFHelper.GetFirstChildElement(definition, "ProjectedToleranceZoneValue") != null)
				pv = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(definition, "ProjectedToleranceZoneValue").InnerText);
			// Each composite segment is parsed by GetCompositeSegmentPositionDefinition, which
			// returns null for an absent element.
			var second = GetCompositeSegmentPositionDefinition(QIFHelper.GetFirstChildElement(definition, "SecondCompositeSegmentPositionDefinition"));
			var third = GetCompositeSegmentPositionDefinition(QIFHelper.GetFirstChildElement(definition, "ThirdCompositeSegmentPositionDefinition"));
			var fourth = GetCompositeSegmentPositionDefinition(QIFHelper.GetFirstChildElement(definition, "FourthCompositeSegmentPositionDefinition"));

			var def = new PositionCharacteristicDefinition(id, v, freestate, medianf, stat, drfid, m, zoneShape, pv, second, third, fourth);

			gdtDefinitionDict.Add(id, def);
		}

		private void GetCircularityCharacteristicDefinition(XmlElement definition)
		{
			// Uses the same optional flags as a position definition plus one required scaled
			// ToleranceValue, and takes no datum frame or zone shape.
			var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
			bool? freestate = null;
			if (QIFHelper.GetFirstChildElement(definition, "FreeState") != null)
				freestate = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "FreeState").InnerText);
			bool? medianf = null;
			if (QIFHelper.GetFirstChildElement(definition, "MedianFeature") != null)
				medianf = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "MedianFeature").InnerText);
			bool? stat = null;
			if (QIFHelper.GetFirstChildElement(definition, "StatisticalCharacteristic") != null)
				stat = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "StatisticalCharacteristic").InnerText);
			var v = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(definition, "ToleranceValue").InnerText);

			var def = new CircularityCharacteristicDefinition(id, freestate, medianf, stat, v);

			gdtDefinitionDict.Add(id, def);
		}

		private void GetCylindricityCharacteristicDefinition(XmlElement definition)
		{
			// Follows the same pattern as circularity, with a required scaled ToleranceValue as
			// the only value.
			var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
			bool? freestate = null;
			if (QIFHelper.GetFirstChildElement(definition, "FreeState") != null)
				freestate = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "FreeState").InnerText);
			bool? medianf = null;
			if (QIFHelper.GetFirstChildElement(definition, "MedianFeature") != null)
				medianf = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "MedianFeature").InnerText);
			bool? stat = null;
			if (QIFHelper.GetFirstChildElement(definition, "StatisticalCharacteristic") != null)
				stat = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "StatisticalCharacteristic").InnerText);
			var v = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(definition, "ToleranceValue").InnerText);

			var def = new CylindricityCharacteristicDefinition(id, freestate, medianf, stat, v);

			gdtDefinitionDict.Add(id, def);
		}

		private void GetFlatnessCharacteristicDefinition(XmlElement definition)
		{
			var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
			bool? freestate = null;
			if (QIFHelper.GetFirstChildElement(definition, "FreeState") != null)
				freestate = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "FreeState").InnerText);
			bool? medianf = null;
			if (QIFHelper.GetFirstChildElement(definition, "MedianFeature") != null)
				medianf = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "MedianFeature").InnerText);
			bool? stat = null;
			if (QIFHelper.GetFirstChildElement(definition, "StatisticalCharacteristic") != null)
				stat = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "StatisticalCharacteristic").InnerText);
			// With neither ToleranceZonePerUnitArea nor ToleranceValue present, v stays 0.0, len
			// stays null and the circular flag passed on is true.
			double v = 0.0;
			bool isRectangular = false;
			double? len =null;
			// The per-unit-area form is tried first, so a plain ToleranceValue is read only when
			// ToleranceZonePerUnitArea is absent.
			XmlElement unitarea = QIFHelper.GetFirstChildElement(definition, "ToleranceZonePerUnitArea");
			if (unitarea != null)
			{
				v = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(unitarea, "ToleranceValuePerUnit").InnerText);
				XmlElement cir = QIFHelper.GetFirstChildElement(unitarea, "CircularUnitArea");
				if (cir != null)
				{
					isRectangular = false;
					// A circular unit area stores its scaled diameter in len. For example,
					// CircularUnitAreaDiameter 25 with UnitScale 1 gives len 25 and isRectangular
					// false.
					len = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(cir, "CircularUnitAreaDiameter").InnerText);
				}
				XmlElement rect = QIFHelper.GetFirstChildElement(unitarea, "RectangularUnitArea");
				// The rectangular check comes second, so if both unit-area shapes are present the
				// rectangle's length overwrites len and isRectangular becomes true.
				if (rect != null)
				{
					var length = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(rect, "RectangularUnitAreaLength").InnerText);
					var width = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(rect, "RectangularUnitAreaWidth").InnerText);
					isRectangular = true;
					len = length;
				}
			}
			else if (QIFHelper.GetFirstChildElement(definition, "ToleranceValue") != null)
			{
				v = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(definition, "ToleranceValue").InnerText);
			}

			// The constructor receives the negation of isRectangular, so true there means a
			// circular unit area or no unit area at all.
			var def = new FlatnessCharacteristicDefinition(id, freestate, medianf, stat, v,!isRectangular, len);

			gdtDefinitionDict.Add(id, def);
		}

		private void GetStraightnessCharacteristicDefinition(XmlElement definition)
		{
			var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
			bool? freestate = null;
			if (QIFHelper.GetFirstChildElement(definition, "FreeState") != null)
				freestate = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "FreeState").InnerText);
			bool? medianf = null;
			if (QIFHelper.GetFirstChildElement(definition, "MedianFeature") != null)
				medianf = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "MedianFeature").InnerText);
			bool? stat = null;
			if (QIFHelper.GetFirstChildElement(definition, "StatisticalCharacteristic") != null)
				stat = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(definition, "StatisticalCharacteristic").InnerText);
			var v = 0.0;
			double? len = null;
			// The per-unit-length form is tried before a plain ToleranceValue. When present, both
			// the per-unit tolerance and UnitLength are scaled, and len stays null otherwise.
			XmlElement unitarea = QIFHelper.GetFirstChildElement(definition, "ToleranceZonePerUnitLength");
			if (unitarea != null)
			{
				v = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(unitarea, "ToleranceValuePerUnit").InnerText);
				len =  UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(unitarea, "UnitLength").InnerText);
			}
			else if (QIFHelper.GetFirstChildElement(definition, "ToleranceValue") != null)
			{
				v = UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(definition, "ToleranceValue").InnerText);
			}
			// Unlike flatness, straightness requires MaterialCondition and a ZoneShape, whose
			// first child's element name must match a StraightnessZoneShape member.
			var m = (MaterialModifier)Enum.Parse(typeof(MaterialModifier), QIFHelper.GetFirstChildElement(definition, "MaterialCondition").InnerText, true);
			XmlElement zs = QIFHelper.GetFirstChildElement(QIFHelper.GetFirstChildElement(definition, "ZoneShape"));
			var zoneShape = (StraightnessZoneShape)Enum.Parse(typeof(StraightnessZoneShape), zs.Name, true);

			var def = new StraightnessCharacteristicDefinition(id, freestate, medianf, stat, zoneShape, v, len, m);

			gdtDefinitionDict.Add(id, def);
		}

#endregion


	}
}
