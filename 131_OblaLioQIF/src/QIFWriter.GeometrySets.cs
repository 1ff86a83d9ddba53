/*
 * Serializes a boundary-representation model into the QIF XML sections for the header, geometry,
 * topology, parts, assemblies and components. Each set method walks a dictionary that maps a model
 * object (vertex, fin, edge, face, loop, shell, body, part, assembly) to the integer id it is
 * written with. For each entry it writes one child element through a per-item writer. Cross
 * references are resolved by looking up the related object in the other dictionaries, so all
 * dictionaries must be filled before any set is written. Entries whose referenced ids cannot be
 * found are skipped or left out of the reference lists. Geometry writers turn B-spline data and
 * analytic curves into QIF text, scaling lengths by UnitScale and formatting numbers with the
 * invariant culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Xml;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;


namespace OblaLio.QIF
{
    public partial class QIFWriter
    {
        /// <summary>
        /// Writes the header with fixed generator and source names and a single linear unit. The
        /// unit name falls back to "M" when exportUnits is null or empty, so the header always
        /// declares a unit.
        /// </summary>
        private void WriteHeader(XmlWriter writer)
        {
            writer.WriteStartElement(QIFConstants.HeaderElement);

            // Application
            writer.WriteStartElement(QIFConstants.ApplicationElement);
            WriteElement(writer, QIFConstants.NameElement, QIFConstants.OblaLioGeneratorName);
            writer.WriteEndElement();

            // ApplicationSource
            writer.WriteStartElement(QIFConstants.ApplicationSourceElement);
            WriteElement(writer, QIFConstants.NameElement, QIFConstants.OblaLioName);
            writer.WriteEndElement();

            // Units
            writer.WriteStartElement(QIFConstants.UnitsElement);
            // LinearUnit is nested inside Units, so two end-element calls follow the unit name and
            // a third closes the header itself.
            writer.WriteStartElement(QIFConstants.LinearUnitElement);
            if (!String.IsNullOrEmpty(exportUnits))
            {
                WriteElement(writer, QIFConstants.UnitNameElement, exportUnits);
            }
            else
            {
                WriteElement(writer, QIFConstants.UnitNameElement, "M");
            }
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes nothing at all when no points were collected. Otherwise the Number attribute is
        /// the dictionary count, and each vertex position is written with the id mapped to that
        /// vertex.
        /// </summary>
        private void WritePointSet( XmlWriter writer )
        {
            if ( pointSet.IsEmpty() )
                return;

            writer.WriteStartElement( QIFConstants.PointSetElement );
            // XmlConvert formats the count independently of the current culture, as the other
            // Number attributes in this class are.
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( pointSet.Count ) );
            foreach ( KeyValuePair<IVertex, int> i in pointSet )
            {
                WritePoint( writer, i.Key.Position, i.Value );
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one 2D parameter-space curve per fin. The set is keyed by fin rather than edge,
        /// so one edge can have a distinct curve on each face it bounds. The set is skipped
        /// entirely when no fins were collected.
        /// </summary>
        private void WriteCurve12Set( XmlWriter writer )
        {
            if ( curve12Set.IsEmpty() )
                return;

            writer.WriteStartElement( QIFConstants.Curve12SetElement );
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( curve12Set.Count ) );
            foreach ( KeyValuePair<IFin, int> i in curve12Set )
            {
                WriteCurve12( writer, i.Key, i.Value );
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one 3D curve per edge using the edge's mapped id. WriteEdgeSet later finds these
        /// curves through the same edge key.
        /// </summary>
        private void WriteCurve13Set( XmlWriter writer )
        {
            if ( curve13Set.IsEmpty() )
                return;

            writer.WriteStartElement( QIFConstants.Curve13SetElement );
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( curve13Set.Count ) );
            foreach ( KeyValuePair<IEdge, int> i in curve13Set ) 
            {
                WriteCurve13( writer, i.Key, i.Value );
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one surface per face using the face's id in surfaceSet. WriteFaceSet reads the
        /// same dictionary to link each face to its surface.
        /// </summary>
        private void WriteSurfaceSet( XmlWriter writer )
        {
            if ( surfaceSet.IsEmpty() )
                return;

            writer.WriteStartElement( QIFConstants.SurfaceSetElement );
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( surfaceSet.Count ) );
            foreach ( KeyValuePair<IFace, int> i in surfaceSet ) 
            {
                WriteSurface( writer, i.Key, i.Value );
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Opens the geometry set and writes points, 2D curves, 3D curves and surfaces in that
        /// fixed order. Each inner set omits itself when empty, so the wrapper can be written with
        /// no children.
        /// </summary>
        private void WriteGeometrySet( XmlWriter writer )
        {
            writer.WriteStartElement( QIFConstants.GeometrySetElement );
            WritePointSet( writer );
            WriteCurve12Set( writer );
            WriteCurve13Set( writer );
            WriteSurfaceSet( writer );
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each vertex is written with its own id and with the id of the point keyed by the same
        /// vertex object in pointSet. A vertex with no point entry is left out.
        /// </summary>
        private void WriteVertexSet( XmlWriter writer )
        {
            if ( vertexSet.IsEmpty() )
                return;

            writer.WriteStartElement( QIFConstants.VertexSetElement );
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( vertexSet.Count ) );
            foreach ( KeyValuePair<IVertex, int> i in vertexSet ) 
            {
                IVertex vertex = i.Key;
                // The -1 is only an initial value. TryGetValue overwrites it, and the value is
                // used only when the lookup succeeds.
                int mapValue = -1;
                if (pointSet.TryGetValue(vertex, out mapValue))
                {
                    WriteVertex(writer, i.Value, mapValue);
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// An edge is written only when its 3D curve and both end vertices have ids. The &amp;&amp;
        /// chain stops at the first failed lookup, so later out values are never read.
        /// </summary>
        private void WriteEdgeSet( XmlWriter writer )
        {
            if ( edgeSet.IsEmpty() )
                return;

            writer.WriteStartElement( QIFConstants.EdgeSetElement );
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( edgeSet.Count ) );
            foreach ( KeyValuePair<IEdge, int> i in edgeSet )
            {
                IEdge edge = i.Key;
                int mapValue13 = -1;
                int mapValueStart = -1;
                int mapValueEnd = -1;
                if ( curve13Set.TryGetValue( edge, out mapValue13 )
                    && vertexSet.TryGetValue( edge.Start, out mapValueStart ) 
                    && vertexSet.TryGetValue( edge.End, out mapValueEnd ) )
                {
                    WriteEdge(writer, i.Value, mapValue13, mapValueStart, mapValueEnd);
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// For each loop, builds an ordered list of (edge id, reversed flag, 2D curve id) triples
        /// and passes it to WriteLoop with an OUTER or INNER sense taken from loop.IsOuter.
        /// </summary>
        private void WriteLoopSet( XmlWriter writer )
        {
            if ( loopSet.IsEmpty() )
                return;
            writer.WriteStartElement( QIFConstants.LoopSetElement );
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( loopSet.Count ) );

            foreach ( KeyValuePair<ILoop, int> i in loopSet )
            {
                ILoop loop = i.Key;
                // A loop without fins produces no element.
                if ( loop.Fins.Count == 0 )
                    continue;

                string sense = loop.IsOuter ? "OUTER" : "INNER";

                IList<Triple<int, bool, int>> loopList = new List<Triple<int, bool, int>>();
                IEnumerable<IFin> fins = loop.Fins;
                // When the owning face is reversed, the fins are walked from last to first, so the
                // written loop order follows the reversed face rather than the stored fin order.
                if ( loop.Face.IsReversed )
                    fins = Walk.InReverse( loop.Fins );
                foreach ( IFin fin in fins )
                {
                    int edgeMapValue = -1;
                    int curve12MapValue = -1;
                    // A fin contributes only when both its edge and the fin itself have ids. Other
                    // fins are dropped from the list rather than written with -1.
                    if ( edgeSet.TryGetValue( fin.Edge, out edgeMapValue ) && curve12Set.TryGetValue( fin, out curve12MapValue ) )
                    {
                        // The flag is true only when the fin and its face disagree in orientation.
                        // A reversed fin on a reversed face gives false; a reversed fin on a
                        // forward face gives true. WriteCurve12 uses the same test to decide
                        // whether the 2D curve is reversed.
                        var reversedTopology = ( fin.IsReversed != fin.Face.IsReversed ) ? true : false;
                        loopList.Add( new Triple<int, bool, int>( edgeMapValue, reversedTopology, curve12MapValue ) );
                    }
                }

                // The list is passed even when every fin was dropped, so such a loop is written
                // with no entries.
                WriteLoop(writer, i.Value, sense, loopList);
            }
     
            writer.WriteEndElement();
        }

        /// <summary>
        /// Unlike the geometry sets, the face set element is written even when faceSet is empty,
        /// with Number 0. A face is written only when it has a surface id. Its loop list holds only
        /// the loops found in loopSet, in face.Loops order.
        /// </summary>
        private void WriteFaceSet( XmlWriter writer )
        {
            writer.WriteStartElement( QIFConstants.FaceSetElement );
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( faceSet.Count ) );
            foreach ( KeyValuePair<IFace, int> kvp in faceSet )
            {
                IFace face = kvp.Key;
                int index = kvp.Value;

                IList<int> loops = new List<int>();
                int surfaceMapValue = -1;
                if ( surfaceSet.TryGetValue( face, out surfaceMapValue ) )
                {
                    foreach ( ILoop loop in face.Loops )
                    {
                        int mapValue = -1;
                        if ( loopSet.TryGetValue( loop, out mapValue ) )
                        {
                            loops.Add( mapValue );
                        }
                    }

                    Color color = Color.Empty;
                    // A value of -1 marks a face with no colour and leaves Color.Empty. Otherwise
                    // the value is taken as RGB in the low 24 bits, and the alpha byte is forced
                    // to 0xFF: 0x00FF8000 becomes 0xFFFF8000, an opaque colour. The unchecked cast
                    // is needed because the constant exceeds int.MaxValue.
                    if ( face.RGB != -1 )
                    {                       
                        color = Color.FromArgb( face.RGB | unchecked( (int)0xFF000000 ) );
                    }

                    WriteFace( writer, index, color, surfaceMapValue, face.IsReversed, loops );
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes every shell with its id and with the ids of those of its faces that appear in
        /// faceSet. The closed flag is true only for ShellType.Closed. The element is written even
        /// when shellSet is empty.
        /// </summary>
        private void WriteShellSet( XmlWriter writer )
        {
            writer.WriteStartElement( QIFConstants.ShellSetElement );
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( shellSet.Count ) );
            foreach ( KeyValuePair<IShell, int> kvp in shellSet ) 
            {
                IShell shell = kvp.Key;
                int index = kvp.Value;
                 
                IList<int> faces = new List<int>();
                foreach ( IFace face in shell.Faces ) 
                {
                    int faceMapValue = -1;
                    if ( faceSet.TryGetValue( face, out faceMapValue ) )
                    {
                        faces.Add( faceMapValue );
                    }
                }

                WriteShell(writer, index, shell.Type == OblaLio.Modeler.ShellType.Closed, faces);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// For each body, collects the ids of its shells, its faces, the loops of those faces, its
        /// edges and its vertices. Each list keeps the body's own order and drops objects that have
        /// no id.
        /// </summary>
        private void WriteBodySet( XmlWriter writer )
        {
            writer.WriteStartElement( QIFConstants.BodySetElement );
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( bodySet.Count ) );
            foreach ( KeyValuePair<ISolidBody, int> i in bodySet ) 
            {
                ISolidBody body = i.Key;

                IList<int> shells = new List<int>();

                foreach ( IShell shell in body.Shells ) 
                {
                    int shellMapValue = -1;
                    if ( shellSet.TryGetValue( shell, out shellMapValue ) )
                    {
                        shells.Add( shellMapValue );
                    }
                }

                IList<int> faces = new List<int>();
                IList<int> loops = new List<int>();

                foreach ( IFace face in body.Faces ) 
                {
                    int faceMapValue = -1;
                    if ( faceSet.TryGetValue( face, out faceMapValue ) )
                    {
                        faces.Add( faceMapValue );
                    }

                    // Loops are gathered from every face of the body, including faces that were
                    // not found in faceSet.
                    foreach ( ILoop loop in face.Loops)
                    {
                        int loopMapValue = -1;
                        if ( loopSet.TryGetValue( loop, out loopMapValue ) )
                        {
                            loops.Add( loopMapValue );
                        }
                    }

                }
                IList<int> edges = new List<int>();

                // Edges and vertices come from the body's own collections, not from walking its
                // faces.
                foreach ( IEdge edge in body.Edges ) 
                {
                    int edgeMapValue = -1;
                    if ( edgeSet.TryGetValue( edge, out edgeMapValue ) )
                    {
                        edges.Add( edgeMapValue );
                    }
                }

                IList<int> verts = new List<int>();

                foreach ( IVertex vertex in body.Vertices ) 
                {
                    int vertexMapValue = -1;
                    if ( vertexSet.TryGetValue( vertex, out vertexMapValue ) )
                    {
                        verts.Add( vertexMapValue );
                    }
                }

                // attributes
                Color color = Color.Empty;
                if ( body.RGB != -1 )
                {                      
                    color = Color.FromArgb( body.RGB | unchecked( (int)0xFF000000 ) );
                }

                // The label is the body's string attribute. The label counts as protected only
                // when the text of the integer attribute is exactly "0".
                string labelAttribute = body.GetAttribute( AttributeType.String );
                bool isLabelProtected = body.GetAttribute( AttributeType.Integer ) == "0";
                WriteBody(writer, i.Value, labelAttribute, color, isLabelProtected, shells, faces, loops, edges, verts);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes topology bottom-up: vertices, edges, loops, faces, shells, then bodies. Each
        /// level refers to ids of the level below it.
        /// </summary>
        private void WriteTopologySet( XmlWriter writer )
        {
            writer.WriteStartElement( QIFConstants.TopologySetElement );

            WriteVertexSet( writer);
            WriteEdgeSet( writer);
            WriteLoopSet( writer);
            WriteFaceSet( writer);
            WriteShellSet( writer);
            WriteBodySet( writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// The keys of partSet are indices into data, and its values are the part ids that get
        /// written. Each part's reference lists are built by scanning the global feature,
        /// characteristic, note, datum, target and frame collections for items whose ParentPart is
        /// this part.
        /// </summary>
        private void WritePartSet( XmlWriter writer, List<TranUtil.DataArray> data )
        {
            writer.WriteStartElement( QIFConstants.PartSetElement );
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( partSet.Count ) );
            foreach ( KeyValuePair<int, int> i in partSet )
            {
                int index = i.Key;
                // An index with no matching entry in data makes the list indexer throw
                // ArgumentOutOfRangeException.
                IPart part = data[index].Part;

                // map body ids for write
                IList<int> bodies = new List<int>();
                foreach ( var body in data[index].NomBodies )
                {
                    int bodyMapValue = -1;
                    // Bodies are looked up through Form.Body of each nominal body. A nominal whose
                    // body has no id is not referenced.
                    if ( bodySet.TryGetValue( body.Form.Body, out bodyMapValue ) )
                    {
                        bodies.Add( bodyMapValue );
                    }
                }

                // map feature ids for write
                IList<int> features = new List<int>();
                foreach ( var feature in featureSet.Values )
                {
                    // Every scan visits its whole collection once per part, so the cost grows with
                    // the number of parts times the number of items.
                    if ( feature.Second.ParentPart == part )
                    {
                        features.Add( feature.Second.Id );
                    }
                }

                // map geometric characteristic ids ( and dimensional characteristics )for write
                IList<int> characteristics = new List<int>();
                // Characteristic ids come from two sources in one list: geometric characteristic
                // nominals first, then dimensions.
                foreach ( var characteristic in geometricCharacteristicNominals )
                {
                    if ( characteristic.ParentPart == part )
                    {
                        characteristics.Add( characteristic.Id );
                    }
                }
                foreach ( var characteristic in dimensionSet.Values )
                {
                    if ( characteristic.Second.ParentPart == part )
                    {
                        characteristics.Add( characteristic.Second.Id );
                    }
                }

                // map note ids ( and note flags ) for write
                IList<int> notes = new List<int>();
                // Notes and note flags share a single id list, with plain notes first.
                foreach ( var note in noteSet )
                {
                    if ( note.ParentPart == part )
                    {
                        notes.Add( note.Id );
                    }
                }

                foreach ( var note in noteFlagSet )
                {
                    if ( note.ParentPart == part )
                    {
                        notes.Add( note.Id );
                    }
                }

                // map datum feature ids for write
                IList<int> datums = new List<int>();
                foreach ( var datum in datumFeatureSet.Values )
                {
                    if ( datum.ParentPart == part )
                    {
                        datums.Add( datum.Id );
                    }
                }

                // map datum target definition ids for write
                IList<int> datumTargets = new List<int>();
                foreach ( var datumTarget in datumTargetSet.Values )
                {
                    if ( datumTarget.ParentPart == part )
                    {
                        datumTargets.Add( datumTarget.Id );
                    }
                }

                IList<int> frames = new List<int>();
                foreach ( var frame in datumReferenceFrameSet.Values )
                {
                    if ( frame.ParentPart == part )
                    {
                        frames.Add( frame.Id );
                    }
                }

                // Writes the part with its name and world origin taken from the same data entry,
                // together with all the gathered id lists.
                WritePart(writer, i.Value, data[index].Name, data[index].Part.WorldOrigin.Origin, bodies, features, characteristics, notes, datums, datumTargets, frames);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Repeats the part scan for each assembly, filtering features, characteristics, notes,
        /// datums, targets and frames by the assembly's Part. No bodies are gathered. The whole set
        /// is omitted when there are no assemblies.
        /// </summary>
        private void WriteAssemblySet( XmlWriter writer )
        {
            if ( assemblySet.Count > 0 )
            {
                writer.WriteStartElement( QIFConstants.AssemblySetElement );
                writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( assemblySet.Count ) );          
                foreach ( KeyValuePair<QIFAssembly, int> i in assemblySet )
                {
                    IPart part = i.Key.Part;

                    // references for assembly instances stored on part so just gather referenced feature/note/datum ids.

                    // map feature ids for write
                    IList<int> features = new List<int>();
                    foreach ( var feature in featureSet.Values )
                    {
                        if ( feature.Second.ParentPart == part )
                        {
                            features.Add( feature.Second.Id );
                        }
                    }

                    // map geometric characteristic ids ( and dimensional characteristics )for write
                    IList<int> characteristics = new List<int>();
                    foreach ( var characteristic in geometricCharacteristicNominals )
                    {
                        if ( characteristic.ParentPart == part )
                        {
                            characteristics.Add( characteristic.Id );
                        }
                    }
                    foreach ( var characteristic in dimensionSet.Values )
                    {
                        if ( characteristic.Second.ParentPart == part )
                        {
                            characteristics.Add( characteristic.Second.Id );
                        }
                    }

                    // map note ids ( and note flags ) for write
                    IList<int> notes = new List<int>();
                    foreach ( var note in noteSet )
                    {
                        if ( note.ParentPart == part )
                        {
                            notes.Add( note.Id );
                        }
                    }

                    foreach ( var note in noteFlagSet )
                    {
                        if ( note.ParentPart == part )
                        {
                            notes.Add( note.Id );
                        }
                    }

                    // map datum feature ids for write
                    IList<int> datums = new List<int>();
                    foreach ( var datum in datumFeatureSet.Values )
                    {
                        if ( datum.ParentPart == part )
                        {
                            datums.Add( datum.Id );
                        }
                    }

                    // map datum target definition ids for write
                    IList<int> datumTargets = new List<int>();
                    foreach ( var datumTarget in datumTargetSet.Values )
                    {
                        if ( datumTarget.ParentPart == part )
                        {
                            datumTargets.Add( datumTarget.Id );
                        }
                    }

                    IList<int> frames = new List<int>();
                    foreach ( var frame in datumReferenceFrameSet.Values )
                    {
                        if ( frame.ParentPart == part )
                        {
                            frames.Add( frame.Id );
                        }
                    }
                    
                    WriteAssembly(writer, i.Key, features, characteristics, notes, datums, datumTargets, frames);
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Omitted when empty. Each component is written by WriteComponent, which receives only the
        /// component and not its dictionary value.
        /// </summary>
        private void WriteComponentSet(XmlWriter writer)
        {
            if (componentSet.Count > 0)
            {
                writer.WriteStartElement(QIFConstants.ComponentSetElement);
                writer.WriteAttributeString(QIFConstants.NumberAttribute, XmlConvert.ToString(componentSet.Count));

                foreach (KeyValuePair<QIFComponent, int> i in componentSet)
                {
                    WriteComponent(writer, i.Key);
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes either a root assembly or a root part element, holding only the rootId reference.
        /// </summary>
        private void WriteRoot( XmlWriter writer, bool isAssembly )
        {
            string elementName = isAssembly ? QIFConstants.RootAssemblyElement : QIFConstants.RootPartElement;
            writer.WriteStartElement( elementName );
            WriteElement( writer, QIFConstants.IdElement, rootId );
            writer.WriteEndElement();
        }

        /// <summary>
        /// Takes the fin's 2D curve from the edge's parameter curve on the fin's face. If none
        /// exists, it asks the fin to build one and looks it up once more. If that still yields
        /// nothing, the fin gets no curve element.
        /// </summary>
        private void WriteCurve12( XmlWriter writer, IFin fin, int id )
        {
            var bsplineData = fin.Edge.GetPCurve( fin.Face );
            if ( bsplineData == null )
            {
                if ( fin.Create2DCurve() )
                {
                    bsplineData = fin.Edge.GetPCurve( fin.Face );
                }
            }
            if ( bsplineData == null )
            {
                return;
            }
            // The parameter curve is reversed when the fin runs against its face, using the same
            // test as the reversed flag in WriteLoopSet. If the reversed curve is not a
            // SplineCurve, the unreversed data is written.
            if ( fin.IsReversed != fin.Face.IsReversed )
            {
                // Reverse the curve.
                var curve = ((ICurve)SplineCurve.Create( bsplineData )).Reverse as SplineCurve;
                if ( curve != null )
                {
                    bsplineData = curve.GetBSplineData();
                }
            }
            WriteNurbs12( writer, fin.Face, bsplineData, id );
        }

        /// <summary>
        /// Writes the 2D curve as a NURBS in the face's parameter space. Control point coordinates
        /// are scaled by UnitScale according to the surface type: both coordinates for a plane,
        /// only the second for a cylinder or cone, and neither for a sphere, torus or NURBS
        /// surface.
        /// </summary>
        private void WriteNurbs12( XmlWriter writer, IFace face, BSplineData bsplineData, int id )
        {
            SurfaceType faceSurfaceType = (face as IHasSurface).SurfaceType;

            // The QIF order is the degree plus one, so a cubic with degree 3 has order 4.
            int uDegree = bsplineData.Degree + 1;
            int vertexDimension = bsplineData.VertexDimension;
            // VertexArray is flat, with vertexDimension values per control point: 10 values with
            // dimension 2 give 5 control points.
            int controlPoints = bsplineData.VertexArray.Length / vertexDimension;
            bool hasWeights = ( bsplineData.WeightsArray != null && bsplineData.WeightsArray.Length > 0 );

            writer.WriteStartElement( QIFConstants.Nurbs12Element );
            writer.WriteAttributeString( QIFConstants.IdAttribute, XmlConvert.ToString( id ) );

            writer.WriteStartElement( QIFConstants.Nurbs12CoreElement );

            // The domain runs from the first to the last distinct knot. The invariant culture
            // keeps a period as the decimal separator whatever the thread culture is.
            string domainText = string.Format( CultureInfo.InvariantCulture, "{0} {1}", bsplineData.KnotsArray[0], bsplineData.KnotsArray[bsplineData.KnotsArray.Length - 1] );
            writer.WriteAttributeString( QIFConstants.DomainAttribute, domainText );

            WriteElement( writer, QIFConstants.OrderElement, uDegree );

            StringBuilder sb = new StringBuilder();

            // knots
            writer.WriteStartElement( QIFConstants.KnotsElement );
            // The count is order plus control points: order 4 with 5 control points gives a Number
            // of 9.
            int numKnots = uDegree + controlPoints;
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( numKnots ) );

            // KnotsArray holds distinct knot values and KnotMultiplicityArray how often each
            // repeats. Knots [0, 1] with multiplicities [4, 4] expand to "0 0 0 0 1 1 1 1 ".
            for ( int i = 0; i < bsplineData.KnotsArray.Length; i++ )
            {
                for ( int j = 0; j < bsplineData.KnotMultiplicityArray[i]; j++ )
                {
                    sb.AppendFormat( CultureInfo.InvariantCulture, "{0} ", bsplineData.KnotsArray[i] );
                }
            }
            writer.WriteString( sb.ToString() );
            writer.WriteEndElement();
            // The builder is cleared before reuse so the knot text does not carry over into the
            // control point list.
            sb.Clear();

            // CPs
            writer.WriteStartElement( QIFConstants.CPsElement );
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( controlPoints ) );
            if ( faceSurfaceType == SurfaceType.Cylinder || faceSurfaceType == SurfaceType.Cone )
            {
                // Only the first two values of each stride are written, whatever vertexDimension
                // is.
                for ( int i = 0; i < controlPoints; i++ )
                {
                    sb.AppendFormat( CultureInfo.InvariantCulture, "{0} {1} ", bsplineData.VertexArray[vertexDimension * i] , bsplineData.VertexArray[vertexDimension * i + 1] * UnitScale );
                }
            }
            else if ( faceSurfaceType == SurfaceType.Sphere || faceSurfaceType == SurfaceType.Torus || faceSurfaceType == SurfaceType.Nurbs )
            {
                for ( int i = 0; i < controlPoints; i++ )
                {
                    sb.AppendFormat( CultureInfo.InvariantCulture, "{0} {1} ", bsplineData.VertexArray[vertexDimension * i], bsplineData.VertexArray[vertexDimension * i + 1] );
                }
            }
            else if ( faceSurfaceType == SurfaceType.Plane )
            {
                for ( int i = 0; i < controlPoints; i++ )
                {
                    sb.AppendFormat( CultureInfo.InvariantCulture, "{0} {1} ", bsplineData.VertexArray[vertexDimension * i] * UnitScale, bsplineData.VertexArray[vertexDimension * i + 1] * UnitScale );
                }
            }

            writer.WriteString( sb.ToString() );
            writer.WriteEndElement();

            // weights
            if ( hasWeights )
            {
                // Weights are written only when the array is non-null and non-empty. Their count
                // is the array length, with one value written per entry.
                sb.Clear();
                writer.WriteStartElement( QIFConstants.WeightsElement );
                writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( bsplineData.WeightsArray.Length ) );
                for ( int i = 0; i < bsplineData.WeightsArray.Length; i++ )
                {
                    sb.AppendFormat( CultureInfo.InvariantCulture, "{0} ", bsplineData.WeightsArray[i] );
                }
                writer.WriteString( sb.ToString() );
                writer.WriteEndElement();
            }

            // Closes the core element first, then the NURBS element itself.
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Builds a trimmed curve from the edge's geometry and interval, reversing it when the edge
        /// geometry is reversed. It then writes a line, circle or ellipse element for those curve
        /// types and a NURBS for every other type, including B-splines.
        /// </summary>
        private void WriteCurve13( XmlWriter writer, IEdge edge, int id )
        {
            IEdgeGeometry edgeGeometry = edge.Geometry;
            ITrimmedCurve trCurve = new TrimmedCurve( edgeGeometry.Curve, edge.Interval );

            if ( edgeGeometry.IsReversed ) 
            {
                trCurve = TrimmedCurve.ReverseTrimmedCurve( trCurve );
            }

            switch ( TrimmedCurve.GetCurveType( trCurve ) ) 
            {
                case CurveType.Line:
                    WriteLine( writer, trCurve, id );
                    break;
                case CurveType.Circle:
                    WriteCircle( writer, trCurve, id );
                    break;
                case CurveType.Ellipse:
                    WriteEllipse( writer, trCurve, id );
                    break;
                case CurveType.B_spline:
                    WriteNurbs13( writer, trCurve, id );
                    break;
                default:
                    WriteNurbs13( writer, trCurve, id );
                    break;

            }
        }

        /// <summary>
        /// A segment is written by its trimmed end points scaled by UnitScale, with a fixed domain
        /// of 0 to 1 rather than the trim interval.
        /// </summary>
        private void WriteLine( XmlWriter writer, ITrimmedCurve trCurve, int id )
        {
            writer.WriteStartElement( QIFConstants.Segment13Element );
            writer.WriteAttributeString( QIFConstants.IdAttribute, XmlConvert.ToString( id ) );

            writer.WriteStartElement( QIFConstants.Segment13CoreElement );

            writer.WriteAttributeString( QIFConstants.DomainAttribute, "0 1" );
            WriteElement( writer, QIFConstants.StartPointElement, trCurve.StartPoint, UnitScale);
            WriteElement( writer, QIFConstants.EndPointElement, trCurve.EndPoint, UnitScale );

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// The arc keeps the trim interval as its domain. Radius and centre are scaled by
        /// UnitScale. The frame's X and Z directions are written without scaling as the start
        /// direction and the normal.
        /// </summary>
        private void WriteCircle( XmlWriter writer, ITrimmedCurve trCurve, int id )
        {
            ICircle circle = trCurve.Curve as ICircle; 

            writer.WriteStartElement( QIFConstants.ArcCircular13Element );
            writer.WriteAttributeString( QIFConstants.IdAttribute, XmlConvert.ToString( id ) );

            writer.WriteStartElement( QIFConstants.ArcCircular13CoreElement );
                        
            string domainText = string.Format( CultureInfo.InvariantCulture, "{0} {1}", trCurve.Interval.Start, trCurve.Interval.End );
            writer.WriteAttributeString( QIFConstants.DomainAttribute, domainText );

            WriteElement( writer, QIFConstants.RadiusElement, circle.Radius, UnitScale );
            WriteElement( writer, QIFConstants.CenterElement, circle.Frame.Origin, UnitScale );
            WriteElement( writer, QIFConstants.DirBegElement, circle.Frame.DirX );
            WriteElement( writer, QIFConstants.NormalElement, circle.Frame.DirZ );

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Uses the same layout as the circle, with the major and minor radii written as A and B
        /// and the conic form attribute set to the ellipse name.
        /// </summary>
        private void WriteEllipse( XmlWriter writer, ITrimmedCurve trCurve, int id )
        {
            IEllipse ellipse = trCurve.Curve as IEllipse;

            writer.WriteStartElement( QIFConstants.ArcConic13Element );
            writer.WriteAttributeString( QIFConstants.IdAttribute, XmlConvert.ToString( id ) );

            writer.WriteStartElement( QIFConstants.ArcConic13CoreElement );
            writer.WriteAttributeString( QIFConstants.FormAttribute, QIFConstants.EllipseName );

            string domainText = string.Format( CultureInfo.InvariantCulture, "{0} {1}", trCurve.Interval.Start, trCurve.Interval.End );
            writer.WriteAttributeString( QIFConstants.DomainAttribute, domainText );

            WriteElement( writer, QIFConstants.AElement, ellipse.MajorRadius, UnitScale );
            WriteElement( writer, QIFConstants.BElement, ellipse.MinorRadius, UnitScale);
            WriteElement( writer, QIFConstants.CenterElement, ellipse.Frame.Origin, UnitScale );
            WriteElement( writer, QIFConstants.DirBegElement, ellipse.Frame.DirX);
            WriteElement( writer, QIFConstants.NormalElement, ellipse.Frame.DirZ );

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Converts the trimmed curve to B-spline data. If no spline can be produced, the edge gets
        /// no curve element.
        /// </summary>
        private void WriteNurbs13( XmlWriter writer, ITrimmedCurve trCurve, int id )
        {
            BSplineData bsplineData = null;
            if ( GeometryUtilities.GetSplineCurveAndData( trCurve, out bsplineData ) == null )
            {
                return;
            }
            WriteNurbs13( writer, bsplineData, 3, id );
        }
       
        /// <summary>
        /// Writes a 3D NURBS with the same order, domain, knot expansion and weight handling as
        /// WriteNurbs12. Here every coordinate is scaled by UnitScale, and the vertex array is
        /// always read with a stride of 3.
        /// </summary>
        private void WriteNurbs13( XmlWriter writer, BSplineData bsplineData, int dimension, int id )
        {
            int uDegree = bsplineData.Degree + 1;          
            int vertexDimension = 3;
            int controlPoints = bsplineData.VertexArray.Length / vertexDimension;
            bool hasWeights = ( bsplineData.WeightsArray != null && bsplineData.WeightsArray.Length > 0 );

            writer.WriteStartElement( QIFConstants.Nurbs13Element );
            writer.WriteAttributeString( QIFConstants.IdAttribute, XmlConvert.ToString( id ) );


            writer.WriteStartElement( QIFConstants.Nurbs13CoreElement );

            string domainText = string.Format( CultureInfo.InvariantCulture, "{0} {1}", bsplineData.KnotsArray[0] , bsplineData.KnotsArray[bsplineData.KnotsArray.Length - 1]);
            writer.WriteAttributeString( QIFConstants.DomainAttribute, domainText );

            WriteElement( writer, QIFConstants.OrderElement, uDegree );

            StringBuilder sb = new StringBuilder();

            // knots
            writer.WriteStartElement( QIFConstants.KnotsElement );
            int numKnots = uDegree + controlPoints;
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( numKnots ) );
            
            for ( int i = 0; i < bsplineData.KnotsArray.Length; i++ )
            {
                for ( int j = 0; j < bsplineData.KnotMultiplicityArray[i]; j++ )
                {
                    sb.AppendFormat( CultureInfo.InvariantCulture, "{0} ", bsplineData.KnotsArray[i] );
                }
            }
            writer.WriteString( sb.ToString() );
            writer.WriteEndElement();
            sb.Clear();
            
            // CPs
            writer.WriteStartElement( QIFConstants.CPsElement );
            writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( controlPoints ) );
            for ( int i = 0; i < controlPoints; i++ )
            {
                // When dimension is 2, the third coordinate is written as 0.0 instead of being
                // read. The only caller in this class passes 3.
                sb.AppendFormat( CultureInfo.InvariantCulture, "{0} {1} {2} ", bsplineData.VertexArray[vertexDimension * i] * UnitScale, bsplineData.VertexArray[vertexDimension * i + 1] * UnitScale, ( dimension == 2 ? 0.0 : bsplineData.VertexArray[vertexDimension * i + 2] * UnitScale ) );
            }
            writer.WriteString( sb.ToString() );
            writer.WriteEndElement();

            // weights
            if ( hasWeights )
            {
                sb.Clear();
                writer.WriteStartElement( QIFConstants.WeightsElement );
                writer.WriteAttributeString( QIFConstants.NumberAttribute, XmlConvert.ToString( bsplineData.WeightsArray.Length ) );
                for ( int i = 0; i < bsplineData.WeightsArray.Length; i++ )
                {
                    sb.AppendFormat( CultureInfo.InvariantCulture, "{0} ", bsplineData.WeightsArray[i] );
                }
                writer.WriteString( sb.ToString() );
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteEndElement();
        }

    }
}
