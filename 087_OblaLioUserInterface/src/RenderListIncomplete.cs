/*
 * Builds, caches, writes and reads a flat render description of a part tree. It keeps one entry
 * per part occurrence, holding its component path, transform, dimming, per-body and per-mesh
 * appearance, and links to parts in other documents, plus one bound box covering everything.
 * TryCreate either reuses a list cached in the graphics scene context for incomplete documents or
 * walks the part tree through TraverseParts, which recurses into sub-parts and grows the shared
 * box as it goes. ToStream writes the entries as XML attributes in a fixed order. FromStream reads
 * them back by attribute position and resolves ids to parts through the document's evaluation
 * context, so the two methods must change together.
 */
using System.Diagnostics;
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public partial class RenderListIncomplete
    {
        /// <summary>
        /// Package of the document being written; when present, TraverseParts asks it for the
        /// relationship id of each external component, and when null those ids stay empty strings.
        /// </summary>
        readonly IDocPackage docPackage;
        /// <summary>
        /// Document whose evaluation context FromStream uses to turn stored ids back into parts and
        /// components, and through which it finds external target documents.
        /// </summary>
        internal IDocument document;

        /// <summary>
        /// Axis-aligned bound box that bounds whole incomlete
        /// </summary>
        internal Box box;
        /// <summary>
        /// Axis-aligned bound box that bounds whole incomlete
        /// </summary>
        public Box EntireBoundBox { get { return box; } }

        /// <summary>
        /// Counts the part occurrences recorded so far, one per entry added by a builder or by
        /// FromStream; sub-items and external components are not counted.
        /// </summary>
        public int ItemsCount()
        {
            return items.Count;
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this are dropped unless DEBUG is defined;
        /// reading IsDisposed only touches the package and discards the value.
        /// </summary>
        [Conditional("DEBUG")]
        void AssertDocPackageValid()
        {
            if (docPackage != null)
            {
                _ = docPackage.IsDisposed;
            }
        }

        [Conditional("DEBUG")]
        void AssertCanBeRebuilt()
        {
        }

        /// <summary>
        /// Returns null only when the document qualifies for caching and the cache has no list
        /// under the document and persistent id. A cache hit gives a new list bound to the given
        /// package that holds the same items dictionary object as the cached list, so adding to
        /// either list changes both. Every other case, including a null document, builds a fresh
        /// list from data.
        /// </summary>
        public static RenderListIncomplete TryCreate(RenderListBuildData data, IDocument doc, IDocPackage docPackage, PersistentId pId)
        {
            // The cache path applies only to a document that is neither complete nor completable,
            // and then only if there is no document completer or the completer agrees to keep an
            // incomplete render list for it.
            if (doc != null && !doc.IsComplete && !doc.IsCompletable && (Session.Current.DocumentCompleter == null || Session.Current.DocumentCompleter.ShouldStoreIncompleteRenderList(doc)))
            {
                var key = new TargetId<PersistentId>(doc, pId);
                if (GraphicsSceneContext.RenderListsIncomplete.TryGetValue(key, out RenderListIncomplete value))
                {
                    return new RenderListIncomplete(doc, docPackage, value);
                }
                else
                {
                    return null;
                }
            }

            RenderListIncomplete incomplete = new RenderListIncomplete(doc, docPackage);
            incomplete.BuildRenderList(data);
            return incomplete;
        }

        /// <summary>
        /// Gives an empty list tied to the document but with no package, so any build through it
        /// leaves relationship ids empty.
        /// </summary>
        public static RenderListIncomplete CreateForRetrieval(IDocument doc)
        {
            return new RenderListIncomplete(doc, canBeRebuilt: false);
        }

        /// <summary>
        /// The list stays empty until a BuildRenderList overload or FromStream adds entries.
        /// </summary>
        public RenderListIncomplete(IDocument doc)
            : this(doc, null)
        {
        }

        private RenderListIncomplete(IDocument doc, bool canBeRebuilt)
            : this(doc, null)
        {
        }

        /// <summary>
        /// This is the main structure of elements to later be converted to portions of the draw list.
        /// </summary>
        internal Dictionary<IPart, RenderItemIncomplete> items = new Dictionary<IPart, RenderItemIncomplete>();

        /// <summary>
        /// Every other constructor ends here, and the items dictionary starts empty from its field
        /// initializer.
        /// </summary>
        private RenderListIncomplete(IDocument document, IDocPackage docPackage)
        {
            this.document = document;
            this.docPackage = docPackage;
        }

        /// <summary>
        /// A list for document and docPackage that takes the cached list's items and bound box.
        /// </summary>
        private RenderListIncomplete(IDocument document, IDocPackage docPackage, RenderListIncomplete cached)
            : this(document, docPackage)
        {
            // Shares the cached dictionary by reference rather than copying its entries.
            this.items = cached.items;
            this.box = cached.box;
        }

        // This is for Unchanged only
        public void BuildRenderList(IPart part, IList<IInstance> path, bool visible, IList<LightWeightBodyInfo> bodyDisplayList)
        {
            // Resets the box but not the items, so building twice on one list keeps the older
            // entries, and adding the same occurrence again throws from Dictionary.Add.
            box = Box.Empty;

            // The entry stands for the part itself: it has an empty component path and an identity
            // transform, and it is never dimmed.
            RenderItemIncomplete itemIncomplete = new RenderItemIncomplete();
            itemIncomplete.partId = part.Definition.Id;
            itemIncomplete.compPath = new ObjectId[0];
            itemIncomplete.isDimmed = false;
            itemIncomplete.transform = Matrix.Identity;
            // One sub-item per body info, all sharing the single visibility flag passed in;
            // rendering style, finish style and per-body transforms are not set here.
            itemIncomplete.subItems = new RenderSubItemIncomplete[bodyDisplayList.Count];

            int i = 0;
            foreach (LightWeightBodyInfo info in bodyDisplayList)
            {
                RenderSubItemIncomplete si = new RenderSubItemIncomplete(itemIncomplete);
                si.visible = visible;
                si.bodyType = info.BodyType;
                si.color = info.Color;
                si.fillStyle = info.FillStyle;
                si.objectId = info.BodyId;
                // Bound boxes are added as given, without a transform, which matches the identity
                // transform on the entry.
                box += info.BodyDisplay.BoundingBox;
                itemIncomplete.subItems[i++] = si;
            }

            // Keyed by the part's occurrence under the given instance path, which can differ from
            // the part passed in.
            IPart occ = Occurrence.GetEquivalentOccurrence(path, part);
            items.Add(occ, itemIncomplete);
        }


        /// <summary>
        /// Starts the walk at the root part. The root is also passed down unchanged, so dimming and
        /// concealment are judged against it at every depth.
        /// </summary>
        public void BuildRenderList(RenderListBuildData data)
        {
            // Only the box is reset; entries already in items stay.
            box = Box.Empty;

            TraverseParts(data.part, data.path, data.transFromMaster, data.part, data.view, data.window, data.Overrides);
        }


        /// <summary>
        /// Depth-first walk that records one entry per visited part occurrence and grows the shared
        /// box with each body and mesh bound box mapped into master space. Each call recurses into
        /// sub-components before adding its own entry, so a root with one sub-component adds the
        /// sub-part's entry first and then the root's.
        /// </summary>
        protected void TraverseParts(IPart part, IComponent[] path, Matrix transFromMaster, IPart rootPart, IAbstractView view, IHostWindow window, IHasVisualOverride overrides)
        {
            RenderItemIncomplete itemIncomplete = new RenderItemIncomplete();
            itemIncomplete.partId = part.Definition.Id;
            // The path is stored as the definition ids of its components, root side first, so
            // FromStream can rebuild it from the evaluation context.
            itemIncomplete.compPath = new ObjectId[path.Length];
            for (int i = 0; i < path.Length; i++)
                itemIncomplete.compPath[i] = path[i].Definition.Id;
            itemIncomplete.isDimmed = view != null && view.IsPartDimmed(part, path, rootPart);
            itemIncomplete.transform = transFromMaster;

            bool skipRenderItem = false; // changed for sheetmetal problem
            if (path.Length > 0) // If path.Length is 0, this should mean this is a root render item
            {
                IComponent component = path[path.Length - 1];

                // A part with unfold info whose folded part is the master of the part holding this
                // component gets an entry, but its body, mesh and component arrays are not
                // assigned on this path.
                var unfoldInfo = OblaLio.SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo(part);
                if (unfoldInfo != null)
                {
                    if (unfoldInfo.FoldedPart == Occurrence.GetMaster(component.Parent as IPart))
                    {
                        skipRenderItem = true;
                    }
                }
            }


            if (!skipRenderItem)
            {
                // Copying the body and mesh collections fixes the sub-item count before the loops
                // index into the array.
                IList<IDesignBody> children = new List<IDesignBody>(part.DesignBodies);
                var meshChildren = new List<IMesh>(part.GetChildren<IMesh>());
                // Bodies of a part concealed inside the root are made invisible below; meshes do
                // not take this check.
                bool transform = !part.IsConcealedInside(rootPart);

                // Bodies come first in the array, then meshes, both filled through one shared
                // index i.
                itemIncomplete.subItems = new RenderSubItemIncomplete[children.Count + meshChildren.Count];

                int i = 0;

                foreach (IDesignBody designBody in children)
                {
                    INominalBody body = designBody as INominalBody;
                    IDesignBody equivDB = Occurrence.GetEquivalentOccurrence(path, body);
                    RenderSubItemIncomplete si = new RenderSubItemIncomplete(itemIncomplete);
                    si.visible = AppearanceHelper.IsVisible(equivDB, overrides);
                    si.bodyType = body.Type;
                    si.renderingStyle = body.RenderingStyle;
                    si.finishStyle = body.FinishStyle;

                    // Color starts from the body and its overrides. A window overlay can then
                    // replace the fill style and, through ResolveColor, the color. A transparent
                    // fill swaps in the scene's default alpha and keeps red, green and blue.
                    Color color = AppearanceHelper.GetColor(body, overrides);
                    OverlayAppearance ap = window == null ? null : window.GetOverlayAppearance(body);
                    si.fillStyle = (ap != null && ap.FillStyle.HasValue) ? ap.FillStyle.Value : AppearanceHelper.GetFillStyle(body, null);
                    si.color = (ap != null && ap.HasColor) ? ap.ResolveColor(color) : color;
                    if (si.fillStyle == FillStyle.Transparent)
                        si.color = Color.FromArgb(GraphicsScene.DefaultTransparentBodyAlpha, si.color);

                    // This is the visibility that is kept: visibility under the overrides,
                    // combined with the concealment flag.
                    si.visible = AppearanceHelper.IsVisible(equivDB, overrides) & transform;
                    IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay(body);

                    si.objectId = body.Definition.Id;

                    // A body without a display still gets a sub-item but adds nothing to the box.
                    if (bodyDisplay != null)
                        box += transFromMaster * bodyDisplay.BoundingBox;

                    itemIncomplete.subItems[i++] = si;
                }

                foreach (IMesh m in meshChildren)
                {
                    IMesh eqM = Occurrence.GetEquivalentOccurrence(path, m);

                    BodyDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(m);

                    RenderSubItemIncomplete si = new RenderSubItemIncomplete(itemIncomplete);
                    si.visible = AppearanceHelper.IsVisible(eqM, overrides);
                    // Mesh body type follows the connected mesh: Solid only when it exists and is
                    // solid, otherwise OpenForm, including when there is no display.
                    if (meshDisplay != null && meshDisplay.ConnectedMesh != null && meshDisplay.ConnectedMesh.IsSolid)
                        si.bodyType = DesignBodyType.Solid;
                    else
                        si.bodyType = DesignBodyType.OpenForm;
                    si.renderingStyle = m.RenderingStyle;
                    si.finishStyle = m.FinishStyle;
                    // Only a non-identity master transform is stored on the sub-item; ToStream
                    // writes a body Transform only when one is present.
                    if (!m.MasterTransform.IsIdentity)
                        si.transform = m.MasterTransform;

                    Color color = AppearanceHelper.GetColor(m, overrides);
                    OverlayAppearance ap = window == null ? null : window.GetOverlayAppearance(m);
                    si.fillStyle = (ap != null && ap.FillStyle.HasValue) ? ap.FillStyle.Value : AppearanceHelper.GetFillStyle(m, null);
                    si.color = (ap != null && ap.HasColor) ? ap.ResolveColor(color) : color;
                    if (si.fillStyle == FillStyle.Transparent)
                        si.color = Color.FromArgb(GraphicsScene.DefaultTransparentBodyAlpha, si.color);

                    si.visible = AppearanceHelper.IsVisible(eqM, overrides);

                    si.objectId = m.Definition.Id;

                    if (meshDisplay != null)
                        box += transFromMaster * meshDisplay.BoundingBox;

                    itemIncomplete.subItems[i++] = si;
                }

                // External components are gathered here and copied onto the entry as an array only
                // if there is at least one.
                var externals = new List<ExternalComponent>();

                foreach (IComponent comp in part.Components)
                {
                    IPart subPart = comp.Source;

                    // Components with no source part contribute nothing.
                    if (subPart == null)
                        continue;

                    // Only components whose definition is an inter-document relationship
                    // definition go further; the others are neither walked nor recorded.
                    IInterDocRelationshipDefiningDef idrg = comp.Definition as IInterDocRelationshipDefiningDef;
                    if (idrg != null)
                    {
                        var type = idrg.RelationshipSource;
                        var relation = type as ExternalMoniker<IEvaluation>;
                        // An external moniker as relationship source makes this an external
                        // component. It is recorded by document, persistent id, relationship id
                        // and combined transform instead of being walked.
                        if (relation != null)
                        {
                            string relationship = string.Empty;
                            var octx = subPart.Context.Document;
                            string relationType = idrg.RelationshipType;
                            // The target document's path is the key used to look up the
                            // relationship in the package.
                            string masterKey = DocManager.Instance.GetDocumentPath(type.InterDocRelationship.TargetDocument);
                            if (docPackage != null)
                            {
                                // When the package targets an autosave location and the target
                                // document is modified or has no path, the target's autosave path
                                // becomes the key instead.
                                if (Autosave.Instance.IsAutosave(docPackage.TargetPath, null, default(AutosaveDirection)))
                                {
                                    IDocument tdoc = type.InterDocRelationship.TargetDocument;
                                    if (tdoc.IsModified || string.IsNullOrEmpty(masterKey))
                                    {
                                        // This avoids a later discrepancy if the current document is modified but not saved
                                        // and never been saved. Clicking autosave causes any modifications not saved to be
                                        // saved, causing the master document to be modified. Because the master didn't get
                                        // 'saved', it could never be mapped to the right doc on reopening.
                                        masterKey = Autosave.Instance.GetAutosavePath(tdoc);
                                    }
                                }

                                // This relationship Id is what ToStream writes after the
                                // persistent id and what FromStream later passes to
                                // GetTargetDocument.
                                var r = docPackage.GetRelationship(masterKey, relationType);
                                relationship = r.Id;
                            }

                            externals.Add(new ExternalComponent(octx, comp.Definition.PersistentId, relationship, transFromMaster * comp.Transform));
                        }
                        else
                        {
                            // Ordinary components are walked with the component appended to the
                            // path and its transform composed onto the running one, so deeper
                            // parts end up in master space.
                            TraverseParts(comp.Source, Collections.ArrayHelper.Append(path, comp), transFromMaster * comp.Transform, rootPart, view, window, overrides);
                        }
                    }
                }

                if (externals.Count > 0)
                {
                    itemIncomplete.externalComponents = new ExternalComponent[externals.Count];
                    externals.CopyTo(itemIncomplete.externalComponents, 0);
                }
            }

            // Added last, after any recursion; a repeated occurrence key throws from
            // Dictionary.Add.
            IPart occ = Occurrence.GetEquivalentOccurrence(path, part);
            items.Add(occ, itemIncomplete);
        }

        /// <summary>
        /// Writes attributes onto the element the writer is on, then one Item element per entry
        /// with nested Body and Component elements. FromStream reads attributes by position, so
        /// their order is part of the format. Item carries Id, Dimmed, Transform, Bodies,
        /// Components and Path. Body carries Id, Visible, Color, FillStyle, BodyType,
        /// RenderingStyle, FinishStyle and an optional Transform.
        /// </summary>
        public void ToStream(XmlWriter writer)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Box is written only when it is not empty; FromStream looks for it as the third
            // attribute of this element, so exactly two attributes must come before it.
            if (box.IsEmpty == false)
            {
                writer.WriteAttributeString("Box", string.Format(CultureInfo.InvariantCulture, "{0:R},{1:R},{2:R},{3:R},{4:R},{5:R}", box.Min.X, box.Min.Y, box.Min.Z, box.Max.X, box.Max.Y, box.Max.Z));
            }

            foreach (RenderItemIncomplete item in this.items.Values)
            {
                using (StartElement itemElement = new StartElement(writer, "Item"))
                {
                    // Ids are written as version index and value joined by a colon; version 3 with
                    // value 17 gives 3:17.
                    writer.WriteAttributeString("Id", string.Format(CultureInfo.InvariantCulture, "{0}:{1}", item.partId.VersionIndex, item.partId.Value));
                    writer.WriteAttributeString("Dimmed", string.Format(CultureInfo.InvariantCulture, "{0}", item.isDimmed ? 1 : 0));
                    double[] transform = item.transform.ToDouble();
                    // Transforms are written as 16 comma-separated doubles in the R format, so
                    // they read back to the same values.
                    writer.WriteAttributeString("Transform", string.Format(CultureInfo.InvariantCulture, "{0:R},{1:R},{2:R},{3:R},{4:R},{5:R},{6:R},{7:R},{8:R},{9:R},{10:R},{11:R},{12:R},{13:R},{14:R},{15:R}",
                        transform[0], transform[1], transform[2], transform[3], transform[4], transform[5],
                        transform[6], transform[7], transform[8], transform[9], transform[10], transform[11],
                        transform[12], transform[13], transform[14], transform[15]));
                    // The Bodies and Components counts tell FromStream how many nested elements to
                    // read for this item.
                    writer.WriteAttributeString("Bodies", string.Format(CultureInfo.InvariantCulture, "{0}", item.subItems.Length));
                    writer.WriteAttributeString("Components", string.Format(CultureInfo.InvariantCulture, "{0}", item.externalComponents.Length));

                    // The builder is reused for each item and cleared first; an empty component
                    // path writes an empty Path attribute, which FromStream turns into an empty
                    // array.
                    sb.Length = 0;
                    for (int i = 0; i < item.compPath.Length; i++)
                    {
                        ObjectId compId = item.compPath[i];
                        string itemStr = 
                            i == 0 
                            ? string.Format(CultureInfo.InvariantCulture, "{0}:{1}", compId.VersionIndex, compId.Value) 
                            : string.Format(CultureInfo.InvariantCulture, ",{0}:{1}", compId.VersionIndex, compId.Value);
                        sb.Append(itemStr);
                    }
                    writer.WriteAttributeString("Path", string.Format(CultureInfo.InvariantCulture, "{0}", sb.ToString()));

                    for (int i = 0; i < item.subItems.Length; i++)
                    {
                        using (StartElement subItemElement = new StartElement(writer, "Body"))
                        {
                            RenderSubItemIncomplete subItem = item.subItems[i];
                            writer.WriteAttributeString("Id", string.Format(CultureInfo.InvariantCulture, "{0}:{1}", subItem.objectId.VersionIndex, subItem.objectId.Value));
                            writer.WriteAttributeString("Visible", string.Format(CultureInfo.InvariantCulture, "{0}", subItem.visible ? 1 : 0));
                            // Color is stored as its 32-bit ARGB integer; opaque red, for example,
                            // is written as -65536.
                            writer.WriteAttributeString("Color", string.Format(CultureInfo.InvariantCulture, "{0}", subItem.color.ToArgb()));
                            // Enums are written as their integer values, so the stored numbers
                            // only keep their meaning while those enum values stay the same.
                            writer.WriteAttributeString("FillStyle", string.Format(CultureInfo.InvariantCulture, "{0}", (int)subItem.fillStyle));
                            writer.WriteAttributeString("BodyType", string.Format(CultureInfo.InvariantCulture, "{0}", (int)subItem.bodyType));
                            writer.WriteAttributeString("RenderingStyle", string.Format(CultureInfo.InvariantCulture, "{0}", (int)subItem.renderingStyle));
                            writer.WriteAttributeString("FinishStyle", string.Format(CultureInfo.InvariantCulture, "{0}", (int)subItem.finishStyle));
                            if (subItem.transform != null)
                            {
                                transform = subItem.transform.ToDouble();
                                string tStr = string.Format(CultureInfo.InvariantCulture, "{0:R},{1:R},{2:R},{3:R},{4:R},{5:R},{6:R},{7:R},{8:R},{9:R},{10:R},{11:R},{12:R},{13:R},{14:R},{15:R}",
                                    transform[0], transform[1], transform[2], transform[3], transform[4], transform[5],
                                    transform[6], transform[7], transform[8], transform[9], transform[10], transform[11],
                                    transform[12], transform[13], transform[14], transform[15]);
                                writer.WriteAttributeString("Transform", tStr);
                            }
                        }
                    }

                    for (int i = 0; i < item.externalComponents.Length; i++)
                    {
                        using (StartElement subItemElement = new StartElement(writer, "Component"))
                        {
                            ExternalComponent component = item.externalComponents[i];
                            var pId = component.pId.ToString();
                            // FromStream splits this Id on colons and takes the guid, the integer
                            // and the relationship id as the first three parts, so the
                            // relationship id must not contain a colon.
                            writer.WriteAttributeString("Id", string.Format(CultureInfo.InvariantCulture, "{0}:{1}", pId, component.rId));
                            transform = component.transform.ToDouble();
                            writer.WriteAttributeString("Transform", string.Format(CultureInfo.InvariantCulture, "{0:R},{1:R},{2:R},{3:R},{4:R},{5:R},{6:R},{7:R},{8:R},{9:R},{10:R},{11:R},{12:R},{13:R},{14:R},{15:R}",
                                transform[0], transform[1], transform[2], transform[3], transform[4], transform[5],
                                transform[6], transform[7], transform[8], transform[9], transform[10], transform[11],
                                transform[12], transform[13], transform[14], transform[15]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads what ToStream wrote. The reader must sit on the element that carries the optional
        /// Box attribute, and itemsCount gives how many Item elements follow. Each entry is
        /// resolved to a part occurrence before it is added. The method returns true whenever it
        /// reaches the end, while malformed numbers or guids throw from XmlConvert or Guid.
        /// </summary>
        public bool FromStream(XmlReader reader, int itemsCount)
        {
            if (reader.AttributeCount > 2)
            {
                string[] boxStr = reader[2].Split(new char[] { ',' });
                double minX = XmlConvert.ToDouble(boxStr[0]);
                double minY = XmlConvert.ToDouble(boxStr[1]);
                double minZ = XmlConvert.ToDouble(boxStr[2]);
                double maxX = XmlConvert.ToDouble(boxStr[3]);
                double maxY = XmlConvert.ToDouble(boxStr[4]);
                double maxZ = XmlConvert.ToDouble(boxStr[5]);
                box = new Box(new Point3D(minX, minY, minZ), new Point3D(maxX, maxY, maxZ));
            }

            for (int I = 0; I < itemsCount; I++)
            {
                // ReadToFollowing moves forward to the next Item element wherever it lies, so the
                // count must match what was written.
                reader.ReadToFollowing("Item");
                RenderItemIncomplete item = new RenderItemIncomplete();
                string[] itemIdStr = reader[0].Split(new char[] { ':' });
                int versionIndex = XmlConvert.ToInt32(itemIdStr[0]);
                int value = XmlConvert.ToInt32(itemIdStr[1]);
                item.partId = new ObjectId(versionIndex, value);
                // Only 1 means dimmed; any other integer reads as not dimmed.
                item.isDimmed = XmlConvert.ToInt32(reader[1]) == 1;
                itemIdStr = reader[2].Split(new char[] { ',' });
                double[] transform = new double[itemIdStr.Length];
                for (int i = 0; i < transform.Length; i++)
                {
                    transform[i] = XmlConvert.ToDouble(itemIdStr[i]);
                }
                // The matrix is built from however many values were written; ToStream writes 16.
                item.transform = Matrix.Create(transform);
                int n_sub_items = XmlConvert.ToInt32(reader[3]);
                int n_components = XmlConvert.ToInt32(reader[4]);

                // Path is the optional sixth attribute; when it is missing or empty, the entry
                // gets an empty component path, as a root entry has.
                if (reader.AttributeCount > 5)
                {
                    string compPathStr = reader[5];
                    if (compPathStr.Length > 0)
                    {
                        itemIdStr = compPathStr.Split(new char[] { ',' });
                        item.compPath = new ObjectId[itemIdStr.Length];
                        for (int i = 0; i < itemIdStr.Length; i++)
                        {
                            string[] idStr = itemIdStr[i].Split(new char[] { ':' });
                            versionIndex = XmlConvert.ToInt32(idStr[0]);
                            value = XmlConvert.ToInt32(idStr[1]);
                            item.compPath[i] = new ObjectId(versionIndex, value);
                        }
                    }
                    else
                    {
                        item.compPath = Collections.EmptyArray<ObjectId>.Default;
                    }
                }
                else
                {
                    item.compPath = Collections.EmptyArray<ObjectId>.Default;
                }

                // The Bodies count drives how many Body elements are read; a count larger than
                // what was written would pull Body elements from the next item.
                item.subItems = new RenderSubItemIncomplete[n_sub_items];
                for (int i = 0; i < n_sub_items; i++)
                {
                    reader.ReadToFollowing("Body");
                    RenderSubItemIncomplete sItem = new RenderSubItemIncomplete(item);
                    item.subItems[i] = sItem;
                    itemIdStr = reader[0].Split(new char[] { ':' });
                    versionIndex = XmlConvert.ToInt32(itemIdStr[0]);
                    value = XmlConvert.ToInt32(itemIdStr[1]);
                    sItem.objectId = new ObjectId(versionIndex, value);
                    sItem.visible = XmlConvert.ToInt32(reader[1]) == 1;
                    sItem.color = Color.FromArgb(XmlConvert.ToInt32(reader[2]));
                    sItem.fillStyle = (FillStyle)XmlConvert.ToInt32(reader[3]);
                    sItem.bodyType = (DesignBodyType)XmlConvert.ToInt32(reader[4]);
                    // Older data may lack later attributes: a missing RenderingStyle keeps the
                    // sub-item's default, a missing FinishStyle becomes MatteWithHighlight, and a
                    // missing Transform is left unset.
                    if (reader.AttributeCount > 5)
                        sItem.renderingStyle = (RenderingStyle)XmlConvert.ToInt32(reader[5]);
                    if (reader.AttributeCount > 6)
                        sItem.finishStyle = (FinishStyle)XmlConvert.ToInt32(reader[6]);
                    else
                        sItem.finishStyle = FinishStyle.MatteWithHighlight;

                    if (reader.AttributeCount > 7)
                    {
                        itemIdStr = reader[7].Split(new char[] { ',' });
                        transform = new double[itemIdStr.Length];
                        for (int j = 0; j < transform.Length; j++)
                        {
                            transform[j] = XmlConvert.ToDouble(itemIdStr[j]);
                        }
                        sItem.transform = Matrix.Create(transform);
                    }
                }

                // With no components, the entry's external component array is not assigned here.
                if (n_components > 0)
                {
                    item.externalComponents = new ExternalComponent[n_components];
                    for (int i = 0; i < n_components; i++)
                    {
                        reader.ReadToFollowing("Component");
                        itemIdStr = reader[0].Split(new char[] { ':' });
                        Guid g = new Guid(itemIdStr[0]);
                        value = XmlConvert.ToInt32(itemIdStr[1]);
                        PersistentId pId = new PersistentId(g, value);
                        string rId = itemIdStr[2];
                        itemIdStr = reader[1].Split(new char[] { ',' });
                        transform = new double[itemIdStr.Length];
                        for (int j = 0; j < transform.Length; j++)
                        {
                            transform[j] = XmlConvert.ToDouble(itemIdStr[j]);
                        }
                        Matrix m = Matrix.Create(transform);

                        // The relationship id is turned back into the target document through the
                        // owning document, and the stored relationship string is left null.
                        IDocument md = DocManager.Instance.GetTargetDocument(this.document, rId);
                        item.externalComponents[i] = new ExternalComponent(md, pId, null, m);
                    }
                }

                // Stored component ids are resolved one by one; if any of them no longer evaluates
                // to a component, the whole entry is dropped without an error.
                IEvalContext ctx = DocManager.Instance.GetContext(this.document);

                IComponent[] path = new IComponent[item.compPath.Length];
                for (int j = 0; j < path.Length; j++)
                {
                    IComponent cp = ctx.GetEvaluation(item.compPath[j]) as IComponent;
                    if (cp == null)
                    {
                        path = null;
                        break;
                    }
                    path[j] = cp;
                }
                if (path != null)
                {
                    IPart pt = ctx.GetEvaluation(item.partId) as IPart;
                    pt = Occurrence.GetEquivalentOccurrence(path, pt);
                    // On a duplicate occurrence key the first entry stays, and the later one is
                    // only traced.
                    if (!items.ContainsKey(pt))
                        items.Add(pt, item);
                    else
                    {
                        Trace.WriteLine(string.Format("dbg: IncompleteItem key {0}", pt));
                    }
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Snapshot of one body's display, id, type, color and fill style, used by the BuildRenderList
    /// overload that takes a ready-made body list; its fields are readonly, so it cannot change
    /// after construction.
    /// </summary>
    public struct LightWeightBodyInfo
    {
        public readonly IBodyDisplay BodyDisplay;
        public readonly ObjectId BodyId;
        public readonly DesignBodyType BodyType;
        public readonly Color Color;
        public readonly FillStyle FillStyle;

        public LightWeightBodyInfo(IBodyDisplay bodyDisplay, ObjectId bodyId, DesignBodyType bodyType, Color color, FillStyle fillStyle)
        {
            this.BodyDisplay = bodyDisplay;
            this.BodyId = bodyId;
            this.BodyType = bodyType;
            this.Color = color;
            this.FillStyle = fillStyle;
        }
    }
}
#pragma warning restore 1591
