/*
 * Saves and restores a hidden-line rendering result as XML. The view settings go in as attributes,
 * then a Scene of bodies, then a Rendering of per-item line sets. ToStream walks each item's
 * rendering sets and splits them into a Visible and a Hidden group. It writes every set as an
 * edge-type element that holds a LineList and, when present, Polylines and Curves. FromStream
 * reads the same layout back in document order, building one RenderItemHlrData per Item and
 * filling its named set fields through ReadRenderItemData and ReadItemRendering. Attributes are
 * read by position and elements by stepping node by node, so the writer's order must stay in step
 * with the reader, and the static xmlDocument set by FromStream is shared by every call that
 * rebuilds curves.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds one hidden-line result: FromStream creates and fills an instance, and ToStream writes
    /// the fields of an existing one.
    /// </summary>
    public class HiddenLineData
    {
        /// <summary>
        /// Fixed at 1.1 and only returned through Version; neither ToStream nor FromStream writes
        /// or checks it.
        /// </summary>
        private static double currentVersion = 1.1;

        #region *** Public Interface *********************************************
        public static double Version
        {
            get { return currentVersion; }
        }
        #endregion

        #region *** Private data **************************************************
        /// <summary>
        /// Static, so one document is shared by all calls: FromStream stores the caller's document
        /// here and ReadRenderItemCurves builds curve nodes with it.
        /// </summary>
        private static XmlDocument xmlDocument;

        /// <summary>
        /// The five edge kinds in both their visible and hidden forms. Masking with it drops the
        /// thin and detail-clipped bits, so TryGetVisibilityAttributes can match a set on its edge
        /// bit alone.
        /// </summary>
        private const Visibility EdgeTypeMask =
            Visibility.OutlineRegions_Visible | Visibility.Laminar_Visible | Visibility.Silhouette_Visible | Visibility.Tangent_Visible | Visibility.Fold_Visible |
            Visibility.OutlineRegions_Hidden | Visibility.Laminar_Hidden | Visibility.Silhouette_Hidden | Visibility.Tangent_Hidden | Visibility.Fold_Hidden;
        /// <summary>
        /// Adds Bit5, which this code treats as the thin marker, and the detail-clipped bit. This
        /// lets the reader's switch tell thin from regular sets: Laminar_Visible | Bit5 and
        /// Laminar_Visible land in different cases.
        /// </summary>
        private const Visibility AllEdgeBits = EdgeTypeMask | Visibility.Bit5 | Visibility.DetailViewClippedEdge;
        #endregion

        #region *** Data **********************************************************
        internal OblaLio.RenderingMode renderingMode;
        internal RenderingModeQualityFlags qualityFlags;
        /// <summary>
        /// Optional settings: each is written as an attribute only when it has a value, and
        /// FromStream leaves it null when the attribute is absent.
        /// </summary>
        internal ExtensibleEnum<ThreadDisplayStandard>? threadDisplayStandard;
        internal ExtensibleEnum<SystemLineStyleId.SystemLineStyleType>? detailViewClippedEdgesLineStyle;
        internal bool? useThinDetailViewClippedEdges;
        internal ExtensibleEnum<DefaultLineWeightUsed>? partialClippingLineWeight;
        internal ExtensibleEnum<DefaultLineWeightUsed>? hiddenEdgesLineWeight;
        internal ExtensibleEnum<DefaultLineWeightUsed>? visibleEdgesLineWeight;
        /// <summary>
        /// Both transforms are written and read through invariant string conversion, so the text
        /// does not depend on the current culture.
        /// </summary>
        internal Matrix modelTransform;
        internal Matrix viewTransform;
        /// <summary>
        /// Written as nine numbers, origin then DirX then DirY; when FromStream cannot parse them
        /// it returns false without reading the Scene.
        /// </summary>
        internal Plane plane;
        /// <summary>
        /// Totals of curves and polylines added over all items while reading; ToStream does not use
        /// them.
        /// </summary>
        internal int curveAllCnt;
        internal int polyAllCnt;
        /// <summary>
        /// Null or empty means ToStream writes no Rendering element.
        /// </summary>
        internal List<RenderItemHlrData> renderItems;
        /// <summary>
        /// Must be non-null for ToStream, which writes its Length as the Bodies count.
        /// </summary>
        internal HiddenLineContext.SceneItem[] sceneItems;
        #endregion

        #region *** RenderItemHlrData class ***************************************
        /// <summary>
        /// Geometry of one rendered item. All sets of the item share the vertex, vertexIndex, poly
        /// and curve lists and point into them by start and count ranges.
        /// </summary>
        internal class RenderItemHlrData
        {
            /// <summary>
            /// Written and read as the Item's Id attribute.
            /// </summary>
            internal int index;
            /// <summary>
            /// Written as Unfolded="true" only when set; on reading it stays false unless that
            /// attribute parses as a bool.
            /// </summary>
            internal bool unfolded;
            /// <summary>
            /// Indices in vertexIndex address this item-wide list, not a set's own range. ToStream
            /// subtracts the set's vertexStart before writing, and ReadItemRendering adds the
            /// item's earlier vertex count back.
            /// </summary>
            internal List<Point3D> vertex;
            internal List<int> vertexIndex;
            internal List<IRenderingPoly> poly;
            internal List<IRenderingCurve> curve;

            internal int renderingSetCount;
            /// <summary>
            /// ToStream writes the sets from this list in list order, filtered per group by their
            /// visibility bits.
            /// </summary>
            internal List<WireRenderingSet> renderingSet;
            // extracted for fast access
            internal bool hasVisibleRendering;
            internal bool hasHiddenRendering;
            internal bool hasDetailClippedEdgesRendering;
            /// <summary>
            /// One slot per edge kind, visibility and thin flag, plus one for detail-clipped edges.
            /// ReadRenderItemData creates each slot on first use and reuses it for later elements
            /// of the same kind. Hidden sets have no thin slots.
            /// </summary>
            internal WireRenderingSet visibleRegular;
            internal WireRenderingSet visibleLaminar;
            internal WireRenderingSet visibleTangent;
            internal WireRenderingSet visibleFlatBend;
            internal WireRenderingSet visibleSilhouette;
            internal WireRenderingSet visibleThinRegular;
            internal WireRenderingSet visibleThinLaminar;
            internal WireRenderingSet visibleThinTangent;
            internal WireRenderingSet visibleThinFlatBend;
            internal WireRenderingSet visibleThinSilhouette;
            internal WireRenderingSet hiddenRegular;
            internal WireRenderingSet hiddenLaminar;
            internal WireRenderingSet hiddenTangent;
            internal WireRenderingSet hiddenFlatBend;
            internal WireRenderingSet hiddenSilhouette;
            internal WireRenderingSet detailViewClippedEdges;
        }

		/// <summary>
		/// Maps a set's visibility bits to the element name and flags that ToStream writes. The
		/// detail-clipped bit wins over everything and always gives Regular, not thin. Otherwise
		/// exactly one edge bit must remain after masking: OutlineRegions_Visible | Bit5 gives
		/// Regular and thin, while a set carrying two edge bits falls to default and is skipped by
		/// the caller.
		/// </summary>
		private static bool TryGetVisibilityAttributes(Visibility visibility, out string edgeType, out bool thin, out bool detailViewClippedEdges)
		{
			bool success=true;
			if((visibility & Visibility.DetailViewClippedEdge) != 0)
			{
				edgeType="Regular";
				thin=false;
				detailViewClippedEdges=true;
			}
			else
			{
				detailViewClippedEdges=false;
                switch (visibility & EdgeTypeMask)
                {
                    case Visibility.OutlineRegions_Visible:
                    case Visibility.OutlineRegions_Hidden:
                        edgeType="Regular";
                        break;
                    case Visibility.Laminar_Visible:
                    case Visibility.Laminar_Hidden:
                        edgeType="Laminar";
                        break;
                    case Visibility.Silhouette_Visible:
                    case Visibility.Silhouette_Hidden:
                        edgeType="Silhouette";
                        break;
                    case Visibility.Tangent_Visible:
                    case Visibility.Tangent_Hidden:
                        edgeType="Tangent";
                        break;
                    case Visibility.Fold_Visible:
                    case Visibility.Fold_Hidden:
                        edgeType="FlatBend";
                        break;
                    default:
                        // An empty name with a false result tells ToStream to write nothing for
                        // this set.
                        edgeType=string.Empty;
                        success=false;
                        break;
                }
				// Bit5 gives Thin for hidden kinds too, but the reader only applies Thin inside
				// the Visible group.
				if((visibility & Visibility.Bit5) != 0)
				{
					thin=true;
				}
				else
				{
					thin=false;
				}
			}
			return success;
		}
        #endregion

        #region *** ToStream ******************************************************
        /// <summary>
        /// Writes attributes straight onto the element the writer is currently in, so the caller
        /// must have started that element and not yet written its content. It then appends a Scene
        /// element and, when there are render items, a Rendering element. FromStream expects this
        /// content inside a View element that also carries an Id attribute; neither the View
        /// element nor the Id is written here.
        /// </summary>
        public void ToStream(XmlWriter writer)
        {
            // One stream writer serves every Positions and Indices attribute below, and it is
            // flushed at the end of each one.
            BodyDisplay.StreamWriter memWriter = new BodyDisplay.StreamWriter(writer);
            // One serializer is used for the curves of all items.
            XmlFieldSerializer xfs = new XmlFieldSerializer();
            writer.WriteAttributeString("Mode", StringHelper.ConvertToInvariantString(this.renderingMode));
            writer.WriteAttributeString("Quality", String.Format(CultureInfo.InvariantCulture, "{0}", (int)this.qualityFlags));
            writer.WriteAttributeString("ModelTransform", StringHelper.ConvertToInvariantString(this.modelTransform));
            writer.WriteAttributeString("ViewTransform", StringHelper.ConvertToInvariantString(this.viewTransform));
            // The R format keeps round-trip precision. Commas separate coordinates and spaces
            // separate the three vectors; GetPlaneFromString splits on both and needs exactly nine
            // values.
            writer.WriteAttributeString("Plane",
                    String.Format(CultureInfo.InvariantCulture, "{0:R},{1:R},{2:R} {3:R},{4:R},{5:R} {6:R},{7:R},{8:R}",
                    this.plane.Origin.X, this.plane.Origin.Y, this.plane.Origin.Z,
                    this.plane.DirX.X, this.plane.DirX.Y, this.plane.DirX.Z, this.plane.DirY.X, this.plane.DirY.Y, this.plane.DirY.Z));
            if(this.threadDisplayStandard.HasValue)
                writer.WriteAttributeString("ThreadDisplayStandard", this.threadDisplayStandard.Value.Serialize());
            if(this.detailViewClippedEdgesLineStyle.HasValue)
                writer.WriteAttributeString("DetailViewClippedEdgesLineStyle", this.detailViewClippedEdgesLineStyle.Value.Serialize());
            if(this.useThinDetailViewClippedEdges.HasValue)
                writer.WriteAttributeString("UseThinDetailViewClippedEdges", StringHelper.ConvertToInvariantString(this.useThinDetailViewClippedEdges.Value));
            if(this.partialClippingLineWeight.HasValue)
                writer.WriteAttributeString("PartialClippingLineWeight", this.partialClippingLineWeight.Value.Serialize());
            if(this.hiddenEdgesLineWeight.HasValue)
                writer.WriteAttributeString("HiddenEdgesLineWeight", this.hiddenEdgesLineWeight.Value.Serialize());
            if(this.visibleEdgesLineWeight.HasValue)
                writer.WriteAttributeString("VisibleEdgesLineWeight", this.visibleEdgesLineWeight.Value.Serialize());
            
            // FromStream reads the three Body attributes by position, 0 to 2, so their order here
            // must not change.
            using (new StartElement(writer, "Scene"))
            {
                writer.WriteAttributeString("Bodies", String.Format(CultureInfo.InvariantCulture, "{0}", this.sceneItems.Length));
                foreach (HiddenLineContext.SceneItem si in this.sceneItems)
                {
                    using (new StartElement(writer, "Body"))
                    {
                        writer.WriteAttributeString("UpdateState", StringHelper.ConvertToInvariantString(si.updateState));
                        writer.WriteAttributeString("Transform", StringHelper.ConvertToInvariantString(si.transform));
                        writer.WriteAttributeString("Id", String.Format(CultureInfo.InvariantCulture, "{0}", si.index));
                    }
                }
            }

            // FromStream reports success only when Rendering is present with at least one Item, so
            // output without render items reads back with false.
            if (this.renderItems != null && this.renderItems.Count > 0)
            {
                using (new StartElement(writer, "Rendering"))
                {
                    writer.WriteAttributeString("Items", String.Format(CultureInfo.InvariantCulture, "{0}", this.renderItems.Count));
                    // Shared by the vertex loop and the index loop below.
                    int i;
                    foreach (RenderItemHlrData item in this.renderItems)
                    {
                        using (new StartElement(writer, "Item"))
                        {
                            writer.WriteAttributeString("Id", String.Format(CultureInfo.InvariantCulture, "{0}", item.index));
                            if (item.unfolded)
                                writer.WriteAttributeString("Unfolded", "true");

                            // Pass 0 writes the Visible group and pass 1 the Hidden group;
                            // FromStream looks for Visible before Hidden.
                            for (int vh = 0; vh < 2; vh++)
                            {
                                bool render = false;
                                Visibility visibility = Visibility.Unknown;
                                string renderType = null;

                                if (vh == 0) // Visible render sets
                                {
                                    // Detail-clipped edges go into the Visible group. This mask
                                    // adds the clipped bit to the visible edge bits and is used
                                    // even when hasVisibleRendering is false.
                                    if (item.hasDetailClippedEdgesRendering)
                                    {
                                        visibility = Visibility.DetailViewClippedEdge | Visibility.OutlineRegions_Visible | Visibility.Laminar_Visible | Visibility.Silhouette_Visible | Visibility.Tangent_Visible | Visibility.Fold_Visible;
                                        renderType = "Visible";
                                        render = true;
                                    }
                                    else if (item.hasVisibleRendering)
                                    {
                                        visibility = Visibility.OutlineRegions_Visible | Visibility.Laminar_Visible | Visibility.Silhouette_Visible | Visibility.Tangent_Visible | Visibility.Fold_Visible;
                                        renderType = "Visible";
                                        render = true;
                                    }
                                }
                                else // Hidden render sets
                                {
                                    if (item.hasHiddenRendering)
                                    {
                                        visibility = Visibility.OutlineRegions_Hidden | Visibility.Laminar_Hidden | Visibility.Silhouette_Hidden | Visibility.Tangent_Hidden | Visibility.Fold_Hidden;
                                        renderType = "Hidden";
                                        render = true;
                                    }
                                }
                                if (render)
                                {
                                    string edgeType;
                                    bool thin;
                                    bool detailViewClippedEdges;
                                    using (new StartElement(writer, renderType))
                                    {
										for (int irse = 0; irse < item.renderingSet.Count; irse++)
										{
											WireRenderingSet set = item.renderingSet[irse];
											// A set is included when any of its bits overlaps the
											// mask, so a thin visible set matches through its edge
											// bit. A set whose only bit is DetailViewClippedEdge
											// matches only in the Visible pass, and only when the
											// clipped bit is in the mask.
											if((set.visibility & visibility) != 0)
											{
												if(TryGetVisibilityAttributes(set.visibility, out edgeType, out thin, out detailViewClippedEdges))
												{
													using (new StartElement(writer, edgeType))
													{
														if(thin)
															writer.WriteAttributeString("Thin", "true");
														if(detailViewClippedEdges)
															writer.WriteAttributeString("DetailViewClippedEdges", "true");
														// Positions must be attribute 0 and Indices
														// attribute 1, because ReadItemRendering reads them
														// by position.
														using (new StartElement(writer, "LineList"))
														{
															using (new StartAttribute(writer, "Positions"))
															{
																// Writes only this set's slice of the item's shared
																// vertex list, from vertexStart for vertexCount
																// points.
																for (i = set.vertexStart; i < set.vertexStart + set.vertexCount; i++)
																{
																	Point3D p = item.vertex[i];
																	memWriter.Write(p.X, p.Y, p.Z);
																}
																memWriter.Flush();
															}
															using (new StartAttribute(writer, "Indices"))
															{
																// Indices are made relative to the set's first
																// vertex. With vertexStart 10, a stored index 12 is
																// written as 2, and the reader rebases it onto its
																// own vertex count.
																for (i = set.indexStart; i < set.indexStart + set.indexCount; i++)
																	memWriter.Write2(item.vertexIndex[i] - set.vertexStart);
																memWriter.Flush();
															}
														}
														// Polylines comes before Curves, the order
														// ReadItemRendering checks for; each part is left
														// out when its count is zero.
														if (set.polyCount > 0)
															WritePolylines(writer, memWriter, item.poly, set.polyStart, set.polyCount);
														if (set.curveCount > 0)
															WriteCurves(writer, xfs, item.curve, set.curveStart, set.curveCount);
													}
												}
											}
										}
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region *** WritePolyline *************************************************
        /// <summary>
        /// Writes polylines start to start+count-1 as Item elements. Each Item has only a Positions
        /// attribute, which ReadRenderItemPolylines reads as attribute 0 and splits into coordinate
        /// triples.
        /// </summary>
        private static void WritePolylines(XmlWriter writer, BodyDisplay.StreamWriter streamWriter,
            IList<IRenderingPoly> poly, int start, int count)
        {
            using (new StartElement(writer, "Polylines"))
            {
                writer.WriteAttributeString("Items", String.Format(CultureInfo.InvariantCulture, "{0}", count));
                for (int i = start; i < start + count; i++)
                {
                    using (new StartElement(writer, "Item"))
                    {
                        Point3D[] pnts = poly[i].Poly;
                        using (new StartAttribute(writer, "Positions"))
                        {
                            for (int j = 0; j < pnts.Length; j++)
                            {
                                Point3D p = pnts[j];
                                streamWriter.Write(p.X, p.Y, p.Z);
                            }
                            streamWriter.Flush();
                        }
                    }
                }
            }
        }
        #endregion

        #region *** WriteCurves ***************************************************
        /// <summary>
        /// A curve is written only when it is present and, if it is a spline, only when it yields
        /// B-spline data; other curve kinds pass.
        /// </summary>
        private static bool IsValidCurve(ITrimmedCurve c)
        {
            if (c == null) return false;
            ISpline spline = c.GetCurve<ISpline>();
            if (spline != null && spline.GetBSplineData() == null) return false;
            return true;
        }

        private static void WriteCurves(XmlWriter writer, XmlFieldSerializer xfs,
            IList<IRenderingCurve> curve, int start, int count)
        {
            // Valid curves are counted first so that Items equals the number of Item children
            // actually written. The reader relies on that count and does not accept zero, so the
            // element is left out when no curve is valid.
            int n = 0;
            for (int i = start; i < start + count; i++)
                if (IsValidCurve(curve[i].Curve)) n++;
            if (n == 0) return;
            using (new StartElement(writer, "Curves"))
            {
                writer.WriteAttributeString("Items", String.Format(CultureInfo.InvariantCulture, "{0}", n));
                // The same test runs again, so exactly the n curves counted above are written.
                for (int i = start; i < start + count; i++)
                {
                    ITrimmedCurve crv = curve[i].Curve;
                    if (IsValidCurve(crv))
                        xfs.SerializeSingleObject(crv, "Item", writer);
                }
            }
        }
        #endregion

        #region *** FromStream ****************************************************
        /// <summary>
        /// Rebuilds a HiddenLineData from XML that ToStream wrote inside a View element. It returns
        /// true only when all of these hold: the plane parses, the Scene has at least one Body and
        /// all of them are read, and a Rendering with at least one Item follows with every item
        /// read. On false, data still holds whatever was read so far, and pid holds the Id if it
        /// was seen. Parse errors are traced, clear the shared document and are rethrown.
        /// </summary>
        public static bool FromStream(XmlReader reader, XmlDocument document, out PersistentId pid, out HiddenLineData data)
        {
            bool success=false;
            data = new HiddenLineData();
            // The optional settings start out null, so attributes missing from the View element
            // stay unset.
            data.useThinDetailViewClippedEdges=null;
            data.partialClippingLineWeight=null;
            data.hiddenEdgesLineWeight=null;
            data.visibleEdgesLineWeight=null;
            // Stays Empty when the View element has no Id attribute.
            pid = PersistentId.Empty;

            try
            {
                // Must be stored before any Rendering is read, because ReadRenderItemCurves loads
                // curve elements through this document.
                xmlDocument = document;
                bool bPlane = false;
                // The result is not checked; the attribute loop below assumes the reader now sits
                // on View.
                reader.ReadToFollowing("View"); 
                if (reader.HasAttributes)
                {
                    while (reader.MoveToNextAttribute())
                    {
                        switch (reader.Name)
                        {
                            case "Id": // Id="{f3b351fe-c38c-4cb4-99ed-372c93232c52}:49"
                                // The part before the colon is parsed as a Guid and the part after
                                // it as the index, so a value ending in :49 gives index 49.
                                string[] pids = reader.Value.Split(':');
                                Guid guid = new Guid(pids[0]);
                                int idx = XmlConvert.ToInt32(pids[1]);
                                pid = new PersistentId(guid, idx);
                                break;
                            case "Mode": // Mode=""
                                data.renderingMode = (OblaLio.RenderingMode)StringHelper.ConvertFromInvariantString(typeof(OblaLio.RenderingMode), reader.Value);
                                break;
                            case "Quality": // Quality="7"
                                data.qualityFlags = (RenderingModeQualityFlags)XmlConvert.ToInt32(reader.Value);
                                break;
                            case "ModelTransform": // ModelTransform="[I,J,K,L,]"
                                data.modelTransform = (Matrix)StringHelper.ConvertFromInvariantString(typeof(Matrix), reader.Value);
                                break;
                            case "ViewTransform": // ViewTransform="[I,J,K,L,]"                                
                                data.viewTransform = (Matrix)StringHelper.ConvertFromInvariantString(typeof(Matrix), reader.Value);
                                break;
                            case "Plane": // Plane="0,0,0 0,0,1 1,0,0 0,1,-0"
                                // Only a plane with nine values lets the Scene be read below.
                                bPlane = GetPlaneFromString(reader.Value, out data.plane);
                                break;
                            case "ThreadDisplayStandard":
                                data.threadDisplayStandard = ExtensibleEnum<ThreadDisplayStandard>.Deserialize(reader.Value);
                                break;
                            case "DetailViewClippedEdgesLineStyle":
                                data.detailViewClippedEdgesLineStyle = ExtensibleEnum<SystemLineStyleId.SystemLineStyleType>.Deserialize(reader.Value);
                                break;
                            case "UseThinDetailViewClippedEdges":
                                data.useThinDetailViewClippedEdges = (bool)StringHelper.ConvertFromInvariantString(typeof(bool), reader.Value);
                                break;
                            case "PartialClippingLineWeight":
                                data.partialClippingLineWeight = ExtensibleEnum<DefaultLineWeightUsed>.Deserialize(reader.Value);
                                break;
                            case "HiddenEdgesLineWeight":
                                data.hiddenEdgesLineWeight = ExtensibleEnum<DefaultLineWeightUsed>.Deserialize(reader.Value);
                                break;
                            case "VisibleEdgesLineWeight":
                                data.visibleEdgesLineWeight = ExtensibleEnum<DefaultLineWeightUsed>.Deserialize(reader.Value);
                                break;
                        } // switch (reader.Name)
                    }
                }

                // Without a good plane, the method returns false with only the view settings
                // filled.
                if (bPlane && reader.ReadToFollowing("Scene"))
                {
                    // Bodies is the first attribute of Scene and is read by position.
                    int bodies = XmlConvert.ToInt32(reader[0]); // Bodies="2"
                    if (bodies > 0)
                    {
                        List<HiddenLineContext.SceneItem> sceneItems = new List<HiddenLineContext.SceneItem>();
                        int i = 0;
                        // Stops after the declared count or when no further Body exists; a
                        // shortfall leaves i below bodies and skips Rendering.
                        while (true)
                        {
                            if (i == bodies) break;
                            if (!reader.ReadToFollowing("Body")) break;
                            // Attributes are read by position in ToStream's write order: 0 as a
                            // PersistentId, 1 as a Matrix and 2 as the index.
                            PersistentId bodyId = (PersistentId)StringHelper.ConvertFromInvariantString(typeof(PersistentId), reader[0]);
                            Matrix tf = (Matrix)StringHelper.ConvertFromInvariantString(typeof(Matrix), reader[1]);
                            int idx = XmlConvert.ToInt32(reader[2]);
                            HiddenLineContext.SceneItem si = new HiddenLineContext.SceneItem(bodyId, tf, idx);
                            sceneItems.Add(si);
                            i++;
                        }
                        // sceneItems is set even when fewer bodies were found than declared.
                        data.sceneItems = sceneItems.ToArray();
                        if (i == bodies && reader.ReadToFollowing("Rendering"))
                        {
                            // The variable now holds the Rendering Items count rather than the
                            // body count.
                            bodies = XmlConvert.ToInt32(reader[0]); // Items="4"
                            if (bodies > 0)
                            {
                                data.renderItems = new List<RenderItemHlrData>();
                                int i1 = 0;
                                while (true)
                                {
                                    if (i1 == bodies) break;
                                    // The search runs forward from wherever reading of the
                                    // previous item stopped.
                                    if (!reader.ReadToFollowing("Item")) break;

                                    RenderItemHlrData item = new RenderItemHlrData();
                                    item.vertex = new List<Point3D>();
                                    item.vertexIndex = new List<int>();
                                    item.poly = new List<IRenderingPoly>();
                                    item.curve = new List<IRenderingCurve>();

                                    item.index = XmlConvert.ToInt32(reader[0]); // Id="3"
                                    bool unfolded;
                                    // Unfolded is looked at only when the Item has more than its
                                    // Id attribute; a value that is not a bool leaves it false.
                                    if (reader.AttributeCount>1 && bool.TryParse(reader["Unfolded"],out unfolded))
                                        item.unfolded=unfolded;
                                    // Moves to the first child, which must be Visible or Hidden
                                    // with no whitespace node in between, since the name is
                                    // compared directly.
                                    if (reader.Read())
                                    {
                                        bool elementFound = false;
                                        if (reader.Name == "Visible") // Visible
                                        {
                                            // ReadRenderItemData leaves the reader on the Visible
                                            // end tag, and the next Read moves to a following
                                            // Hidden start tag if there is one.
                                            if (!ReadRenderItemData(true, reader, item, data)) break;
                                            if (!reader.Read()) break;
                                            elementFound = true;
                                        }
                                        if (reader.Name == "Hidden") // Hidden
                                        {
                                            if (!ReadRenderItemData(false, reader, item, data)) break;
                                            elementFound = true;
                                        }
                                        // An Item with neither group ends the loop, so i1 stays
                                        // short of the count and the method returns false.
                                        if (!elementFound) break;

                                        data.renderItems.Add(item);
                                    }
                                    // Counted even when Read fails and the item is not added.
                                    i1++;
                                }
                                if(i1 == bodies)
                                    success=true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                // Cleared so that no later curve read uses the document of a failed call.
                xmlDocument = null;
                throw;
            }
            return success;
        }
        #endregion

        #region *** ReadRenderItemPolylines ***************************************
        /// <summary>
        /// Reads Items polylines into item.poly, each tagged with the set's visibility and the item
        /// index, and sets polyCount on success. Returns false for a zero count, which
        /// WritePolylines is never called with, or for a Positions value whose token count is not a
        /// multiple of three. It leaves the reader on the Polylines end tag, since
        /// ReadToNextSibling finds no sibling after the last Item.
        /// </summary>
        private static bool ReadRenderItemPolylines(XmlReader reader, RenderItemHlrData item, 
            WireRenderingSet set, HiddenLineData data)
        {
            int count = XmlConvert.ToInt32(reader[0]);
            if (count > 0)
            {
                reader.ReadToFollowing("Item");
                int i;
                for (i = 0; i < count; i++)
                {
                    // Commas and spaces both separate values and every three make one point, so 6
                    // values give 2 points.
                    string[] pos = reader[0].Split(new char[] { ',', ' ' });
                    if (pos == null || pos.Length % 3 != 0) break;
                    Point3D[] p = new Point3D[pos.Length / 3];
                    int i2 = 0, j = 0;
                    while (i2 < pos.Length)
                    {
                        double x = XmlConvert.ToDouble(pos[i2++]);
                        double y = XmlConvert.ToDouble(pos[i2++]);
                        double z = XmlConvert.ToDouble(pos[i2++]);
                        p[j++] = new Point3D(x, y, z);
                    }
                    HiddenLinePoly pp = new HiddenLinePoly(set.visibility, item.index, p, null);
                    item.poly.Add(pp);
                    data.polyAllCnt++;
                    // Moves to the next Item sibling.
                    reader.ReadToNextSibling(reader.Name);
                }
                // i falls short of count only through the break above.
                if (i == count)
                {
                    set.polyCount = count;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region *** ReadRenderItemCurves ******************************************
        /// <summary>
        /// Reads count curves in order, loading each Item element as a whole node into the shared
        /// xmlDocument and turning it back into a trimmed curve. ReadNode consumes each element and
        /// leaves the reader after it, so no explicit move to the next Item is needed. The final
        /// Read steps past the Curves end tag. A zero count returns false, matching WriteCurves,
        /// which leaves the element out when no curve is valid.
        /// </summary>
        private static bool ReadRenderItemCurves(XmlReader reader, RenderItemHlrData item, WireRenderingSet set, HiddenLineData data)
        {
            int count = XmlConvert.ToInt32(reader[0]);
            if (count > 0)
            {
                int i;
                XmlFieldSerializer fs = new XmlFieldSerializer();
                reader.ReadToFollowing("Item");
                for (i = 0; i < count; i++)
                {
                    // Depends on FromStream having stored the document in xmlDocument first.
                    XmlElement xe = (XmlElement)xmlDocument.ReadNode(reader);
                    ITrimmedCurve tc = (ITrimmedCurve)fs.CreateObject(xe);
                    HiddenLineCurve hlc = new HiddenLineCurve(set.visibility, item.index, tc, null);
                    item.curve.Add(hlc);
                    data.curveAllCnt++;
                }
                set.curveCount = count;
                reader.Read();
                return true;
            }
            return false;
        }
        #endregion

        #region *** ReadRenderItemData *********************************************
        /// <summary>
        /// Called with the reader on a Visible or Hidden start tag. It reads each edge-type child
        /// in turn until the reader reaches the end tag of that same name. Each child is mapped to
        /// one of the item's named set fields and handed to ReadItemRendering. Any unknown element
        /// name or failed read returns false, which stops FromStream's item loop.
        /// </summary>
        private static bool ReadRenderItemData(bool visible, XmlReader reader, RenderItemHlrData item, HiddenLineData data)
        {
			// The group name is remembered so the loop can stop on its end tag.
			string endItem=reader.Name;
            if (reader.Read()) // Visible | Hidden
            {
				do
				{
					bool thin=false, clipped=false;
					if(reader.HasAttributes)
					{
						string s=reader["Thin"];
						string c=reader["DetailViewClippedEdges"];
						// Only the exact text true sets a flag; any other value or a missing
						// attribute leaves it false.
						thin = (s=="true");
						clipped=(c=="true");
					}
					Visibility v=Visibility.Unknown;
					switch (reader.Name)
					{
						case "Regular": v = (visible ? Visibility.OutlineRegions_Visible : Visibility.OutlineRegions_Hidden); break;
						case "Laminar": v = (visible ? Visibility.Laminar_Visible : Visibility.Laminar_Hidden); break;
						case "Tangent": v = (visible ? Visibility.Tangent_Visible : Visibility.Tangent_Hidden); break;
						case "FlatBend": v = (visible ? Visibility.Fold_Visible : Visibility.Fold_Hidden); break;
						case "Silhouette": v = (visible ? Visibility.Silhouette_Visible : Visibility.Silhouette_Hidden); break;
						default:
							return false;
					}
					// Thin is honoured only in the Visible group, so hidden sets never carry Bit5
					// here.
					if(visible && thin)
					{
						v |= Visibility.Bit5;
					}
					// DetailViewClippedEdges replaces the whole value, so the element name and
					// group no longer matter: a Regular child under Hidden with this flag goes to
					// detailViewClippedEdges.
					if(clipped)
					{
						v = Visibility.DetailViewClippedEdge;
					}

					bool bRead;
                    // Each case creates its set once, with dxRenderingCount 1, and counts it in
                    // renderingSetCount; a later element of the same kind reuses that set.
                    switch (v & AllEdgeBits)
                    {
						case Visibility.DetailViewClippedEdge:
							if(item.detailViewClippedEdges==null)
							{
								item.detailViewClippedEdges = new WireRenderingSet(Visibility.DetailViewClippedEdge);
								item.detailViewClippedEdges.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.detailViewClippedEdges, data);
							break;

						case Visibility.OutlineRegions_Visible | Visibility.Bit5:
							if(item.visibleThinRegular==null)
							{
								item.visibleThinRegular = new WireRenderingSet(Visibility.OutlineRegions_Visible | Visibility.Bit5);
								item.visibleThinRegular.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.visibleThinRegular, data);
							break;
						case Visibility.OutlineRegions_Visible:
							if(item.visibleRegular==null)
							{
								item.visibleRegular = new WireRenderingSet(Visibility.OutlineRegions_Visible);
								item.visibleRegular.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.visibleRegular, data);
							break;

						case Visibility.Laminar_Visible | Visibility.Bit5:
							if(item.visibleThinLaminar==null)
							{
								item.visibleThinLaminar = new WireRenderingSet(Visibility.Laminar_Visible | Visibility.Bit5);
								item.visibleThinLaminar.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.visibleThinLaminar, data);
							break;
						case Visibility.Laminar_Visible:
							if(item.visibleLaminar==null)
							{
								item.visibleLaminar = new WireRenderingSet(Visibility.Laminar_Visible);
								item.visibleLaminar.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.visibleLaminar, data);
							break;

						case Visibility.Tangent_Visible | Visibility.Bit5:
							if(item.visibleThinTangent==null)
							{
								item.visibleThinTangent = new WireRenderingSet(Visibility.Tangent_Visible | Visibility.Bit5);
								item.visibleThinTangent.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.visibleThinTangent, data);
							break;
						case Visibility.Tangent_Visible:
							if(item.visibleTangent==null)
							{
								item.visibleTangent = new WireRenderingSet(Visibility.Tangent_Visible);
								item.visibleTangent.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.visibleTangent, data);
							break;

						case Visibility.Fold_Visible | Visibility.Bit5:
							if(item.visibleThinFlatBend==null)
							{
								item.visibleThinFlatBend = new WireRenderingSet(Visibility.Fold_Visible | Visibility.Bit5);
								item.visibleThinFlatBend.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.visibleThinFlatBend, data);
							break;
						case Visibility.Fold_Visible:
							if(item.visibleFlatBend==null)
							{
								item.visibleFlatBend = new WireRenderingSet(Visibility.Fold_Visible);
								item.visibleFlatBend.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.visibleFlatBend, data);
							break;

						case Visibility.Silhouette_Visible | Visibility.Bit5:
							if(item.visibleThinSilhouette==null)
							{
								item.visibleThinSilhouette = new WireRenderingSet(Visibility.Silhouette_Visible | Visibility.Bit5);
								item.visibleThinSilhouette.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.visibleThinSilhouette, data);
							break;
						case Visibility.Silhouette_Visible:
							if(item.visibleSilhouette==null)
							{
								item.visibleSilhouette = new WireRenderingSet(Visibility.Silhouette_Visible);
								item.visibleSilhouette.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.visibleSilhouette, data);
							break;

						// hidden
						case Visibility.OutlineRegions_Hidden:
							if(item.hiddenRegular==null)
							{
								item.hiddenRegular = new WireRenderingSet(Visibility.OutlineRegions_Hidden);
								item.hiddenRegular.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.hiddenRegular, data);
							break;

						case Visibility.Laminar_Hidden:
							if(item.hiddenLaminar==null)
							{
								item.hiddenLaminar = new WireRenderingSet(Visibility.Laminar_Hidden);
								item.hiddenLaminar.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.hiddenLaminar, data);
							break;

						case Visibility.Tangent_Hidden:
							if(item.hiddenTangent==null)
							{
								item.hiddenTangent = new WireRenderingSet(Visibility.Tangent_Hidden);
								item.hiddenTangent.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.hiddenTangent, data);
							break;

						case Visibility.Fold_Hidden:
							if(item.hiddenFlatBend==null)
							{
								item.hiddenFlatBend = new WireRenderingSet(Visibility.Fold_Hidden);
								item.hiddenFlatBend.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.hiddenFlatBend, data);
							break;

						case Visibility.Silhouette_Hidden:
							if(item.hiddenSilhouette==null)
							{
								item.hiddenSilhouette = new WireRenderingSet(Visibility.Silhouette_Hidden);
								item.hiddenSilhouette.dxRenderingCount=1;
								item.renderingSetCount++;
							}
							bRead=ReadItemRendering(reader, item, item.hiddenSilhouette, data);
							break;

						default:
							return false;
					}
					// ReadItemRendering leaves the reader on the edge-type end tag, and this Read
					// moves to the next edge-type start tag or to the group's end tag.
					if(bRead)
						reader.Read();
					else
						return false;

				} while(endItem != reader.Name);
				return true;
            }
            return false;
        }
        #endregion

        #region *** ReadItemRendering **********************************************
        /// <summary>
        /// Called on an edge-type start tag; expects LineList as the very next node, then
        /// optionally Polylines and Curves in that order. Appends the LineList points to
        /// item.vertex, and the indices, rebased by the item's earlier vertex count, to
        /// item.vertexIndex. It records vertexCount and indexCount on the set and returns true with
        /// the reader on the node after the last part read.
        /// </summary>
        private static bool ReadItemRendering(XmlReader reader, RenderItemHlrData item, WireRenderingSet set, HiddenLineData data)
        {
            if (reader.Read() && reader.Name == "LineList") // LineList
            {
                // p is the item's vertex count before this set and is added to every index read
                // below.
                int i, i2, p = item.vertex.Count;
                string[] pos = reader[0].Split(new char[] { ' ', ',' });
                // An empty Positions value, or one not made of whole triples, fails the read.
                if (pos.Length > 0 && pos.Length % 3 == 0)
                {
                    int j = 0;
                    Point3D[] p3a = new Point3D[pos.Length / 3];
                    i = 0;
                    while (i < pos.Length)
                    {
                        // LineList coordinates are parsed as single precision, while polyline and
                        // plane values are parsed as double.
                        float x = XmlConvert.ToSingle(pos[i++]);
                        float y = XmlConvert.ToSingle(pos[i++]);
                        float z = XmlConvert.ToSingle(pos[i++]);
                        p3a[j++] = new Point3D(x, y, z);
                    }
                    set.vertexCount = p3a.Length;
                    item.vertex.AddRange(p3a);

                    // Indices are separated by spaces only.
                    pos = reader[1].Split(new char[] { ' ' });
                    if (pos.Length > 0)
                    {
                        int[] iia = new int[pos.Length];
                        i = 0;
                        while (i < pos.Length)
                        {
                            int vi = XmlConvert.ToInt32(pos[i]);
                            // Each index must address a point of this LineList: with 4 points, 0
                            // to 3 are accepted and 4 returns false. With 6 vertices already in
                            // the item, index 2 is stored as 8.
                            if (vi < 0 || vi >= p3a.Length)
                                return false;
                            iia[i++] = p + vi;
                        }
                        set.indexCount = iia.Length;
                        item.vertexIndex.AddRange(iia);

                        // Moves past LineList, which has no children, to Polylines, Curves or the
                        // edge-type end tag.
                        if (reader.Read())
                        {
                            if (reader.Name == "Polylines")
                            {
                                // The extra Read steps off the Polylines end tag so that a
                                // following Curves element can be recognised.
                                if (!ReadRenderItemPolylines(reader, item, set, data) || !reader.Read())
                                    return false;
                            }
                            if (reader.Name == "Curves")
                            {
                                if (!ReadRenderItemCurves(reader, item, set, data))
                                    return false;
                            }
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region *** Private Implementation ****************************************
        /// <summary>
        /// Parses the nine-value text ToStream writes for the plane: origin, then first direction,
        /// then second. With 1,2,3 1,0,0 0,1,0 the plane has origin (1,2,3) and directions along x
        /// and y. Any other number of values leaves plane null and returns false.
        /// </summary>
        private static bool GetPlaneFromString(string input, out Plane plane)
        {
            plane = null;
            string[] s = input.Split(new char[] { ' ', ',' });
            if (s.Length == 9)
            {
                int i = 0;
                double x = XmlConvert.ToDouble(s[i++]);
                double y = XmlConvert.ToDouble(s[i++]);
                double z = XmlConvert.ToDouble(s[i++]);
                Point3D p1 = new Point3D(x, y, z);

                x = XmlConvert.ToDouble(s[i++]);
                y = XmlConvert.ToDouble(s[i++]);
                z = XmlConvert.ToDouble(s[i++]);
                Direction d1 = new Direction(x, y, z);

                x = XmlConvert.ToDouble(s[i++]);
                y = XmlConvert.ToDouble(s[i++]);
                z = XmlConvert.ToDouble(s[i++]);
                Direction d2 = new Direction(x, y, z);

                plane = new Plane(p1, d1, d2);
            }
            // The cast to object compares by reference, so any == overload on Plane is bypassed.
            return ((object)plane != null);
        }
        #endregion
    }
}
