/*
 * Imports IDF board and library files into the model. ReadIt is the entry point: ReadFiles parses
 * the library file, when a board has one beside it, and then the board file, each through a fresh
 * Section, and the parsed header, boards, assemblies, components and reference entities are left
 * on this reader's properties. ProcessLibrary turns each library component into an extruded part,
 * kept either in a name-to-part dictionary or as its own saved document. ProcessBoard builds the
 * board or its physical layer bodies and then places holes, traces, pads, footprints, components,
 * keepouts and annotations in that order. The shared fields m_datum, m_plane, m_layer and m_sketch
 * come from SetupWindowAndDatum and m_pres from ReadIt, so the placement helpers only work after
 * those have run.
 */
namespace Idf.Reader
{
    using Idf.Resource_Files;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using OblaLio;
    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Sketch;
    using OblaLio.TranslatorUtilities;
    using OblaLio.UserInterface;
    using LineSegment = OblaLio.Geometry.LineSegment;
    using Matrix = OblaLio.Geometry.Matrix;

    /// <summary>
    /// Holds the parse results and the geometry context for one import into one target part;
    /// nothing is cleared between calls except what ReadFiles and ProcessBoard set themselves.
    /// </summary>
    public class IdfReader
    {
        /// <summary>
        /// Kind of input, chosen from the extension by GetFileType: .EMN or .IDB give BOARD, .EMP
        /// or .IDL give LIBRARY and .IDF gives BOTH, and ReadIt also forces BOTH for header version
        /// 4.0 or later. GetFileType never assigns UNKNOWN, and since BOTH is the first member it
        /// is the value m_type holds when the extension matches none of these.
        /// </summary>
        public enum FileType
        {
            BOTH,
            BOARD,
            LIBRARY,
            UNKNOWN
        }

        /// <summary>
        /// Part names of component instances that got no part in PlaceComponents; one entry is
        /// added per failing instance, so a name can repeat, and ReadIt traces each entry after
        /// building.
        /// </summary>
        private readonly List<string> m_notPlaced = new List<string>();
        /// <summary>
        /// Names of library components whose extrusion TopHeight is zero, recorded by
        /// ProcessLibrary before it still builds their body, and traced by ReadIt.
        /// </summary>
        private readonly List<string> m_zeroHeight = new List<string>();
        /// <summary>
        /// When set, library components are saved as separate documents in LibraryFolder and opened
        /// from there when placed; when clear they stay as parts in the import's own design and are
        /// found through a name dictionary.
        /// </summary>
        private readonly bool m_bUseExternalComponentDocs;
        /// <summary>
        /// The file the caller chose; GetLibraryFileName, LibraryFolder and the board pass all
        /// derive from it, while m_currentFileName follows whichever file is open.
        /// </summary>
        private readonly string m_inputFileName;
        private string m_currentFileName;
        /// <summary>
        /// Sketch on m_datum used for the board outline; ReadIt creates one, ProcessBoard deletes
        /// it, makes its own and deletes that in its finally block, so it is null once the board is
        /// built.
        /// </summary>
        private ISketch m_sketch;
        /// <summary>
        /// Set by SetupWindowAndDatum to the active window's layer when a window gives one,
        /// otherwise to the default layer of importOntopart's presentation.
        /// </summary>
        private ILayer m_layer;
        /// <summary>
        /// Active window captured by SetupWindowAndDatum; it can be null, and the layer choice then
        /// falls back to the presentation's default layer.
        /// </summary>
        private IInteractionWindow m_window;
        private IDatum m_datum;
        /// <summary>
        /// Always the XY plane once SetupWindowAndDatum has run; the board outline, component
        /// datums and hole and cavity tools are all built on it.
        /// </summary>
        private IPlane m_plane;
        /// <summary>
        /// Presentation of importOntopart, set by ReadIt after parsing succeeds; every DemandLayer
        /// call and GetLayer's lookup use it, so the placement methods need ReadIt to have set it.
        /// </summary>
        private IPresentation m_pres;
        private TextReader m_textReader; // text stream reader
        private bool m_eof; // end-of-file reached?
        private int m_lineNo; // current line number
        private Encoding m_currentEncoding; // encoding scheme of a stream
        /// <summary>
        /// Master of the part passed to the constructor, taken through Occurrence.GetMaster, so
        /// geometry goes to the master; board bodies, caption parts and placed components all hang
        /// under it.
        /// </summary>
        private readonly IPart importOntopart;
        // The current section being processed
        private Section m_section;

        // File Type
        private FileType m_type;
        // header we are reading
        private Header m_header;

        /// <summary>
        /// Contains the list of BoardAssemblies
        /// (neccessary for multi board files
        /// in IDFv4.0
        /// </summary>
        private IList<BoardAssembly> m_boardAssemblyList;

        /// <summary>
        /// Contains the list of Boards
        /// (hopefully for multi board files
        /// in IDFv4.0
        /// </summary>
        private IList<BoardPart> m_boardPartsList;


        /// <summary>
        /// list of components for library
        /// </summary>
        private IList<IdfComponent> m_componentsList;

        /// <summary>
        /// List of Referenced entities that only exist
        /// in V4.0
        /// </summary>
        private IList<Idf_BaseEntity> m_refEntitiesList;

        /// <summary>
        /// Only stores the arguments; no file is opened and m_section stays null until ReadFiles
        /// runs, so GetBoard, the Header-based methods and GetBoardTopFace all need ReadFiles or
        /// ReadIt first.
        /// </summary>
        public IdfReader(string inputFileName, IPart importOntopart, bool useExternalComponentDocs)
        {
            m_bUseExternalComponentDocs = useExternalComponentDocs;
            m_inputFileName = inputFileName;
            m_currentFileName = inputFileName;
            this.importOntopart = Occurrence.GetMaster(importOntopart);
            m_boardPartsList = null;
            m_refEntitiesList = null;
            m_boardAssemblyList = null;
            m_componentsList = null;
            m_lineNo = 0;
        }

        /// <summary>
        /// Picks the layer, fixes m_plane to XY and creates a new plane datum on importOntopart
        /// named after the file name without its extension, returning that name, which ReadIt uses
        /// as the imported part's name. Each call replaces m_datum with a fresh datum, so callers
        /// create m_sketch on it afterwards.
        /// </summary>
        private string SetupWindowAndDatum(string thisFile)
        {
            string layerName = PathHelper.GetFileNameWithoutExtension(thisFile);
            m_window = InteractionWindow.ActiveWindow;
            if (m_window != null)
            {
                // The active design context is fetched and discarded; only the root context's
                // layer is used.
                _ = m_window.GetActiveContext<IDesignContext>();
                m_layer = PresentationHelper.GetLayer(m_window.RootContext);
            }
            else
            {
                m_layer = null;
            }

            m_plane = Plane.PlaneXY;
            // Also covers a window whose root context yields no layer, not only the case without a
            // window.
            if (m_layer == null)
            {
                m_layer = Presentation.GetPresentation(importOntopart).DefaultLayer;
            }

            m_datum = Datum.CreateComplete(importOntopart, m_plane, DatumType.Plane, m_layer, layerName);
            return layerName;
        }

        /// <summary>
        /// Given a v4.0 filetype, gets the
        /// top faces of the board
        /// </summary>
        /// <param name="idfRootPart">Part to search for the board</param>
        /// <returns>The top surface of the board</returns>
        public INominalFace GetBoardTopFace(IPart idfRootPart)
        {
            // The board, the Header and the physical layers must already be parsed into this
            // reader; ProcessBoard stores the import data read here, and when it is empty there is
            // no name to match and null is returned.
            ImportData importData = idfRootPart.Context.Document.ImportData;
            //Data not filled in
            if (importData.IsEmpty)
            {
                return null;
            }
            //v3.0 get explicit part name
            if (Header.Version == 3.0)
            {
                // ProcessBoard names the single body of a board without physical layers the same
                // way from importedPartName, which it also passes to the ImportData it stores.
                string partName = importData.ComponentName + "_" + Resources.Board;
                Extrusion extrusion = GetBoard(0).Shape.Extrusion;
                // Height of the top face in model units: TopHeight times Header.Scale, or for a
                // flat extrusion BottomHeight times scale plus 0.0001. For example TopHeight 1.6,
                // BottomHeight 0 and Scale 0.001 give 0.0016.
                double boardHeight = (extrusion.TopHeight - extrusion.BottomHeight) == 0 ? extrusion.BottomHeight * Header.Scale + 0.0001 : extrusion.TopHeight * Header.Scale;
                string val;
                //iterate through all bodies on the part until it mateches the name and the lower
                //face falls within the heigh of the part
                foreach (INominalBody body in idfRootPart.Bodies)
                {
                    // Bodies without a name or with another name are passed over, and the search
                    // goes on through every body carrying the matching name until a face
                    // qualifies.
                    CaptionHelper.TryGetName(body, out val);
                    if (!string.IsNullOrEmpty(val))
                    {
                        if (val != partName)
                        {
                            continue;
                        }

                        foreach (INominalFace face in body.Faces)
                        {
                            IPlane plane = face.GetGeometry<IPlane>();
                            if (plane != null)
                            {
                                Direction direction = Direction.DirZ;
                                // Only planar faces whose normal points along +Z count, which
                                // leaves upward-facing caps; the plane origin's Z is then compared
                                // with the expected height using the model's length tolerance.
                                if (direction.IsSameAs(FaceGeometry.Normal(face.ModelerFace)))
                                {
                                    if (Accuracy.EqualLengths(plane.Origin.Z, boardHeight))
                                    {
                                        return face;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // no name in 4.0 thick clients - draw out the physical layer sketches and get the top
            else if (Header.Version == 4.0)
            {
                //find the ALL TOP BOT layers part
                IPart layerPart = null;
                // The physical layer bodies live in the caption part ProcessBoard creates under
                // the Physical Layers resource name, so the search wants a component whose master
                // carries that name and at least one body.
                foreach (IComponent comp in idfRootPart.Components)
                {
                    if (comp.SourceOccurrence != null)
                    {
                        IPart part = comp.SourceOccurrence.Master;
                        if (part != null)
                        {
                            if (part.Bodies.Count != 0)
                            {
                                string name = CaptionHelper.GetName(part, true);
                                if (!string.IsNullOrEmpty(name))
                                {
                                    if (name == Resources.PhysicalLayers)
                                    {
                                        layerPart = part;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                //not found return nothing
                if (layerPart == null)
                {
                    return null;
                }
                {
                    // Repeats ProcessBoard's layer positioning: when the summed thicknesses differ
                    // from the board extrusion height, AssignLayerPositions rewrites Top and
                    // Bottom, so the height searched for matches the bodies the import built.
                    double layersHeight = TotalHeight(GetBoard(0).PhysicalLayerList);
                    //scale the layer thicknesses what we will later do when we import
                    double topHeight = GetBoard(0).Shape.Extrusion.TopHeight;
                    double bottomHeight = GetBoard(0).Shape.Extrusion.BottomHeight;
                    if (layersHeight != (topHeight - bottomHeight))
                    {
                        AssignLayerPositions(GetBoard(0).PhysicalLayerList, topHeight, bottomHeight);
                    }
                    //start drawing from the top of the board
                    //the silk layer is usually the first one
                    double? currentheight = null;
                    // The target is the scaled Top of the first non-silkscreen layer; when every
                    // layer is silkscreen currentheight stays null and the method ends with null.
                    foreach (PhysicalLayer layerItr in GetBoard(0).PhysicalLayerList)
                    {
                        if (layerItr.Type != PhysicalLayerType.SILKSCREEN)
                        {
                            currentheight = layerItr.Top * Header.Scale;
                            break;
                        }
                    }
                    if (currentheight != null)
                    {
                        //we have a layer component part that was passed in, iterate throug all the faces
                        //on that part, find the plane whose height matches the height we are looking for
                        foreach (INominalBody layerBody in layerPart.Bodies)
                        {
                            foreach (INominalFace face in layerBody.Faces)
                            {
                                IPlane plane = face.GetGeometry<IPlane>();
                                if (plane != null)
                                {
                                    Direction direction = Direction.DirZ;
                                    if (direction.IsSameAs(FaceGeometry.Normal(face.ModelerFace)))
                                    {
                                        if (Accuracy.EqualLengths(plane.Origin.Z, (double)currentheight))
                                        {
                                            return face;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached for versions other than 3.0 and 4.0, and when no face matched.
            return null;
        }

        /// <summary>
        /// Parses the input and, for a board file, its library first, returning the result of the
        /// last Section.ReadFile call. Header and the lists on this reader are not cleared between
        /// the two passes, so whatever the library pass leaves on them is still present during the
        /// board pass.
        /// </summary>
        public bool ReadFiles()
        {
            // Sets m_type from the extension; an unrecognised extension leaves it unchanged.
            GetFileType(m_inputFileName);
            // Board IDF Files, if an associated library exists, read it first.
            int numfiles = 1;
            string library = string.Empty;
            if (m_type == FileType.BOARD)
            {
                // Example: board.EMN gives board.emp. A missing library is only traced, and the
                // board is then read alone as a single pass.
                library = GetLibraryFileName(m_inputFileName);
                if (!string.IsNullOrEmpty(library) && File.Exists(library))
                {
                    numfiles = 2;
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("WARNING: Library file \"" + library + "\" not found.");
                }
            }
            bool read = false;
            // With two files, pass 0 reads the library as LIBRARY and pass 1 the input as BOARD,
            // so m_type ends as BOARD; with one file the single pass keeps the type GetFileType
            // chose.
            for (int ix = 0; ix < numfiles; ++ix)
            {
                string processingFileName = m_inputFileName;
                if (numfiles == 2 && ix == 0)
                {
                    processingFileName = library;
                    m_type = FileType.LIBRARY;
                }
                else if (numfiles == 2 && ix == 1)
                {
                    m_type = FileType.BOARD;
                }
                // A new Section per file, built around this reader, so parser state inside it
                // starts fresh for each file, while OpenFile resets LineNo.
                m_section = new Section(this);

                // OpenFile sits outside the try, so an exception while opening leaves ReadFiles
                // directly, without the status report and without CloseFile; its return value is
                // overwritten by ReadFile.
                read = OpenFile(processingFileName);
                try
                {
                    read = m_section.ReadFile();
                }
                catch (IdfReaderException exception)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format(Resources.ErrorReadingECADFile, processingFileName));
                    System.Diagnostics.Trace.WriteLine(OblaLio.Debug.FormatExceptionDebugOutput(exception));
                    throw;
                }
                catch (Exception exception)
                {
                    Session.Current.StatusQueue.ReportStatus(string.Format(Resources.ErrorReadingECADFile, processingFileName), StatusMessageType.Error);
                    throw Error.UnexpectedCaseException(exception.Message);
                }
                finally
                {
                    // Closes the reader after each pass, also when parsing throws.
                    CloseFile();
                }
            }
            return read;
        }

        /// <summary>
        /// Entry point: parses, then builds all geometry under one undo target for importOntopart's
        /// document. Returns null for a view-only licence and for a LIBRARY-type import, otherwise
        /// importOntopart, also when parsing returned false and nothing was built.
        /// </summary>
        public IPart ReadIt()
        {
            if (License.Instance.IsViewOnly)
            {
                return null;
            }

            using (new UndoManager.TargetGuard(importOntopart.Context.Document.RuntimeKey))
            {
                bool readIdfFilesSuccess = ReadFiles();
                // Building needs a successful parse; the trace of unplaced and zero-height names
                // and the background completion below run either way.
                if (readIdfFilesSuccess)
                {
                    m_pres = Presentation.GetPresentation(importOntopart);

                    // if version 4.0 make up file type all
                    if (Header.Version >= 4.0)
                    {
                        m_type = FileType.BOTH;
                    }
                    Dictionary<string, IPart> processedParts = new Dictionary<string, IPart>();
                    if (m_type == FileType.BOTH)
                    {
                        //v3.0 or no library file associated start in the BOARD file
                        string importedPartName = SetupWindowAndDatum(m_inputFileName);
                        m_sketch = OblaLio.Sketch.Sketch.Create(m_datum, m_plane);
                        ProcessLibrary(m_inputFileName, processedParts);
                        ProcessBoard(importedPartName, m_inputFileName, processedParts); //v3.0
                    }
                    else //v4.0 - start in the library file
                    {
                        // Only reached for BOARD or LIBRARY types below version 4.0; libfile is
                        // the input itself for a library import, otherwise the derived .emp or
                        // .idl name.
                        string libfile = m_type == FileType.LIBRARY ? m_inputFileName : GetLibraryFileName(m_inputFileName);
                        if (!string.IsNullOrEmpty(libfile))
                        {
                            if (File.Exists(libfile))
                            {
                                _ = SetupWindowAndDatum(libfile);
                                m_sketch = OblaLio.Sketch.Sketch.Create(m_datum, m_plane);
                                ProcessLibrary(libfile, processedParts);
                            }
                        }

                        // ProcessBoard runs here for LIBRARY imports too; it returns false when
                        // board 0 has no shape, extrusion or outline, and GetBoard asks the
                        // section for a new board when none was parsed.
                        string importedPartName = SetupWindowAndDatum(m_inputFileName);
                        m_sketch = OblaLio.Sketch.Sketch.Create(m_datum, m_plane);
                        ProcessBoard(importedPartName, m_inputFileName, processedParts); //v4.0
                    }
                }
                // Diagnostics only: each unplaced instance and zero-height component is written to
                // the trace output, with no effect on the result.
                if (m_notPlaced.Count > 0)
                {
                    foreach (string notFound in m_notPlaced)
                    {
                        System.Diagnostics.Trace.WriteLine(notFound + " Could not be placed, or was not found");
                    }
                }
                if (m_zeroHeight.Count > 0)
                {
                    foreach (string zeroHeight in m_zeroHeight)
                    {
                        System.Diagnostics.Trace.WriteLine(zeroHeight + " Has Zero Height");
                    }
                }
                // Document tree completion runs in the background only for board or combined
                // imports while the target part still exists.
                if (m_bUseExternalComponentDocs)
                {
                    if (importOntopart != null)
                    {
                        if (!importOntopart.IsDeleted)
                        {
                            if (m_type == FileType.BOARD || m_type == FileType.BOTH)
                            {
                                Session.Current.CompleteDocumentTreeInBackground(importOntopart.Context.Document);
                            }
                        }
                    }
                }
                // A LIBRARY import reports no part even though its components were built.
                if (m_type == FileType.LIBRARY)
                {
                    return null;
                }
            }

            return importOntopart;
        }



        /// <summary>
        /// Case-insensitive test for the .EMN or .IDB board extensions.
        /// </summary>
        private static bool IsBoardFile(string fileName)
        {
            if (fileName.EndsWith(".EMN", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (fileName.EndsWith(".IDB", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive test for the .EMP or .IDL library extensions.
        /// </summary>
        private static bool IsLibraryFile(string fileName)
        {
            if (fileName.EndsWith(".EMP", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (fileName.EndsWith(".IDL", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces the last three characters of m_inputFileName, which both callers also pass as
        /// boardFileName, with lower-case emp or idl, so board.EMN becomes board.emp; any other
        /// extension gives an empty string, which both callers treat as no library.
        /// </summary>
        private string GetLibraryFileName(string boardFileName)
        {
            if (boardFileName.EndsWith(".EMN", StringComparison.OrdinalIgnoreCase))
            {
                return m_inputFileName.Substring(0, m_inputFileName.Length - 3) + "emp";
            }

            if (boardFileName.EndsWith(".IDB", StringComparison.OrdinalIgnoreCase))
            {
                return m_inputFileName.Substring(0, m_inputFileName.Length - 3) + "idl";
            }
            return string.Empty;
        }

        /// <summary>
        /// Board extensions are tested first, then library, then .IDF; a name matching none leaves
        /// m_type at its previous value, BOTH on the first call.
        /// </summary>
        private void GetFileType(string fileName)
        {
            if (IsBoardFile(fileName))
            {
                m_type = FileType.BOARD;
                return;
            }
            if (IsLibraryFile(fileName))
            {
                m_type = FileType.LIBRARY;
                return;
            }
            if (fileName.EndsWith(".IDF", StringComparison.OrdinalIgnoreCase))
            {
                m_type = FileType.BOTH;
            }
        }

        /// <summary>
        /// finds a reference entity with a
        /// matching id
        /// </summary>
        /// <param name="id">Id we are looking for</param>
        /// <returns>The Idf reference entity matching the id</returns>
        public Idf_BaseEntity FindRefEntity(int id)
        {
            // Linear scan of the reference entities; the first one with the id wins when ids
            // repeat, and null comes back when none matches.
            foreach (Idf_BaseEntity entity in m_refEntitiesList)
            {
                if (entity.EntityId == id)
                {
                    return entity;
                }
            }
            return null;
        }

        /// <summary>
        /// Attached the body to a part
        /// </summary>
        /// <param name="body">The Body we are attaching</param>
        /// <param name="part">Attached the body to this part</param>
        /// <param name="layer">Attached the body to this layer</param>
        /// <param name="color">Color for the body</param>
        /// <param name="fillStyle">Fill style for the body</param>
        /// <param name="name">Name for the body</param>
        /// <returns></returns>
        private static INominalBody PutBodyOnLayer(ISolidBody body, IPart part, ILayer layer, Color? color,
            FillStyle fillStyle, string name)
        {
            // A null body, as when an extrusion gave nothing, returns null, so callers can pass
            // CreateExtrudedBody's result straight in.
            if (body == null)
            {
                return null;
            }
            // A body that already has a nominal body is returned as it is: no name, colour, layer
            // or extra part is applied.
            INominalBody bA = NominalBody.GetNominalBody(body);
            if (bA != null)
            {
                return bA;
            }

            INominalBody nominalBody = NominalBody.CreateComplete(part, body, name, layer, color, null, fillStyle);
            if (!string.IsNullOrEmpty(name))
            {
                // A non-empty name also creates a standard part of that name in part's design, and
                // Component.Create is called with that new part first and part second, the reverse
                // of CreateCaptionPart, which passes the parent importOntopart first.
                Component.Create(Part.Create(part.GetParent<IDesign>(), name, PartType.Standard), part);
            }

            return nominalBody;
        }

        /// <summary>
        /// Gets a list of layers from a list
        /// of strings
        /// </summary>
        /// <param name="strings">strings to convert to layers</param>
        /// <returns></returns>
        private IList<ILayer> GetLayerList(IList<string> strings)
        {
            // A null list gives null; PlaceKeepOuts checks Layers for null before calling.
            if (strings == null)
            {
                return null;
            }
            IList<ILayer> layerList = new List<ILayer>();
            // A single All entry expands to one layer per physical layer of board 0, silkscreen
            // included, each demanded in orange by its layer name; otherwise each string names a
            // layer directly, and a repeated string is demanded again.
            if (strings.Count == 1 && strings[0] == "All")
            {
                //all layers
                foreach (PhysicalLayer layer in GetBoard(0).PhysicalLayerList)
                {
                    layerList.Add(LayerHelper.DemandLayer(m_pres, layer.LayerName, Color.Orange));
                }
            }
            else
            {
                foreach (string thisString in strings)
                {
                    layerList.Add(LayerHelper.DemandLayer(m_pres, thisString, Color.Orange));
                }
            }
            return layerList;
        }

        /// <summary>
        /// Get the physical layer given its name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private PhysicalLayer GetPhysicalLayer(string name)
        {
            // Exact, case-sensitive match on LayerName in board 0; the first match is returned,
            // and null, when none matches, makes PlaceFootprints skip the graphic.
            foreach (PhysicalLayer layer in GetBoard(0).PhysicalLayerList)
            {
                if (layer.LayerName == name)
                {
                    return layer;
                }
            }
            return null;
        }


        /// <summary>
        /// Gets the OblaLio ILayer just with a name based on the 
        /// specifc keepout type
        /// </summary>
        /// <param name="type">The Keepout type to get a layer for</param>
        /// <returns>Layer based on keepout type</returns>
        private ILayer GetLayer(KeepinoutType type)
        {
            // Each keepout type maps to a layer name and colour; an unlisted type falls back to
            // the Other keepout pair.
            String layerName;
            var color = Color.Green;
            switch (type)
            {
                case KeepinoutType.PLACE:
                    layerName = Resources.PlacementKeepout;
                    color = Color.Red;
                    break;
                case KeepinoutType.ROUTE:
                    layerName = Resources.RouteKeepout;
                    color = Color.Brown;
                    break;
                case KeepinoutType.VIA:
                    layerName = Resources.ViaKeepout;
                    color = Color.Yellow;
                    break;
                case KeepinoutType.OTHER:
                    layerName = Resources.OtherKeepout;
                    color = Color.Purple;
                    break;
                default:
                    layerName = Resources.OtherKeepout;
                    color = Color.Purple;
                    break;
            }
            //try to return an existing layer with the same name
            foreach (ILayer thisLayer in m_pres.Layers)
            {
                if (thisLayer.Name == layerName)
                {
                    return thisLayer;
                }
            }
            return LayerHelper.DemandLayer(m_pres, layerName, color);
        }

        /// <summary>
        /// Given a component instance, and a part
        /// return the matrix of where the part should
        /// be placed relative to the board outline
        /// </summary>
        /// <param name="scale">Scale we need for scaling to correct units</param>
        /// <param name="instance">Component instance (component on the board) we are placing</param>
        /// <param name="part">Board the part will be placed on</param>
        /// <returns></returns>
        private static Matrix SetPlacement(double scale, ComponentInstance instance, BoardPart part)
        {
            // Builds the component's transform from its board position: translation by the scaled
            // X and Y location and a Z offset, composed with a half turn for bottom-side parts and
            // the instance rotation about Z converted from degrees.
            Extrusion extrusion = part.Shape.Extrusion;
            Point3D ogOrigin = new Point3D(0.0, 0.0, 0.0);
            // The direction named z points along Y, and the line built from it, named xAxis, is
            // the axis of the bottom-side half turn, which negates a part's X and Z.
            Direction z = new Direction(0.0, 1.0, 0.0);
            Direction r = new Direction(0.0, 0.0, 1.0);
            ILine xAxis = new Line(ogOrigin, z);
            Line zAxis = new Line(ogOrigin, r);
            Matrix flipZ = Matrix.Identity;
            //LHS offset
            double offset = instance.Offset * scale;
            if (instance.BoardSide == BoardSide.BOTTOM)
            {
                flipZ = Matrix.CreateRotationAboutAxis(xAxis, Math.PI);
                // On the bottom side the offset is measured downward from the bottom surface, so
                // the offset is subtracted from BottomHeight, giving a more negative Z as the offset grows.
                offset = extrusion.BottomHeight * scale - offset;
            }
            else
            {
                offset = offset + extrusion.TopHeight * scale;
            }

            // Rotation is stored in degrees, so 90 becomes PI/2 radians.
            Matrix rotateZ = Matrix.CreateRotationAboutAxis(zAxis, instance.Rotation*Math.PI/180.0);
            // XYLoc (10, 20) at Scale 0.001 translates by (0.01, 0.02, offset); the half turn and
            // the rotation are multiplied in after the translation in the order written.
            return Matrix.CreateTranslation(new Vector(instance.XYLoc[0] * scale, instance.XYLoc[1] * scale, offset)) * flipZ * rotateZ;
        }

        /// <summary>
        /// We require a unique part for every part placed
        /// however sometimes we do have thousands of the same part, we only need
        /// to place the part once, and then place component instances of said part.
        /// So we look back through the component instances already handled
        /// for one with the same part name
        /// </summary>
        /// <param name="compInstList">List of component instances</param>
        /// <param name="name">name of the part to lookup</param>
        /// <param name="last">number of component instances to look through</param>
        /// <returns></returns>
        private static IPart AlreadyLoaded(IList<ComponentInstance> compInstList, string name, int last)
        {
            
            // Only indices below last are searched, the instances already handled by
            // PlaceComponents; the first earlier instance with that part name decides, and if its
            // Part is null, because it was unplaced or failed, null comes back and the caller
            // looks the part up again.
            for (int ix = 0; ix < last; ix++ )
            {
               if (compInstList[ix].PartName == name)
                {
                    return compInstList[ix].Part;
                }

            }
            return null;
        }

        /// <summary>
        /// Open the file (a TextReader) that we will use to parse the file.
        /// From the TextReader, set the m_currentEncoding to the proper encoding.
        /// Keep track of the file we are currently reading.
        /// If file is successfully opened, return true
        /// </summary>
        /// <param name="fileName">Name of the file to open</param>
        /// <returns>true if file opened successfully</returns>
        private bool OpenFile(string fileName)
        {
            // StreamReader opens the file itself; a missing or unreadable file makes this
            // constructor throw rather than return null.
            var streamReader = new StreamReader(fileName);
            if (streamReader != null)
            {
                m_currentFileName = fileName;
                m_lineNo = 0; // reset parser token line number for the new file
                Reader = streamReader;
                // Read before any data, CurrentEncoding gives the constructor's default, UTF-8,
                // rather than an encoding detected from a byte order mark.
                m_currentEncoding = streamReader.CurrentEncoding;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Close the file
        /// </summary>
        private void CloseFile()
        {
            // Disposes the current reader but leaves the Reader property pointing at it; OpenFile
            // sets a new one for the next pass.
            Reader.Dispose();
        }

        /// <summary>
        /// Asks m_section to create a board when the list is null or empty, so m_section must exist
        /// and this needs ReadFiles first; an id past the end throws. Every caller here asks for
        /// board 0.
        /// </summary>
        public BoardPart GetBoard(int id)
        {
            if (BoardPartsList == null || BoardPartsList.Count == 0)
            {
                m_section.CreateNewBoard();
            }
            return BoardPartsList[id];
        }
        /// <summary>
        /// Text stream of the file currently open, set by OpenFile and disposed by CloseFile after
        /// each pass.
        /// </summary>
        public TextReader Reader
        {
            get
            {
                return m_textReader;
            }
            set
            {
                m_textReader = value;

            }
        }

        /// <summary>
        /// Set in ReadIt, replaced by ProcessBoard and null once ProcessBoard has finished.
        /// </summary>
        public ISketch Sketch
        {
            get
            {
                return m_sketch;
            }
        }
        public IPlane PlaneToUse
        {
            get
            {
                return m_plane;
            }
        }

        public ILayer Layer
        {
            get
            {
                return m_layer;
            }
        }
        public FileType IdfFileType
        {
            get
            {
                return m_type;
            }
        }
        /// <summary>
        /// Name of the file being parsed: the library during the first pass of a board import, then
        /// the board.
        /// </summary>
        internal string CurrentFileName
        {
            get
            {
                return m_currentFileName;
            }
        }

        /// <summary>
        /// Get the detail library folder associated with the IDF file being read
        /// </summary>
        private string LibraryFolder
        {
            // Folder beside the input, named after it: board.emn gives a folder called board ECAD
            // Library in the same directory; ProcessLibrary creates it and saves component
            // documents there, and PlaceComponents opens them from it.
            get
            {
                return Path.Combine(
                    Path.GetDirectoryName(m_inputFileName),
                    Path.GetFileNameWithoutExtension(m_inputFileName) + " ECAD Library");
            }
        }
        /// <summary>
        /// end-of-file mode?
        /// </summary>
        public bool Eof
        {
            get
            {
                return m_eof;
            }
            set
            {
                m_eof = value;
            }
        }
        /// <summary>
        /// current line number
        /// </summary>
        public int LineNo
        {
            // Reset to 0 by OpenFile for each file.
            get
            {
                return m_lineNo;
            }
            set
            {
                m_lineNo = value;
            }
        }
        /// <summary>
        /// encoding scheme of the file being read
        /// </summary>
        public Encoding CurrentEncoding
        {
            get
            {
                return m_currentEncoding;
            }
            set
            {
                m_currentEncoding = value;
            }
        }
        /// <summary>
        /// Parsed reference entities; FindRefEntity scans them when a pad names a geometry id.
        /// </summary>
        public IList<Idf_BaseEntity> RefEntitiesList
        {
            get
            {
                return m_refEntitiesList;
            }
            set
            {
                m_refEntitiesList = value;
            }
        }
        /// <summary>
        /// Parsed boards; the builders only use index 0, and GetBoard fills an empty list through
        /// the section.
        /// </summary>
        public IList<BoardPart> BoardPartsList
        {
            get
            {
                return m_boardPartsList;
            }
            set
            {
                m_boardPartsList = value;
            }
        }
        /// <summary>
        /// Only the first assembly's component instances are placed, by PlaceComponents.
        /// </summary>
        public IList<BoardAssembly> BoardAssemblyList
        {
            get
            {
                return m_boardAssemblyList;
            }
            set
            {
                m_boardAssemblyList = value;
            }
        }
        /// <summary>
        /// Library components; ProcessLibrary builds one part per distinct part name from them and
        /// builds nothing when the list is null.
        /// </summary>
        public IList<IdfComponent> ComponentsList
        {
            get
            {
                return m_componentsList;
            }
            set
            {
                m_componentsList = value;
            }

        }
        /// <summary>
        /// Version picks the branches in ReadIt and GetBoardTopFace, and Scale converts file
        /// coordinates to model lengths throughout.
        /// </summary>
        public Header Header
        {
            get
            {
                return m_header;
            }
            set
            {
                m_header = value;
            }
        }
        /// <summary>
        /// Place any annotation on the display
        /// </summary>
        /// <param name="part">Part to add the annotation to</param>
        /// <param name="annoList">List of annotations</param>
        private void PlaceAnnotation(IPart part, IList<Annotation> annoList)
        {
            // A null or empty list creates nothing; otherwise one annotation part, one Notes layer
            // lookup and one datum are made per call, even for a single note.
            if (annoList == null)
            {
                return;
            }

            if (annoList.Count == 0)
            {
                return;
            }

            // draw annotations (again - in all layers)
            double zt = GetBoard(0).Shape.Extrusion.TopHeight*Header.Scale;
            Point3D position = new Point3D(0, 0, zt);
            Direction direction = new Direction(0.0, 0.0, 1.0);
            ILayer layer = LayerHelper.DemandLayer(m_pres, Resources.Notes, Color.Red);
            IDesign design = part.GetParent<IDesign>();
            // Made with Part.Create only; unlike CreateCaptionPart, no component of it is added
            // under part.
            IPart annotationPart = Part.Create(design, Resources.Annotation, PartType.Standard);
            IPlane plane = new Plane(position, direction);
            IDatum datum = Datum.CreateComplete(part, plane, DatumType.Plane, layer, Resources.Annotation);
            foreach (Annotation anno in annoList)
            {
                Entities entities = anno.Entities;
                if (entities.Texts != null)
                {
                    // Texts get a zero offset here, so their locations are taken as absolute
                    // positions.
                    PlaceText(entities.Texts, design, datum, layer, new Point3D(0, 0, 0), annotationPart);
                }
                if (entities.Leaders != null)
                {
                    PlaceLeaders(entities.Leaders, layer, datum);
                }
                if (entities.Polylines != null)
                {
                    PlacePolylines(entities.Polylines, layer, datum);
                }
                if (entities.Polygons != null)
                {
                    PlacePolygons(entities.Polygons, layer, datum);
                }
            }
        }


        /// <summary>
        /// Place any cavities
        /// </summary>
        /// <param name="cavities">List of cavites to place</param>
        /// <param name="position">Position of the cavities</param>
        /// <param name="captionPart">Caption to attach the cavities to</param>
        private void PlaceCavities(IList<Cavity> cavities, Point3D position, IPart captionPart)
        {
            // Each cavity becomes a tool subtracted from every non-silkscreen layer body of board
            // 0; PhysicalLayerList must be non-empty, since the depth is measured from the first
            // layer's Top or the last layer's Bottom.
            if (cavities == null)
            {
                return;
            }

            //cavities (keep in both layers)
            ILayer layer = LayerHelper.DemandLayer(m_pres, Resources.Cavities, Color.Empty);

            foreach (Cavity cavity in cavities)
            {
                // A fresh sketch on the shared board datum per cavity, deleted at the end of each
                // iteration, also when the outline gave no loops.
                ISketch cavitySketch = OblaLio.Sketch.Sketch.Create(m_datum, m_plane);
                //calculate the outline coordinates according to scale
                PointStruct.ProcessOutlineCurve(Header.Scale, 0.0, position, cavity.Outline);
                if (cavity.Outline.LoopEntityList != null)
                {
                    IList<ICollection<ISketchCurve>> curveCollection = new List<ICollection<ISketchCurve>>();
                    PointStruct.AddEntitiesToSketch(cavitySketch, layer, cavity.Outline.LoopEntityList, curveCollection);
                    Extrusion extrusion = new Extrusion();
                    // Top cavities hang down from the top layer's Top, so Top 1.6 and Depth 0.5
                    // give 1.1 to 1.6; bottom cavities rise from the last layer's Bottom by the
                    // depth. These heights are unscaled and get scaled below.
                    if (cavity.Surface == BoardSide.TOP)
                    {
                        extrusion.TopHeight = GetBoard(0).PhysicalLayerList[0].Top;
                        extrusion.BottomHeight = GetBoard(0).PhysicalLayerList[0].Top - cavity.Depth;
                    }
                    else
                    {
                        extrusion.TopHeight = GetBoard(0).PhysicalLayerList[GetBoard(0).PhysicalLayerList.Count - 1].Bottom + cavity.Depth;
                        extrusion.BottomHeight = GetBoard(0).PhysicalLayerList[GetBoard(0).PhysicalLayerList.Count - 1].Bottom;
                    }

                    //create a body for the cavity

                    Point3D extPos = new Point3D(0, 0, extrusion.BottomHeight * Header.Scale);
                    Direction extDir = new Direction(0, 0, 1);
                    // Top of the tool in model units; a zero-depth cavity gets a 0.0001 sliver
                    // above its bottom so the extrusion still has height.
                    double heightOfBoard = (extrusion.TopHeight - extrusion.BottomHeight) == 0 ? extrusion.BottomHeight * Header.Scale + 0.0001 : extrusion.TopHeight * Header.Scale;
                    Point3D origin = new Point3D(0, 0, heightOfBoard);
                    IPlane extrudedPlane = new Plane(extPos, m_plane.DirX, m_plane.DirY);
                    // The sketch curves are lifted to the scaled cavity bottom before solids are
                    // made from them.
                    IList<ICollection<ITrimmedCurve>> curves = PointStruct.MakeTrimmedCurvesFromLoops(Matrix.CreateTranslation(new Vector(0.0, 0.0, extrusion.BottomHeight * Header.Scale)), curveCollection);

                    //subtract the cavity body from any and all copper layers

                    foreach (PhysicalLayer boardLayer in GetBoard(0).PhysicalLayerList)
                    {
                        // Silkscreen layers keep their bodies; each other layer gets newly made
                        // tool solids, disposed after the subtraction, so no solid is shared
                        // between layers.
                        if (boardLayer.Type != PhysicalLayerType.SILKSCREEN)
                        {

                            IList<ISolidBody> solidBodies = new List<ISolidBody>();

                            try
                            {
                                PointStruct.MakeSolidsFromTrimmedCurveLoops(false, extPos, origin, extrudedPlane, curves, solidBodies);
                                boardLayer.SubtractToolFromLayerBody(solidBodies);

                            }
                            finally
                            {
                                Disposable.DisposeIfPossible(solidBodies);
                                
                            }
                        }
                    }
                }
               
                cavitySketch.Delete();
            }
        }
        /// <summary>
        /// Place the components
        /// </summary>
        /// <param name="componentParts">the list of parts to place</param>
        private void PlaceComponents(IDictionary<string, IPart> componentParts)
        {
            // Only the first board assembly is placed; no assembly, no instance list or an empty
            // one returns before the background-loading setting is touched.
            if (m_boardAssemblyList == null)
            {
                return;
            }
            IList<ComponentInstance> compInstList = m_boardAssemblyList[0].ComponentInstanceList;
            if (compInstList == null)
            {
                return;
            }
            if (compInstList.Count == 0)
            {
                return;
            }
            // Set the backgroundLoading flag
            bool useBackgroundLoading = UserSettings.Default.UseBackgroundLoading;

            // The try makes sure the saved background-loading value is written back even when
            // placing an instance throws.
            try
            {
                // Load external files in the foreground
                UserSettings.Default.UseBackgroundLoading = false;

                //place each component
                for (int compInstLoop = 0; compInstLoop < compInstList.Count; compInstLoop++)
                {
                    ComponentInstance compInst = compInstList[compInstLoop];
                    // Unplaced instances are skipped and keep whatever Part they had, which
                    // AlreadyLoaded may later return for a later instance with the same part name.
                    if (compInst.Status == PlacementStatus.UNPLACED)
                    {
                        continue;
                    }
                    //check if we have it in the cache
                    compInst.Part = AlreadyLoaded(compInstList, compInst.PartName,compInstLoop);
                    if (compInst.Part == null)
                    {
                        if (m_bUseExternalComponentDocs)
                        {
                            // The document path is the library folder plus the part name made
                            // valid as a file name, the same path ProcessLibrary saved to.
                            string scdocFileName = GetScdocFileName(LibraryFolder, compInst.PartName);
                            if (File.Exists(scdocFileName))
                            {
                                // Load the component design document and save the result part
                                if (ApplicationHelper.Instance.IsDisco)
                                    System.Diagnostics.Trace.WriteLine("IdfReader: PlaceComponents1: " + scdocFileName);
                                // Opens the saved component document; a null context leaves Part
                                // null, and the instance is then recorded as not placed.
                                IEvalContext contextIn = Session.Current.OpenDocument(scdocFileName);
                                if (ApplicationHelper.Instance.IsDisco)
                                    System.Diagnostics.Trace.WriteLine(string.Format("IdfReader: PlaceComponents2: {0}", contextIn));

                                if (contextIn != null)
                                {
                                    compInst.Part = Design.GetDesign(contextIn).RootPart;
                                    if (ApplicationHelper.Instance.IsDisco)
                                        System.Diagnostics.Trace.WriteLine(string.Format("IdfReader: PlaceComponents3: {0}", compInst.Part));
                                }
                            }
                            else
                            {
                                System.Diagnostics.Trace.WriteLine("IdfReader: Could not find file " + scdocFileName);
                            }
                        }
                        else
                        {
                            // Find the part in the dictionary
                            if (componentParts.TryGetValue(compInst.PartName, out IPart part))
                            {
                                compInst.Part = part;
                            }
                            else
                            {
                                System.Diagnostics.Trace.WriteLine("IdfReader: PlaceComponents: " + compInst.PartName + " Part not found in library file");
                            }
                        }

                        // Failing instances are collected here, once each, and traced by ReadIt.
                        if (compInst.Part == null)
                        {
                            m_notPlaced.Add(compInst.PartName);
                            continue;
                        }
                    }

                    // Now place an instance of the nominal part
                    IComponent nextComponent = Component.Create(importOntopart, compInst.Part);
                    // The transform always uses board 0.
                    nextComponent.Transform = SetPlacement(Header.Scale, compInst, GetBoard(0));
                    if (!string.IsNullOrEmpty(compInst.RefDes))
                    {
                        // The reference designator becomes the component's name when present.
                        CaptionHelper.SetName(nextComponent, compInst.RefDes, false, true);
                    }

                    if (!string.IsNullOrEmpty(compInst.PartNumber))
                    {
                        _= CustomTextAttribute.Create(nextComponent, ReservedAttributeName.PartNumber, compInst.PartNumber);
                    }
                    // InBom is always written, also when false.
                    _ = CustomBoolAttribute.Create(nextComponent, ReservedAttributeName.InBom, compInst.InBom);
                }
            }
            finally
            {
                // Restore the original background loading flag
                UserSettings.Default.UseBackgroundLoading = useBackgroundLoading;
            }
        }

        /// <summary>
        /// Place any Footprints
        /// </summary>
        private void PlaceFootprints()
        {
            // Places each footprint's pads, holes, cavities, keepouts and graphic texts for board
            // 0; keepouts are placed without the footprint offset.
            IList<Footprint> footprintList = GetBoard(0).Footprints;
            if (footprintList == null)
            {
                return;
            }
            if (footprintList.Count == 0)
            {
                return;
            }
            ILayer layer = LayerHelper.DemandLayer(m_pres, Resources.Footprints, Color.Empty);
            double heightOfBoard = GetBoard(0).Shape.Extrusion.TopHeight;
            double scale = Header.Scale;
            Direction direction = new Direction(0.0, 0.0, 1.0);
            // One Footprints caption part per call holds the pads of every footprint.
            IPart captionPart = CreateCaptionPart(Resources.Footprints);
            foreach (Footprint footPrint in footprintList)
            {
                // Location in file units; PlaceText adds it to each text location before scaling.
                Point3D position = new Point3D(footPrint.XYLoc[0], footPrint.XYLoc[1], 0.0);
                //pads
                if (footPrint.Features.PadList != null)
                {
                    foreach (Pad pad in footPrint.Features.PadList)
                    {
                        PlacePad(pad, position, layer, captionPart);
                    }
                }
                //holes
                if (footPrint.Features.HoleList != null)
                {
                    // Footprint holes cut the board's layer bodies the same way as board holes.
                    PlaceHoles(footPrint.Features.HoleList, position, true);
                }
                //Place Cavities
                if (footPrint.Features.CavityList != null)
                {
                    // The board's layer caption part is passed as the cavities' caption part.
                    PlaceCavities(footPrint.Features.CavityList, position, GetBoard(0).LayerCaptionPart);
                }

                if (footPrint.Features.KeepoutList != null)
                {

                    PlaceKeepOuts(footPrint.Features.KeepoutList);

                }
                if (footPrint.Features.GraphicList != null)
                {
                    IDesign design = importOntopart.GetParent<IDesign>();
                    foreach (Graphic thisGraphic in footPrint.Features.GraphicList)
                    {
                        // A graphic on a layer name board 0 doesn't know is skipped; otherwise a
                        // datum at that layer's scaled Top carries its texts, on a layer named
                        // after the graphic's layer.
                        PhysicalLayer layerInBoard = GetPhysicalLayer(thisGraphic.Layer);
                        if (layerInBoard == null)
                        {
                            continue;
                        }
                        ILayer graphicLayer = LayerHelper.DemandLayer(m_pres, thisGraphic.Layer, Color.Orange);

                        IPlane plane = new Plane(new Point3D(0, 0, layerInBoard.Top * Header.Scale), direction);
                        IDatum graphicDatum = Datum.CreateComplete(importOntopart, plane, DatumType.Plane, graphicLayer, Resources.Footprints);

                        Entities entities = thisGraphic.Entities;
                        if (entities != null)
                        {
                            if (entities.Texts != null)
                            {
                                PlaceText(entities.Texts, design, graphicDatum, graphicLayer, position, captionPart);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Place any holes for the holes list.
        /// </summary>
        /// <param name="holes">The list of holes</param>
        /// <param name="position">Position of the holes</param>
        /// <param name="boardHoles">Whether the holes are board holes</param>
        private void PlaceHoles(IList<Hole> holes, Point3D position, bool boardHoles)
        {
            // One sketch on the shared board datum for all holes in the list, deleted at the end.
            ISketch holeSketch = OblaLio.Sketch.Sketch.Create(m_datum, m_plane);

            // Turns the holes into loop entities from the scale, the offset position, this reader
            // and the board outline's loop count; a hole left without a loop entity is not cut.
            PointStruct.ProcessHoles(Header.Scale, holes, position, this, GetBoard(0).OutlineLoopList.Count);
            //now make loop for each hole

            IList<LoopEntity> loopList = new List<LoopEntity>();

            foreach (Hole hole in holes)
            {
                if (hole.LoopEntity != null)
                {
                    loopList.Add(hole.LoopEntity);
                }
            }

            IList<ICollection<ISketchCurve>> curveCollection = new List<ICollection<ISketchCurve>>();
            if (curveCollection != null)
            {
                // All hole loops go into one sketch on m_layer, and the collection receives their
                // curves loop by loop.
                PointStruct.AddEntitiesToSketch(holeSketch, Layer, loopList, curveCollection);
                //subtract a a whole body for every layer
                Extrusion extrusion = GetBoard(0).Shape.Extrusion;
                Point3D position1 = new Point3D(0, 0, extrusion.BottomHeight * Header.Scale);
                Direction direction = new Direction(0, 0, 1);
                // The tool spans the whole board height from its scaled bottom, with a 0.0001
                // thickness for a flat board; BottomHeight 0, TopHeight 1.6 and Scale 0.001 give a
                // tool from 0 to 0.0016.
                double heightOfBoard = (extrusion.TopHeight - extrusion.BottomHeight) == 0 ? extrusion.BottomHeight * Header.Scale + 0.0001 : extrusion.TopHeight * Header.Scale;
                Point3D point = new Point3D(0, 0, heightOfBoard);
                IPlane plane = new Plane(position1, m_plane.DirX, m_plane.DirY);
                IList<ICollection<ITrimmedCurve>> curves = PointStruct.MakeTrimmedCurvesFromLoops(Matrix.Identity, curveCollection);
                ILayer layer = LayerHelper.DemandLayer(m_pres, Resources.PhysicalLayers, Color.Empty);


                foreach (PhysicalLayer boardLayer in GetBoard(0).PhysicalLayerList)
                {
                    // Silkscreen layers stay whole; every other layer is cut with its own freshly
                    // made tool, disposed afterwards.
                    if (boardLayer.Type != PhysicalLayerType.SILKSCREEN)
                    {
                        IList<ISolidBody> solidBodies = new List<ISolidBody>();

                        try
                        {
                            PointStruct.MakeSolidsFromTrimmedCurveLoops(false, position1, point, plane, curves, solidBodies);
                            boardLayer.SubtractToolFromLayerBody(solidBodies);
                        }

                        finally
                        {
                            Disposable.DisposeIfPossible(solidBodies);
                        }
                    }
                }
            }
            holeSketch.Delete();
        }

        /// <summary>
        /// Place any keepouts, Each Keepout could
        /// have a list of layers, so we need to put this 
        /// keeout on each layer.
        /// </summary>
        /// <param name="keepoutList">The list of keepouts to place</param>
        private void PlaceKeepOuts(IList<Keepout> keepoutList)
        {
            // A null or empty list returns at once.
            if (keepoutList == null)
            {
                return;
            }
            if (keepoutList.Count == 0)
            {
                return;
            }

            Point3D position = new Point3D(0, 0, 0);
            Direction direction = new Direction(0.0, 0.0, 1.0);
            Line axisLine = new Line(position, direction);

            for (int loop = 0; loop < keepoutList.Count; loop++)
            {
                Keepout keepout = keepoutList[loop];
                string typeStr = "";

                // The type decides the caption prefix: Place, Route, Via, or Other for anything
                // else.
                switch (keepout.Type)
                {
                    case KeepinoutType.PLACE:
                        typeStr = Resources.Place;
                        break;
                    case KeepinoutType.ROUTE:
                        typeStr = Resources.Route;
                        break;
                    case KeepinoutType.VIA:
                        typeStr = Resources.Via;
                        break;
                    default:
                        typeStr = Resources.Other;
                        break;

                }
                string keepoutCaption = typeStr + Resources.KeepOuts;

                typeStr = typeStr + "_";

                // BOTH and ALL give a top and a bottom pass, INNER gives none, so inner-side
                // keepouts produce no geometry, and every other side gives one pass.
                int numberToDo = keepout.Side == BoardSide.BOTH || keepout.Side == BoardSide.ALL ? 2 : 1;
                if (keepout.Side == BoardSide.INNER)
                {
                    numberToDo = 0;
                }
                for (int doSideLoop = 0; doSideLoop < numberToDo; doSideLoop++)
                {
                    ICollection<ICaption> captions = m_pres.Captions;
                    IPart keepoutCaptionPart = null;
                    // Reuses a caption part already named for this keepout type; with several
                    // matches the last one wins, and a new part is made only when none exists.
                    foreach (ICaption caption in captions)
                    {
                        if (caption.Name == keepoutCaption)
                        {
                            keepoutCaptionPart = (IPart)caption.Subject;
                        }
                    }
                    if (keepoutCaptionPart == null)
                    {
                        keepoutCaptionPart = CreateCaptionPart(keepoutCaption);
                    }

                    // Body and datum name: type prefix, KeepOut_ resource and keepout index, plus
                    // _0 or _1 for two-sided keepouts, so each side of each keepout is named
                    // apart.
                    string sideTypeStr = typeStr + Resources.KeepOut_ + loop.ToString();
                    if (numberToDo > 1)
                    {
                        sideTypeStr = sideTypeStr + "_" + doSideLoop.ToString();
                    }

                    bool directionDown = false;

                    double heightToPlace = keepout.Height == 0 ? 0 : keepout.Height;

                    // The bottom pass negates the height after adding the bottom height, so
                    // the keepout starts below the board and its extrusion runs downward.
                    if (doSideLoop == 1 || keepout.Side == BoardSide.BOTTOM)
                    {
                        // Example: Height 5 and BottomHeight 0 give -5, while the top pass with
                        // Height 5 and TopHeight 1.6 gives 6.6. A second pass always takes this
                        // branch, whatever Side says.
                        heightToPlace += (GetBoard(0).Shape.Extrusion.BottomHeight);
                        heightToPlace = -heightToPlace;
                        directionDown = true;
                    }
                    else if (doSideLoop == 0 || keepout.Side == BoardSide.TOP)
                    {
                        heightToPlace += (GetBoard(0).Shape.Extrusion.TopHeight);
                    }

                    // The body is a 0.01 slab at heightToPlace, reaching downward on the bottom
                    // pass and upward otherwise; these heights are unscaled file units, like the
                    // board extrusion heights they start from.
                    Extrusion extrusion = new Extrusion();
                    if (directionDown)
                    {
                        extrusion.BottomHeight = heightToPlace;
                        extrusion.TopHeight = heightToPlace - 0.01;
                    }
                    else
                    {
                        extrusion.BottomHeight = heightToPlace;
                        extrusion.TopHeight = heightToPlace + 0.01;
                    }

                    IPlane plane = new Plane(new Point3D( 0, 0, heightToPlace * Header.Scale), direction);
                    IList<ILayer> layerList = null;


                    // Without a layer list the keepout goes on its type's keepout layer; otherwise
                    // on each named layer, with All expanded by GetLayerList.
                    if (keepout.Layers == null)
                    {
                        layerList = new List<ILayer>();
                        layerList.Add(GetLayer(keepout.Type));
                    }
                    else
                    {
                        layerList = GetLayerList(keepout.Layers);
                    }

                    foreach (ILayer keepLayer in layerList)
                    {
                        // Datum, sketch and body are made per layer; sketch and datum are deleted
                        // right after, leaving only the red faceted body in the caption part.
                        IDatum keepoutDatum = Datum.CreateComplete(keepoutCaptionPart, plane, DatumType.Plane, keepLayer, sideTypeStr);
                        ISketch keepoutSketch = OblaLio.Sketch.Sketch.Create(keepoutDatum, plane);

                        // The outline is processed again for each layer and each pass at that
                        // pass's height.
                        PointStruct.ProcessOutlineCurve(Header.Scale, heightToPlace, new Point3D(0, 0, 0), keepout.Outline);
                        IList<ICollection<ISketchCurve>> curveCollection = new List<ICollection<ISketchCurve>>();
                        PointStruct.AddEntitiesToSketch(keepoutSketch, keepLayer, keepout.Outline.LoopEntityList, curveCollection);
                        PutBodyOnLayer(PointStruct.CreateExtrudedBody(Matrix.Identity, Header.Scale, keepoutSketch, plane, curveCollection, extrusion),
                            keepoutCaptionPart, keepLayer, Color.Red, FillStyle.Faceted, sideTypeStr);
                        keepoutSketch.Delete();
                        keepoutDatum.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Place any leaders
        /// </summary>
        /// <param name="leaderList">Leaders List to place</param>
        /// <param name="layer">Layer associated with the leaders</param>
        /// <param name="datum"></param>
        private void PlaceLeaders(IList<Leader> leaderList, ILayer layer, IDatum datum)
        {
            // Every leader that gets a terminator gets this arrow.
            LeaderTerminatorStyle end = LeaderTerminatorStyle.Arrow;

            foreach (Leader leader in leaderList)
            {
                // Leaders without a polyline are skipped; only the first and last points of the
                // polyline define the leader line.
                Polyline polyline = leader.Curve.Polyline;
                if (polyline != null)
                {
                    IList<PointStruct> points = polyline.PointStructList;
                    //start and end points
                    Point3D point = new Point3D(points[0].X * Header.Scale, points[0].Y * Header.Scale, ((IFramedEvaluation)datum).Frame.Origin.Z);
                    Point3D point2 = new Point3D(points[points.Count - 1].X * Header.Scale, points[points.Count - 1].Y * Header.Scale, ((IFramedEvaluation)datum).Frame.Origin.Z);
                    IDerivedPointGeometry pt1geom = new FreePoint(point);
                    IDerivedPointGeometry pt2geom = new FreePoint(point2);
                    //create the leader
                    ILeader leaderToPlace = null;
                    // When the arrow belongs at the start, the leader runs from the last point to
                    // the first, so the end terminator lands on the original start point.
                    if (leader.ArrowStart == true)
                    {
                        leaderToPlace = LeaderHelper.AddLeader(datum, pt2geom, pt1geom, false);
                    }
                    else
                    {
                        leaderToPlace = LeaderHelper.AddLeader(datum, pt1geom, pt2geom, false);
                    }
                    //set Style for the end
                    leaderToPlace.StartStyle = LeaderTerminatorStyle.None;
                    // The start style is always none; an arrow at either end shows as the end
                    // style.
                    if (leader.ArrowStart == true || leader.ArrowEnd == true)
                    {
                        leaderToPlace.EndStyle = end;
                    }
                    else
                    {
                        leaderToPlace.EndStyle = LeaderTerminatorStyle.None;
                    }
                    //set layer
                    leaderToPlace.Layer = layer;
                    IInteractionWindow interactionWindow = InteractionWindow.ActiveWindow;
                    //create jogs if any
                    for (int pointLoop = points.Count - 2; pointLoop > 0; pointLoop--)
                    {
                        Point3D pointN = new Point3D(points[pointLoop].X * Header.Scale, points[pointLoop].Y * Header.Scale, ((IFramedEvaluation)datum).Frame.Origin.Z);
                        IJogLeaderPoint position = null;

                        LeaderHelper.AddJog(leaderToPlace, pointLoop, pointN, out position);
                    }
                }
            }
        }

        /// <summary>
        /// Create the polylines
        /// </summary>
        /// <param name="polylines">list of polylines</param>
        /// <param name="layer">layer to put polyline on</param>
        /// <param name="datum"></param>
        private void PlacePolylines(IList<Polyline> polylines, ILayer layer,IDatum datum)
        {
            // Each non-null polyline becomes one leader through its points, without terminators.
            foreach (Polyline polyline in polylines)
            {
                if (polyline != null)
                {
                    PlacePointStruct(polyline.PointStructList, layer, datum);
                }
            }
        }

        /// <summary>
        /// Create the polygons
        /// </summary>
        /// <param name="polygons">list of polygons</param>
        /// <param name="layer">layer to put polygons on</param>
        /// <param name="datum"></param>
        private void PlacePolygons(IList<Polygon> polygons, ILayer layer, IDatum datum)
        {
            // Polygons are drawn like polylines, as open leaders through their points; nothing
            // joins the last point back to the first.
            foreach (Polygon polygon in polygons)
            {
                if (polygon != null)
                {
                    PlacePointStruct(polygon.PointStructList, layer, datum);
                }
            }
        }


        /// <summary>
        /// Give a set of points make leaders for each point
        /// </summary>
        /// <param name="pList">list of points</param>
        /// <param name="layer">layer to put points on</param>
        /// <param name="datum"></param>
        private void PlacePointStruct(IList<PointStruct> pList, ILayer layer, IDatum datum)
        {
            // A null list draws nothing; otherwise the first and last points fix the leader and
            // the points between become jogs in ascending order, so five points give jogs at
            // indices 1 to 3.
            if (pList == null)
            {
                return;
            }
            Point3D point = new Point3D(pList[0].X * Header.Scale, pList[0].Y * Header.Scale, ((IFramedEvaluation)datum).Frame.Origin.Z);

            Point3D point2 = new Point3D(pList[pList.Count - 1].X * Header.Scale, pList[pList.Count - 1].Y * Header.Scale, ((IFramedEvaluation)datum).Frame.Origin.Z);

            IDerivedPointGeometry pt1geom = new FreePoint(point);
            IDerivedPointGeometry pt2geom = new FreePoint(point2);

            ILeader leaderToPlace = LeaderHelper.AddLeader(datum, pt1geom, pt2geom, false);

            leaderToPlace.StartStyle = LeaderTerminatorStyle.None;
            leaderToPlace.EndStyle = LeaderTerminatorStyle.None;
            leaderToPlace.Layer = layer;

            _ = InteractionWindow.ActiveWindow;

            for (int loop1 = 1; loop1 < pList.Count - 1; loop1++)
            {
                Point3D point1 = new Point3D(pList[loop1].X * Header.Scale, pList[loop1].Y * Header.Scale, ((IFramedEvaluation)datum).Frame.Origin.Z);
                IJogLeaderPoint position = null;

                LeaderHelper.AddJog(leaderToPlace, loop1, point1, out position);
            }
        }

        /// <summary>
        /// Create a part to store captions
        /// </summary>
        /// <param name="caption">Caption for the part</param>
        /// <returns></returns>
        private IPart CreateCaptionPart(string caption)
        {
            // Makes a new standard part with the given name in importOntopart's design and adds a
            // component of it under importOntopart; every call makes a new part, even for a name
            // already used.
            IPart subPart = Part.Create(importOntopart.GetParent<IDesign>(), caption, PartType.Standard);

            _= Component.Create(importOntopart, subPart);

            return subPart;
        }
        private void PlacePads()
        {
            // Board 0's pads, placed at no offset in a Pads caption part on the Pads layer;
            // missing features or an empty pad list create nothing.
            if (GetBoard(0).Features == null)
            {
                return;
            }

            IList<Pad> padList = GetBoard(0).Features.PadList;
            if (padList == null)
            {
                return;
            }
            if (padList.Count == 0)
            {
                return;
            }

            ILayer layer = LayerHelper.DemandLayer(m_pres, Resources.Pads, Color.Empty);
           
            IPart captionPart = CreateCaptionPart(Resources.Pads);
            //place each pad
            for (int padLoop = 0; padLoop < padList.Count; padLoop++)
            {
                PlacePad(padList[padLoop], new Point3D(0, 0, 0), layer, captionPart);
            }
        }

        private void PlacePad(Pad pad, Point3D position, ILayer layer, IPart captionPart)
        {

            // A pad without a layer list is not drawn.
            if (pad.Layers == null)
            {
                return;
            }
            IList<string> layersToPlace = new List<string>();
            // All means every non-silkscreen physical layer, or the single name Top when the board
            // has no physical layers; any other list is used as given.
            if (pad.Layers.Count == 1 && pad.Layers[0] == "All")
            {
                if (GetBoard(0).PhysicalLayerList == null || GetBoard(0).PhysicalLayerList.Count == 0)
                {
                    layersToPlace.Add("Top");
                }
                else
                {
                    foreach (PhysicalLayer layerName in GetBoard(0).PhysicalLayerList)
                    {
                        if (layerName.Type != PhysicalLayerType.SILKSCREEN)
                        {
                            layersToPlace.Add(layerName.LayerName);
                        }
                    }
                }
            }
            else
            {
                foreach (string thisString in pad.Layers)
                {
                    layersToPlace.Add(thisString);
                }
            }
            // each pad can be on multiple layers
            for (int layerIndex = 0; layerIndex < layersToPlace.Count; layerIndex++)
            {
                int name = 0;
                Extrusion extrusion = new Extrusion();
                double height = 0;

                // Without physical layers the pad sits on the scaled board top with a 0.001 slab
                // above it.
                if (GetBoard(0).PhysicalLayerList == null || GetBoard(0).PhysicalLayerList.Count == 0)
                {
                    height = GetBoard(0).Shape.Extrusion.TopHeight * Header.Scale;
                    extrusion.BottomHeight = height;
                    extrusion.TopHeight = height + 0.001;
                }
                else
                {
                    // GetLayerNum gives the layer's Position, used as a 1-based index; an unknown
                    // name skips that layer only.
                    int layerNum = GetLayerNum(layersToPlace[layerIndex]);
                    if (layerNum == -1)
                    {
                        continue;
                    }
                    // The last layer is the bottom, so its pad is a 0.001 slab below its Bottom;
                    // other layers get a slab above their Top, so Top 1.6 gives 1.6 to 1.601.
                    if (layerNum == GetBoard(0).PhysicalLayerList.Count)
                    {
                        height = GetBoard(0).PhysicalLayerList[layerNum - 1].Bottom;
                        extrusion.BottomHeight = height - 0.001;
                        extrusion.TopHeight = height;
                    }
                    else
                    {
                        height = GetBoard(0).PhysicalLayerList[layerNum - 1].Top;
                        extrusion.BottomHeight = height;
                        extrusion.TopHeight = height + 0.001;
                    }
                }

                Direction direction = new Direction(0.0, 0.0, 1.0);
                IPlane plane = new Plane(new Point3D( 0, 0, extrusion.BottomHeight * Header.Scale), direction);
                // Datum and body are named after the pad entity id, so a pad on several layers
                // gives several bodies with the same name.
                string strName = pad.EntityId.ToString();
                IDatum padDatum = Datum.CreateComplete(captionPart, plane, DatumType.Plane, layer, strName);
                ISketch padSketch = OblaLio.Sketch.Sketch.Create(padDatum, plane);

                IList<ICollection<ISketchCurve>> curveCollection = new List<ICollection<ISketchCurve>>();
                IList<LoopEntity> loopEntityList = null;
                // An outline of its own takes precedence; otherwise Geometry, when not -1, names a
                // reference entity whose shape is used.
                if (pad.Outline != null)
                {
                    PointStruct.ProcessOutlineCurve(Header.Scale, height, position, pad.Outline);
                    loopEntityList = pad.Outline.LoopEntityList;
                }
                else if (pad.Geometry != -1)
                {

                    Idf_BaseEntity refEntity = FindRefEntity(pad.Geometry);//Find the refEntity with the id matching pad/geometry

                    loopEntityList = new List<LoopEntity>();
                    // An id without a reference entity leaves an empty loop list, so the pad gets
                    // no curves.
                    if (refEntity != null)
                    {
                        Idf_Circle circleEntity = refEntity as Idf_Circle;
                        if (circleEntity != null)
                        {
                            // A circle reference is centred at the pad location plus the circle's
                            // own offset, both scaled, at the slab's scaled bottom: pad (10, 5)
                            // and circle (1, 0) at Scale 0.001 give centre (0.011, 0.005).
                            Circle circle = new Circle(new Point3D((pad.XYLoc[0] + circleEntity.XYLoc[0]) * Header.Scale, (pad.XYLoc[1] + circleEntity.XYLoc[1]) * Header.Scale, extrusion.BottomHeight * Header.Scale), direction, circleEntity.Radius * Header.Scale);
                            loopEntityList.Add(new LoopEntity(name++, TrimmedCurve.Create(circle)));
                        }
                        else
                        {
                            // Any other reference entity is wrapped in an outline; of Polygon and
                            // PolycurveArea only the one matching the entity's type is non-null.
                            Outline outline = new Outline();
                            outline.Polygon = refEntity as Polygon;
                            outline.PolycurveArea = refEntity as PolycurveArea;
                            PointStruct.ProcessOutlineCurve(Header.Scale, height, position, outline);
                            loopEntityList = outline.LoopEntityList;
                        }
                    }
                }

                PointStruct.AddEntitiesToSketch(padSketch, layer, loopEntityList, curveCollection);


                // A green smooth body in the caption part; the per-layer sketch and datum are
                // deleted after it.
                PutBodyOnLayer(PointStruct.CreateExtrudedBody(Matrix.Identity, Header.Scale, padSketch, plane, curveCollection, extrusion),
                    captionPart, layer, Color.Green, FillStyle.Smooth, strName);
                padSketch.Delete();
                padDatum.Delete();
            }

        }

        /// <summary>
        /// Place the text objects.
        /// </summary>
        /// <param name="textList">List of text objects to place</param>
        /// <param name="design">Design to add the text to</param>
        /// <param name="datum">Datum to attach the text to</param>
        /// <param name="layer">Layer to place the text on</param>
        /// <param name="position">Position for the text</param>
        /// <param name="annoCaptionPart">Part to add the text to</param>
        private void PlaceText(IList<Text> textList, IDesign design, IDatum datum, ILayer layer, Point3D position, IPart annoCaptionPart)
        {
            foreach(Text text in textList)
            {
                // Note anchor: offset plus text location, then scaled; only X and Y go to
                // Note.Create together with the datum.
                Point3D position1 = new Point3D((position.X + text.XYLoc[0])*Header.Scale, (position.Y + text.XYLoc[1])*Header.Scale, 0.0);
                OblaLio.Annotations.INote textNote = OblaLio.Annotations.Note.Create(datum, position1.X, position1.Y);

                IFrame frame = textNote.Frame;
                // A nonzero rotation turns the note frame about the vertical line through its
                // anchor, in radians: 45 degrees gives PI/4.
                if (text.Rotation != 0)
                {
                    Matrix matrix = Matrix.CreateRotationAboutAxis(new Line(position1, Direction.DirZ), text.Rotation * Math.PI / 180.0);
                    textNote.Frame = new Frame(frame, matrix);
                }
                
                
                textNote.NoteText.Height = text.Height * Header.Scale;
                var noteText = textNote.NoteText;
                // An empty font is replaced on the Text object itself, so the default stays set
                // for any later use of that text.
                if (text.Font == string.Empty)
                {
                    text.Font = DetailSettingsHelper.DefaultFontFromDefaultGtolFont("Century Gothic");
                }
                FontProperties fontProperties = new FontProperties();
                fontProperties.FontName = text.Font;
                fontProperties.FontSize = text.Height * Header.Scale;
                fontProperties.Color = text.Color;
                noteText.SetFontProperties(fontProperties);


                noteText.ClearSelection();
                // The string is inserted at one past the current length, after the selection is
                // cleared, so it follows any existing text.
                int insertPosition = noteText.TextLength + 1;

                noteText.InsertDText(insertPosition, text.TextString);
                // The colour goes both into the font properties and onto the note's appearance.
                AppearanceHelper.SetColor(textNote, text.Color, null);
                textNote.Layer = layer;



            }

        }

        /// <summary>
        /// Place any traces
        /// </summary>
        private void PlaceTraces()
        {
            // Each trace on board 0 becomes a closed outline around its centre path, offset half
            // the width to each side and extruded as a 0.01 slab on its layer.
            if (GetBoard(0).Features == null)
            {
                return;
            }

            IList<Trace> traceList = GetBoard(0).Features.TraceList;
            if (traceList == null)
            {
                return;
            }

            if (traceList.Count == 0)
            {
                return;
            }
            Direction direction = new Direction(0.0, 0.0, 1.0);
            ILayer layer = LayerHelper.DemandLayer(m_pres, Resources.Traces, Color.Empty);
            IPart captionPart = CreateCaptionPart(Resources.Traces);

            IPlane plane = null;
            IDatum datum = null;
            ISketch traceSketch = null;

            foreach (Trace thisTrace in traceList)
            {
                int layerNum = GetLayerNum(thisTrace.Layer);
                if (layerNum == -1)
                {
                    continue;
                }
                double height = 0;
                bool directionDown = false;
                // GetLayerNum returns -1 for an unknown layer name, and such traces are skipped.
                PhysicalLayer physicalLayer = GetBoard(0).PhysicalLayerList[layerNum - 1];
                // Layers other than the last use their Top, or the board top when both Top and
                // Bottom are zero; the last layer is the bottom, using its Bottom or the board
                // bottom, and its slab reaches downward.
                if (layerNum != GetBoard(0).PhysicalLayerList.Count)
                {
                    if (physicalLayer.Top != 0d || physicalLayer.Bottom != 0d)
                    {
                        height = physicalLayer.Top;
                    }
                    else
                    {
                        height = GetBoard(0).Shape.Extrusion.TopHeight;
                    }
                }
                //last one is bottom layer is special
                else
                {
                    if (physicalLayer.Top != 0d || physicalLayer.Bottom != 0d)
                    {
                        height = physicalLayer.Bottom;
                    }
                    else
                    {
                        height = GetBoard(0).Shape.Extrusion.BottomHeight;
                    }
                    directionDown = true;
                }

                Extrusion extrusion = new Extrusion();

                if (directionDown)
                {
                    extrusion.BottomHeight = height;
                    extrusion.TopHeight = height - 0.01;
                }
                else
                {
                    extrusion.BottomHeight = height;
                    extrusion.TopHeight = height + 0.01;
                }

                plane = new Plane(new Point3D( 0, 0, height * Header.Scale), direction);
                // A new plane, datum and sketch per trace, deleted at the end of each iteration.
                datum = Datum.CreateComplete(importOntopart, plane, DatumType.Plane, layer, Resources.Layers);
                traceSketch = OblaLio.Sketch.Sketch.Create(datum, plane);

                // Curve processing tolerance of ten times the modeler's fit tolerance.
                double acc = 10 * Accuracy.FitTolerance;
                PointStruct.ProcessCurve(Header.Scale, height, thisTrace.Curve, acc);
                IList<ICollection<ISketchCurve>> curveCollection0 = new List<ICollection<ISketchCurve>>();
                PointStruct.AddEntitiesToSketch(traceSketch, layer, thisTrace.Curve.LoopEntityList, curveCollection0);

                foreach (ICollection<ISketchCurve> sketchCurves in curveCollection0)
                {
                    IList<ITrimmedCurve> curves = new List<ITrimmedCurve>();
                    foreach (ISketchCurve sketchCurve in sketchCurves)
                    {
                        curves.Add(sketchCurve.TrimmedCurve);
                    }
                    OblaLio.Collections.IMultiValueDictionary<ITrimmedCurve, ITrimmedCurve> map = null;
                    // Offsetting by plus half the width gives one side of the trace: Width 0.2 at
                    // Scale 0.001 offsets by 0.0001, with rounded gaps.
                    IList<ITrimmedCurve> curvesForSketch = DefaultModeler.Modeler.OffsetCurves(curves, thisTrace.Curve.Polyline.Width * Header.Scale / 2, OffsetCurveGapType.Round, plane, out map);
                    // When either offset gives no curves, that loop of the trace makes no body.
                    if (curvesForSketch.Count != 0)
                    {
                        var curveCollection = new List<ISketchCurve>();
                        SketchCurveCreationInfo curveCreationInfo = new SketchCurveCreationInfo(traceSketch, layer, Color.Red);

                        foreach (ITrimmedCurve curve in curvesForSketch)
                        {
                            ISketchCurve sketchCurve = SketchCurve.CreateComplete(curveCreationInfo, curve);
                            curveCollection.Add(sketchCurve);
                        }
                        // The opposite offset gives the other side; it is walked in reverse with
                        // each curve reversed, so it runs back from the far end and can follow the
                        // first side in one loop.
                        curvesForSketch = DefaultModeler.Modeler.OffsetCurves(curves, -thisTrace.Curve.Polyline.Width * Header.Scale / 2, OffsetCurveGapType.Round, plane, out map);
                        if (curvesForSketch.Count != 0)
                        {

                            List<ITrimmedCurve> reverseCurves = new List<ITrimmedCurve>();
                            foreach (ITrimmedCurve trimmedCurve in OblaLio.Collections.Walk.InReverse(curvesForSketch))
                            {
                                reverseCurves.Add(TrimmedCurve.ReverseTrimmedCurve(trimmedCurve));
                            }
                            curvesForSketch = reverseCurves;
                            var curveCollection2 = new List<ISketchCurve>();
                            curveCreationInfo = new SketchCurveCreationInfo(traceSketch, layer, Color.Yellow);
                            foreach (ITrimmedCurve curve in curvesForSketch)
                            {
                                ISketchCurve sketchCurve = SketchCurve.CreateComplete(curveCreationInfo, curve);
                                curveCollection2.Add(sketchCurve);
                            }

                            //find the missing lines
                            // end1                   endpoint2 
                            // ---------------------> v
                            // ^                    |
                            // |--------------------<
                            // start1                start2
                            Point3D end1endPoint = curveCollection[curveCollection.Count - 1].TrimmedCurve.EndPoint;
                            // Two straight caps close the loop: end of the first side to the start
                            // of the reversed second side, and the end of that back to the start
                            // of the first.
                            Point3D start2startPoint = curveCollection2[0].TrimmedCurve.StartPoint;
                            LineSegment lineSegment = new LineSegment(end1endPoint, start2startPoint);
                            ISketchCurve mySketchCurve = SketchCurve.CreateComplete(curveCreationInfo, lineSegment);
                            curveCollection.Add(mySketchCurve);
                            Point3D end2endPoint = curveCollection2[curveCollection2.Count - 1].TrimmedCurve.EndPoint;
                            Point3D start1startPoint = curveCollection[0].TrimmedCurve.StartPoint;
                            LineSegment lineSegment1 = new LineSegment(end2endPoint, start1startPoint);
                            mySketchCurve = SketchCurve.CreateComplete(curveCreationInfo, lineSegment1);

                            curveCollection2.Add(mySketchCurve);
                            foreach (ISketchCurve curve2 in curveCollection2)
                            {
                                curveCollection.Add(curve2);
                            }

                            curveCollection2.Clear();
                            IList<ICollection<ISketchCurve>> finalCurveCollection = new List<ICollection<ISketchCurve>>();

                            // Both sides and the caps form one loop, extruded into one body:
                            // orange on the bottom layer, blue otherwise, named after the trace
                            // entity id.
                            finalCurveCollection.Add(curveCollection);

                            ISolidBody body = PointStruct.CreateExtrudedBody(Matrix.Identity, Header.Scale, traceSketch, plane,
                                finalCurveCollection, extrusion);
                            curveCollection.Clear();
                            string strName = thisTrace.EntityId.ToString();
                            PutBodyOnLayer(body, captionPart, layer,
                                directionDown ? Color.Orange : Color.Blue, FillStyle.Smooth, strName);
                        }

                    }
                }
                curveCollection0.Clear();

                traceSketch.Delete();

                datum.Delete();
            }
            // These checks handle the last iteration's sketch and datum only. They are null when
            // every trace was skipped.
            if (traceSketch != null && traceSketch.IsDeleted == false)
            {
                traceSketch.Delete();
            }
            if (datum != null && datum.IsDeleted == false)
            {
                datum.Delete();
            }

        }


        /// <summary>
        /// Position of the first physical layer of board 0 whose name matches exactly, or -1;
        /// callers use it as a 1-based index into PhysicalLayerList and treat the list count as the
        /// bottom layer.
        /// </summary>
        private int GetLayerNum(string name)
        {
            int layerNum = -1;
            foreach (PhysicalLayer layer in GetBoard(0).PhysicalLayerList)
            {
                if (layer.LayerName == name)
                {
                    layerNum = layer.Position;
                    return layerNum;
                }
            }
            return layerNum;
        }

        /// <summary>
        /// When License.Instance.IsTorbeFen is set every board is green; otherwise the outline's
        /// colour, or null when it is empty.
        /// </summary>
        private Color? GetBoardColor(Outline outline)
        {
            if (License.Instance.IsTorbeFen)
            {
                return Color.Green;
            }

            Color outlineColor = outline.GetOutlineColor();
            if (!outlineColor.IsEmpty)
            {
                return outlineColor;
            }
            return null;
        }

        /// <summary>
        /// Builds board 0: outline sketch, layer bodies or one board body, the import name and data
        /// on the document, then the features. Returns false when board 0 lacks shape, extrusion or
        /// outline, or when the single-body extrusion gives nothing.
        /// </summary>
        private bool ProcessBoard(string importedPartName, string fileName, IDictionary<string, IPart> componentParts)
        {
            // Sketch and datum left by ReadIt are removed before new ones are made for the board.
            if (m_sketch != null)
            {
                if (!m_sketch.IsDeleted)
                {
                    m_sketch.Delete();
                }
            }
            m_sketch = null;
            if (m_datum != null)
            {
                if (!m_datum.IsDeleted)
                {
                    m_datum.Delete();
                }
            }
            m_datum = null;

            // Without shape, extrusion or outline nothing is built, and the name and import data
            // stay unset.
            if (GetBoard(0).Shape == null || GetBoard(0).Shape.Extrusion == null || GetBoard(0).Shape.Extrusion.Outline == null)
            {
                return false;
            }


            using (new UndoManager.TargetGuard(importOntopart.Context.Document.RuntimeKey))
            {
                try
                {
                    double scale = Header.Scale;
                    Outline outline = GetBoard(0).Shape.Extrusion.Outline;


                    Color? outlineColor = GetBoardColor(outline);
                    // Turns the outline into loop entities in model units at zero height; the
                    // loops gathered into OutlineLoopList are reused for every layer body, and
                    // their count goes to PlaceHoles.
                    PointStruct.ProcessOutlineCurve(scale, 0.0, new Point3D(0, 0, 0), outline);
                    GetBoard(0).OutlineLoopList = new List<ICollection<ISketchCurve>>();


                    // Recreates m_datum, which the cleanup above cleared; the returned name is not
                    // needed since importedPartName is passed in.
                    SetupWindowAndDatum(fileName);

                    m_sketch = OblaLio.Sketch.Sketch.Create(m_datum, m_plane);

                    PointStruct.AddEntitiesToSketch(Sketch, Layer, outline.LoopEntityList, GetBoard(0).OutlineLoopList);

                    // Caption part for the layer bodies, stored on the board for cavity placement
                    // and found by name in GetBoardTopFace.
                    GetBoard(0).LayerCaptionPart = CreateCaptionPart(Resources.PhysicalLayers);
                    // With no physical layers the whole extrusion becomes one body on
                    // importOntopart itself, wrapped as the only physical layer so the later layer
                    // loops and subtractions have a layer to work on.
                    if (GetBoard(0).PhysicalLayerList == null || GetBoard(0).PhysicalLayerList.Count == 0)
                    {
                        GetBoard(0).PhysicalLayerList = new List<PhysicalLayer>();
                        ISolidBody body = PointStruct.CreateExtrudedBody(Matrix.Identity, scale, Sketch, PlaneToUse, GetBoard(0).OutlineLoopList, GetBoard(0).Shape.Extrusion);
                        if (body == null)
                        {
                            return false;
                        }

                        string partName = importedPartName + "_" + Resources.Board;
                        PhysicalLayer layer1 = new PhysicalLayer(NominalBody.CreateComplete(importOntopart, body, partName, null,
                            outlineColor));
                        GetBoard(0).PhysicalLayerList.Add(layer1);
                    }
                    else
                    {
                        double layersHeight = TotalHeight(GetBoard(0).PhysicalLayerList);
                        //scale the layer thicknesses what we will later do when we import
                        double topHeight = GetBoard(0).Shape.Extrusion.TopHeight;
                        double bottomHeight = GetBoard(0).Shape.Extrusion.BottomHeight;
                        ILayer componentLayer = LayerHelper.DemandLayer(m_pres, Resources.PhysicalLayers, Color.Empty);
                        // Layer heights are rewritten only when the summed thicknesses differ from
                        // the board height; only exact equality of the doubles keeps the file's
                        // values.
                        if (layersHeight != (topHeight - bottomHeight))
                        {
                            AssignLayerPositions(GetBoard(0).PhysicalLayerList, topHeight, bottomHeight);
                        }
                        // Layers are built in list order, and only one whose Position equals its
                        // 1-based index is built; a layer with no Top, Bottom or Thickness is
                        // skipped.
                        for (int loop = 1; loop < GetBoard(0).PhysicalLayerList.Count + 1; loop++)
                        {
                            PhysicalLayer per = GetBoard(0).PhysicalLayerList[loop - 1];
                            if (per.Position == loop)
                            {
                                if (per.Thickness != 0 || per.Top != 0 || per.Bottom != 0)
                                {
                                    Extrusion extrusion = new Extrusion();

                                    //bottom is less then top

                                    if (per.Top != 0 || per.Bottom != 0)
                                    {
                                        extrusion.TopHeight = per.Top;
                                        extrusion.BottomHeight = per.Bottom;
                                    }
                                    else
                                    {
                                        extrusion.TopHeight = topHeight;
                                        // The step down is the thickness, so a layer given
                                        // only a thickness lowers the running top height by
                                        // that value for the layers after it.
                                        topHeight = topHeight - per.Thickness;
                                        extrusion.BottomHeight = topHeight;
                                    }
                                    // Example: topHeight 1.6 and Thickness 0.035 give 1.565 to
                                    // 1.6, and the next thickness-only layer starts at 1.565; the
                                    // body is lifted to its scaled bottom height.
                                    ISolidBody body = PointStruct.CreateExtrudedBody(Matrix.CreateTranslation(new Vector(0, 0, extrusion.BottomHeight * scale)),
                                        scale, Sketch, PlaneToUse, GetBoard(0).OutlineLoopList, extrusion);
                                    if (body != null)
                                    {
                                        // Each layer body goes into the layer caption part, named
                                        // after the layer, and is added to the layer, whose
                                        // SubtractToolFromLayerBody later cuts holes and cavities.
                                        INominalBody newBody = PutBodyOnLayer(body, GetBoard(0).LayerCaptionPart, componentLayer,
                                            outlineColor, FillStyle.Faceted, per.LayerName);
                                        per.AddNominalBody(newBody);
                                    }
                                }
                            }
                        }
                    }

                    // Names importOntopart and its document after the board and stores the board
                    // file name and part name as import data, which GetBoardTopFace reads.
                    CaptionHelper.SetName(importOntopart, importedPartName, false, true);
                    IDocument document = importOntopart.Context.Document;
                    document.ImportData = new ImportData(fileName, importedPartName);
                    DocManager.Instance.SetDocumentName(document, importedPartName);

                    //holes (both layers)
                    if (GetBoard(0).Features != null && GetBoard(0).Features.HoleList != null)
                    {
                        // Board holes are cut from the layer bodies before any other feature is
                        // placed.
                        PlaceHoles(GetBoard(0).Features.HoleList, new Point3D(0, 0, 0), true);
                    }

                    PlaceTraces();
                    PlacePads();
                    PlaceFootprints();
                    PlaceComponents(componentParts);
                    if (GetBoard(0).Features != null)
                    {
                        PlaceKeepOuts(GetBoard(0).Features.KeepoutList);
                    }

                    if (GetBoard(0).Features != null)
                    {
                        PlaceAnnotation(importOntopart, GetBoard(0).Features.AnnotationList);
                    }
                } 
                finally
                {
                    // Runs also after the early false return, so the board sketch and datum never
                    // outlive this call.
                    if (m_sketch != null)
                    {
                        m_sketch.Delete();
                    }
                    m_sketch = null;
                    if (m_datum != null)
                    {
                        m_datum.Delete();
                    }
                    m_datum = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Sum of Thickness over all layers, silkscreen included; an empty list gives 0.
        /// </summary>
        private static double TotalHeight(IList<PhysicalLayer> layerList)
        {
            double height = 0;
            foreach (PhysicalLayer layer in layerList)
            {
                height += layer.Thickness;
            }
            return height;
        }


        /// <summary>
        /// Spreads non-silkscreen layers evenly from top down to bottom and puts silkscreen layers
        /// as thin films outside them; numLayers counts the gaps, one fewer than the non-silkscreen
        /// layers, because the first such layer only sets firstSilk.
        /// </summary>
        private static void AssignLayerPositions(IList<PhysicalLayer> layerList, double top, double bottom)
        {
            double height = top - bottom;
            // first find out how many nonSilk screen layers we have
            int numLayers = 0;
            bool firstSilk = false;
            for (int loop = 0; loop < layerList.Count; loop++)
            {
                if (layerList[loop].Type != PhysicalLayerType.SILKSCREEN)
                {
                    if (firstSilk)
                    {
                        numLayers++;
                    }
                    else
                    {
                        firstSilk = true;
                    }
                }
            }
            // With one non-silkscreen layer numLayers is 0, but avHeight is then never applied,
            // since only later layers step down. Example: silk, four copper, silk with top 1.6 and
            // bottom 0 give avHeight 0.5333 and copper heights 1.6, 1.0667, 0.5333 and 0.
            double avHeight = height / numLayers;
            double currentHeight = top;
            bool topHeight = true;
            for (int loop = 0; loop < layerList.Count; loop++)
            {
                if (layerList[loop].Type != PhysicalLayerType.SILKSCREEN)
                {
                    if (topHeight == false)
                    {
                        currentHeight = currentHeight - avHeight;
                    }
                    // Every entry but the last gets a 0.01 film below its height; the last entry
                    // gets one above, so in the example above the bottom copper, not being last,
                    // spans -0.01 to 0.
                    if (loop != layerList.Count - 1)
                    {
                        layerList[loop].Top = currentHeight;
                        layerList[loop].Bottom = currentHeight - .01;
                    }
                    else
                    {
                        layerList[loop].Top = currentHeight + .01;
                        layerList[loop].Bottom = currentHeight;
                    }
                    topHeight = false;
                }
                else //silk layer put it outside
                {
                    // position zero is always top
                    if (loop == 0 || loop == 1)
                    {
                        layerList[loop].Bottom = currentHeight;
                        layerList[loop].Top = currentHeight + .00001;
                    }
                    else
                    {
                        layerList[loop].Top = currentHeight;
                        layerList[loop].Bottom = currentHeight - .00001;
                    }
                }
            }
        }

        /// <summary>
        /// Get the scdoc file name corresponding to a detail folder and part name
        /// </summary>
        /// <param name="libraryFolder"></param>
        /// <param name="partName"></param>
        /// <returns></returns>
        private static string GetScdocFileName(string libraryFolder, string partName)
        {
            // Part name made valid as a file name plus the document extension, inside
            // libraryFolder; ProcessLibrary saves and PlaceComponents opens by this same path.
            string fileName = PathHelper.GetValidFileName(partName) + FileName.OblaLioFileExtension;
            return Path.Combine(libraryFolder, fileName);
        }

        /// <summary>
        /// parse and process all the library components
        /// </summary>
        /// <param name="fileName">Name of the file being imported</param>
        /// <param name="processedParts">Dictionary of already processed parts</param>
        /// <returns>True is sucessful</returns>
        private bool ProcessLibrary(string fileName, IDictionary<string, IPart> processedParts)
        {
            // A null ComponentsList builds nothing; every path returns true, and fileName only
            // ends up in each saved document's import data.
            if (ComponentsList != null)
            {
                // Turns the parsed points of all components into loop entities before any is
                // drawn.
                PointStruct.ConvertPointsToEntities(ComponentsList);
                using (var tracker = new ProgressTrackerTask(m_componentsList.Count))
                {
                    IPresentation pres = Presentation.GetPresentation(importOntopart);
                    // One modeler model shared by every ProcessPin call of this run.
                    IModel componentModel = DefaultModeler.Modeler.CreateModel();
                    for (int loop = 0; loop < m_componentsList.Count; loop++)
                    {
                        IdfComponent idfComponent = m_componentsList[loop];
                        // A component without an outline is skipped with no progress step.
                        Outline outline = idfComponent.Shape.Extrusion.Outline;
                        if (outline == null)
                        {
                            continue;
                        }

                        string partName = idfComponent.PartName;
                        ISolidBody componentBody = null;
                        IPart componentPart = null;
                        string scdocFileName = string.Empty; 

                        if (m_bUseExternalComponentDocs)
                        {
                            // An existing document in the library folder means the component is
                            // not rebuilt, so a changed library does not update a component whose
                            // document already exists; such components also get no progress step.
                            Directory.CreateDirectory(LibraryFolder);
                            scdocFileName = GetScdocFileName(LibraryFolder, partName);     
                            if (File.Exists(scdocFileName))
                            {
                                continue;
                            }

                            // Create a new design, this will take care of the CMDL file as well.
                            componentPart = Session.Current.CreateEmptyDesign().RootPart;
                        }
                        else if (processedParts.ContainsKey(partName))
                        {
                            // A repeated part name keeps the first component built; later ones are
                            // skipped.
                            continue;
                        }
                       
                        else
                        {                      
                            // Internal components are parts in importOntopart's parent, found
                            // later by name through processedParts.
                            componentPart = Part.Create(importOntopart.Parent, partName, PartType.Standard);
                        }
                        IDocument componentDocument = componentPart.Context.Document;

                        // Edits to the component go under its own document's undo target.
                        using (new UndoManager.TargetGuard(componentDocument.RuntimeKey))
                        {
                            ISketch componentSketch = null;
                            IDatum componentDatum = null;
                            try
                            {
                                ILayer componentLayer = Presentation.GetPresentation(componentPart).DefaultLayer;
                                // The datum uses m_plane and m_layer from SetupWindowAndDatum,
                                // while the sketch curves go on the component part's default
                                // layer.
                                componentDatum = Datum.CreateComplete(componentPart, m_plane, DatumType.Plane, m_layer, partName);
                                componentSketch = OblaLio.Sketch.Sketch.Create(componentDatum, m_plane);
                                IList<ICollection<ISketchCurve>> componentCurveCollection = new List<ICollection<ISketchCurve>>();



                                PointStruct.AddEntitiesToSketch(componentSketch, componentLayer, outline.LoopEntityList, componentCurveCollection);
                                // Zero-height components are recorded but still extruded.
                                if (idfComponent.Shape.Extrusion.TopHeight == 0)
                                {
                                    m_zeroHeight.Add(partName);
                                }
                                // Extruded with the component's own Scale rather than
                                // Header.Scale.
                                componentBody = PointStruct.CreateExtrudedBody(Matrix.Identity, idfComponent.Scale, componentSketch, PlaneToUse,
                                componentCurveCollection, idfComponent.Shape.Extrusion);
                                // Sketch and datum are deleted as soon as the body exists, and the
                                // locals are nulled so the finally block does not delete them
                                // again.
                                componentSketch.Delete();
                                componentSketch = null;
                                componentDatum.Delete();
                                componentDatum = null;
                                if (componentBody != null)
                                {
                                    //add the pin shapes
                                    if (idfComponent.Pins != null)
                                    {
                                        foreach (Pin idfPin in idfComponent.Pins)
                                        {
                                            // Each pin replaces componentBody with ProcessPin's
                                            // result, which is the same body when no pin tool
                                            // could be made.
                                            componentBody = ProcessPin(idfPin, componentBody, componentModel);
                                        }
                                    }
                                    //add the annotations
                                    PlaceAnnotation(componentPart, idfComponent.Annos);
                                    // set color
                                    Color outlineColor = idfComponent.Shape.Extrusion.Outline.GetOutlineColor();
                                    if (componentBody != null)
                                    {
                                        // Splits the body into disjoint pieces and makes nominal
                                        // bodies from what Walk.Over yields for the pieces and the
                                        // body, all named after the part in one colour: the
                                        // outline colour, or one generated by the presentation
                                        // when it is empty.
                                        ICollection<ISolidBody> results = ((IBodyOperations<ISolidBody>)componentBody).SeparateDisjoint(false);
                                        Color mainColor = outlineColor == Color.Empty ? pres.GenerateAppearanceColor() : outlineColor;
                                        foreach (ISolidBody body in OblaLio.Collections.Walk.Over(results, componentBody))
                                        {
                                            NominalBody.CreateComplete(componentPart, body, partName, null, mainColor);
                                        }
                                    }

                                    if (idfComponent.Properties != null)
                                    {
                                        // A non-empty Part_Number property becomes the part's
                                        // part-number attribute.
                                        string partNumber = idfComponent.Properties.Part_Number;
                                        if (!string.IsNullOrEmpty(partNumber))
                                        {
                                            CustomTextAttribute.Create(componentPart, ReservedAttributeName.PartNumber, partNumber);
                                        }
                                    }
                                    CaptionHelper.SetName(componentPart, partName, false, true);
                                    if (m_bUseExternalComponentDocs)
                                    {
                                        componentDocument.ImportData = new ImportData(fileName, partName);
                                        DocManager.Instance.SetDocumentName(componentDocument, partName);
                                        // Saves the component part to its document file after
                                        // storing the library file and part name as import data.
                                        TranUtil.SavePart(new GeometrySerializationOptions(), componentPart, scdocFileName);
                                    }
                                    else
                                    {
                                        // Only components with a body are registered; a part whose
                                        // extrusion gave nothing stays unregistered, so its
                                        // instances end up in the not-placed list.
                                        processedParts.Add(partName, componentPart);
                                    }
                                }
                            }
                            finally
                            {
                                if (componentSketch != null)
                                {
                                    componentSketch.Delete();
                                }
                                if (componentDatum != null)
                                {
                                    componentDatum.Delete();
                                }
                            }

                            if (m_bUseExternalComponentDocs)
                            {
                                // The component document is closed once built; PlaceComponents
                                // reopens it from the file.
                                DocManager.Instance.RemoveDocument(componentDocument, true);
                            }
                        }
                        // The progress label is the document path in external mode, otherwise the
                        // part name.
                        tracker.Step(m_bUseExternalComponentDocs ? scdocFileName : " ECAD Library : " + partName);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Cuts a small round pin hole into the component body: a circle of radius 0.00025 at the
        /// scaled pin location, extruded downward by a depth set by the pin type, then subtracted
        /// from body.
        /// </summary>
        private ISolidBody ProcessPin(Pin pin, ISolidBody body, IModel model)
        {
            const double epsilon = 1e-08;

            Direction direction = new Direction(0.0, 0.0, 1.0);

            // Default depth 0.0025; Thru pins use the scaled board thickness, so 1.6 at Scale
            // 0.001 gives 0.0016; Surface pins use 0.001. The default and surface depths are not
            // scaled.
            double height = 0.0025;
            if (pin.Type == "Thru")
            {
                height = (GetBoard(0).Shape.Extrusion.TopHeight - GetBoard(0).Shape.Extrusion.BottomHeight) * Header.Scale;
            }
            else if (pin.Type == IdfV40_KeyWords.Surface)
            {
                height = 0.001;

            }

            Point3D normalEndPoint = new Point3D(0, 0, -height);
            Direction direction1 = new Direction(0, 0, 1);
            // Extrusion path from the origin to (0, 0, -height), so the tool runs from the sketch
            // plane downward.
            ITrimmedCurve trimmedCurve = new LineSegment(new Point3D(0, 0, 0 ), normalEndPoint);
            ICollection<ITrimmedCurve> tc = OblaLio.Collections.CollectionHelper.Create(trimmedCurve);
            IList<ICollection<ITrimmedCurve>> curveCollection = new List<ICollection<ITrimmedCurve>>();
            Circle circle = new Circle(new Point3D(pin.XYLoc[0] * Header.Scale, pin.XYLoc[1] * Header.Scale, 0), direction, 0.00025);
            ICollection<ITrimmedCurve> curves1 = new List<ITrimmedCurve>();
            curves1.Add(TrimmedCurve.Create(circle));
            curveCollection.Add(curves1);
            // Sheet from the circle on m_plane, disposed when the using block ends; with no sheet
            // or no extrusion the body comes back unchanged.
            using (ISolidBody sheetBody = model.CreateTrimmedSheet(m_plane, curveCollection[0], Accuracy.LengthAccuracy))
            {
                if (sheetBody == null)
                {
                    return body;
                }
                ISolidBody extrudedBody = model.ExtrudeSketch(tc, sheetBody, default(CopyTracker), true, epsilon, true);
                if (extrudedBody == null)
                {
                    return body;
                }

                BooleanOptions Options = new BooleanOptions();
                // When the subtraction fails the pin tool is added to body as a separate disjoint
                // piece instead.
                if (body.Boolean(extrudedBody, BooleanOperation.Difference, Options) == false)
                {
                    //boolean failed
                    body.CombineDisjoint(OblaLio.Collections.CollectionHelper.Create(extrudedBody));
                }
            }

            return body;
        }
       

    }

}
