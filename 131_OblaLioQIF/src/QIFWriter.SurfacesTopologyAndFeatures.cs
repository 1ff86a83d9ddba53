/*
 * Serializes modeler geometry, B-rep topology, part and assembly structure and feature nominals
 * into QIF-style XML elements through a shared XmlWriter, each element carrying the integer id the
 * caller assigns. WriteSurface sends a face to one surface writer according to its SurfaceType.
 * The topology writers (vertex, edge, loop, face, shell, body) emit only references to ids of
 * other elements, so callers must keep those ids consistent across calls. Lengths and positions
 * are multiplied by UnitScale, while directions, angle domains, knots and weights are written
 * unscaled. Feature output first pairs definitions with nominals, then writes all definitions
 * followed by all nominals.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Xml;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.QIF
{
    public partial class QIFWriter
    {
        /// <summary>
        /// Chooses the writer from face.SurfaceType; a surface type not listed in the switch
        /// produces no element at all for the id passed in.
        /// </summary>
        private void WriteSurface(XmlWriter writer, IFace face, int id)
        {
            switch (face.SurfaceType)
            {
                case SurfaceType.Plane: WritePlane(writer, face, id); break;
                case SurfaceType.Cylinder: WriteCylinder(writer, face, id); break;
                case SurfaceType.Cone: WriteCone(writer, face, id); break;
                case SurfaceType.Torus: WriteTorus(writer, face, id); break;
                case SurfaceType.Sphere: WriteSphere(writer, face, id); break;
                // General surfaces go through the NURBS path, which itself writes nothing when no
                // spline data can be obtained.
                case SurfaceType.General: WriteNurbs23(writer, face, id); break;
            }
        }

        private void WritePlane(XmlWriter writer, IFace face, int id)
        {
            // Relies on SurfaceType having selected this writer, so face.Surface is expected to be
            // an IPlane here; the same holds for the cast in each of the other surface writers.
            IPlane plane = face.Surface as IPlane;
            writer.WriteStartElement("Plane23");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteStartElement("Plane23Core");
            // The parameter ranges are multiplied by UnitScale like lengths and formatted with the
            // invariant culture so the decimal separator is a period; for example a U range of
            // 0..10 with UnitScale 25.4 becomes "0 254".
            string uDomain = string.Format(CultureInfo.InvariantCulture, "{0} {1}", plane.ParameterizationU.Range.Start * UnitScale, plane.ParameterizationU.Range.End * UnitScale);
            string vDomain = string.Format(CultureInfo.InvariantCulture, "{0} {1}", plane.ParameterizationV.Range.Start * UnitScale, plane.ParameterizationV.Range.End * UnitScale);
            writer.WriteAttributeString("domainU", uDomain);
            writer.WriteAttributeString("domainV", vDomain);

            // Only the origin is scaled; DirX and DirY of the frame are directions and are passed
            // without a scale.
            WriteElement(writer, "Origin", plane.Frame.Origin, UnitScale);
            WriteElement(writer, "DirU", plane.Frame.DirX);
            WriteElement(writer, "DirV", plane.Frame.DirY);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void WriteCylinder(XmlWriter writer, IFace face, int id)
        {
            ICylinder cylinder = face.Surface as ICylinder;
            writer.WriteStartElement("Cylinder23");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteStartElement("Cylinder23Core");
            // The modeler gives a radius while the element takes a diameter, so radius 5 with
            // UnitScale 1 writes 10.
            WriteElement(writer, "Diameter", 2.0 * cylinder.Radius, UnitScale);
            // The axial extent comes from the span of the V parameter range, so V running from 0
            // to 20 gives Length 20 before scaling.
            WriteElement(writer, "Length", cylinder.ParameterizationV.Range.Span, UnitScale);
            writer.WriteStartElement("Axis");
            WriteElement(writer, "AxisPoint", cylinder.Origin, UnitScale);
            WriteElement(writer, "Direction", cylinder.Direction);
            writer.WriteEndElement();

            // The sweep starts at DirX and covers the U parameter range as an angle domain, which
            // is written without UnitScale.
            writer.WriteStartElement("Sweep");
            WriteElement(writer, "DirBeg", cylinder.DirX);
            WriteElement(writer, "DomainAngle", cylinder.ParameterizationU.Range);
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void WriteCone(XmlWriter writer, IFace face, int id)
        {
            ICone cone = face.Surface as ICone;

            writer.WriteStartElement("Cone23");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteStartElement("Cone23Core");
            // The circle at Origin gives the bottom diameter; the top diameter is written as 0
            // because the cone closes at its apex.
            WriteElement(writer, "DiameterBottom", 2.0 * cone.Radius, UnitScale);
            WriteElement(writer, "DiameterTop", 0);
            // Length is the straight distance from Origin to Apex, and the axis direction below
            // points from Origin toward Apex, so the bottom lies at AxisPoint and the top at the
            // apex.
            WriteElement(writer, "Length", Point3D.GetDistanceOfTwoPoints(cone.Origin, cone.Apex), UnitScale);
            writer.WriteStartElement("Axis");
            WriteElement(writer, "AxisPoint", cone.Origin, UnitScale);
            WriteElement(writer, "Direction", new Direction(cone.Origin, cone.Apex));
            writer.WriteEndElement();

            writer.WriteStartElement("Sweep");
            WriteElement(writer, "DirBeg", cone.DirX);
            WriteElement(writer, "DomainAngle", cone.ParameterizationU.Range);
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void WriteSphere(XmlWriter writer, IFace face, int id)
        {
            ISphere sphere = face.Surface as ISphere;

            writer.WriteStartElement("Sphere23");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteStartElement("Sphere23Core");
            WriteElement(writer, "Diameter", 2.0 * sphere.Radius, UnitScale);
            WriteElement(writer, "Location", sphere.Origin, UnitScale);

            // Latitude comes from the V parameter range and longitude from the U range, with DirX
            // as the prime meridian and DirZ as the north pole.
            writer.WriteStartElement("LatitudeLongitudeSweep");
            WriteElement(writer, "DirMeridianPrime", sphere.DirX);
            WriteElement(writer, "DomainLatitude", sphere.ParameterizationV.Range);
            WriteElement(writer, "DomainLongitude", sphere.ParameterizationU.Range);
            WriteElement(writer, "DirNorthPole", sphere.DirZ);
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void WriteTorus(XmlWriter writer, IFace face, int id)
        {
            ITorus torus = face.Surface as ITorus;

            writer.WriteStartElement("Torus23");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteStartElement("Torus23Core");
            // Both radii are doubled into diameters; minor radius 2 and major radius 10 write 4
            // and 20 before scaling.
            WriteElement(writer, "DiameterMinor", 2.0 * torus.MinorRadius, UnitScale);
            WriteElement(writer, "DiameterMajor", 2.0 * torus.MajorRadius, UnitScale);
            writer.WriteStartElement("Axis");
            WriteElement(writer, "AxisPoint", torus.Origin, UnitScale);
            WriteElement(writer, "Direction", torus.Direction);
            writer.WriteEndElement();

            // As on the sphere, latitude uses the V range and longitude the U range, but no
            // north-pole element is written; the axis direction above serves that role.
            writer.WriteStartElement("LatitudeLongitudeSweep");
            WriteElement(writer, "DirMeridianPrime", torus.DirX);
            WriteElement(writer, "DomainLatitude", torus.ParameterizationV.Range);
            WriteElement(writer, "DomainLongitude", torus.ParameterizationU.Range);
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets NURBS data either directly from a face that is already NURBS or by converting a
        /// single-face copy to a spline, so the conversion runs on the temporary copy and not on
        /// the source face.
        /// </summary>
        private void WriteNurbs23(XmlWriter writer, IFace face, int id)
        {
            NurbsSurfaceData nurbsData = null;
            if (!face.IsNurbs)
            {
                // CopyFaces with a one-face collection yields a body whose first face is the copy
                // of this face; the using block disposes that temporary body once its data has
                // been read.
                using (ISolidBody copy = ((ISolidBody)face.Body).CopyFaces(CollectionHelper.Collection(face), null))
                {
                    // If the conversion returns false, nurbsData stays null and no element is
                    // written for this surface.
                    if (copy.Faces.GetFirstMember().ConvertToSplineInPlace(null))
                    {
                        IModelerSurface newSurface = copy.Faces.GetFirstMember().Surface as IModelerSurface;
                        nurbsData = newSurface.GetNurbsData(true);
                    }
                }
            }
            else
            {
                IModelerSurface surface = face.Surface as IModelerSurface;
                nurbsData = surface.GetNurbsData(true);
            }

            // Either branch can leave nurbsData null, in which case nothing is written, not even
            // an empty Nurbs23 element.
            if (nurbsData == null)
                return;

            writer.WriteStartElement("Nurbs23");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteStartElement("Nurbs23Core");

            //degrees + 1
            WriteElement(writer, "OrderU", nurbsData.uK);
            WriteElement(writer, "OrderV", nurbsData.vK);

            // One builder is reused for knots, control points and weights; it is cleared before
            // each list so text from one list does not carry into the next.
            StringBuilder sb = new StringBuilder();

            //U knots
            writer.WriteStartElement("KnotsU");
            // N is the count of knot values; each value is followed by a space, so the text ends
            // with a trailing space. Knots are parameter values and are not scaled.
            writer.WriteAttributeString("N", XmlConvert.ToString(nurbsData.uKnotsList.Count));
            for (int i = 0; i < nurbsData.uKnotsList.Count; i++)
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0} ", nurbsData.uKnotsList[i]);
            writer.WriteString(sb.ToString());
            writer.WriteEndElement();

            //V knots
            sb.Clear();
            writer.WriteStartElement("KnotsV");
            writer.WriteAttributeString("N", XmlConvert.ToString(nurbsData.vKnotsList.Count));
            for (int i = 0; i < nurbsData.vKnotsList.Count; i++)
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0} ", nurbsData.vKnotsList[i]);
            writer.WriteString(sb.ToString());
            writer.WriteEndElement();

            //control points
            sb.Clear();
            writer.WriteStartElement("CPs");
            // The count written is the number of control points, uN times vN, not the number of
            // coordinates, which is three times that.
            writer.WriteAttributeString("N", XmlConvert.ToString(nurbsData.uN * nurbsData.vN));
            for (int i = 0; i < nurbsData.uN; i++)
            {
                for (int j = 0; j < nurbsData.vN; j++)
                {
                    // controlsList is a flat x, y, z array with v varying fastest; for vN 4, i 1
                    // and j 2 the offset is 3*(1*4+2) = 18, so this point reads entries 18, 19 and
                    // 20. Each coordinate is scaled as a position.
                    int offset = 3 * (i * nurbsData.vN + j);
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} {2} ", nurbsData.controlsList[offset] * UnitScale, nurbsData.controlsList[offset + 1] * UnitScale, nurbsData.controlsList[offset + 2] * UnitScale);
                }
            }
            writer.WriteString(sb.ToString());
            writer.WriteEndElement();

            // Weights are written only for rational data with a non-null, non-empty list; they are
            // dimensionless and so are not scaled.
            if (nurbsData.rational && null != nurbsData.weightsList && nurbsData.weightsList.Count > 0)
            {
                sb.Clear();
                writer.WriteStartElement("Weights");
                writer.WriteAttributeString("N", XmlConvert.ToString(nurbsData.weightsList.Count));
                for (int i = 0; i < nurbsData.weightsList.Count; i++)
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0} ", nurbsData.weightsList[i]);
                writer.WriteString(sb.ToString());
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// An identity matrix produces an empty Transform element that still carries its id, so
        /// references to it still resolve. When only the translation differs, Rotation is left out
        /// and just Origin is written; Origin is written for every non-identity matrix, even when
        /// its translation is zero.
        /// </summary>
        private void WriteTransform(XmlWriter writer, Matrix m, int id)
        {
            writer.WriteStartElement("Transform");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));

            if (!m.IsIdentity)
            {
                if (!m.RotationElement.IsIdentity)
                {
                    // The three axes are the matrix DirX, DirY and DirZ, written unscaled.
                    writer.WriteStartElement("Rotation");
                    WriteElement(writer, "XDirection", m.DirX);
                    WriteElement(writer, "YDirection", m.DirY);
                    WriteElement(writer, "ZDirection", m.DirZ);
                    writer.WriteEndElement();
                }

                WriteElement(writer, "Origin", m.Translation, UnitScale);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a standalone scaled point element that WriteVertex can reference through
        /// refPointId.
        /// </summary>
        private void WritePoint(XmlWriter writer, Point3D pnt, int id)
        {
            writer.WriteStartElement("Point");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            WriteElement(writer, "XYZ", pnt, UnitScale);
            writer.WriteEndElement();
        }

        /// <summary>
        /// A vertex holds no coordinates of its own, only the id of a Point element, which must be
        /// written under that id.
        /// </summary>
        private void WriteVertex(XmlWriter writer, int id, int refPointId)
        {
            writer.WriteStartElement("Vertex");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteStartElement("Point");
            WriteElement(writer, "Id", refPointId);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// An edge only references its curve and its begin and end vertices by id; those elements
        /// carry the geometry.
        /// </summary>
        private void WriteEdge(XmlWriter writer, int id, int refCurveId, int refVertexBeginId, int refVertexEndId)
        {
            writer.WriteStartElement("Edge");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteStartElement("Curve");
            WriteElement(writer, "Id", refCurveId);
            writer.WriteEndElement();
            writer.WriteStartElement("VertexBeg");
            WriteElement(writer, "Id", refVertexBeginId);
            writer.WriteEndElement();
            writer.WriteStartElement("VertexEnd");
            WriteElement(writer, "Id", refVertexEndId);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each Triple holds the edge id (First), whether the edge is used turned (Second, written
        /// as 1 or 0) and the id of a Curve12 parameter curve (Third). CoEdges follow the list
        /// order, N equals the list count, and form is written verbatim.
        /// </summary>
        private void WriteLoop(XmlWriter writer, int id, string form, IList<Triple<int, bool, int>> refFinIds)
        {
            writer.WriteStartElement("Loop");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteAttributeString("form", form);
            writer.WriteStartElement("CoEdges");
            writer.WriteAttributeString("N", XmlConvert.ToString(refFinIds.Count));
            foreach (Triple<int, bool, int> refFin in refFinIds)
            {
                writer.WriteStartElement("CoEdge");
                writer.WriteStartElement("EdgeOriented");
                writer.WriteAttributeString("turned", (refFin.Second) ? "1" : "0");
                WriteElement(writer, "Id", refFin.First);
                writer.WriteEndElement();
                writer.WriteStartElement("Curve12");
                WriteElement(writer, "Id", refFin.Third);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// turned marks a face whose orientation is reversed against its surface. Only Color.Empty
        /// suppresses the color attribute, so black still writes "0 0 0", and the alpha channel is
        /// never written. LoopIds is left out when the face has no loops.
        /// </summary>
        private void WriteFace(XmlWriter writer, int id, Color color, int refSurfaceId, bool reverse, IList<int> refLoopIds)
        {
            writer.WriteStartElement("Face");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteAttributeString("turned", (reverse) ? "1" : "0");
            if (!color.IsEmpty)
                writer.WriteAttributeString("color", string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", color.R, color.G, color.B));
            writer.WriteStartElement("Surface");
            WriteElement(writer, "Id", refSurfaceId);
            writer.WriteEndElement();
            if (refLoopIds.Count > 0)
                WriteElement(writer, "LoopIds", refLoopIds);
            writer.WriteEndElement();
        }

        /// <summary>
        /// FaceIds is written even when the list is empty; closed becomes 1 or 0.
        /// </summary>
        private void WriteShell(XmlWriter writer, int id, bool closed, IList<int> refFaceIds)
        {
            writer.WriteStartElement("Shell");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            writer.WriteAttributeString("closed", (closed) ? "1" : "0");
            WriteElement(writer, "FaceIds", refFaceIds);
            writer.WriteEndElement();
        }

        /// <summary>
        /// ShellIds and FaceIds are always written, while the loop, edge and vertex id lists appear
        /// only when non-empty. Label, color and hidden are attributes left out when null or empty,
        /// Color.Empty or false respectively.
        /// </summary>
        private void WriteBody(XmlWriter writer, int id, string label, Color color, bool hidden,
            IList<int> refShellIds, IList<int> refFaceIds, IList<int> refLoopIds, IList<int> refEdgeIds, IList<int> refVertexIds)
        {
            writer.WriteStartElement("Body");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            if (!string.IsNullOrEmpty(label))
                writer.WriteAttributeString("label", label);
            if (!color.IsEmpty)
                writer.WriteAttributeString("color", string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", color.R, color.G, color.B));
            if (hidden)
                writer.WriteAttributeString("hidden", "1");
            WriteElement(writer, "ShellIds", refShellIds);
            WriteElement(writer, "FaceIds", refFaceIds);
            if (refLoopIds.Count > 0)
                WriteElement(writer, "LoopIds", refLoopIds);
            if (refEdgeIds.Count > 0)
                WriteElement(writer, "EdgeIds", refEdgeIds);
            if (refVertexIds.Count > 0)
                WriteElement(writer, "VertexIds", refVertexIds);
            writer.WriteEndElement();
        }

        /// <summary>
        /// The reference id lists sit directly under Part and each is skipped when empty, while
        /// label, origin and body ids go into DefinitionInternal. The label has no emptiness check
        /// here, unlike WriteBody. Each origin coordinate is scaled, so (1, 2, 3) with UnitScale 10
        /// becomes "10 20 30".
        /// </summary>
        private void WritePart(XmlWriter writer, int id, string label, Point3D origin, IList<int> refBodyIds,
            IList<int> refFeatureNominalIds, IList<int> refCharacteristicNominalIds,
            IList<int> refNoteIds, IList<int> refDatumDefinitionIds,
            IList<int> refDatumTargetDefinitionIds, IList<int> refDatumReferenceFrameIds)
        {
            writer.WriteStartElement("Part");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));

            if (refFeatureNominalIds.Count > 0)
                WriteElement(writer, "FeatureNominalIds", refFeatureNominalIds);
            if (refCharacteristicNominalIds.Count > 0)
                WriteElement(writer, "CharacteristicNominalIds", refCharacteristicNominalIds);
            if (refNoteIds.Count > 0)
                WriteElement(writer, "NoteIds", refNoteIds);
            if (refDatumDefinitionIds.Count > 0)
                WriteElement(writer, "DatumDefinitionIds", refDatumDefinitionIds);
            if (refDatumTargetDefinitionIds.Count > 0)
                WriteElement(writer, "DatumTargetDefinitionIds", refDatumTargetDefinitionIds);
            if (refDatumReferenceFrameIds.Count > 0)
                WriteElement(writer, "DatumReferenceFrameIds", refDatumReferenceFrameIds);

            writer.WriteStartElement("DefinitionInternal");
            writer.WriteAttributeString("label", label);
            writer.WriteAttributeString("originMassProperty", string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", origin.X * UnitScale, origin.Y * UnitScale, origin.Z * UnitScale));
            WriteElement(writer, "BodyIds", refBodyIds);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// A component links a Transform id with the id of what it places; the reference element is
        /// named Assembly when IsAssembly is true and Part otherwise, and holds component.RefId in
        /// both cases.
        /// </summary>
        private void WriteComponent(XmlWriter writer, QIFComponent component)
        {
            writer.WriteStartElement("Component");
            writer.WriteAttributeString("id", XmlConvert.ToString(component.Id));
            writer.WriteStartElement("Transform");
            WriteElement(writer, "Id", component.TransformId);
            writer.WriteEndElement();

            if (component.IsAssembly)
                writer.WriteStartElement("Assembly");
            else
                writer.WriteStartElement("Part");
            WriteElement(writer, "Id", component.RefId);
            writer.WriteEndElement();

            writer.WriteStartElement("DefinitionInternal");
            writer.WriteAttributeString("label", component.Label);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Follows the same optional-list rule as WritePart, but the component ids come from
        /// assembly.Components in enumeration order, each as its own Id element under ComponentIds
        /// with N set to the component count.
        /// </summary>
        private void WriteAssembly(XmlWriter writer, QIFAssembly assembly, 
            IList<int> refFeatureNominalIds, 
            IList<int> refCharacteristicNominalIds,
            IList<int> refNoteIds, IList<int> refDatumDefinitionIds,
            IList<int> refDatumTargetDefinitionIds, 
            IList<int> refDatumReferenceFrameIds)
        {
            writer.WriteStartElement("Assembly");
            writer.WriteAttributeString("id", XmlConvert.ToString(assembly.Id));

            if (refFeatureNominalIds.Count > 0)
                WriteElement(writer, "FeatureNominalIds", refFeatureNominalIds);
            if (refCharacteristicNominalIds.Count > 0)
                WriteElement(writer, "CharacteristicNominalIds", refCharacteristicNominalIds);
            if (refNoteIds.Count > 0)
                WriteElement(writer, "NoteIds", refNoteIds);
            if (refDatumDefinitionIds.Count > 0)
                WriteElement(writer, "DatumDefinitionIds", refDatumDefinitionIds);
            if (refDatumTargetDefinitionIds.Count > 0)
                WriteElement(writer, "DatumTargetDefinitionIds", refDatumTargetDefinitionIds);
            if (refDatumReferenceFrameIds.Count > 0)
                WriteElement(writer, "DatumReferenceFrameIds", refDatumReferenceFrameIds);

            writer.WriteStartElement("ComponentIds");
            writer.WriteAttributeString("N", XmlConvert.ToString(assembly.Components.Count));
            foreach (QIFComponent c in assembly.Components)
                WriteElement(writer, "Id", c.Id);
            writer.WriteEndElement();

            // Unlike WritePart, DefinitionInternal here has no BodyIds; the assembly origin is
            // scaled per coordinate.
            writer.WriteStartElement("DefinitionInternal");
            writer.WriteAttributeString("label", assembly.Label);
            writer.WriteAttributeString("originMassProperty", string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", assembly.Origin.X * UnitScale, assembly.Origin.Y * UnitScale, assembly.Origin.Z * UnitScale));
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// The component ids are written in list order, which gives the order of the path.
        /// </summary>
        private void WriteAsmPath(XmlWriter writer, int id, IList<int> componentIds)
        {
            writer.WriteStartElement("AsmPath");
            writer.WriteAttributeString("id", XmlConvert.ToString(id));
            WriteElement(writer, "ComponentIds", componentIds);
            writer.WriteEndElement();
        }

        /// <summary>
        /// The Features element is written only when featureSet holds at least one entry; this
        /// check does not look at otherFeatureSet.
        /// </summary>
        private void WriteFeatures(XmlWriter writer)
        {
            if (featureSet.Count > 0)
            {
                IList<FeatureDefinitionBaseType> features = new List<FeatureDefinitionBaseType>();
                IList<FeatureNominalBaseType> nominals = new List<FeatureNominalBaseType>();
                // Pairs from featureSet.Values and otherFeatureSet, in the order Walk.Over yields
                // them, are split into two parallel lists, so the definition and the nominal of
                // one pair keep the same position.
                foreach (Pair<FeatureDefinitionBaseType, FeatureNominalBaseType> pair in Walk.Over(featureSet.Values, otherFeatureSet))
                {
                    features.Add(pair.First);
                    nominals.Add(pair.Second);
                }

                writer.WriteStartElement("Features");
                // All definitions are written before all nominals, as two sibling groups inside
                // Features.
                WriteFeatureDefinitions(writer, features);
                WriteFeatureNominals(writer, nominals);
                writer.WriteEndElement();
            }
        }

        private void WriteFeatureNominals(XmlWriter writer, ICollection<FeatureNominalBaseType> features)
        {
            writer.WriteStartElement("FeatureNominals");
            foreach (FeatureNominalBaseType feature in features)
                WriteFeatureNominal(writer, feature);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each known nominal type is tested with its own as-cast rather than an else chain; an
        /// object of none of these types writes nothing.
        /// </summary>
        private void WriteFeatureNominal(XmlWriter writer, FeatureNominalBaseType feature)
        {
            PlaneFeatureNominal planeFeatureNominal = feature as PlaneFeatureNominal;
            if (planeFeatureNominal != null)
                WritePlaneFeatureNominal(writer, planeFeatureNominal);

            CylinderFeatureNominal cylinderFeatureNominal = feature as CylinderFeatureNominal;
            if (cylinderFeatureNominal != null)
                WriteCylinderFeatureNominal(writer, cylinderFeatureNominal);

            SphereFeatureNominal sphereFeatureNominal = feature as SphereFeatureNominal;
            if (sphereFeatureNominal != null)
                WriteSphereFeatureNominal(writer, sphereFeatureNominal);

            OppositePlanesFeatureNominal oppositePlanesFeatureNominal = feature as OppositePlanesFeatureNominal;
            if (oppositePlanesFeatureNominal != null)
                WriteOppositePlanesFeatureNominal(writer, oppositePlanesFeatureNominal);

            PatternFeatureNominal patternFeatureNominal = feature as PatternFeatureNominal;
            if (patternFeatureNominal != null)
                WritePatternFeatureNominal(writer, patternFeatureNominal);

            ConeFeatureNominal coneFeatureNominal = feature as ConeFeatureNominal;
            if (coneFeatureNominal != null)
                WriteConeFeatureNominal(writer, coneFeatureNominal);
        }

        /// <summary>
        /// These shared children come first in every nominal: the id of the definition the nominal
        /// belongs to and the internal entity ids it covers.
        /// </summary>
        private void WriteFeatureNominalBaseType(XmlWriter writer, FeatureNominalBaseType feature)
        {
            WriteElement(writer, "FeatureDefinitionId", feature.FeatureDefinitionId);
            WriteElement(writer, "EntityInternalIds", feature.EntityInternalIds);
        }

        private void WritePlaneFeatureNominal(XmlWriter writer, PlaneFeatureNominal planeFeatureNominal)
        {
            writer.WriteStartElement("PlaneFeatureNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(planeFeatureNominal.Id));
            WriteFeatureNominalBaseType(writer, planeFeatureNominal);
            // Location is scaled as a position; Normal is a direction and is not.
            WriteElement(writer, "Location", planeFeatureNominal.Location, UnitScale);
            WriteElement(writer, "Normal", planeFeatureNominal.Normal);
            writer.WriteEndElement();
        }

        private void WriteCylinderFeatureNominal(XmlWriter writer, CylinderFeatureNominal cylinderFeatureNominal)
        {
            writer.WriteStartElement("CylinderFeatureNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(cylinderFeatureNominal.Id));
            WriteFeatureNominalBaseType(writer, cylinderFeatureNominal);

            // The axis is written like the surface axes: a scaled point and an unscaled direction.
            writer.WriteStartElement("Axis");
            WriteElement(writer, "AxisPoint", cylinderFeatureNominal.AxisPoint, UnitScale);
            WriteElement(writer, "Direction", cylinderFeatureNominal.AxisDirection);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void WriteSphereFeatureNominal(XmlWriter writer, SphereFeatureNominal sphereFeatureNominal)
        {
            writer.WriteStartElement("SphereFeatureNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(sphereFeatureNominal.Id));
            WriteFeatureNominalBaseType(writer, sphereFeatureNominal);
            WriteElement(writer, "Location", sphereFeatureNominal.Location, UnitScale);
            writer.WriteEndElement();
        }

        private void WriteOppositePlanesFeatureNominal(XmlWriter writer,
            OppositePlanesFeatureNominal oppositePlanesFeatureNominal)
        {
            writer.WriteStartElement("OppositePlanesFeatureNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(oppositePlanesFeatureNominal.Id));
            WriteFeatureNominalBaseType(writer, oppositePlanesFeatureNominal);

            // The two opposite planes are represented by their center plane, written as a scaled
            // point and an unscaled normal.
            writer.WriteStartElement("CenterPlane");
            WriteElement(writer, "Point", oppositePlanesFeatureNominal.CenterPlane.Origin, UnitScale);
            WriteElement(writer, "Normal", oppositePlanesFeatureNominal.CenterPlane.Direction);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void WritePatternFeatureNominal(XmlWriter writer,
            PatternFeatureNominal patternFeatureNominal)
        {
            // A pattern nominal carries only the shared base children.
            writer.WriteStartElement("PatternFeatureNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(patternFeatureNominal.Id));
            WriteFeatureNominalBaseType(writer, patternFeatureNominal);
            writer.WriteEndElement();
        }

        private void WriteConeFeatureNominal(XmlWriter writer, ConeFeatureNominal coneFeatureNominal)
        {
            writer.WriteStartElement("ConeFeatureNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(coneFeatureNominal.Id));
            WriteFeatureNominalBaseType(writer, coneFeatureNominal);

            // The cone nominal stores only its axis, with the same scaling rule as the cylinder
            // nominal.
            writer.WriteStartElement("Axis");
            WriteElement(writer, "AxisPoint", coneFeatureNominal.AxisPoint, UnitScale);
            WriteElement(writer, "Direction", coneFeatureNominal.AxisDirection);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Definitions are written in the collection's order, which matches the order of the
        /// nominals built alongside them in WriteFeatures.
        /// </summary>
        private void WriteFeatureDefinitions(XmlWriter writer, ICollection<FeatureDefinitionBaseType> features)
        {
            writer.WriteStartElement("FeatureDefinitions");
            foreach (FeatureDefinitionBaseType feature in features)
                WriteFeatureDefinition(writer, feature);
            writer.WriteEndElement();
        }

    }

}
