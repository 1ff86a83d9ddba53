/*
 * Turns a set of selected model objects into typed validation wrappers, writes them to and reads
 * them from journal XML, and compares an actual capture with an expected one. A capture is built
 * by testing each live object against a fixed chain of interface casts, where the first match
 * picks the wrapper and later checks are skipped, with an optional cap of 20 kept items. A static
 * table maps XML element names to wrapper types, and every ToString and FromString call builds its
 * serializer overrides from that table, so reading and writing stay in step. Compare groups both
 * sides by wrapper runtime type, pairs them at Normal and then Loose tolerance, and reports what
 * is left as missing. Truncated captures go through a separate path that matches across the whole
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Journal;
using OblaLio.Sketch;
using OblaLio.SheetMetal;

using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    /// <summary>
    /// Holds one capture: the wrapper array, the count of all recognized objects (which can exceed
    /// the array length), and truncation flags that decide how Compare treats the expected side.
    /// </summary>
    [Serializable]
    public class ValidationInfo
    {
        /// <summary>
        /// Element-name-to-type table for the Items array, which is typed as the base
        /// ValidationWrapper; the XML serializer can only write or read a derived wrapper whose
        /// type has an entry here. Element names need not match type names, for example
        /// "FilletWeld" maps to WeldValidationWrapper and "PlanarSection" to
        /// SectionValidationWrapper. Renaming an entry changes the element written, and XML that
        /// uses the old name is no longer recognized when read.
        /// </summary>
        private static ICollection<System.Xml.Serialization.XmlArrayItemAttribute> itemArrayAttributes;
        /// <summary>
        /// Runs once, before the first use of the type, so the built-in wrapper names are always
        /// present before any RegisterWrapper call can add to the table.
        /// </summary>
        static ValidationInfo()
        {
            itemArrayAttributes = new List<System.Xml.Serialization.XmlArrayItemAttribute>();
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Beam", typeof(BeamValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Body", typeof(BodyValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Component", typeof(ComponentValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("CoordinateSystem", typeof(CoordinateSystemValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("CoordinateSystemAxis", typeof(CoordinateSystemAxisValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Datum", typeof(DatumValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("PlanarSection", typeof(SectionValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("DatumLine", typeof(DatumLineValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("DatumPoint", typeof(DatumPointValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Edge", typeof(EdgeValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("EdgePoint", typeof(EdgePointValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Face", typeof(FaceValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("MidsurfaceFace", typeof(MidsurfaceFaceValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Image", typeof(ImageValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Leader", typeof(LeaderValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Note", typeof(NoteValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SheetMetalBead", typeof(SheetMetalBeadValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SheetMetalBendRelief", typeof(SheetMetalBendReliefValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SheetMetalCornerRelief", typeof(SheetMetalCornerReliefValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SheetMetalForm", typeof(SheetMetalFormValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SheetMetalGusset", typeof(SheetMetalGussetValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SheetMetalHem", typeof(SheetMetalHemValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SheetMetalJoggle", typeof(SheetMetalJoggleValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SheetMetalJunction", typeof(SheetMetalJunctionValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SheetMetalMarker", typeof(SheetMetalMarkerValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SheetMetalNotch", typeof(SheetMetalNotchValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SketchCurve", typeof(SketchCurveValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SketchCurvePoint", typeof(SketchCurvePointValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SectionCurve", typeof(SectionCurveValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SectionCurvePoint", typeof(SectionCurvePointValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SpotWeld", typeof(SpotWeldValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("FilletWeld", typeof(WeldValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Hole", typeof(HoleValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("CosmeticThread", typeof(CosmeticThreadValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("MeshPoint", typeof(MeshPointValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Mesh", typeof(MeshValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("CustomObject", typeof(CustomObjectValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("AnalysisMesh", typeof(AnalysisMeshBodyValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Blocking", typeof(BlockingValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("BoundaryCondition", typeof(BoundaryConditionValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SpecialResultsCalculator", typeof(SpecialResultsCalculationValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("SpecialResultsSolution", typeof(SpecialResultsSolutionValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Barcode", typeof(BarcodeValidationWrapper)));
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute("Bolt", typeof(BoltValidationWrapper)));
        }


        /// <summary>
        /// Adds a further element name for a wrapper type. Because GetAttributeOverrides reads the
        /// table on every call, a registration affects only serializer calls made after it.
        /// </summary>
        public static void RegisterWrapper(string name, Type type)
        {
            foreach (System.Xml.Serialization.XmlArrayItemAttribute x in itemArrayAttributes)
            {
                // Uses C# string equality, which is ordinal and case-sensitive: registering "Edge"
                // throws because the static constructor already added it, but "edge" is accepted
                // as a separate name.
                if (name == x.ElementName)
                {
                    throw new ArgumentException("Name '" + name + "' already used.");
                }
            }
            // Only the name is checked for duplicates, so the same type can be registered under
            // several element names.
            itemArrayAttributes.Add(new System.Xml.Serialization.XmlArrayItemAttribute(name, type));
        }

        /// <summary>
        /// Cap shared by CreateWrappers when limitResults is true and by both truncation helpers,
        /// which keep at most this many wrappers.
        /// </summary>
        private const int defaultObjectLimit = 20;

        private ValidationWrapper[] items;
        /// <summary>
        /// -1 means no count has been set; this value survives only on instances built with the
        /// parameterless constructor whose XML supplies no TotalCount.
        /// </summary>
        private int totalCount = -1;
        /// <summary>
        /// True only when the Truncated property setter has run, for example when FromString reads
        /// XML that contains a Truncated value, or when copied by the limiting constructor. Compare
        /// uses a false value here to cut the actual capture down to 20 items before matching.
        /// </summary>
        private bool truncatedSetByJournal;
        /// <summary>
        /// Set internally by CreateWrappers and the limiting constructor without touching
        /// truncatedSetByJournal; only the public setter marks the flag as journal-set.
        /// </summary>
        private bool truncated;
        /// <summary>
        /// Not written to XML, so any instance read back by FromString keeps this default of true.
        /// </summary>
        private bool isSelection = true;

        /// <summary>
        /// Parameterless constructor for deserialization; it leaves items null, totalCount -1 and
        /// isSelection true until the serializer fills the properties.
        /// </summary>
        private ValidationInfo()
        { }

        /// <summary>
        /// Builds the wrapper array and totals by passing every object through CreateWrappers; when
        /// limitResults is true the array is capped at 20 but the total still counts all recognized
        /// live objects.
        /// </summary>
        public ValidationInfo(IEnumerable<IEvaluation> selection, bool limitResults)
        {
            this.CreateWrappers(selection, limitResults);
        }

        /// <summary>
        /// Wraps ready-made wrappers with no cap: the array is materialized once, TotalCount equals
        /// its length and the truncated flags stay false.
        /// </summary>
        public ValidationInfo(IEnumerable<ValidationWrapper> wrappers, bool isSelection = true)
        {
            this.items = wrappers.ToArray();
            this.totalCount = items.Length; 
            this.isSelection = isSelection;
        }

        /// <summary>
        /// Copies the first limit wrappers of other in their original order and carries over both
        /// truncation flags, so a source that was already truncated stays truncated.
        /// </summary>
        private ValidationInfo(ValidationInfo other, int limit)
        {
            truncatedSetByJournal = other.truncatedSetByJournal;
            truncated = other.truncated;
            // Counts kept wrappers only; Truncate overwrites this with the source's total
            // afterwards, while TruncateForOldJournal leaves it as the kept count.
            this.totalCount = 0;

            List<ValidationWrapper> itemList = new List<ValidationWrapper>();
            foreach (ValidationWrapper wrapper in other.items)
            {
                // Checked before adding, so exactly limit wrappers are kept and truncated becomes
                // true only when a further wrapper exists. With limit 20: 25 wrappers give 20 kept
                // and truncated true, while exactly 20 give 20 kept and truncated unchanged from
                // the source.
                if (totalCount >= limit)
                {
                    this.truncated = true;
                    break;
                }
                itemList.Add(wrapper);
                totalCount++;
            }

            this.items = itemList.ToArray();
        }

        /// <summary>
        /// One-line description for display. Counts come from Items.Length rather than TotalCount,
        /// so a capped capture reports the kept number. Example: two faces and one edge, truncated,
        /// yields "Total of 3 objects(truncated) (2 &lt;face plural label&gt;, 1 &lt;edge
        /// label&gt;)", with no space before "(truncated)".
        /// </summary>
        internal string Summary
        {
            get
            {
                if (this.Items.Length == 0)
                    return "No items selected";

                string truncatedString = this.truncated ? "(truncated)" : string.Empty;

                return string.Format(
                    "Total of {0} {1}{2} ({3})",
                    this.Items.Length,
                    this.Items.Length > 1 ? "objects" : "object",
                    truncatedString,
                    this.ConsolidatedStringList
                    );
            }
        }

        /// <summary>
        /// Caps a capture at 20 wrappers but restores the source's TotalCount, so the full size is
        /// kept. Example: 50 wrappers with TotalCount 50 give 20 wrappers, TotalCount 50 and
        /// truncated true.
        /// </summary>
        public static ValidationInfo Truncate(ValidationInfo original)
        {
            ValidationInfo info = new ValidationInfo(original, defaultObjectLimit);
            info.TotalCount = original.TotalCount;
            return info;
        }

        /// <summary>
        /// Same cap as Truncate but keeps TotalCount equal to the number of wrappers kept; Compare
        /// applies it to the actual side when the expected side's Truncated was never set through
        /// its property.
        /// </summary>
        public static ValidationInfo TruncateForOldJournal(ValidationInfo original)
        {
            return new ValidationInfo(original, defaultObjectLimit);
        }

        /// <summary>
        /// Builds the per-type part of the summary: wrappers are grouped by exact runtime type, and
        /// each group becomes "count label", joined by ", ". The group order follows the
        /// enumeration of the dictionary that SortByType returns.
        /// </summary>
        public string ConsolidatedStringList
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                IEnumerable<KeyValuePair<Type, ICollection<ValidationWrapper>>> sortedByType = SortByType(this.Items);
                foreach (KeyValuePair<Type, ICollection<ValidationWrapper>> pair in sortedByType)
                {
                    if (sb.Length > 0)
                        sb.Append(", ");
                    int count = pair.Value.Count;
                    // Each group holds a single runtime type, so the first member's Label or
                    // LabelPlural stands for the whole group; a group of one uses the singular
                    // form.
                    ValidationWrapper first = CollectionHelper.GetFirstMember(pair.Value);
                    string name = count > 1 ? first.LabelPlural : first.Label;
                    sb.Append(string.Format("{0} {1}", count, name));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The setter replaces the array as given and does not update TotalCount; the XML reader
        /// fills Items through this setter.
        /// </summary>
        public ValidationWrapper[] Items
        {
            get { return this.items; }
            set { this.items = value; }
        }

        /// <summary>
        /// Any assignment through this setter, including one made by the XML reader, marks the flag
        /// as journal-set, which makes Compare take the CompareTruncated path when the value is
        /// true.
        /// </summary>
        public bool Truncated
        {
            get { return this.truncated; }
            set
            {
                truncatedSetByJournal = true;
                this.truncated = value;
            }
        }

        /// <summary>
        /// Number of recognized objects, which can be larger than Items.Length when the capture was
        /// capped; -1 means never set.
        /// </summary>
        public int TotalCount
        {
            get { return this.totalCount; }
            set { this.totalCount = value; }
        }

        /// <summary>
        /// Get-only and ignored by the serializer, so a round trip through ToString and FromString
        /// does not keep a false value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsSelection
        {
            get { return this.isSelection; }
        }

        /// <summary>
        /// Builds fresh overrides on each call that put every entry of the name-to-type table on
        /// the Items member, so ToString and FromString use the same mapping as long as the table
        /// is not changed between them.
        /// </summary>
        private static System.Xml.Serialization.XmlAttributeOverrides GetAttributeOverrides()
        {
            System.Xml.Serialization.XmlAttributeOverrides overrides = new System.Xml.Serialization.XmlAttributeOverrides();
            System.Xml.Serialization.XmlAttributes attributes = new System.Xml.Serialization.XmlAttributes();
            foreach (System.Xml.Serialization.XmlArrayItemAttribute attr in itemArrayAttributes)
            {
                attributes.XmlArrayItems.Add(attr);
            }
            overrides.Add(typeof(ValidationInfo), "Items", attributes);
            return overrides;
        }

        /// <summary>
        /// Returns the capture as XML without namespaces, not as readable text; use Summary for
        /// display.
        /// </summary>
        public override string ToString()
        {
            return XmlNoNamespaceWriter.ToXmlString(this, GetAttributeOverrides());
        }

        /// <summary>
        /// Reads a capture from journal XML. On any exception it reports the error and returns
        /// null, so callers must be ready for null instead of an exception.
        /// </summary>
        public static ValidationInfo FromString(string s)
        {
            try
            {
                XmlSerializer<ValidationInfo> serializer = new XmlSerializer<ValidationInfo>(GetAttributeOverrides());
                // The attached handlers have empty bodies, so XML nodes, elements and attributes
                // that match nothing in the mapping are skipped and reading goes on.
                serializer.UnknownAttribute += new System.Xml.Serialization.XmlAttributeEventHandler(serializer_UnknownAttribute);
                serializer.UnknownElement += new System.Xml.Serialization.XmlElementEventHandler(serializer_UnknownElement);
                serializer.UnknownNode += new System.Xml.Serialization.XmlNodeEventHandler(serializer_UnknownNode);
                System.Xml.XmlReaderSettings rootElementSettings = new System.Xml.XmlReaderSettings();
                // Turns off the reader's check that characters are within the legal XML range, so
                // text holding such characters does not by itself stop the read.
                rootElementSettings.CheckCharacters = false;
                return XmlNoNamespaceWriter.FromXmlString(s, serializer, rootElementSettings);
            }
            catch (Exception exception)
            {
                // The caption carries the journal step being replayed, so the failing step can be
                // found.
                string caption = "An error occurred while reading validation data from the journal file at line "
                    + JournalManager.Instance.JournalReplayingStepNumber;
                string message = exception.Message;
                // Appends the inner exception message after a blank line, because serializer
                // errors often put the detailed cause in the inner exception.
                if (exception.InnerException != null)
                {
                    message += "\n\n";
                    message += exception.InnerException.Message;
                }
                // Outside regression tests the error is shown in a modal dialog titled with the
                // entry assembly's name; during regression tests only the caption is logged,
                // without the exception messages.
                if (!JournalHelper.IsJournalRunningRegressionTests)
                {
                    UITaskDialog.MessageBox(null, Assembly.GetEntryAssembly().GetName().Name, caption, message, TaskDialogButtons.OK, TaskDialogIcon.Error);
                }
                else
                {
                    // if running regression
                    JournalManager.LogValidationError(caption);
                }

                // A null result stands for "could not read"; Compare dereferences both arguments,
                // so it must not receive this value.
                return null;
            }
        }

        private static void serializer_UnknownNode(object sender, System.Xml.Serialization.XmlNodeEventArgs e)
        {

        }

        private static void serializer_UnknownElement(object sender, System.Xml.Serialization.XmlElementEventArgs e)
        {
        }

        private static void serializer_UnknownAttribute(object sender, System.Xml.Serialization.XmlAttributeEventArgs e)
        {
        }

        /// <summary>
        /// Walks the objects once; objects for which NominalHelper.IsAlive is false, and live
        /// objects that match no branch, are neither wrapped nor counted. Each branch tests one
        /// interface, and the first branch that handles the object ends the checks for it, so order
        /// decides the wrapper type: an object that is both an INominalFace and an INominalBody,
        /// for example, becomes a face wrapper.
        /// </summary>
        private void CreateWrappers(IEnumerable<IEvaluation> evals, bool limitResults)
        {
            this.totalCount = 0;
            // Local list that shadows the field of the same name; the field is assigned only at
            // the end, so the instance does not hold a half-built array while the loop runs.
            List<ValidationWrapper> items = new List<ValidationWrapper>();
            foreach (IEvaluation eval in evals)
            {
                // Tested before every object, so once 20 wrappers exist the next object sets
                // truncated, even if that object is dead or unrecognized. After that the branches
                // only count. Example: 25 faces with limitResults give 20 wrappers, truncated true
                // and totalCount 25. The test uses items.Count, so objects counted but not wrapped
                // do not use up the limit.
                if (limitResults && items.Count >= defaultObjectLimit)
                    truncated = true;

                if (NominalHelper.IsAlive(eval))
                {
                    INominalFace face = eval as INominalFace;
                    if (face != null)
                    {
                        if (!this.truncated)
                        {
                            // A face whose parent is a midsurface body gets the midsurface
                            // wrapper; every other face gets the plain face wrapper.
                            if (face.Parent is INominalMidsurfaceBody)
                                items.Add(new MidsurfaceFaceValidationWrapper(face));
                            else
                                items.Add(new FaceValidationWrapper(face));
                        }
                        // The total grows whether or not the wrapper was kept, and continue skips
                        // every later interface check; each following branch follows the same
                        // pattern.
                        this.totalCount++;
                        continue;
                    }

                    INominalEdge nomEdge = eval as INominalEdge;
                    if (nomEdge != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new EdgeValidationWrapper(nomEdge));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IEdgePoint edgePoint = eval as IEdgePoint;
                    if (edgePoint != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new EdgePointValidationWrapper(edgePoint));
                        }
                        this.totalCount++;
                        continue;
                    }

                    INominalThread thread = eval as INominalThread;
                    if (thread != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new CosmeticThreadValidationWrapper(thread));
                        }
                        this.totalCount++;
                        continue;
                    }

                    INominalBody body = eval as INominalBody;
                    if (body != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new BodyValidationWrapper(body));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IComponent component = eval as IComponent;
                    if (component != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new ComponentValidationWrapper(component));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IDatum datum = eval as IDatum;
                    if (datum != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new DatumValidationWrapper(datum));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IPlanarCrossSection section = eval as IPlanarCrossSection;
                    if (section != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SectionValidationWrapper(section));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IDatumLine line = eval as IDatumLine;
                    if (line != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new DatumLineValidationWrapper(line));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IDatumPoint point = eval as IDatumPoint;
                    if (point != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new DatumPointValidationWrapper(point));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ILeader leader = eval as ILeader;
                    if (leader != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new LeaderValidationWrapper(leader));
                        }
                        this.totalCount++;
                        continue;
                    }

                    // When IsCurrent returns false for this argument, the section-curve branch is
                    // skipped and the object goes on to the later checks.
                    if (LegacyBehavior.IsCurrent(1.249))
                    {
                        ISectionCurve sectionCurve = eval as ISectionCurve;
                        // treat section curves differently - make sure it will not fall into the ISektchCurve category
                        if (sectionCurve != null)
                        {
                            if (!this.truncated)
                            {
                                items.Add(new SectionCurveValidationWrapper(sectionCurve));
                            }
                            this.totalCount++;
                            continue;
                        }
                    }

                    ISketchCurve sketchCurve = eval as ISketchCurve;
                    if (sketchCurve != null)
                    {
                        // A generated curve is handled here only when it is an edit-blend curve;
                        // any other generated curve falls through without continue and goes on to
                        // the curve-point and later checks.
                        if (!sketchCurve.IsGeneratedCurve || sketchCurve is IEditBlendSketchCurve)
                        {
                            if (!this.truncated)
                            {
                                // The beam is looked up in the master of the part that holds the
                                // curve; when that space is not a part, the wrapper is given a
                                // null beam.
                                IPart part = OccurrenceTransform.GetEvalSpace(sketchCurve) as IPart;
                                IBeam curveBeam = null;
                                if (part != null)
                                {
                                    curveBeam = BeamReferenceHelper.GetBeam(Occurrence.GetMaster(part), sketchCurve);
                                }
                                items.Add(new SketchCurveValidationWrapper(sketchCurve, curveBeam));
                            }
                            this.totalCount++;
                            continue;
                        }
                    }

                    // A curve point whose parent is a section curve gets the section-point
                    // wrapper; otherwise a non-generated sketch parent gets the sketch-point
                    // wrapper. A point whose parent is generated or null is neither wrapped nor
                    // counted, yet continue still ends the checks for it.
                    ICurvePoint curvePoint = eval as ICurvePoint;
                    if (curvePoint != null)
                    {
                        ISectionCurve sectionCurve = curvePoint.Parent as ISectionCurve;
                        ISketchCurve sketchCurveFromPoint = curvePoint.Parent;
                        if (sectionCurve != null)
                        {
                            if (!this.truncated)
                            {
                                items.Add(new SectionCurvePointValidationWrapper(curvePoint));
                            }
                            this.totalCount++;
                        }
                        else if (sketchCurveFromPoint != null && !sketchCurveFromPoint.IsGeneratedCurve)
                        {
                            if (!this.truncated)
                            {
                                items.Add(new SketchCurvePointValidationWrapper(curvePoint));
                            }
                            this.totalCount++;
                        }
                        continue;
                    }

                    ICoordinateSystem coordSys = eval as ICoordinateSystem;
                    if (coordSys != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new CoordinateSystemValidationWrapper(coordSys));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ICoordinateSystemAxis coordSysAxis = eval as ICoordinateSystemAxis;
                    if (coordSysAxis != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new CoordinateSystemAxisValidationWrapper(coordSysAxis));
                        }
                        this.totalCount++;
                        continue;
                    }

                    // Spot welds are tested before general weld objects, so an object that is both
                    // gets the spot-weld wrapper.
                    ISpotWeld spotWeld = eval as ISpotWeld;
                    if (spotWeld != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SpotWeldValidationWrapper(spotWeld));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IWeldObject weldObject = eval as IWeldObject;
                    if (weldObject != null)
                    {
                        if (!this.truncated)
                        {
                            // An occurrence weld is replaced by its master before wrapping, so the
                            // wrapper describes the master weld.
                            if (weldObject is IWeldObjectOcc)
                                weldObject = (weldObject as IWeldObjectOcc).Master;

                            items.Add(new WeldValidationWrapper(weldObject));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IBeam beam = eval as IBeam;
                    if (beam != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new BeamValidationWrapper(beam));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ISheetMetalJunction smJunction = eval as ISheetMetalJunction;
                    if (smJunction != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SheetMetalJunctionValidationWrapper(smJunction));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ISheetMetalBendRelief smBendRelief = eval as ISheetMetalBendRelief;
                    if (smBendRelief != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SheetMetalBendReliefValidationWrapper(smBendRelief));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ISheetMetalCornerRelief smCornerRelief = eval as ISheetMetalCornerRelief;
                    if (smCornerRelief != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SheetMetalCornerReliefValidationWrapper(smCornerRelief));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ISheetMetalForm smForm = eval as ISheetMetalForm;
                    if (smForm != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SheetMetalFormValidationWrapper(smForm));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ISheetMetalJoggle smJoggle = eval as ISheetMetalJoggle;
                    if (smJoggle != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SheetMetalJoggleValidationWrapper(smJoggle));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ISheetMetalNotch smNotch = eval as ISheetMetalNotch;
                    if (smNotch != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SheetMetalNotchValidationWrapper(smNotch));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ISheetMetalBead smBead = eval as ISheetMetalBead;
                    if (smBead != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SheetMetalBeadValidationWrapper(smBead));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ISheetMetalHem smHem = eval as ISheetMetalHem;
                    if (smHem != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SheetMetalHemValidationWrapper(smHem));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ISheetMetalGusset smGusset = eval as ISheetMetalGusset;
                    if (smGusset != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SheetMetalGussetValidationWrapper(smGusset));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ISheetMetalMarker smMarker = eval as ISheetMetalMarker;
                    if (smMarker != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SheetMetalMarkerValidationWrapper(smMarker));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IRefImage image = eval as IRefImage;
                    if (image != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new ImageValidationWrapper(image));
                        }
                        this.totalCount++;
                        continue;
                    }

                    INominalHole hole = eval as INominalHole;
                    if (hole != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new HoleValidationWrapper(hole));
                        }
                        this.totalCount++;
                        continue;
                    }

                    // Mesh points are tested before meshes, so an object that is both is wrapped
                    // as a point.
                    IMeshPoint meshPoint = eval as IMeshPoint;
                    if (meshPoint != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new MeshPointValidationWrapper(meshPoint));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IMesh mesh = eval as IMesh;
                    if (mesh != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new MeshValidationWrapper(mesh));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ICustomObject customObject = eval as ICustomObject;
                    if (customObject != null)
                    {
                        if (!this.truncated)
                        {
                            // A custom object is wrapped only when it has at least one validation
                            // data entry, but it is counted either way. Example: three custom
                            // objects, one with empty data, give two wrappers and a total of 3.
                            IDictionary<string, object> validationData = customObject.ValidationData;
                            if ((validationData != null) && (validationData.Any()))
                                items.Add(new CustomObjectValidationWrapper(customObject));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IAnalysisMeshAspect analysisMeshAspect = eval as IAnalysisMeshAspect;
                    if (analysisMeshAspect != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new AnalysisMeshBodyValidationWrapper(analysisMeshAspect));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IBlocking block = eval as IBlocking;
                    if (block != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new BlockingValidationWrapper(block));
                        }
                        this.totalCount++;
                        continue;
                    }

                    INominalBoundaryCondition bc = eval as INominalBoundaryCondition;
                    if (bc != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new BoundaryConditionValidationWrapper(bc));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ISpecialResultsCalculation resultsCalculator = eval as ISpecialResultsCalculation;
                    if (resultsCalculator != null)
                    {
                        if (!this.truncated)
                        {
                            // The current fluid solver time is read at capture and passed to the
                            // wrapper along with the calculation.
                            items.Add(new SpecialResultsCalculationValidationWrapper(resultsCalculator, ApplicationHelper.Instance.SrCurrentFluidSolverTime));
                        }
                        this.totalCount++;
                        continue;
                    }

                    ISpecialResultsSolution resultsSolution = eval as ISpecialResultsSolution;
                    if (resultsSolution != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new SpecialResultsSolutionValidationWrapper(resultsSolution));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IBarcodeLabel barcode = eval as IBarcodeLabel;
                    if (barcode != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new BarcodeValidationWrapper(barcode));
                        }
                        this.totalCount++;
                        continue;
                    }

                    IBolt bolt = eval as IBolt;
                    if (bolt != null)
                    {
                        if (!this.truncated)
                        {
                            items.Add(new BoltValidationWrapper(bolt));
                        }
                        this.totalCount++;
                        continue;
                    }

                    // Fallback for objects that supply their own wrapper: a null wrapper is
                    // counted but not added. For ToString to write such a wrapper, its type needs
                    // an element name in the table, which RegisterWrapper adds.
                    IHasValidationInfo hasValidationInfo = eval as IHasValidationInfo;
                    if (hasValidationInfo != null)
                    {
                        if (!this.truncated)
                        {
                            ValidationWrapper wrapper = hasValidationInfo.Validation;
                            if (wrapper != null)
                                items.Add(wrapper);
                        }
                        this.totalCount++;
                        continue;
                    }

                    // Notes are checked last and only when IsCurrent returns true for this
                    // argument; dimension-text notes are excluded and, like other unmatched
                    // objects, are not counted.
                    if (LegacyBehavior.IsCurrent(1.192))
                    {
                        INote note = eval as INote;
                        if ((note != null) && (!DimensionTextHelper.IsDimensionTextNote(note)))
                        {
                            if (!this.truncated)
                            {
                                items.Add(new NoteValidationWrapper(note));
                            }
                            this.totalCount++;
                            continue;
                        }
                    }
                }
            }
            // Publishes the list in the order the objects were visited, which is also the order
            // the truncation helpers keep.
            this.items = items.ToArray();
        }

        /// <summary>
        /// Expected captures marked truncated go to CompareTruncated. Otherwise both sides are
        /// grouped by wrapper runtime type, and within each group every expected wrapper takes the
        /// first unmatched actual wrapper that compares as Match or Partial, first at Normal and
        /// then, for leftovers, at Loose tolerance. Remaining wrappers are reported as missing,
        /// except when exactly one is left on each side.
        /// </summary>
        public static ValidationResults Compare(ValidationInfo actualInfo, ValidationInfo expectedInfo)
        {
            if (expectedInfo.Truncated)
                return CompareTruncated(actualInfo, expectedInfo);

            // When the expected side's Truncated was never set through its property, the actual
            // side is cut to 20 wrappers, so at most that many actual wrappers take part in
            // matching.
            if (!expectedInfo.truncatedSetByJournal)
                actualInfo = ValidationInfo.TruncateForOldJournal(actualInfo);

            ValidationResults results = new ValidationResults(actualInfo, expectedInfo);

            IMultiValueDictionary<Type, ValidationWrapper> sortedObjectCategory = SortByType(actualInfo.Items);
            IMultiValueDictionary<Type, ValidationWrapper> sortedExpectedCategory = SortByType(expectedInfo.Items);
            // Built from the type keys of both sides, so a type present on only one side is still
            // visited and its wrappers end up reported as missing.
            Set<Type> categories = new Set<Type>(sortedObjectCategory.Keys, sortedExpectedCategory.Keys);
            foreach (Type category in categories)
            {
                ICollection<ValidationWrapper> removableObjects = sortedObjectCategory.GetValues(category);
                ICollection<ValidationWrapper> expectedRemovableObjects = sortedExpectedCategory.GetValues(category);
                Set<ValidationWrapper> matchedObjects = new Set<ValidationWrapper>();
                Set<ValidationWrapper> matchedExpected = new Set<ValidationWrapper>();
                foreach (ValidationWrapper expectedRemovable in expectedRemovableObjects)
                {
                    if (!matchedExpected.Contains(expectedRemovable))
                    {
                        foreach (ValidationWrapper removable in removableObjects)
                        {
                            if (!matchedObjects.Contains(removable))
                            {
                                // Pairing is greedy: the first acceptable actual wrapper is taken,
                                // not the closest one. Example: expected E1, E2 and actual A1, A2;
                                // if E1 accepts A1 at Normal, E2 can only try A2, and a failed
                                // pair is retried in the Loose pass below.
                                MatchResult matchResult = expectedRemovable.Compare(removable, ValidationWrapper.CompareTolerance.Normal);
                                if (matchResult.MatchType == MatchType.Match || matchResult.MatchType == MatchType.Partial)
                                {
                                    results.Matches.Add(new ValidationMatch(removable, expectedRemovable, matchResult));
                                    matchedObjects.Add(removable);
                                    matchedExpected.Add(expectedRemovable);
                                    break;
                                }
                            }
                        }
                    }
                }
                // Wrappers not paired at Normal tolerance; only these take part in the Loose pass.
                Set<ValidationWrapper> unmatchedRemovables = new Set<ValidationWrapper>(removableObjects) - matchedObjects;
                Set<ValidationWrapper> unmatchedExpectedRemovables = new Set<ValidationWrapper>(expectedRemovableObjects) - matchedExpected;
                foreach (ValidationWrapper expectedRemovable in unmatchedExpectedRemovables)
                {
                    if (!matchedExpected.Contains(expectedRemovable))
                    {
                        foreach (ValidationWrapper removable in unmatchedRemovables)
                        {
                            if (!matchedObjects.Contains(removable))
                            {
                                MatchResult matchResult = expectedRemovable.Compare(removable, ValidationWrapper.CompareTolerance.Loose);
                                if (matchResult.MatchType == MatchType.Match || matchResult.MatchType == MatchType.Partial)
                                {
                                    results.Matches.Add(new ValidationMatch(removable, expectedRemovable, matchResult));
                                    matchedObjects.Add(removable);
                                    matchedExpected.Add(expectedRemovable);
                                    break;
                                }
                            }
                        }
                    }
                }
                // Removes the pairs found in the Loose pass, so the sets now hold only wrappers
                // unpaired at both tolerances.
                unmatchedRemovables -= matchedObjects;
                unmatchedExpectedRemovables -= matchedExpected;
                // A single leftover on each side is reported as one match record carrying whatever
                // MatchResult the Normal comparison returns, even a failing one, instead of as two
                // missing entries. Example: three expected and three actual edges with two paired
                // leave one of each, and that pair is recorded with its own result.
                if (unmatchedRemovables.Count == 1 && unmatchedExpectedRemovables.Count == 1)
                {
                    ValidationWrapper unmatchedRemovable = unmatchedRemovables.First();
                    ValidationWrapper unmatchedExpectedRemovable = unmatchedExpectedRemovables.First();
                    if (unmatchedRemovable.GetType() == unmatchedExpectedRemovable.GetType())
                    {
                        MatchResult matchResult = unmatchedExpectedRemovable.Compare(unmatchedRemovable, ValidationWrapper.CompareTolerance.Normal); 
                        results.Matches.Add(new ValidationMatch(unmatchedRemovable, unmatchedExpectedRemovable, matchResult));
                    }
                    else
                    {
                        results.Matches.Add(new ValidationMatch(unmatchedRemovable, null, MatchType.MissingExpected));
                        results.Matches.Add(new ValidationMatch(null, unmatchedExpectedRemovable, MatchType.MissingActual));
                    }
                }
                else
                {
                    // Otherwise each leftover actual wrapper is reported as MissingExpected and
                    // each leftover expected wrapper as MissingActual.
                    foreach (ValidationWrapper unmatched in unmatchedRemovables)
                    {
                        results.Matches.Add(new ValidationMatch(unmatched, null, MatchType.MissingExpected));
                    }
                    foreach (ValidationWrapper unmatchedExpected in unmatchedExpectedRemovables)
                    {
                        results.Matches.Add(new ValidationMatch(null, unmatchedExpected, MatchType.MissingActual));
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Matching for a truncated expected capture: no grouping dictionary is built; instead
        /// wrappers are paired only with wrappers of the same runtime type across the whole lists,
        /// at Normal and then Loose tolerance, taking the first acceptable partner each time.
        /// Unlike Compare, there is no special pairing of single leftovers.
        /// </summary>
        private static ValidationResults CompareTruncated(ValidationInfo actualInfo, ValidationInfo expectedInfo)
        {
            ValidationResults results = new ValidationResults(actualInfo, expectedInfo);

            Set<ValidationWrapper> matchedObjects = new Set<ValidationWrapper>();
            Set<ValidationWrapper> matchedExpected = new Set<ValidationWrapper>();
            foreach (ValidationWrapper.CompareTolerance posibleEquality in Collections.Walk.Over(ValidationWrapper.CompareTolerance.Normal, ValidationWrapper.CompareTolerance.Loose))
            {
                foreach (ValidationWrapper expectedRemovable in expectedInfo.Items)
                {
                    if (!matchedExpected.Contains(expectedRemovable))
                    {
                        foreach (ValidationWrapper removable in actualInfo.Items)
                        {
                            // Same-type check plus the matched-set check keep each actual wrapper
                            // in at most one pair; expected wrappers paired at Normal tolerance
                            // are skipped in the Loose round.
                            if (!matchedObjects.Contains(removable)&&(expectedRemovable.GetType() == removable.GetType()))
                            {
                                MatchResult matchResult = expectedRemovable.Compare(removable, posibleEquality);

                                if (matchResult.MatchType == MatchType.Match || matchResult.MatchType == MatchType.Partial)
                                {
                                    results.Matches.Add(new ValidationMatch(removable, expectedRemovable, matchResult));
                                    matchedObjects.Add(removable);
                                    matchedExpected.Add(expectedRemovable);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            Set<ValidationWrapper> unmatchedRemovables = new Set<ValidationWrapper>(actualInfo.Items) - matchedObjects;
            Set<ValidationWrapper> unmatchedExpectedRemovables = new Set<ValidationWrapper>(expectedInfo.Items) - matchedExpected;
            // Success requires that no expected wrapper is left, that the number of paired actual
            // wrappers equals the number of expected wrappers, and that the counts
            // ValidationResults exposes as ActualCount and ExpectedCount agree. In that case
            // leftover actual wrappers are not reported. Example: 20 expected wrappers all paired
            // among 25 actual ones, with equal counts, give matches only.
            if ((unmatchedExpectedRemovables.Count == 0) && ((actualInfo.Items.Length - unmatchedRemovables.Count) == expectedInfo.Items.Length) && (results.ActualCount == results.ExpectedCount))
            {
                return results;
            }
            else
            {
                // Any failure of the test above reports every leftover on both sides, including
                // actual wrappers that would otherwise have been ignored.
                foreach (ValidationWrapper unmatched in unmatchedRemovables)
                {
                    results.Matches.Add(new ValidationMatch(unmatched, null, MatchType.MissingExpected));
                }
                foreach (ValidationWrapper unmatchedExpected in unmatchedExpectedRemovables)
                {
                    results.Matches.Add(new ValidationMatch(null, unmatchedExpected, MatchType.MissingActual));
                }
                return results;
            }

        }

        /// <summary>
        /// Groups wrappers under their exact runtime type, so a subclass forms its own group apart
        /// from its base wrapper type; this grouping drives both Compare's categories and the
        /// summary counts.
        /// </summary>
        private static IMultiValueDictionary<Type, ValidationWrapper> SortByType(IEnumerable<ValidationWrapper> wrappers)
        {
            IMultiValueDictionary<Type, ValidationWrapper> ret = new MultiValueDictionary<Type, ValidationWrapper>();
            foreach (ValidationWrapper wrapper in wrappers)
            {
                ret.Add(wrapper.GetType(), wrapper);
            }
            return ret;
        }
    }
}
