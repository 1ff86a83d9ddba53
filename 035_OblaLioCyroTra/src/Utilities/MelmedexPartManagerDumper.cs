/*
 * Walks the part manager of a CyroTra model and either writes a readable text report of its
 * contents to the model's log or exports the first assembly to a BRep XML file. Both public
 * methods first store the model manager and its part manager in fields, and every private writer
 * reads those fields, so they must be set before any section runs. DumpToLog calls the section
 * writers in a fixed order, which is the order of the report. Each section walks either the
 * top-level assemblies or the flat part list built recursively by GetAllParts, and every report
 * line goes through WritePaddedString, which indents by hierarchy level.
 */
using Ans.XML.Components;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgr;
using System;
using System.Collections.Generic;


namespace OblaLio.CyroTra.Utilities
{
    public class MelmedexPartManagerDumper
    {
        /// <summary>
        /// Set at the start of each public method and read by every private writer and by
        /// GetAllParts; the writers have no other source for the part manager.
        /// </summary>
        private IPmPartMgr _partManager;
        /// <summary>
        /// Supplies both the part manager and the log sink; every report line ends up in its
        /// WriteLogEntryLine.
        /// </summary>
        private CyroTra _modelManager;

        /// <summary>
        /// Writes a framed report made of thirteen titled sections, one per call below, each
        /// printing its own title and separator before its entries.
        /// </summary>
        public void DumpToLog( CyroTra modelManager )
        {
            _modelManager = modelManager;
            _partManager = modelManager.PartManager;

            _modelManager.WriteLogEntryLine( "\nPart Manager Contents", 1 );
            _modelManager.WriteLogEntryLine( "==================================\n", 1 );

            WriteComponentHierarchyData();
            WritePartTransformationData();
            WritePartEnclosureData();
            WriteParameterData();
            WriteNamedSelectionData();
            WriteCoordinateSystemData();
            WritePlaneData();
            WriteMaterialDefinitionData();
            WriteCrossSectionDefinitionData();
            WriteSpotWeldData();
            WriteThicknessData();
            WriteFaceColorData();
            WriteWorkPointData();

            _modelManager.WriteLogEntryLine( "\n==================================\n", 1 );
        }

        /// <summary>
        /// Turns off healing, cleaning and curve and surface simplification, then exports only the
        /// assembly at index 1 of the collection, passing 0.0 as the final argument; the log is not
        /// written here.
        /// </summary>
        public void ExportXMLFormat( CyroTra modelManager, string outputFilePath )
        {
            _modelManager = modelManager;
            _partManager = modelManager.PartManager;

            var brExport = new Melmedex.Common.Interop.PMExporter.BrExport();
            brExport.Healing = 0;
            brExport.Cleaning = 0;
            brExport.ExportName = outputFilePath;
            brExport.GeomSimplification_DoCurves = 0;
            brExport.GeomSimplification_DoSurfaces = 0;
            brExport.ExportAssembly( _partManager.Assemblies[ 1 ],
                                     Melmedex.Common.Interop.exportTypes.eXpExpOut.BRep_XML_File , 0.0 );
        }

        #region " Component Hierarchy Data "

        /// <summary>
        /// Starts the recursive tree dump at level 1 for each top-level assembly, so top-level
        /// entries get three spaces of indent and each nested level adds three more.
        /// </summary>
        private void WriteComponentHierarchyData()
        {
            var assemblies = _partManager.Assemblies;
            for ( uint n = 1; n <= assemblies.Count; n++ )
            {
                var component = assemblies[ n ] as IPmComponent;

                WriteComponentData( component, 1 );
            }
        }

        /// <summary>
        /// Depth-first pre-order walk: the component's own line is written first, then every
        /// sub-component is visited one level deeper. Assemblies and parts are told apart by the
        /// IsAssembly flag and the matching interface cast, and a failed cast simply writes nothing
        /// for that node.
        /// </summary>
        private void WriteComponentData( IPmComponent component, int hierarchyLevel )
        {
            if ( component.IsAssembly == 1 )
            {
                var assembly = component as IPmAssembly;
                if ( null != assembly )
                {
                    WriteAssemblyData( assembly, hierarchyLevel );
                }
            }
            else
            {
                var part = component as IPmPart;
                if ( null != part )
                {
                    WritePartData( part, hierarchyLevel );
                }
            }

            // The recursion into sub-components runs even when the writer above skipped a deleted
            // component, so children of a deleted node still appear, one level deeper than their
            // missing parent.
            var subComponents = component.SubComponents;
            for ( uint n = 1; n <= subComponents.Count; n++ )
            {
                var entry = subComponents[ n ];
                WriteComponentData( entry, hierarchyLevel + 1 );
            }
        }

        private void WriteAssemblyData( IPmAssembly assembly, int hierarchyLevel )
        {
            // Deleted assemblies produce no line at all; the traversal in WriteComponentData still
            // continues into their children.
            if ( assembly.EntityState == Melmedex.Common.Interop.DSPartMgrTypes.eEntityState.eEntityState_DELETED )
            {
                return;
            }

            WritePaddedString( "(A) |" + assembly.Name + "|", hierarchyLevel );
        }

        private void WritePartData( IPmPart part, int hierarchyLevel )
        {
            if ( part.EntityState == Melmedex.Common.Interop.DSPartMgrTypes.eEntityState.eEntityState_DELETED )
            {
                return;
            }

            // Volume is appended through default string conversion, so it carries whatever
            // precision and culture formatting ToString gives.
            WritePaddedString( "(P) |" + part.Name + "| Volume={" + part.Volume + "}", hierarchyLevel );

            // The bounding box line is indented one level deeper than the part line, so it reads
            // as belonging to the part.
            var bounds = part.get_Box( 1, 1 );
            WritePaddedString( "Bounding Box: (" + bounds.Min.X + ", " + bounds.Min.Y + ", " + bounds.Min.Z + ") -> (" + bounds.Max.X + ", " + bounds.Max.Y + ", " + bounds.Max.Z + ")", hierarchyLevel + 1 );

            // Bodies are reached through the part's BRep, cast to IABrBRep; each body then gets
            // its own block of lines two and three levels below the part.
            var bodies = ( part.BRep as Melmedex.Common.Interop.MelmedexBRep.IABrBRep ).Bodies;
            for ( uint n = 1; n <= bodies.Count; n++ )
            {
                var body = bodies[ n ];
                // The body name stays empty unless a body-name attribute exists for this body's
                // topology id; only the first matching attribute is used.
                var name = "";
                var nameAttributes = part.get_AttributesByTopoAndName(
                      Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType.kpmAttriType_BODY_NAME
                    , body.Id
                    , "Body Name:" );
                if ( null != nameAttributes && nameAttributes.Count != 0 )
                {
                    var attribute = nameAttributes[ 1 ];
                    if ( null != attribute )
                    {
                        name = attribute.String;
                    }
                }
                        
                // Stays "NOT SET" when the part has no color attribute for this body's topology
                // id; otherwise it becomes "R, G, B".
                var colorData = "NOT SET";
                var colorAttribute = part.ExtColorAttributeContainer.GetColorAttributeFromTopoId( body.Id );
                if ( null != colorAttribute )
                {
                    var attribute = colorAttribute;
                    if ( null != attribute )
                    {
                        colorData = attribute.Red + ", " + attribute.Green + ", " + attribute.Blue;
                    }
                }

                // The body type decides which measure is printed: volume for solids, surface area
                // for sheets, length for lines, and none for any other type.
                if ( body.Type == Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType.kABrVolume )
                {
                    WritePaddedString( "(B) |" + name + "| Type=|Volume| Color={" + colorData + "} Volume={" + body.Volume + "}", hierarchyLevel + 1 );
                }
                else if ( body.Type == Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType.kABrSheet )
                {
                    WritePaddedString( "(B) |" + name + "| Type=|Sheet| Color={" + colorData + "} Area={" + body.SurfaceArea + "}", hierarchyLevel + 1 );
                }
                else if ( body.Type == Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType.kABrLine )
                {
                    WritePaddedString( "(B) |" + name + "| Type=|Line| Color={" + colorData + "} Length={" + body.Length + "}", hierarchyLevel + 1 );
                }
                else
                {
                    WritePaddedString( "(B) |" + name + "| Type=|Unknown| Color={" + colorData + "}", hierarchyLevel + 1 );
                }

                // Topology counts go two levels below the part, under the body line they describe.
                WritePaddedString( "Faces: " + body.Faces.Count + "\tEdges: " + body.Edges.Count + "\tVertices: " + body.Vertices.Count, hierarchyLevel + 2 );

                // Generic attributes for this body are fetched once and scanned twice, so all
                // material lines print before all cross-section lines for the same body.
                var attributes = part.get_AttributesByTopo( Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType.kpmAttriType_Generic, body.Id );
                for ( uint m = 1; m <= attributes.Count; m++ )
                {
                    var attribute = attributes[ m ];
                    if ( ( null != attribute ) && ( null != attribute.Name ) && ( -1 != attribute.Name.IndexOf( "Material Property" ) ) )
                    {
                        string materialName = attribute.String;
                        // Drops the prefix plus one separator character, 17 + 1 = 18 characters,
                        // so a value "Material Property:Steel" becomes "Steel"; this assumes the
                        // attribute's String value starts with that prefix, since the filter above
                        // tests only Name.
                        materialName = materialName.Substring( "Material Property".Length + 1 );
                        WritePaddedString( "Material |" + materialName + "|", hierarchyLevel + 2 );
                    }
                }

                for ( uint m = 1; m <= attributes.Count; m++ )
                {
                    var attribute = attributes[ m ];
                    if ( ( null != attribute ) && ( null != attribute.Name ) && ( -1 != attribute.Name.IndexOf( "CrossSection:" ) ) )
                    {
                        // Keeps what follows the 13-character prefix, for example
                        // "CrossSection:Beam1" gives "Beam1"; this assumes the prefix sits at the
                        // start of the name, since IndexOf accepts it anywhere.
                        string sectionName = attribute.Name.Substring( "CrossSection:".Length );
                        WritePaddedString( "Cross Section |" + sectionName + "|", hierarchyLevel + 2 );
                    }
                }
            }
        }

        #endregion

        #region " Part Data "

        /// <summary>
        /// Prints each non-deleted part, taken from the flattened list of all assemblies, followed
        /// by its 4×4 transform one level deeper.
        /// </summary>
        private void WritePartTransformationData()
        {
            _modelManager.WriteLogEntryLine( " " );
            _modelManager.WriteLogEntryLine( "Part Transformations:", 1 );
            _modelManager.WriteLogEntryLine( "=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\n", 1 );

            var parts = GetAllParts();
            foreach ( var part in parts )
            {
                if ( part.EntityState != Melmedex.Common.Interop.DSPartMgrTypes.eEntityState.eEntityState_DELETED )
                {
                    WritePaddedString( "PART |" + part.Name + "|", 2 );

                    var transform = part.Transform;
                    WriteTransformData( transform, 2 );
                }
            }
        }

        /// <summary>
        /// Lists parts that carry enclosure attributes whose name contains "EnclosureBody"; unlike
        /// the transform section, deleted parts are not filtered out here.
        /// </summary>
        private void WritePartEnclosureData()
        {
            _modelManager.WriteLogEntryLine( " " );
            _modelManager.WriteLogEntryLine( "Enclosures:", 1 );
            _modelManager.WriteLogEntryLine( "=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\n", 1 );

            var parts = GetAllParts();
            foreach ( var part in parts )
            {
                // Reset for every part so the part header is printed once, and only if at least
                // one matching enclosure follows.
                var firstPart = true;

                var attributes = part.get_AttributesByName( Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType.kpmAttriType_ENCLOSURE, "*" );
                for ( uint n = 1; n <= attributes.Count; n++ )
                {
                    var attribute = attributes[ n ];
                    if ( ( null != attribute ) && ( null != attribute.Name ) && ( -1 != attribute.Name.IndexOf( "EnclosureBody" ) ) )
                    {
                        if ( firstPart )
                        {
                            WritePaddedString( "PART |" + part.Name + "|", 2 );
                            firstPart = false;
                        }

                        WritePaddedString( "ENCLOSURE |" + attribute.Name + "| TopoId: " + attribute.TopoId, 3 );
                    }
                }
            }
        }

        #endregion

        #region " Assembly Data "

        /// <summary>
        /// Only top-level assemblies are visited, so parameters on nested assemblies are not
        /// reported; parameter lines share indent level 2 with their assembly header.
        /// </summary>
        private void WriteParameterData()
        {
            _modelManager.WriteLogEntryLine( " " );
            _modelManager.WriteLogEntryLine( "Parameters:", 1 );
            _modelManager.WriteLogEntryLine( "=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\n", 1 );

            var assemblies = _partManager.Assemblies;
            for ( uint n = 1; n <= assemblies.Count; n++ )
            {
                var entry = assemblies[ n ];

                // The assembly header is printed lazily, so an assembly with no parameters leaves
                // no trace in this section.
                var firstEntry = true;

                var parameters = entry.Parameters;
                for ( uint m = 1; m <= parameters.Count; m++ )
                {
                    var parameter = parameters[ m ];

                    if ( firstEntry )
                    {
                        WritePaddedString( "ASSEMBLY |" + entry.Name + "|", 2 );
                        firstEntry = false;
                    }

                    WritePaddedString( "|" + parameter.Name + "| = " + parameter.Value, 2 );
                }
            }
        }

        /// <summary>
        /// Writes one line per topology id of each named selection, so a selection with no ids
        /// prints nothing and does not trigger the part header.
        /// </summary>
        private void WriteNamedSelectionData()
        {
            _modelManager.WriteLogEntryLine( " " );
            _modelManager.WriteLogEntryLine( "Named Selections:", 1 );
            _modelManager.WriteLogEntryLine( "=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\n", 1 );

            var parts = GetAllParts();
            foreach ( var part in parts )
            {
                var firstPart = true;

                var entries = part.NamedSelectionContainer.NamedSelections;
                for ( uint n = 1; n <= entries.Count; n++ )
                {
                    var entry = entries[ n ];

                    if ( ( null != entry ) && ( null != entry.Name ) )
                    {
                        var topoIds = entry.TopoIds;
                        for ( uint m = 1; m <= topoIds.Count; m++ )
                        {
                            if ( firstPart )
                            {
                                WritePaddedString( "PART |" + part.Name + "|", 2 );
                                firstPart = false;
                            }

                            WritePaddedString( "NS |" + entry.Name + "| TopoId: " + topoIds[ m ], 3 );
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads coordinate-system attributes of top-level assemblies whose name contains
        /// "CoordinateSystem:" and prints each as a 4×4 frame matrix.
        /// </summary>
        private void WriteCoordinateSystemData()
        {
            _modelManager.WriteLogEntryLine( " " );
            _modelManager.WriteLogEntryLine( "Coordinate Systems:", 1 );
            _modelManager.WriteLogEntryLine( "=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\n", 1 );

            var assemblies = _partManager.Assemblies;
            for ( uint n = 1; n <= assemblies.Count; n++ )
            {
                var assembly = assemblies[ n ];

                var firstAssembly = true;

                var attributes = assembly.get_AttributesByName( Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType.kpmAttriType_COORD_SYS, "*" );
                for ( uint m = 1; m <= attributes.Count; m++ )
                {
                    var attribute = attributes[ m ];
                    if ( ( null != attribute ) && ( null != attribute.Name ) && ( -1 != attribute.Name.IndexOf( "CoordinateSystem:" ) ) )
                    {
                        if ( firstAssembly )
                        {
                            WritePaddedString( "ASSEMBLY |" + assembly.Name + "|", 2 );
                            firstAssembly = false;
                        }

                        WritePaddedString( "CS |" + attribute.Name + "|", 3 );

                        // The value is a double collection indexed from 1: elements 1–3 are the
                        // origin, 4–6 the X direction and 7–9 the Y direction.
                        var data = attribute.Value as IAnsDoubleColl;
                        var origin = new OblaLio.Geometry.Point3D( data[ 1 ], data[ 2 ], data[ 3 ] );
                        var xdir = new OblaLio.Geometry.Direction( data[ 4 ], data[ 5 ], data[ 6 ] );
                        var ydir = new OblaLio.Geometry.Direction( data[ 7 ], data[ 8 ], data[ 9 ] );
                        // Z is computed as X × Y; the frame is then built from origin, X and this
                        // Z, so the stored Y is used only to derive Z.
                        var zdir = OblaLio.Geometry.Direction.Cross( xdir, ydir );

                        var frame = new OblaLio.Geometry.Frame( origin, xdir, zdir );

                        WriteFrameData( frame, 3 );
                    }
                }
            }
        }

        /// <summary>
        /// Lists only active planes of each top-level assembly, with origin, normal and persistence
        /// key printed one level below each plane's name.
        /// </summary>
        private void WritePlaneData()
        {
            _modelManager.WriteLogEntryLine( " " );
            _modelManager.WriteLogEntryLine( "Planes:", 1 );
            _modelManager.WriteLogEntryLine( "=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\n", 1 );

            var assemblies = _partManager.Assemblies;
            for ( uint n = 1; n <= assemblies.Count; n++ )
            {
                var assembly = assemblies[ n ];

                var firstAssembly = true;

                var component = assembly as IPmComponent;
                if ( component != null )
                {
                    // The component is cast straight to IHasPlaneContainer to reach its planes;
                    // only planes in the active entity state are requested.
                    var planes = ((IHasPlaneContainer)component).PlaneContainer.get_PlaneColl( Melmedex.Common.Interop.DSPartMgrTypes.eEntityState.kEntityStateActive );
                    for ( uint m = 1; m <= planes.Count; m++ )
                    {
                        var plane = planes[ m ];

                        if ( ( null != plane ) && ( null != plane.DisplayName ) )
                        {
                            if ( firstAssembly )
                            {
                                WritePaddedString( "ASSEMBLY |" + assembly.Name + "|", 2 );
                                firstAssembly = false;
                            }

                            WritePaddedString( "Plane |" + plane.DisplayName + "|", 3 );
                            // Origin and normal components are read from xyz at indexes 0–2,
                            // unlike the collections here, which are indexed from 1.
                            WritePaddedString( "Origin: (" + plane.Origin.xyz[ 0 ] + ", " + plane.Origin.xyz[ 1 ] + ", " + plane.Origin.xyz[ 2 ] + ")", 4 );
                            WritePaddedString( "Normal: (" + plane.Normal.xyz[ 0 ] + ", " + plane.Normal.xyz[ 1 ] + ", " + plane.Normal.xyz[ 2 ] + ")", 4 );
                            WritePaddedString( "Persistence Key: |" + plane.PersistenceKey + "|", 4 );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists material definitions stored as generic attributes on top-level assemblies, matched
        /// by "Material Property" in the name.
        /// </summary>
        private void WriteMaterialDefinitionData()
        {
            _modelManager.WriteLogEntryLine( " " );
            _modelManager.WriteLogEntryLine( "Material Definitions:", 1 );
            _modelManager.WriteLogEntryLine( "=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\n", 1 );

            var assemblies = _partManager.Assemblies;
            for ( uint n = 1; n <= assemblies.Count; n++ )
            {
                var assembly = assemblies[ n ];

                var firstAssembly = true;

                var attributes = assembly.get_AttributesByName( Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType.kpmAttriType_Generic, "*" );
                for ( uint m = 1; m <= attributes.Count; m++ )
                {
                    var attribute = attributes[ m ];
                    if ( ( null != attribute ) && ( null != attribute.Name ) && ( -1 != attribute.Name.IndexOf( "Material Property" ) ) )
                    {
                        if ( firstAssembly )
                        {
                            WritePaddedString( "ASSEMBLY |" + assembly.Name + "|", 2 );
                            firstAssembly = false;
                        }

                        string materialName = attribute.Name;
                        // Unlike the per-body material lines, the name here comes from the
                        // attribute's Name; for example "Material Property:Steel" drops 18
                        // characters and gives "Steel".
                        materialName = materialName.Substring( "Material Property".Length + 1);
                        WritePaddedString( "Material Definition |" + materialName + "|", 3 );
                    }
                }
            }
        }

        /// <summary>
        /// Lists cross-section definitions of top-level assemblies, each followed by its full XML
        /// text.
        /// </summary>
        private void WriteCrossSectionDefinitionData()
        {
            _modelManager.WriteLogEntryLine( " " );
            _modelManager.WriteLogEntryLine( "Cross Section Definitions:", 1 );
            _modelManager.WriteLogEntryLine( "=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\n", 1 );

            var assemblies = _partManager.Assemblies;
            for ( uint n = 1; n <= assemblies.Count; n++ )
            {
                var assembly = assemblies[ n ];

                var firstAssembly = true;

                var attributes = assembly.get_AttributesByName( Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType.kpmAttriType_CROSS_SEC, "*" );
                for ( uint m = 1; m <= attributes.Count; m++ )
                {
                    var attribute = attributes[ m ];
                    if ( ( null != attribute ) && ( null != attribute.Name ) && ( -1 != attribute.Name.IndexOf( "CrossSection:" ) ) )
                    {
                        if ( firstAssembly )
                        {
                            WritePaddedString( "ASSEMBLY |" + assembly.Name + "|", 2 );
                            firstAssembly = false;
                        }

                        string sectionName = attribute.Name.Substring( "CrossSection:".Length );
                        WritePaddedString( "Cross Definition |" + sectionName + "|", 3 );

                        IntPtr domObject;
                        // The attribute value is a COM XML wrapper; its internal document pointer
                        // is pulled out and imported into an XMLDocument, and that document's XML
                        // string is what gets printed.
                        var domWrapper = attribute.Value as Melmedex.Common.Interop.AnsXMLCOMWrapper.IAnsXMLCOMWrapperDOMDocument;
                        domWrapper.getInternalObject( out domObject );

                        IXMLDocument domDocument = new XMLDocument();
                        domDocument.ImportInternalDocument( domObject );
                        // The whole XML goes out as one entry, so only its first line gets the
                        // level-4 indent if the text spans several lines.
                        WritePaddedString( domDocument.XML, 4 );
                    }
                }
            }
        }

        /// <summary>
        /// Finds spot-weld attributes by name on every part, including deleted ones, and prints
        /// each one's topology id and integer value under the part header.
        /// </summary>
        private void WriteSpotWeldData()
        {
            _modelManager.WriteLogEntryLine( " " );
            _modelManager.WriteLogEntryLine( "Spot welds:", 1 );
            _modelManager.WriteLogEntryLine( "=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\n", 1 );

            var parts = GetAllParts();
            foreach ( var part in parts )
            {
                var attributes = part.get_AttributesByName( Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType.kpmAttriType_SPOT_WELD, "Spot Weld" );
                // The header depends only on the count, so a part gets a header exactly when it
                // has at least one spot-weld attribute.
                if ( attributes.Count > 0 )
                {
                    WritePaddedString( "PART |" + part.Name + "|", 2 );

                    for ( uint m = 1; m <= attributes.Count; m++ )
                    {
                        var attribute = attributes[ m ];

                        WritePaddedString( "SW TopoId: " + attribute.TopoId + " ID: " + attribute.Integer, 3 );
                    }
                }
            }
        }

        /// <summary>
        /// Reports three kinds of thickness attributes per part: sheet thickness, face thickness
        /// and sheet-thickness offset.
        /// </summary>
        private void WriteThicknessData()
        {
            _modelManager.WriteLogEntryLine( " " );
            _modelManager.WriteLogEntryLine( "Thicknesses:", 1 );
            _modelManager.WriteLogEntryLine( "=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\n", 1 );

            var parts = GetAllParts();
            foreach ( var part in parts )
            {
                var sheetThicknessAttributes = part.get_AttributesByName( Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType.kpmAttriType_SHEET_THICK, "Sheet Thickness" );
                var faceThicknessAttributes = part.get_AttributesByName( Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType.kpmAttriType_FACE_THICKNESS,  "FaceThickness" );
                var sheetThicknessOffsetAttributes = part.get_AttributesByName( Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType.kpmAttriType_SHEET_THICK_OFFSET, "Sheet Thickness Offset" );

                // A part header appears only if any of the three collections is non-empty, and
                // each kind gets its own sub-heading only when it has entries.
                if ( ( sheetThicknessAttributes.Count > 0 ) || ( faceThicknessAttributes.Count > 0 ) || ( sheetThicknessOffsetAttributes.Count > 0 ) )
                {
                    WritePaddedString( "PART |" + part.Name + "|", 2 );

                    if ( sheetThicknessAttributes.Count > 0 )
                    {
                        WritePaddedString( "Sheet Thicknesses:", 3 );
                    }

                    for ( uint m = 1; m <= sheetThicknessAttributes.Count; m++ )
                    {
                        var attribute = sheetThicknessAttributes[ m ];
                        WritePaddedString( "ST TopoId: " + attribute.TopoId + " Value: " + attribute.Double, 4 );
                    }

                    if ( faceThicknessAttributes.Count > 0 )
                    {
                        WritePaddedString( "Face Thicknesses:", 3 );
                    }

                    for ( uint m = 1; m <= faceThicknessAttributes.Count; m++ )
                    {
                        var attribute = faceThicknessAttributes[ m ];

                        WritePaddedString( "FT TopoId: " + attribute.TopoId + " Value: " + attribute.Double, 4 );
                    }

                    if ( sheetThicknessOffsetAttributes.Count > 0 )
                    {
                        WritePaddedString( "Sheet Thickness Offsets:", 3 );
                    }

                    for ( uint m = 1; m <= sheetThicknessOffsetAttributes.Count; m++ )
                    {
                        var attribute = sheetThicknessOffsetAttributes[ m ];

                        var doubleValues = attribute.DoubleColl;
                        // Only the first element of the offset's double collection is shown, cast
                        // to int, which truncates toward zero, so 2.9 prints as 2.
                        WritePaddedString( "SO TopoId: " + attribute.TopoId + " Type: " + (int)doubleValues[1], 4 );
                    }
                }
            }
        }

        /// <summary>
        /// Lists, per part, the faces that carry a color attribute together with that color.
        /// </summary>
        private void WriteFaceColorData()
        {
            _modelManager.WriteLogEntryLine( " " );
            _modelManager.WriteLogEntryLine( "Face Colors:", 1 );
            _modelManager.WriteLogEntryLine( "=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\n", 1 );

            var parts = GetAllParts();
            foreach ( var part in parts )
            {
                var firstPart = true;

                var brep = part.BRep as Melmedex.Common.Interop.MelmedexBRep.IABrBRep;
                // Each color attribute can cover several topology ids; the color string is built
                // once per attribute and reused for all of them.
                var colorAttributes = part.ExtColorAttributeContainer.ColorAttributes;
                for ( uint n = 1; n <= colorAttributes.Count; n++ )
                {
                    var color = colorAttributes[ n ];

                    var colorData = "NOT SET";
                    colorData = color.Red + ", " + color.Green + ", " + color.Blue;

                    var topoIds = color.TopoIds;
                    for ( uint m = 1; m <= topoIds.Count; m++ )
                    {
                        // Ids that do not resolve to a cell, or resolve to a non-face cell such as
                        // a body or edge, are skipped, so only faces are listed.
                        var cell = brep.get_Cell( topoIds[ m ] );
                        if ( ( null!= cell ) && ( cell.CellClass == Melmedex.Common.Interop.MelmedexBRepTypes.eABrCellClass.kABrCellClass_Face ) )
                        {
                            if ( firstPart )
                            {
                                WritePaddedString( "PART |" + part.Name + "|", 2 );
                                firstPart = false;
                            }

                            WritePaddedString( "FACE - TopoId=|" + topoIds[ m ] + "| Color={" + colorData + "}", 3 );
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lists work-point attributes of top-level assemblies whose name contains "WorkPoint:",
        /// with their location.
        /// </summary>
        private void WriteWorkPointData()
        {
            _modelManager.WriteLogEntryLine( " " );
            _modelManager.WriteLogEntryLine( "Work Points:", 1 );
            _modelManager.WriteLogEntryLine( "=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\n", 1 );

            var assemblies = _partManager.Assemblies;
            for ( uint n = 1; n <= assemblies.Count; n++ )
            {
                var assembly = assemblies[ n ];

                var firstAssembly = true;

                var attributes = assembly.get_AttributesByName( Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType.kpmAttriType_REFERENCE_POINT , "*" );
                for ( uint m = 1; m <= attributes.Count; m++ )
                {
                    var attribute = attributes[ m ];
                    if ( ( null != attribute ) && ( null != attribute.Name ) && ( -1 != attribute.Name.IndexOf( "WorkPoint:" ) ) )
                    {
                        if ( firstAssembly )
                        {
                            WritePaddedString( "ASSEMBLY |" + assembly.Name + "|", 2 );
                            firstAssembly = false;
                        }

                        var pointData = "NOT SET";
                        var values = attribute.Value as IAnsDoubleColl;
                        // A location is printed only when the value holds exactly three doubles,
                        // read from indexes 1–3; any other count leaves "NOT SET".
                        if ( values.Count == 3 )
                        {
                            pointData = values[1] + ", " + values[2] + ", " + values[3];
                        }

                        WritePaddedString( "WP |" + attribute.Name + "| Location={" + pointData + "}", 3 );
                    }
                }
            }
        }
        #endregion

        #region " General Methods "

        /// <summary>
        /// Prints the transform as four tab-separated rows using zero-based get_At(row, col), each
        /// value with three decimals, for example 1 becomes "1.000", and a trailing tab on every
        /// row. Rows go one level deeper than the given level.
        /// </summary>
        private void WriteTransformData( IAnsTransform transform, int hierarchyLevel )
        {
            for ( int row = 0; row < 4; row++ )
            {
                string line = "";

                for ( int col = 0; col < 4; col++ )
                {
                    line += string.Format( "{0:0.000}\t", transform.get_At( row, col ) );
                }

                WritePaddedString( line, hierarchyLevel + 1 );
            }
        }

        /// <summary>
        /// Writes the frame as a 4×4 matrix whose first three rows are the X, Y and Z axis
        /// components, each followed by one origin coordinate, and whose last row is 0, 0, 0, 1.
        /// Unlike WriteTransformData, rows stay at the given level.
        /// </summary>
        private void WriteFrameData( OblaLio.Geometry.Frame frame, int hierarchyLevel )
        {
            WritePaddedString( string.Format( "{0:0.000}\t{1:0.000}\t{2:0.000}\t{3:0.000}\t", frame.DirX.X, frame.DirX.Y, frame.DirX.Z, frame.Origin.X ), hierarchyLevel );
            WritePaddedString( string.Format( "{0:0.000}\t{1:0.000}\t{2:0.000}\t{3:0.000}\t", frame.DirY.X, frame.DirY.Y, frame.DirY.Z, frame.Origin.Y ), hierarchyLevel );
            WritePaddedString( string.Format( "{0:0.000}\t{1:0.000}\t{2:0.000}\t{3:0.000}\t", frame.DirZ.X, frame.DirZ.Y, frame.DirZ.Z, frame.Origin.Z ), hierarchyLevel );
            WritePaddedString( string.Format( "{0:0.000}\t{1:0.000}\t{2:0.000}\t{3:0.000}\t", 0.0, 0.0, 0.0, 1.0 ), hierarchyLevel );
        }

        /// <summary>
        /// Indents by three spaces per level, so level 2 gives six spaces; every caller passes a
        /// level of 1 or more.
        /// </summary>
        private void WritePaddedString( string entry, int hierarchyLevel )
        {
            var padding = "";
            for ( int m = 0; m != hierarchyLevel * 3; m++ )
            {
                padding += " ";
            }

            _modelManager.WriteLogEntryLine( padding + entry );
        }

        /// <summary>
        /// Flattens all parts under every top-level assembly in depth-first order: each assembly's
        /// direct parts come first, then those of its subassemblies. Deleted parts are included, so
        /// callers that care must check EntityState.
        /// </summary>
        private List<IPmPart> GetAllParts()
        {
            var parts = new List<IPmPart>();

            var assemblies = _partManager.Assemblies;
            for ( uint n = 1; n <= assemblies.Count; n++ )
            {
                var assembly = assemblies[ n ];
                parts.AddRange( GetAllAssemblyParts( assembly ) );
            }

            return parts;
        }

        /// <summary>
        /// Recursive: the direct children come first, then each subassembly's parts in collection
        /// order, so nesting depth is bounded only by the assembly tree.
        /// </summary>
        private List<IPmPart> GetAllAssemblyParts( IPmAssembly assembly )
        {
            var parts = new List<IPmPart>();

            var children = assembly.get_Parts( 0 );
            for ( uint n = 1; n <= children.Count; n++ )
            {
                var entry = children[ n ];
                parts.Add( entry );
            }

            var subassemblies = assembly.get_Assemblies( 0 );
            for ( uint n = 1; n <= subassemblies.Count; n++ )
            {
                var subassembly = subassemblies[ n ];
                parts.AddRange( GetAllAssemblyParts( subassembly ) );
            }

            return parts;
        }

        #endregion
    }
}
