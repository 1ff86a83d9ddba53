/*
 * Part of the QIF XML writer: it gives ids to the solid-model topology, part/component/assembly
 * structure and PMI features, and writes dimensional characteristic definitions and nominals as
 * XML elements. Every id comes from one shared counter through GetNextId, so the order of
 * traversal calls fixes the numbering. TraversalModel walks a flat, depth-ordered list of
 * DataArray entries, filling the id dictionaries in the Sets region and building components and
 * assemblies. The PMI helpers then resolve faces and edges through those same dictionaries, so
 * model traversal must run before any reference lookup. Lengths and positions are passed with
 * UnitScale, which comes from the export unit string.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using static OblaLio.TranslatorUtilities.TranUtil;

namespace OblaLio.QIF
{
    public partial class QIFWriter
    {
        /// <summary>
        /// Unit name given to the constructor; UnitScale compares it exactly and case-sensitively
        /// against "MM", "CM", "M", "FEET" and "INCHES".
        /// </summary>
        private string exportUnits;

        /// <summary>
        /// Id of the top-level object, set by TraversalModel: the single part's id, the referenced
        /// id of a lone root component, or the id of a wrapper assembly.
        /// </summary>
        private int rootId;

        // GDTStandard
        private GDTStandard formalGDTStandard;

        #region Write Basic Element

		// Characteristic Definition
		private void WriteDimensionalCharacteristicDefinitionBaseType(XmlWriter writer, DimensionalCharacteristicDefinitionBaseType dimensionDefBase)
        {
			// DimensionType is nullable and no element is written when it is unset; when set, the
			// element text is its member name in DimensionModifier.
			if (dimensionDefBase.DimensionType.HasValue)
				WriteElement(writer, "DimensionType", Enum.GetName(typeof(DimensionModifier), dimensionDefBase.DimensionType));
		}

		/// <summary>
		/// Writes the children shared by angular definitions: the dimensional base content first,
		/// then the optional Tolerance and NonTolerance. The child order in the XML follows the
		/// order of these calls.
		/// </summary>
		private void WriteAngularCharacteristicDefinitionBaseType(XmlWriter writer, AngularCharacteristicDefinitionBaseType angularDefBase)
        {
            WriteDimensionalCharacteristicDefinitionBaseType(writer, angularDefBase);
			if (angularDefBase.Tolerance != null) WriteElement(writer, "Tolerance", angularDefBase.Tolerance);
			if (angularDefBase.NonTolerance.HasValue) WriteElement (writer, "NonTolerance", Enum.GetName(typeof(NonTolerance), angularDefBase.NonTolerance.Value));
		}

		/// <summary>
		/// Wraps the angular base content in an element with an id attribute; XmlConvert formats
		/// the integer without depending on the current culture.
		/// </summary>
		private void WriteAngleCharacteristicDefinition(XmlWriter writer, AngleCharacteristicDefinition angle)
		{
			writer.WriteStartElement("AngleCharacteristicDefinition");
			writer.WriteAttributeString("id", XmlConvert.ToString(angle.Id));
			WriteAngularCharacteristicDefinitionBaseType(writer, angle);
			writer.WriteEndElement();
		}

		private void WriteAngleBetweenCharacteristicDefinition(XmlWriter writer, AngleBetweenCharacteristicDefinition angleBetween)
		{
			writer.WriteStartElement("AngleBetweenCharacteristicDefinition");
			writer.WriteAttributeString("id", XmlConvert.ToString(angleBetween.Id));
			WriteAngularCharacteristicDefinitionBaseType(writer, angleBetween);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Uses the same sequence as the angular base for length-type definitions; each of the five
		/// linear writers below calls it between its start and end tags.
		/// </summary>
		private void WriteLinearCharacteristicDefinitionBaseType(XmlWriter writer, LinearCharacteristicDefinitionBaseType linearDefBase)
        {
            WriteDimensionalCharacteristicDefinitionBaseType(writer, linearDefBase);
			if (linearDefBase.Tolerance != null) WriteElement(writer, "Tolerance", linearDefBase.Tolerance);
			if (linearDefBase.NonTolerance.HasValue) WriteElement(writer, "NonTolerance", Enum.GetName(typeof(NonTolerance), linearDefBase.NonTolerance.Value));
		}

		private void WriteLengthCharacteristicDefinition(XmlWriter writer, LengthCharacteristicDefinition length)
		{
			writer.WriteStartElement("LengthCharacteristicDefinition");
			writer.WriteAttributeString("id", XmlConvert.ToString(length.Id));
			WriteLinearCharacteristicDefinitionBaseType(writer, length);
			writer.WriteEndElement();
		}

		private void WriteCurveLengthCharacteristicDefinition(XmlWriter writer, CurveLengthCharacteristicDefinition curveLength)
		{
			writer.WriteStartElement("CurveLengthCharacteristicDefinition");
			writer.WriteAttributeString("id", XmlConvert.ToString(curveLength.Id));
			WriteLinearCharacteristicDefinitionBaseType(writer, curveLength);
			writer.WriteEndElement();
		}

		private void WriteDiameterCharacteristicDefinition(XmlWriter writer, DiameterCharacteristicDefinition diameter)
		{
			writer.WriteStartElement("DiameterCharacteristicDefinition");
			writer.WriteAttributeString("id", XmlConvert.ToString(diameter.Id));
			WriteLinearCharacteristicDefinitionBaseType(writer, diameter);
			writer.WriteEndElement();
		}

		private void WriteDistanceBetweenCharacteristicDefinition(XmlWriter writer, DistanceBetweenCharacteristicDefinition distance)
		{
			writer.WriteStartElement("DistanceBetweenCharacteristicDefinition");
			writer.WriteAttributeString("id", XmlConvert.ToString(distance.Id));
			WriteLinearCharacteristicDefinitionBaseType(writer, distance);
			writer.WriteEndElement();
		}

		private void WriteRadiusCharacteristicDefinition(XmlWriter writer, RadiusCharacteristicDefinition radius)
		{
			writer.WriteStartElement("RadiusCharacteristicDefinition");
			writer.WriteAttributeString("id", XmlConvert.ToString(radius.Id));
			WriteLinearCharacteristicDefinitionBaseType(writer, radius);
			writer.WriteEndElement();
		}

		// Characteristic Nominal
		private void WriteDimensionalCharacteristicNominalBaseType(XmlWriter writer, DimensionalCharacteristicNominalBaseType dimensionNomBase)
        {
            // Both elements are written unconditionally, unlike the optional fields that the
            // derived nominal types add.
            WriteElement(writer, "CharacteristicDefinitionId", dimensionNomBase.CharacteristicDefinitionId);
            WriteElement(writer, "EntityInternalIds", dimensionNomBase.EntityInternalIds);
        }

		private void WriteAngularCharacteristicNominalBaseType(XmlWriter writer, AngularCharacteristicNominalBaseType angularNomBase)
        {
            WriteDimensionalCharacteristicNominalBaseType(writer, angularNomBase);
			// The angular target is passed without UnitScale, so angle values are not converted,
			// unlike the linear target value below.
			if (angularNomBase.TargetValue != null) WriteElement(writer, "TargetValue", angularNomBase.TargetValue);
		}

		private void WriteAngleBetweenCharacteristicNominal(XmlWriter writer, AngleBetweenCharacteristicNominal angleBetween)
		{
			writer.WriteStartElement("AngleBetweenCharacteristicNominal");
			writer.WriteAttributeString("id", XmlConvert.ToString(angleBetween.Id));
			WriteAngularCharacteristicNominalBaseType(writer, angleBetween);
			// AnalysisVector is passed unscaled while Vertex gets UnitScale: only the position
			// depends on the length unit.
			if(angleBetween.AnalysisVector.HasValue) WriteElement (writer, "AnalysisVector", angleBetween.AnalysisVector.Value);
            // AnalysisMode is not nullable, so it is always written, even when both optional
            // elements around it are absent.
            WriteElement(writer, "AnalysisMode", Enum.GetName(typeof(AngleBetweenAnalysisMode), angleBetween.AnalysisMode));
			if (angleBetween.Vertex.HasValue) WriteElement(writer, "Vertex", angleBetween.Vertex.Value, UnitScale);
			writer.WriteEndElement();
		}

		private void WriteLinearCharacteristicNominalBaseType(XmlWriter writer, LinearCharacteristicNominalBaseType linearNomBase)
        {
            WriteDimensionalCharacteristicNominalBaseType(writer, linearNomBase);
			// A linear target is a length, so it gets UnitScale; for example, with exportUnits
			// "MM" the factor passed is 1000.
			if (linearNomBase.TargetValue != null) WriteElement(writer, "TargetValue", linearNomBase.TargetValue, UnitScale);
		}

		private void WriteLengthCharacteristicNominal(XmlWriter writer, LengthCharacteristicNominal length)
		{
			writer.WriteStartElement("LengthCharacteristicNominal");
			writer.WriteAttributeString("id", XmlConvert.ToString(length.Id));
			WriteLinearCharacteristicNominalBaseType(writer, length);
			writer.WriteEndElement();
		}

		private void WriteCurveLengthCharacteristicNominal(XmlWriter writer, CurveLengthCharacteristicNominal curveLength)
		{
			writer.WriteStartElement("CurveLengthCharacteristicNominal");
			writer.WriteAttributeString("id", XmlConvert.ToString(curveLength.Id));
			WriteLinearCharacteristicNominalBaseType(writer, curveLength);
			writer.WriteEndElement();
		}

		private void WriteDiameterCharacteristicNominal(XmlWriter writer, DiameterCharacteristicNominal diameter)
		{
			writer.WriteStartElement("DiameterCharacteristicNominal");
			writer.WriteAttributeString("id", XmlConvert.ToString(diameter.Id));
			WriteLinearCharacteristicNominalBaseType(writer, diameter);
			writer.WriteEndElement();
		}

        /// <summary>
        /// After the linear base content, adds the optional analysis vector (unscaled, like the
        /// angle version) and the mandatory analysis mode.
        /// </summary>
        private void WriteDistanceBetweenCharacteristicNominal(XmlWriter writer, DistanceBetweenCharacteristicNominal distance)
		{
			writer.WriteStartElement("DistanceBetweenCharacteristicNominal");
			writer.WriteAttributeString("id", XmlConvert.ToString(distance.Id));
			WriteLinearCharacteristicNominalBaseType(writer, distance);
			if (distance.AnalysisVector.HasValue) WriteElement(writer, "AnalysisVector", distance.AnalysisVector.Value);
            WriteElement(writer, "AnalysisMode", Enum.GetName(typeof(DistanceBetweenAnalysisMode), distance.AnalysisMode));
			writer.WriteEndElement();
		}

		private void WriteRadiusCharacteristicNominal(XmlWriter writer, RadiusCharacteristicNominal radius)
		{
			writer.WriteStartElement("RadiusCharacteristicNominal");
			writer.WriteAttributeString("id", XmlConvert.ToString(radius.Id));
			WriteLinearCharacteristicNominalBaseType(writer, radius);
			writer.WriteEndElement();
		}
		#endregion

		#region Sets

		// key: Matrix, value: transformId
		private IDictionary<Matrix, int> transformSet = new Dictionary<Matrix, int>();

		// key: IVertex, value: pointId
		private IDictionary<OblaLio.Modeler.IVertex, int> pointSet = new Dictionary<OblaLio.Modeler.IVertex, int>();

		// key: IFin, value: curveId
		private IDictionary<OblaLio.Modeler.IFin, int> curve12Set = new Dictionary<OblaLio.Modeler.IFin, int>();

		// key: IEdge, value: curveId
		private IDictionary<OblaLio.Modeler.IEdge, int> curve13Set = new Dictionary<OblaLio.Modeler.IEdge, int>();

		// key: IFace, value: surfaceId
		private IDictionary<OblaLio.Modeler.IFace, int> surfaceSet = new Dictionary<OblaLio.Modeler.IFace, int>();

		// key: IVertex, value: vertexID
		private IDictionary<OblaLio.Modeler.IVertex, int> vertexSet = new Dictionary<OblaLio.Modeler.IVertex, int>();

		// key: IEdge, value: edgeId
		private IDictionary<OblaLio.Modeler.IEdge, int> edgeSet = new Dictionary<OblaLio.Modeler.IEdge, int>();

		// key: ILoop, value: loopId
		private IDictionary<OblaLio.Modeler.ILoop, int> loopSet = new Dictionary<OblaLio.Modeler.ILoop, int>();

		// key: IFace, value: faceId
		private IDictionary<OblaLio.Modeler.IFace, int> faceSet = new Dictionary<OblaLio.Modeler.IFace, int>();

		// key: IShell, value: shellId
		private IDictionary<OblaLio.Modeler.IShell, int> shellSet = new Dictionary<OblaLio.Modeler.IShell, int>();

		// key: ISolidBody, value: bodyId
		private IDictionary<OblaLio.Modeler.ISolidBody, int> bodySet = new Dictionary<OblaLio.Modeler.ISolidBody, int>();

		// key: part index in DataArray, value: partId
		private IDictionary<int, int> partSet = new Dictionary<int, int>();

		// key: Component object value: componentId
		private IDictionary<QIFComponent, int> componentSet = new Dictionary<QIFComponent, int>();

		// key: Assembly object value: assemblyId
		private IDictionary<QIFAssembly, int> assemblySet = new Dictionary<QIFAssembly, int>();

		private IList<NoteType> noteSet = new List<NoteType>();

		private IList<NoteFlag> noteFlagSet = new List<NoteFlag>();

		// key: IDatumCallout, value: DatumTargetDefinitionBaseType
		private IDictionary<IDatumCallout, DatumTargetDefinitionBaseType> datumTargetSet = new Dictionary<IDatumCallout, DatumTargetDefinitionBaseType>();

		// key: IDatumFeature, value: DatumDefinition
		private IDictionary<IDatumFeature, DatumDefinition> datumFeatureSet = new Dictionary<IDatumFeature, DatumDefinition>();

		// key: IDatumSystem, value: DatumReferenceFrame
		private IDictionary<IDatumSystem, DatumReferenceFrame> datumReferenceFrameSet = new Dictionary<IDatumSystem, DatumReferenceFrame>();

		// key: IFeature, value: (FeatureDefinitionBaseType, FeatureNominalBaseType)
		private IDictionary<IFeature, Pair<FeatureDefinitionBaseType, FeatureNominalBaseType>> featureSet = new Dictionary<IFeature, Pair<FeatureDefinitionBaseType, FeatureNominalBaseType>>();

		// (FeatureDefinitionBaseType, FeatureNominalBaseType)
		private IList<Pair<FeatureDefinitionBaseType, FeatureNominalBaseType>> otherFeatureSet = new List<Pair<FeatureDefinitionBaseType, FeatureNominalBaseType>>();

		// GeometricCharacteristicDefinition
		private IList<GeometricCharacteristicDefinitionBaseType> geometricCharacteristicDefinitions = new List<GeometricCharacteristicDefinitionBaseType>();

		// GeometricCharacteristicNominal		
		private IList<GeometricCharacteristicNominalBaseType> geometricCharacteristicNominals = new List<GeometricCharacteristicNominalBaseType>();

		// key: IDimension, value: Pair<DimensionalCharacteristicDefinitionBaseType, DimensionalCharacteristicNominalBaseType>
		private IDictionary<IDimension, Pair<DimensionalCharacteristicDefinitionBaseType, DimensionalCharacteristicNominalBaseType>> dimensionSet = new Dictionary<IDimension, Pair<DimensionalCharacteristicDefinitionBaseType, DimensionalCharacteristicNominalBaseType>>();

		// Font list
		private IList<Font> fonts = new List<Font>();

		// PMIDisplay set
		private IList<PMIDisplay> PMIDisplaySet = new List<PMIDisplay>();

		// key: SpecialSymbol, value: SpecialSymbolString
		private IDictionary<char, string> specialSymbols = new Dictionary<char, string>();
        #endregion


        /// <summary>
        /// Stores the unit name for UnitScale and fills the specialSymbols map through
        /// InitSpecialSymbols before any writing takes place.
        /// </summary>
        public QIFWriter(string exportUnits)
        {
            this.exportUnits = exportUnits;

            InitSpecialSymbols();
        }

        /// <summary>
        /// Factor per metre for the export unit: "MM" gives 1000, "CM" 100, "M" 1, and "FEET" and
        /// "INCHES" give their per-metre ratios. A null, empty or unrecognised string, including
        /// lower-case "mm", falls back to 1, so no conversion is applied.
        /// </summary>
        public double UnitScale
        {
            get
            {
                double scale = 1;
                if (!string.IsNullOrEmpty(this.exportUnits))
                {
                    if (this.exportUnits == "MM")
                    {
                        scale = 1000;
                    }
                    else if (this.exportUnits == "CM")
                    {
                        scale = 100;
                    }
                    else if (this.exportUnits == "M")
                    {
                        scale = 1;
                    }
                    else if (this.exportUnits == "FEET")
                    {
                        scale = 3.2808398950131235;
                    }
                    else if (this.exportUnits == "INCHES")
                    {
                        scale = 39.370078740157481;
                    }
                }
                return scale;
            }
        }

		#region Helper Methods

		/// <summary>
		/// Returns the current value of the shared id counter and then increments it. Every entity,
		/// feature and component gets a distinct id, and the sequence of calls decides which number
		/// each one receives.
		/// </summary>
		private int GetNextId()
		{
			return id++;
		}

		/// <summary>
		/// Numbers an edge and its end vertices, skipping anything already numbered. Starting from
		/// counter 10 with two new vertices, the ids are: curve 10, start vertex 11, start point
		/// 12, end vertex 13, end point 14, edge 15.
		/// </summary>
		private void TraversalEdge(OblaLio.Modeler.IEdge edge)
		{
			if (!curve13Set.ContainsKey(edge))
				curve13Set.Add(edge, GetNextId());
			// Edges that share vertices, or a closed edge whose Start and End are the same vertex,
			// number each vertex only once, because the second check finds it already present.
			if (!vertexSet.ContainsKey(edge.Start))
			{
				vertexSet.Add(edge.Start, GetNextId());
				// A vertex takes two consecutive ids under the same IVertex key, one in vertexSet
				// for the topology and one in pointSet for its geometric point.
				pointSet.Add(edge.Start, GetNextId());
			}
			if (!vertexSet.ContainsKey(edge.End))
			{
				vertexSet.Add(edge.End, GetNextId());
				pointSet.Add(edge.End, GetNextId());
			}
			if (!edgeSet.ContainsKey(edge))
			{
				edgeSet.Add(edge, GetNextId());
			}
		}

		/// <summary>
		/// Numbers a face in this order: its surface, then each non-empty loop followed by that
		/// loop's fins (as 2D curves), and the face itself last. Already-numbered objects are
		/// skipped, so revisiting a face changes nothing.
		/// </summary>
		private void TraversalFace(OblaLio.Modeler.IFace face)
		{
			if (!surfaceSet.ContainsKey(face))
				surfaceSet.Add(face, GetNextId());
			foreach (OblaLio.Modeler.ILoop loop in face.Loops)
			{
				// Loops with no fins get no loop id and add no curves.
				if (loop.Fins.Count != 0)
				{
					if (!loopSet.ContainsKey(loop))
						loopSet.Add(loop, GetNextId());
					foreach (OblaLio.Modeler.IFin fin in loop.Fins)
					{
						if (!curve12Set.ContainsKey(fin))
							curve12Set.Add(fin, GetNextId());
					}
				}
			}
			if (!faceSet.ContainsKey(face))
			{
				faceSet.Add(face, GetNextId());
			}
		}

		/// <summary>
		/// Numbers all faces, then all edges, then shells, then the body. Because the body id is
		/// taken last, it is always larger than the ids of the entities it contains that are
		/// numbered in this call.
		/// </summary>
		private void TraversalBody(OblaLio.Modeler.ISolidBody solidBody)
		{
			foreach (OblaLio.Modeler.IFace face in solidBody.Faces)
			{
				TraversalFace(face);
			}
			foreach (OblaLio.Modeler.IEdge edge in solidBody.Edges)
			{
				TraversalEdge(edge);
			}
			foreach (OblaLio.Modeler.IShell shell in solidBody.Shells)
			{
				if (!shellSet.ContainsKey(shell))
				{
					shellSet.Add(shell, GetNextId());
				}
			}
			if (!bodySet.ContainsKey(solidBody))
				bodySet.Add(solidBody, GetNextId());
		}

		/// <summary>
		/// Traverses the PMI of each distinct master part once. data must not be empty, because the
		/// first entry is read unconditionally.
		/// </summary>
		private void TraversalPMI(List<DataArray> data)
		{
			IDetailSettings detail = DetailSettingsHelper.GetSettings(data[0].Part);
			// The GDT standard of the whole export comes from the first entry's part settings.
			formalGDTStandard = (GDTStandard)detail.GDTStandard;
			if (data.Count == 1)
			{
				IPart p = Occurrence.GetMaster<IPart>(data[0].Part);
				TraversalPartPMI(p);
			}
			else
			{
				IList<IPart> parts = new List<IPart>();
				for (int i = 0; i < data.Count; i++)
				{
					IPart part = Occurrence.GetMaster<IPart>(data[i].Part);
					// Several occurrences can resolve to the same master part; the list lookup
					// keeps that part's PMI from being traversed twice.
					if (!parts.Contains(part))
					{
						TraversalPartPMI(part);
						parts.Add(part);
					}
				}
			}
		}

        /// <summary>
        /// Builds the part/assembly structure from the flat list. A single entry is exported as a
        /// bare part. With several entries, each top-level entry becomes a root component, and
        /// nested entries are consumed by TraversalChildren.
        /// </summary>
        private void TraversalModel(List<DataArray> data, string xmlFile)
		{
			//build the parts bodies
			if (data.Count == 1)
			{
				TraversalPart(data, 0);
				// With only one entry, TraversalPart returns no component, so the root is the part
				// id stored under index 0.
				partSet.TryGetValue(0, out rootId);
			}
			else
			{
				IList<QIFComponent> rootComponents = new List<QIFComponent>();
				for (int i = 0; i < data.Count; i++)
				{
					// Placements that are equal as dictionary keys share one transform id; a
					// transform id is taken before the component that refers to it.
					if (!transformSet.ContainsKey(data[i].Placement))
						transformSet.Add(data[i].Placement, GetNextId());

					QIFComponent rootComponent = null;

					// A non-leaf entry consumes its whole subtree and moves i, passed by ref, to
					// the subtree's last index, so the loop's i++ continues with the next sibling.
					if (data[i].LeafNode)
						rootComponent = TraversalPart(data, i);
					else
						rootComponent = TraversalChildren(data, ref i);
					if (rootComponent != null)
						rootComponents.Add(rootComponent);

				}

				if (rootComponents.Count == 1)
				{
					//最高层一个对象 无parent节点
					rootId = rootComponents[0].RefId;
					// A single root needs no parent: rootId points straight at the part or
					// assembly it references, and the component is dropped from componentSet.
					componentSet.Remove(rootComponents[0]);
				}
				else
				{
					// Several roots are grouped under a new assembly that has no part, is named
					// after the output file name without its extension, and has its origin at
					// zero.
					QIFAssembly assem = new QIFAssembly(null, GetNextId(), System.IO.Path.GetFileNameWithoutExtension(xmlFile), new Point3D(0, 0, 0));
					assem.Components = rootComponents;
					assemblySet.Add(assem, assem.Id);
					rootId = assem.Id;
				}
			}
		}

		/// <summary>
		/// Reuses the part id of an earlier entry with the same Part and the same number of nominal
		/// bodies; returns -1 if there is none. Only indices that created a new part are in
		/// partSet, so a match always resolves to the first such index. For idx 0 the loop is empty
		/// and the result is -1.
		/// </summary>
		private int FindPartId(List<DataArray> data, int idx)
		{
			for (int i = 0; i < idx; i++)
			{
				int partID;
				if (data[idx].Part == data[i].Part
					&& data[idx].NomBodies.Count == data[i].NomBodies.Count
					&& partSet.TryGetValue(i, out partID))
				{
					return partID;
				}
			}
			return -1;
		}

		// 返回QIFComponent 用于Traversal Tree形式的Assembly结构
		private QIFComponent TraversalPart(List<DataArray> data, int i)
		{
			// For a new part, its bodies are numbered first and the part id is taken afterwards,
			// so the part id is larger than those body ids.
			int partID = FindPartId(data, i);
			if (partID == -1)
			{ // part nodel has not already been written			  
			  // Create new part
				foreach (INominalBody nom in data[i].NomBodies)
				{
					// Each nominal body's Form must be an IBodyForm, otherwise the cast throws.
					TraversalBody(((IBodyForm)nom.Form).Body);
				}
				partID = GetNextId();
				partSet.Add(i, partID); // set also the index to make sure the same part is not checked twice			
            }

            // Count == 1: "master part" is not exported; AssemblyInfo uses information from "master part".
            if (data.Count == 1)
                return null;
            else
            {
                int tranformID;
                transformSet.TryGetValue(data[i].Placement, out tranformID);
                // The false flag marks a component that refers to a part id; TraversalChildren
                // passes true along with an assembly id.
                QIFComponent component = new QIFComponent(GetNextId(), tranformID, false, partID, data[i].Name);
                componentSet.Add(component, component.Id);
                return component;
            }
		}

		/// <summary>
		/// Creates an assembly and its component for entry i, then adds each following entry deeper
		/// than it as a child, recursing for nested assemblies. For depths [0,1,1,0], called at
		/// i=0: entries 1 and 2 become children, the loop stops at i=3, and i-- leaves i at 2 so
		/// the caller's increment lands on 3.
		/// </summary>
		private QIFComponent TraversalChildren(List<DataArray> data, ref int i)
		{
			int startDepth = data[i].Depth;

			QIFAssembly assembly = new QIFAssembly(data[i].Part, GetNextId(), data[i].Name, data[i].Part.WorldOrigin.Origin);
			assemblySet.Add(assembly, assembly.Id);
			int tranformID;
			transformSet.TryGetValue(data[i].Placement, out tranformID);
			QIFComponent component = new QIFComponent(GetNextId(), tranformID, true, assembly.Id, data[i].Name);
			componentSet.Add(component, component.Id);

			// Moves past the assembly's own entry; the loop ends at the first entry not deeper
			// than startDepth, or at the end of the list.
			i++;
			while (i < data.Count && data[i].Depth > startDepth)
			{
				if (!transformSet.ContainsKey(data[i].Placement))
					transformSet.Add(data[i].Placement, GetNextId());

				QIFComponent childComponent = null;
				if (data[i].LeafNode == true)
				{
					childComponent = TraversalPart(data, i);

				}
				else
				{
					childComponent = TraversalChildren(data, ref i);
				}
				assembly.Components.Add(childComponent);
				i++;
			}
			// Steps back onto the last entry of the subtree, because the caller increments i after
			// this call returns.
			i--;

			return component;
		}
        #endregion

        #region PMI Declaration
        // Return modeler reference object Id
        private int GetPMIReferenceID(IEvaluation eval)
		{
			// Looks up faces first, then edges. Only objects already numbered by TraversalFace or
			// TraversalEdge resolve; anything else returns -1.
			if (eval is INominalFace nomFace && faceSet.TryGetValue(nomFace.ModelerFace, out int id)) return id;
            if (eval is INominalEdge nomEdge && edgeSet.TryGetValue(nomEdge.ModelerEdge, out int id2)) return id2;
            return -1; // Can't indentify ref object
        }


        // convert Leader-Datumtarget
        // only work for Annotation(Leader) other than Datum
        private IList<int> GetPMIReferenceIDs(IAnnotation annotation)
		{
			// Collects the entities hit by each leader's end terminator, skipping datum targets.
			// Unresolved entities are dropped, duplicates are kept, and an annotation without
			// leaders gives an empty list.
			IList<int> ids = new List<int>();
			foreach (ILeader leader in annotation.GetChildren<ILeader>())
			{
				foreach (IEvaluation eval in leader.EndTerminator.Determinants)
				{
					if (!(eval is IDatumTarget))
					{
						int gotId = GetPMIReferenceID(eval);
						if (gotId != -1) ids.Add(gotId);
					}
				}
			}
			return ids;
		}

		// get ReferenceFeatureSet base on IDimension
		private IList<int> GetPMIReferenceIDs(IDimension dimension)
		{
			IList<int> ids = new List<int>();
			foreach (IDerivedGeometry derived in dimension.Items)
			{
				IList<IEvaluation> children = new List<IEvaluation>(); // for nominal hole
				// Each item must implement IHasDeterminants, otherwise the cast throws; its
				// determinants are evaluated in the dimension's context.
				foreach (IEvaluation dim in ((IHasDeterminants)derived).Determinants(dimension.Context))
				{
					// A nominal hole has no single face id, so it is replaced by all of its faces.
					if (dim is INominalHole)
					{
						foreach (INominalFace face in (dim as INominalHole).Faces)
							children.Add(face);
						continue;
					}
					children.Add(dim);
				}
				foreach (IEvaluation dim in children)
				{
					int gotId = GetPMIReferenceID(dim);
					if (gotId != -1) ids.Add(gotId);
				}
			}
			return ids;
		}

		// get ReferenceFeatureSet base on IDatumFeature
		private IList<int> GetPMIReferenceIDs(IDatumFeature datumFeature)
		{
			// Resolves each determinant face of the datum feature to its face id; faces without an
			// id are dropped.
			IList<int> ids = new List<int>();
			foreach (INominalFace face in datumFeature.Determinants)
			{
				int gotId = GetPMIReferenceID(face);
				if (gotId != -1) ids.Add(gotId);
			}
			return ids;
		}

		// get ReferenceFeatureSet base on IFeature
		IList<int> GetPMIReferenceIDs(IFeature feature)
		{
			IList<int> ids = new List<int>();
			foreach (INominalFace face in feature.NominalFaces)
			{
				int gotId = GetPMIReferenceID(face);
				if (gotId != -1) ids.Add(gotId);
			}
			return ids;
		}

        // create FeatureDefinition, Feature by INominalFace : plane
        int CreatePlaneFeature(INominalFace nomFace)
        {
            // Returns -1 without creating anything if the face is not planar. Otherwise it returns
            // the id of the new nominal.
            IPlane plane = nomFace.GetGeometry<IPlane>();
            if (plane == null) return -1;
            // This can be -1 when the face was not numbered during traversal, and that value is
            // then left out of the references.
            int refObjId = GetPMIReferenceID(nomFace);
            IList<int> referenceIds = new List<int>();
            if (refObjId != -1) referenceIds.Add(refObjId);
            IPart part = nomFace.GetParent<IPart>();

            // The definition takes its id before the nominal, so the two ids are consecutive and
            // the nominal refers back to the definition.
            PlaneFeatureDefinition definition = new PlaneFeatureDefinition(GetNextId());
            PlaneFeatureNominal nominal = new PlaneFeatureNominal(part, GetNextId(), definition.Id, referenceIds, plane.Origin, plane.Direction);

            // Add to his list
            otherFeatureSet.Add(new Pair<FeatureDefinitionBaseType, FeatureNominalBaseType>(definition, nominal));

            // The pair goes to otherFeatureSet because there is no IFeature to key it by.
            return nominal.Id;
        }

        // create FeatureDefinition, Feature by IPlanarSurfaceFeature
        int CreatePlaneFeature(IPlanarSurfaceFeature planarSurfaceFeature)
		{
			// Unlike the face-based overload, the pair is keyed by the feature in featureSet;
			// Dictionary.Add throws if the same feature is created twice.
			PlaneFeatureDefinition definition = new PlaneFeatureDefinition(GetNextId());
			
			IList<int> referenceFeatureIds = GetPMIReferenceIDs(planarSurfaceFeature);
			IPlane geom = null;
			planarSurfaceFeature.TryGetGeometry(out geom);
			PlaneFeatureNominal nominal = new PlaneFeatureNominal(planarSurfaceFeature.Parent, GetNextId(), definition.Id, referenceFeatureIds, geom.Origin, geom.Direction);
				
			featureSet.Add(planarSurfaceFeature, new Pair<FeatureDefinitionBaseType, FeatureNominalBaseType>(definition, nominal));
			
			return nominal.Id;
		}

		// create FeatureDefinition, Feature by ICylindricalSurfaceFeature
		int CreateCylinderFeature(ICylindricalSurfaceFeature cylindricalSurfaceFeature)
		{
			ICylinder cylinder = null;
			cylindricalSurfaceFeature.TryGetGeometry(out cylinder);
			// Whether the feature is internal or external is decided by the first nominal face
			// only: a reversed face gives INTERNAL.
			InternalExternal internalExternal = cylindricalSurfaceFeature.NominalFaces.GetFirstMember().IsReversed ? 
                InternalExternal.INTERNAL : InternalExternal.EXTERNAL;

            // The definition stores the diameter, twice the radius: a radius of 5 gives 10. The
            // nominal carries the axis origin and direction.
            CylinderFeatureDefinition definition = new CylinderFeatureDefinition(GetNextId(), internalExternal, 2 * cylinder.Radius);
            IList<int> referenceFeaturIds = GetPMIReferenceIDs(cylindricalSurfaceFeature);
			ILine line = null;
			cylindricalSurfaceFeature.TryGetAxis(out line);
            CylinderFeatureNominal nominal =
                new CylinderFeatureNominal(
                    cylindricalSurfaceFeature.Parent,
                    GetNextId(),
                    definition.Id,
                    referenceFeaturIds,
                    line.Origin,
                    line.Direction);
				
			featureSet.Add(cylindricalSurfaceFeature, new Pair<FeatureDefinitionBaseType, FeatureNominalBaseType>(definition, nominal));
			
			return nominal.Id;
		}

		// create FeatureDefinition, Feature by ISphericalSurfaceFeature
		int CreateSphereFeature(ISphericalSurfaceFeature sphericalSurfaceFeature)
		{
			ISphere sphere = null;
			sphericalSurfaceFeature.TryGetGeometry(out sphere);
			
			InternalExternal internalExternal = sphericalSurfaceFeature.NominalFaces.GetFirstMember().IsReversed ? 
                InternalExternal.INTERNAL : InternalExternal.EXTERNAL;
            // As with the cylinder, the size is stored as the diameter; the nominal carries only
            // the sphere's centre.
            SphereFeatureDefinition definition = new SphereFeatureDefinition(GetNextId(), internalExternal, 2 * sphere.Radius);
            IList<int> referenceFeaturIds = GetPMIReferenceIDs(sphericalSurfaceFeature);
            SphereFeatureNominal nominal =
                new SphereFeatureNominal(
                    sphericalSurfaceFeature.Parent,
                    GetNextId(),
                    definition.Id,
                    referenceFeaturIds,
                    sphere.Origin);
				
			featureSet.Add(sphericalSurfaceFeature, new Pair<FeatureDefinitionBaseType, FeatureNominalBaseType>(definition, nominal));
			
			return nominal.Id;
		}

		// create FeatureDefinition, Feature by IWidthFeature
		int CreateWidthFeature(IWidthFeature widthFeature)
		{
			IPlane plane = null;
			widthFeature.TryGetGeometry(out plane);

			InternalExternal internalExternal = widthFeature.NominalFaces.GetFirstMember().IsReversed ? 
                InternalExternal.INTERNAL : InternalExternal.EXTERNAL;

            // opposite plane
            IPlane lastPlane = widthFeature.NominalFaces.GetFirstMember().GetGeometry<IPlane>();
            // The width is the distance from the first face's plane origin to its projection onto
            // the last face's plane. For planes z=0 and z=8, the origin (0,0,0) projects to
            // (0,0,8), giving a width of 8.
            double width = Point3D.GetDistanceOfTwoPoints(((IPlane)widthFeature.NominalFaces.GetLastMember().GetGeometry<IPlane>()).ProjectPoint(lastPlane.Origin).Point, lastPlane.Origin);
            // The slot end is always set to UNDEFINED.
            OppositePlanesFeatureDefinition definition = new OppositePlanesFeatureDefinition(GetNextId(), internalExternal, width, new SlotEndType(SlotEnd.UNDEFINED));
            IList<int> referenceFeaturIds = GetPMIReferenceIDs(widthFeature);
            OppositePlanesFeatureNominal nominal =
                new OppositePlanesFeatureNominal(
                    widthFeature.Parent,
                    GetNextId(),
                    definition.Id,
                    referenceFeaturIds,
                    plane);

			// Keyed by the feature, so a second call for the same width feature throws on Add.
			featureSet.Add(widthFeature, new Pair<FeatureDefinitionBaseType, FeatureNominalBaseType>(definition, nominal));
			
			return nominal.Id;
		}
		#endregion
	}
}
