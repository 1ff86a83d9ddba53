/*
 * Turns the output of a CAD file translator into objects in an OblaLio design: body names,
 * components with their instance paths, custom user attributes, materials, layers, coordinate
 * systems, work planes, axes and regular polygons from curves, plus saving an imported part next
 * to its source file. Most helpers are static and work only on what they are passed; the instance
 * ones read entry.Type, layerName and window for per-format choices. The layer helpers fill two
 * caches that the caller passes in, so one pair of caches serves a whole import. CreateComponent
 * reads the entry for each parent, so parent entries must be handled before their children.
 */
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Pmi;
using OblaLio.Tools;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using OblaLioGeo = OblaLio.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;

namespace OblaLio.Commands
{
    /// <summary>
    /// User operation for Importing Design.
    /// </summary>
    public partial class ImportDesignCommand : Disposable, ICommand
    {
        private readonly ModelerImplementation modeler;

        // Settings
        private readonly string fileName;
        private readonly string configName;
        private readonly string componentName;
        private readonly string translatorDirectory;
        private readonly IDesign design;
        private readonly string layerName;
        private readonly bool useRootPresForColors;
        private readonly bool strictImport;
        private readonly string layoutName;
        /// <summary>
        /// entry.Type is the source file format; GetBodyName, GetImportCurvesLayer and the
        /// layer-name rules branch on it.
        /// </summary>
        private TranUtil.SuffixAndType entry;

        private IPart importedPart;
        private IPart importOntoThisPart;
        private bool checkBodiesDone;
        private IInteractionWindow window;
        private bool parallelImport;
        private bool removeParallelImportEventHandlers;

        private readonly bool isInserting;
        private string validationDataFileName;
        private ImportFilePersistenceData melmedexIdToObjectId;

        /// <summary>
        /// Imports fileName (of the type entry names) into design: onto importOntoThisPart, or,
        /// when that is null, into a new part of the design (an external part where the import
        /// type asks for one). The translator is the default modeler's, from the program's
        /// translator folder; bodies go to the default layer and keep their own colours.
        /// isInserting marks an insert into an open design (no unit check against the open
        /// windows); window is where the import shows, null to let the import make one.
        /// </summary>
        public ImportDesignCommand(IInteractionWindow window, TranUtil.SuffixAndType entry, string fileName,
            string configName, string layoutName, string componentName, IDesign design, IPart importOntoThisPart,
            bool strictImport, bool isInserting, ImportFilePersistenceData melmedexIdToObjectId)
        {
            // Only fileName and design are checked; window, importOntoThisPart and the remaining
            // arguments may be null.
            Argument.IsNotNull("fileName", fileName);
            Argument.IsNotNull("design", design);

            this.window = window;
            this.entry = entry;
            this.fileName = fileName;
            this.configName = configName;
            this.layoutName = layoutName;
            this.componentName = componentName;
            this.design = design;
            this.importOntoThisPart = importOntoThisPart;
            this.strictImport = strictImport;
            this.isInserting = isInserting;
            this.melmedexIdToObjectId = melmedexIdToObjectId;
            this.modeler = DefaultModeler.Type;
            this.translatorDirectory = Translator.TranslatorHelper.GetTranslatorDirectory();
            // With layerName null, GetBodyLayerName returns null when a body has no layer or
            // colour attribute, and GetLayer then sends that body to the context's default layer.
            this.layerName = null;
            this.useRootPresForColors = false;
        }

        /// <summary>
        /// Builds the display name of a body from its name attribute. The loop runs once, because
        /// every path returns. A missing or empty attribute gives an empty string rather than null.
        /// </summary>
        private string GetBodyName(ISolidBody body)
        {
            while (true)
            {
                string name = body.GetAttribute(AttributeType.SPAATTRIB_NAME);
                if (string.IsNullOrEmpty(name))
                {
                    return string.Empty;
                }

                string localName = string.Empty;
                // A PMI-tagged name is split at the suffix: the part up to and including that
                // position stays as localName, and the rest goes on as the object name. If the
                // suffix is absent, IndexOf gives -1, so localName becomes "" and name is left
                // whole.
                if (name.StartsWith(PmiImporter.PmiAttributeValuePrefix()))
                {
                    int pmiNameSep = name.IndexOf(PmiImporter.PmiAttributeValueSuffix());
                    localName = name.Substring(0, pmiNameSep + 1);
                    name = name.Substring(pmiNameSep + 1);
                }
                // When the user setting turns off importing object names, only the PMI prefix part
                // is kept, and it may be empty.
                if (!UserSettings.Default.FileSettings.ImportProcessing.ImportObjectNames)
                {
                    return localName;
                }

                return localName + RemovePartName(name, entry.Type);
            }
        }

        /// <summary>
        /// Adds one user-defined attribute to a part or component; any other parent is ignored. The
        /// ValueType code picks the stored type. Codes "2" and "3" try an invariant-culture double,
        /// and "4" tries a bool. Text that does not parse, and any unknown code, is stored as the
        /// raw string. Exceptions from creating the attribute are written to the trace and
        /// swallowed, so one bad attribute does not stop the import.
        /// </summary>
        private static void CreateCustomUserAttribute(IEvaluation parent, UdaData uda)
        {
            while (true)
            {
                if (!(parent is IPart) && !(parent is IComponent))
                {
                    return;
                }
                try
                {
                    switch (uda.ValueType)
                    {
                        // These four codes are stored as the raw string with no parsing.
                        case "-1":
                        case "0":
                        case "1":
                        case "5":
                            CustomUserAttributeHelper.Create(parent, uda.Name, uda.Value);
                            break;
                        case "2":
                            {
                                // InvariantCulture makes "1.5" parse the same under every locale.
                                // Text such as "1,5" fails here and is stored as a string.
                                if (double.TryParse(uda.Value,
                                                    NumberStyles.Float,
                                                    CultureInfo.InvariantCulture,
                                                    out double val))
                                {
                                    CustomUserAttributeHelper.Create(parent, uda.Name, val);
                                }
                                else
                                {
                                    CustomUserAttributeHelper.Create(parent, uda.Name, uda.Value);
                                }
                                break;
                            }
                        case "3":
                            {
                                if (double.TryParse(uda.Value,
                                                    NumberStyles.Float,
                                                    CultureInfo.InvariantCulture,
                                                    out double val))
                                {
                                    CustomUserAttributeHelper.Create(parent, uda.Name, val);
                                }
                                else
                                {
                                    CustomUserAttributeHelper.Create(parent, uda.Name, uda.Value);
                                }
                                break;
                            }
                        case "4":
                            {
                                // bool.TryParse accepts only "True" or "False" in any letter case;
                                // text such as "1" is kept as a string.
                                if (bool.TryParse(uda.Value, out bool val))
                                {
                                    CustomUserAttributeHelper.Create(parent, uda.Name, val);
                                }
                                else
                                {
                                    CustomUserAttributeHelper.Create(parent, uda.Name, uda.Value);
                                }
                                break;
                            }
                        default:
                            Trace.WriteLine("unknown user defined attribute type:" + uda.ValueType);
                            CustomUserAttributeHelper.Create(parent, uda.Name, uda.Value);
                            break;
                    } // switch
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
                break;
            } // while
        }

        /// <summary>
        /// Creates the component for data[i] under its parent and writes the new component's id and
        /// instance path back into data[i]. A ParentId of -1 puts it under importedPart; otherwise
        /// data[parentid].Part must already be set and data[parentid].Path already built.
        /// </summary>
        private static void CreateComponent(IPart importedPart,
                                     IList<TranUtil.DataArray> data,
                                     int i,
                                     IPart part,
                                     Set<IComponent> invisibleComponents,
                                     string visibleName)
        {
            while (true)
            {
                int parentid = data[i].ParentId;
                IPart partParent = (parentid == -1) ? importedPart : data[parentid].Part;

                // A non-empty ComponenetObjectId is reused as the id of the new component;
                // otherwise the component gets a fresh one. Either way the id ends up stored in
                // the entry.
                var component = data[i].ComponenetObjectId.IsEmpty ? Component.Create(partParent, part) : Component.Create(partParent, part, data[i].ComponenetObjectId);
                data[i].ComponenetObjectId = component.Id;

                //Set the name if it's not already similar to the part.
                if (string.Compare(CaptionHelper.GetName(part), visibleName) != 0)
                {
                    CaptionHelper.SetName(component, visibleName);
                }

                component.Transform = data[i].Placement;
                foreach (UdaData uda in data[i].UserDefinedAttributes)
                {
                    CreateCustomUserAttribute(component, uda);
                }

                // Hidden components are only collected here; the caller decides what to do with
                // the set.
                if (!data[i].Visibility)
                {
                    invisibleComponents.Add(component);
                }

                // The path starts with the component's own occurrence path to the root. Then, for
                // each ancestor in turn up the ParentId chain, that ancestor's path instances are
                // inserted at the front. Instances already present are skipped, so a shared
                // ancestor is listed once.
                List<IInstance> newPath = new List<IInstance>(Occurrence.GetPathToRoot(component.SourceOccurrence));
                for (int cId = parentid; cId != -1; cId = data[cId].ParentId)
                {
                    foreach (var inst in Walk.InReverse(data[cId].Path))
                    {
                        if (!newPath.Contains(inst))
                        {
                            newPath.Insert(0, inst);
                        }
                    }
                }
                data[i].Path = newPath;
                break;
            } // while
        }

        /// <summary>
        /// For each nominal body that has material properties, the first of these that succeeds is
        /// assigned: a material built from all the properties by the translator utility; a material
        /// already in the document with exactly the same name; a library material matching the name
        /// in any letter case; or a new material with that name and unknown density. Bodies with no
        /// properties, or with no material-name entry, are left alone.
        /// </summary>
        private static void SetNomBodyMaterialFromMaterial(IEvalContext context, IList<INominalBody> nomBodies, 
            TranUtil.SuffixAndType entry)
        {
            while (true)
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    IList<Triple<string, string, string>> matAttribs = ((IBodyInternal)((IBodyForm)nomBody.Form).Body).GetMaterialProperties();

                    if (matAttribs is null || matAttribs.Count == 0)
                    {
                        continue;
                    }

                    IMaterial mat = TranUtil.CreateMaterialFromMaterial(context, entry, matAttribs);

                    if (mat is { })
                    {
                        BodyMaterial.AssignMaterial(mat, nomBody);
                        continue;
                    }

                    string materialName = null;
                    foreach (Triple<string, string, string> matAttrib in matAttribs)
                    {
                        // Only the first material-name entry counts; any later ones are ignored.
                        if (matAttrib.First == "SPAATTRIB_MATERIAL_NAME")
                        {
                            materialName = matAttrib.Second;
                            break;
                        }
                    }

                    if(string.IsNullOrEmpty(materialName))
                    {
                        continue;
                    }

                    IDocumentSettings settings = DocumentSettings.GetDocumentSettings(context);
                    // The document lookup compares names exactly, unlike the library lookup below,
                    // which ignores case. So "Steel" in the document does not match "steel", but
                    // it can match a library entry "STEEL".
                    if (settings.Materials.Any(material => material.Name == materialName))
                    {
                        BodyMaterial.AssignMaterial(settings.Materials.First(material => material.Name == materialName), nomBody);
                        continue;
                    }
                    else if(MaterialLibraryTable.MaterialList.Any(material => string.Compare(material.Name, materialName, true, CultureInfo.InvariantCulture) == 0))
                    {
                        MaterialFromXML libraryMaterial = MaterialLibraryTable.MaterialList.
                            First(material => string.Compare(material.Name, materialName, true, CultureInfo.InvariantCulture) == 0);

                        double density = BodyMaterial.UnknownMaterialDensity;
                        // Only the density is taken from the complex properties; the dictionary
                        // output is discarded. The full MaterialProperties are passed to Create
                        // below.
                        libraryMaterial.MaterialProperties.GetComplexProperties(out Dictionary<MaterialPropertyType, double?> _, out double? dens);
                        if (dens.HasValue)
                        {
                            density = dens.Value;
                        }
                        BodyMaterial.AssignMaterial(BodyMaterial.Create(settings, libraryMaterial.Name, density, libraryMaterial.MaterialProperties), nomBody);
                        continue;
                    }
                    BodyMaterial.AssignMaterial(BodyMaterial.Create(settings, materialName, BodyMaterial.UnknownMaterialDensity), nomBody);
                }
                break;
            } // while
        }

        /// <summary>
        /// Maps each Rhino material to an IMaterial and assigns it to bodies whose Rhino object id
        /// attribute is listed among that material's entity ids. Bodies with no id, or with an
        /// unlisted id, keep their material.
        /// </summary>
        private static void SetNomBodyMaterialFromRhinoMaterial(IEvalContext context, IList<INominalBody> nomBodies,
            IDictionary<RhinoMaterial, IList<IMaterial>> rhinoMatToExistMat)
        {
            while (true)
            {
                //Assign Material to bodies
                Dictionary<string, IMaterial> bodyIdMats = new Dictionary<string, IMaterial>();

                foreach (KeyValuePair<RhinoMaterial, IList<IMaterial>> matPair in rhinoMatToExistMat)
                {
                    IMaterial mat = null;
                    // prefer existing materials in the given context
                    double density = BodyMaterial.UnknownMaterialDensity;
                    // The first existing material from this context wins. Until one is found, the
                    // density of the first material from another context whose density is not the
                    // unknown value is remembered, so a new material can copy it.
                    foreach (IMaterial existingMat in matPair.Value)
                    {
                        if (existingMat.Parent.Context == context)
                        {
                            mat = existingMat;
                            break;
                        }
                        else if (density == BodyMaterial.UnknownMaterialDensity)
                        {
                            density = existingMat.Density;
                        }
                    }

                    // Create is called only when no existing material lives in this context; it is
                    // placed in this context's document settings.
                    if(mat is null)
                    {
                        mat = BodyMaterial.Create(DocumentSettings.GetDocumentSettings(context), matPair.Key.materialName, density);
                    }

                    if(mat is { })
                    {
                        foreach (string id in matPair.Key.entityIds)
                        {
                            // Entity ids are keyed in one dictionary, so if two Rhino materials
                            // list the same id, the later one in the enumeration wins.
                            bodyIdMats[id] = mat;
                        }
                    }
                }

                // Assign materials to the bodies with the created ones if they exist
                foreach (INominalBody nomBody in nomBodies)
                {
                    string bodyId = nomBody.Form.Body.GetAttribute(AttributeType.RHINO_ATTRIB_OBJECTID);
                    IMaterial mat = null;
                    if (bodyId is { } && bodyIdMats.TryGetValue(bodyId, out mat) && mat is { })
                    {
                        BodyMaterial.AssignMaterial(mat, nomBody);
                    }
                }
                break;
            } // while
        }

        /// <summary>
        /// Applies Rhino layer records: each named record gets a layer with its colour, visibility
        /// and lock state, and every body whose Rhino object id is in the record's entity ids is
        /// moved onto that layer. Records with an empty name are skipped completely.
        /// </summary>
        private static void SetNomBodyLayersFromRhinoLayers(IEvalContext context, IList<INominalBody> nomBodies, IList<RhinoLayer> layerInforms)
        {
            while (true)
            {
                IPresentation presentation = Presentation.GetPresentation(context);
                // Several bodies can carry the same Rhino object id, so the cache maps each id to
                // all of them.
                MultiValueDictionary<string, INominalBody> bodyEntityId = new MultiValueDictionary<string, INominalBody>();

                // cache nominal bodies with ids
                foreach (INominalBody nomBody in nomBodies)
                {
                    string bodyId = nomBody.Form.Body.GetAttribute(AttributeType.RHINO_ATTRIB_OBJECTID);
                    if (!string.IsNullOrEmpty(bodyId))
                    {
                        bodyEntityId.Add(bodyId, nomBody);
                    }
                }

                foreach (RhinoLayer layerInfo in layerInforms)
                {
                    string layerName = layerInfo.layerName;
                    Color color = Color.FromArgb(layerInfo.layerColor.ARGB);
                    bool isVisible = layerInfo.layerVisible;
                    bool locked = layerInfo.layerLocked;
                    ICollection<string> entityIds = layerInfo.entityIds;

                    // The colour is transformed only when the OblaLio colour scheme is on and
                    // legacy behaviour for 1.217 is not active.
                    if (UserSettings.Default.OblaLioColorScheme && !LegacyBehavior.IsLegacy(1.217))
                        color = ColorHsv.TransformColor(color);

                    if (!string.IsNullOrEmpty(layerName))
                    {
                        ILayer layer = null;
                        // Layer name "0" maps to the presentation's default layer instead of
                        // creating a layer called "0".
                        if (layerName == "0")
                        {
                            layer = presentation.DefaultLayer;
                        }
                        else
                        {
                            layer = LayerHelper.DemandLayer(presentation, layerName, color);
                        }

                        // DemandLayer is given the colour, but the default layer comes from the
                        // presentation, so its colour is copied here explicitly when it differs.
                        if (layer == presentation.DefaultLayer && layer.Color != color)
                        {
                            layer.Color = color;
                        }

                        // Visibility and lock are set on every record, so if two records resolve
                        // to the same layer, the later record's flags stay.
                        layer.IsVisible = isVisible;
                        layer.IsLocked = locked;

                        //  Create a list of layer nominals.
                        foreach (string entityId in entityIds)
                        {
                            if (!bodyEntityId.ContainsKey(entityId))
                            {
                                continue;
                            }
                            foreach (INominalBody nomBody in bodyEntityId.GetValues(entityId))
                            {
                                AppearanceHelper.SetLayer(nomBody, layer);
                            }
                        }
                    }
                }
                break;
            } // while
        }

        /// <summary>
        /// Resolves a layer name in a context through the two caches. An empty name, or one that is
        /// "0" after trimming spaces, gives the context's default layer, which is cached per
        /// context. Any other name returns the cached layer of that name in this context, or
        /// demands one with an empty colour and caches it. The named branch uses the name
        /// untrimmed, so "A " and "A" are different keys.
        /// </summary>
        private static ILayer GetLayer(IDictionary<IEvalContext, ILayer> defaultLayers, IMultiValueDictionary<string, ILayer> layerNameToLayers, IEvalContext context, string layerName)
        {
            if (string.IsNullOrEmpty(layerName) || layerName.Trim(' ') == "0")
            {
                ILayer layer;
                if (!defaultLayers.TryGetValue(context, out layer))
                {
                    layer = Presentation.GetPresentation(context).DefaultLayer;
                    defaultLayers.Add(context, layer);
                }
                return layer;
            }
            else
            {
                if (layerNameToLayers.Keys.Contains(layerName))
                {
                    foreach (ILayer layer in layerNameToLayers.GetValues(layerName))
                    {
                        if (layer.Context == context)
                        {
                            return layer;
                        }
                    }
                }
                ILayer temp = LayerHelper.DemandLayer(Presentation.GetPresentation(context), layerName, Color.Empty);
                layerNameToLayers.Add(layerName, temp);
                return temp;
            }
        }

        /// <summary>
        /// Picks the layer name for a body. For VDA files it is the colour attribute alone, even
        /// when that is empty, and GetLayer then treats empty as the default layer. For other
        /// formats it tries the layer-name attribute, then the colour attribute, then
        /// defaultLayerName.
        /// </summary>
        private static string GetBodyLayerName(ISolidBody body, FileTypes fileType, string defaultLayerName)
        {
            string layerName = defaultLayerName;
            if (fileType == FileTypes.VDA)
            {
                layerName = body.GetAttribute(AttributeType.SPAATTRIB_COLOR);
            }
            else
            {
                string bodyLayerName = body.GetAttribute(AttributeType.SPAATTRIB_LAYER_NAME);
                if (!string.IsNullOrEmpty(bodyLayerName))
                {
                    layerName = bodyLayerName;
                }
                else
                {
                    string colorName = body.GetAttribute(AttributeType.SPAATTRIB_COLOR);
                    if (!string.IsNullOrEmpty(colorName))
                    {
                        layerName = colorName;
                    }
                    // This check runs only when there is no layer-name attribute, so a UG body
                    // with a real layer name keeps it whatever its colour.
                    if (fileType == FileTypes.UG)
                    {
                        if (colorName == "1023")// A color of -1 is mapped to 1023 there is no way around this for the time being because of the structures used by the transulator
                        {
                            layerName = defaultLayerName;
                        }
                    }
                }
            }
            return layerName;
        }

        private static void SetNomBodyLayer(IDictionary<IEvalContext, ILayer> defaultLayers, IMultiValueDictionary<string, ILayer> layerNameToLayers, INominalBody nomBody, FileTypes fileType, string defaultLayerName)
        {
            string layerName = GetBodyLayerName(nomBody.Form.Body, fileType, defaultLayerName);
            ILayer layer = GetLayer(defaultLayers, layerNameToLayers, nomBody.Context, layerName);
            AppearanceHelper.SetLayer(nomBody, layer);
        }

        /// <summary>
        /// Saves the part's document, with its related imported documents, into the folder of its
        /// import path, and returns the saved file path. It returns null when the document has no
        /// import path. The loop runs once, because both paths return or throw.
        /// </summary>
        private static string SavePart(IPart part)
        {
            while (true)
            {
                IEvalContext context = part.Context;
                IDocument doc = context.Document;
                string path = doc.ImportData.Path;
                if (string.IsNullOrEmpty(path))
                {
                    return null;
                }

                Dictionary<IDocument, string> documentToRelativePathMap = new Dictionary<IDocument, string>();
                string saveDirectory;
                try
                {
                    Trace.WriteLine("\nSaving part to:\"" + path + "\"");
                    // An import path that Path.GetDirectoryName rejects is rethrown as a
                    // CommandException with the localized invalid-save-path message.
                    saveDirectory = Path.GetDirectoryName(path);
                }
                catch (Exception)
                {
                    throw CommandException.Create(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidSavePath, path));
                }

                // This fills documentToRelativePathMap, whose values are checked below, so it must
                // run before the unique path is generated.
                Core.Design.ImportHelper.GeneratePathsForImportedDocs(doc, saveDirectory, documentToRelativePathMap);

                string partName = DocManager.Instance.GetDocumentName(doc);

                string fullPath = Path.Combine(saveDirectory, partName + FileName.OblaLioFileExtension);
                // The target is the save folder plus the document name plus the OblaLio extension,
                // for example the name "bracket" with an import folder of C:\in gives
                // C:\in\bracket followed by that extension. It is then made unique against the
                // related documents' paths so the part does not overwrite one of them.
                fullPath = DocManager.Instance.GenerateUniquePath(fullPath, documentToRelativePathMap.Values);

                var saveDesignOptions = SaveDesignOptions.CreateSaveOptions(doc, fullPath);
                saveDesignOptions.SetRelatedDocuments(documentToRelativePathMap);

                //Save  file in same folder
                Session.Current.Save(context, saveDesignOptions);

                return fullPath;
            } // while
        }

        /// <summary>
        /// Chooses the layer for an imported wire body. Formats other than Rhino use the same
        /// attribute rules as solid bodies through GetBodyLayerName and GetLayer. For Rhino, the
        /// first layer record listing the curve's object id decides: "0" gives the default layer,
        /// and any other name reuses a presentation layer of that name only if one already exists.
        /// In every other case the curve goes to a visible layer named CurveLayer.
        /// </summary>
        private ILayer GetImportCurvesLayer(IDictionary<IEvalContext, ILayer> defaultLayers, IMultiValueDictionary<string, ILayer> otherLayers,
            IPart part, ISolidBody wireBody, IList<RhinoLayer> rhinoLayerInfo)
        {
            ILayer layer;
            while (true)
            {
                IPresentation presentation = Presentation.GetPresentation(part.Context);

                if (entry.Type != FileTypes.Rhino)
                {
                    string layerName = GetBodyLayerName(wireBody, entry.Type, this.layerName);
                    layer = GetLayer(defaultLayers, otherLayers, part.Context, layerName);
                    break;
                }
                layer = null;
                // Get rhino layer if curve belongs to one
                RhinoLayer curveLayerInfo = null;
                // If the curve has no object id, curveBodyId is null and matches no entity id, so
                // the curve falls through to CurveLayer.
                string curveBodyId = wireBody.GetAttribute(AttributeType.RHINO_ATTRIB_OBJECTID);

                bool curveFound = false;
                foreach (RhinoLayer cLayerInfo in rhinoLayerInfo)
                {
                    foreach (string entityId in cLayerInfo.entityIds)
                    {
                        if (entityId == curveBodyId)
                        {
                            curveLayerInfo = cLayerInfo;
                            curveFound = true;
                            break;
                        }
                    }
                    if (curveFound)
                    {
                        break;
                    }
                }

                if (curveLayerInfo is { })
                {
                    if (curveLayerInfo.layerName == "0")
                    {
                        layer = presentation.DefaultLayer;
                    }
                    else
                    {
                        foreach (ILayer iterLayer in presentation.Layers)
                        {
                            if (iterLayer.Name == curveLayerInfo.layerName)
                            {
                                // layer found is already in doc -> it will be used instead of this one
                                layer = iterLayer;
                                break;
                            }
                        }
                    }
                }

                if (layer is null)
                {
                    string layerCurveName = "CurveLayer";
                    // Make a layer for curves
                    layer = LayerHelper.DemandLayer(presentation, layerCurveName, Color.Empty);
                    layer.IsVisible = true;
                }
                break;
            } // while

            return layer;
        }

        /// <summary>
        /// Tests whether the curves form one closed regular polygon and returns it as a single
        /// trimmed curve. That requires 3 to 64 sides, every curve a line, every length equal to
        /// the first within length accuracy, a single closed composite curve with the same number
        /// of segments, a circle through three vertices, and exactly one polygon found on that
        /// circle's frame. Any failure returns false with polygon null.
        /// </summary>
        private bool TryCreatePolygon(IList<OblaLioGeo.ITrimmedCurve> trCurves,  out OblaLioGeo.ITrimmedCurve polygon)
        {
            while (true)
            {
                const int numMinSides = 3;
                const int numMaxSides = 64;
                polygon = null;
                int numSides = trCurves.Count;
                if (numSides < numMinSides || numSides > numMaxSides)
                {
                    return false;
                }
                // Check that first curve is line
                if (!trCurves[0].IsGeometry<OblaLioGeo.ILine>())
                {
                    return false;
                }
                double curveLength = trCurves[0].Length;

                for (int curveInd = 1; curveInd < numSides; curveInd++)
                {
                    if (!trCurves[curveInd].IsGeometry<OblaLioGeo.ILine>())
                    {
                        return false;
                    }
                    if (!OblaLioGeo.Accuracy.EqualLengths(trCurves[curveInd].Length, curveLength))
                    {
                        return false;
                    }
                }
                ICollection<Modeler.CompositeCurve> compCurves = CompositeCurveHelper.Create(trCurves, OblaLioGeo.Accuracy.LengthAccuracy);
                if (compCurves.Count != 1)
                {
                    return false;
                }
                Modeler.CompositeCurve compCurve = compCurves.GetFirstMember();
                if (!compCurve.IsClosed)
                {
                    return false;
                }
                IList<OblaLioGeo.ITrimmedCurve> sides = compCurve.Segments;
                if (sides.Count != numSides)
                {
                    return false;
                }
                // The three vertices are spread around the loop by integer division. For example,
                // 6 sides gives a step of 2, using the starts of sides 0, 2 and 4; 4 sides gives a
                // step of 1, using sides 0, 1 and 2; 64 sides gives a step of 21, using sides 0,
                // 21 and 42.
                int cCurveStep = numSides / numMinSides;
                OblaLioGeo.ICircle circle = OblaLioGeo.CircleFactory.CreateCircle(sides[0].StartPoint, sides[cCurveStep].StartPoint, sides[2 * cCurveStep].StartPoint);
                if (circle is null)
                {
                    return false;
                }
                ICollection<OblaLioGeo.ITrimmedCurve> polygons = OblaLioGeo.Polygon.GetPolygons(circle.Frame, numSides, compCurve.Segments);
                if (polygons.Count != 1)
                {
                    return false;
                }
                polygon = polygons.GetFirstMember();
                break;
            } // while
            return true;
        }

        /// <summary>
        /// Creates one coordinate system in the part for each frame. A non-empty name string is
        /// reduced to its last node name; an empty one passes null as the name.
        /// </summary>
        private static void CreateCoordinateSystems(IPart part, IList<KeyValuePair<OblaLioGeo.IFrame, string>> wcsFrames)
        {
            while (true)
            {
                if(wcsFrames.Count == 0)
                {
                    return;
                }
                // Create coordinate systems.
                foreach (var frameInfo in wcsFrames)
                {
                    string name = null;
                    if(!string.IsNullOrEmpty(frameInfo.Value))
                    {
                       name = ImportDesignHelper.GetLastNodeName(frameInfo.Value);
                    }
                    CoordinateSystem.Create(part, frameInfo.Key, name);
                }
                break;
            } // while
        }

        /// <summary>
        /// Turns each work-plane body that has exactly one planar face into a work-plane datum in
        /// the part. Every body in the collection is disposed, whether or not it became a datum,
        /// and the collection is emptied, so callers must not use those bodies afterwards.
        /// </summary>
        private void CreateWorkPlanes(IPart part, ICollection<ISolidBody> workPlaneBodies)
        {
            if (workPlaneBodies.Count == 0)
            {
                return;
            }

            foreach (ISolidBody workPlaneBody in workPlaneBodies)
            {
                // Name and visibility are read from the body here because the body is disposed at
                // the end of each pass.
                string cSystemName = GetBodyName(workPlaneBody);
                bool visible = IsBodyVisible(workPlaneBody);

                ICollection<IFace> faces = ((IBodyWithFacesInternal)workPlaneBody).Faces;
                if (faces.Count == 1)
                {
                    OblaLioGeo.IPlane plane = faces.GetFirstMember().GetSurface<OblaLioGeo.IPlane>();
                    if (plane is { })
                    {
                        // With a window, the datum goes on the window's current layer; without
                        // one, it goes on the part's default layer.
                        var layer = window is { } ? ((IHasRootContext)Window).RootContext.CurrentLayer : Presentation.GetPresentation(part.Context).DefaultLayer;

                        // A body with no name gets the next generated plane name.
                        IDatum datum = Datum.CreateComplete(part, plane, DatumType.WorkPlane, layer, string.IsNullOrEmpty(cSystemName) ? ObjectNameFactory.Instance.GetName(ObjectNameType.Plane) : cSystemName);
                        if (!visible)
                        {
                            datum.SetVisible(false);
                        }
                    }
                }
                workPlaneBody.Dispose();
            }
            workPlaneBodies.Clear();
        }

        /// <summary>
        /// Turns each axis wire body that has exactly one edge lying on a straight line into a
        /// datum line in the part. The layer and visibility rules match CreateWorkPlanes, and an
        /// unnamed body gets the default datum-line name. Every body is disposed and the collection
        /// cleared afterwards.
        /// </summary>
        private void CreateAxes(IPart part, ICollection<ISolidBody> axisWireBodies)
        {
            if (axisWireBodies.Count == 0)
            {
                return;
            }

            foreach (ISolidBody axisWireBody in axisWireBodies)
            {
                string axisName = GetBodyName(axisWireBody);
                bool visible = IsBodyVisible(axisWireBody);

                ICollection<IEdge> edges = ((IBodyWithEdgesInternal)axisWireBody).Edges;
                if (edges.Count == 1)
                {
                    OblaLioGeo.ILine line = edges.GetFirstMember().GetCurve<OblaLioGeo.ILine>();
                    if (line is { })
                    {
                        var layer = window is { } ? ((IHasRootContext)Window).RootContext.CurrentLayer : Presentation.GetPresentation(part.Context).DefaultLayer;

                        IDatumLine dLine = DatumLine.CreateComplete(part, line, layer, string.IsNullOrEmpty(axisName) ? DatumLine.DefaultName : axisName, AxisType.None);
                        if (!visible)
                        {
                            dLine.SetVisible(false);
                        }
                    }
                }
                axisWireBody.Dispose();
            }
            axisWireBodies.Clear();
        }
    }
}
