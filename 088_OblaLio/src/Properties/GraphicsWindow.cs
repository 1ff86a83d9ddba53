/*
 * Exposes named strings and bitmaps from a resource lookup, declares marker and version attributes
 * for script and command metadata, and defines a selection command plus a serializable holder of
 * detail-settings arguments. SetSelectionCommand is built with a window context and selection
 * points, which it stores as an array. Apply counts the live faces, edges and leaders among those
 * points, then pushes the points into the context. Complete then records validation data for
 * scripts and journals. The Validate* methods look up objects by a 1-based index, counted per type
 * and skipping deleted objects, in the set that BuildSelectedObjects fills from the context's
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Xml.Serialization;

using OblaLio.Collections;
using OblaLio.UserInterface;


namespace OblaLio.Properties {
    internal partial class Resources {
        /// <summary>
        /// Each string property here looks up its own key with resourceCulture every time it is
        /// read; no value is cached in this class, so a culture change takes effect on the next
        /// read.
        /// </summary>
        internal static string ApplyViewState {
            get {
                return ResourceManager.GetString("ApplyViewState", resourceCulture);
            }
        }
        internal static string AutoscaleCommandName {
            get {
                return ResourceManager.GetString("AutoscaleCommandName", resourceCulture);
            }
        }
        internal static string ChangeSketchPlane {
            get {
                return ResourceManager.GetString("ChangeSketchPlane", resourceCulture);
            }
        }
        internal static string ClearSectionCommandName {
            get {
                return ResourceManager.GetString("ClearSectionCommandName", resourceCulture);
            }
        }
        internal static string ClearSectionCommandName2 {
            get {
                return ResourceManager.GetString("ClearSectionCommandName2", resourceCulture);
            }
        }
        internal static string CreateLayoutSketchCommandName {
            get {
                return ResourceManager.GetString("CreateLayoutSketchCommandName", resourceCulture);
            }
        }
        internal static string FailedToModifyBlend {
            get {
                return ResourceManager.GetString("FailedToModifyBlend", resourceCulture);
            }
        }
        internal static string FailedToSetGridSizeException {
            get {
                return ResourceManager.GetString("FailedToSetGridSizeException", resourceCulture);
            }
        }
        internal static string HideSectionPlaneCommandName {
            get {
                return ResourceManager.GetString("HideSectionPlaneCommandName", resourceCulture);
            }
        }
        internal static string HistoryTracksNotSupportedError {
            get {
                return ResourceManager.GetString("HistoryTracksNotSupportedError", resourceCulture);
            }
        }
        internal static string MoveSectionPlaneCommandName {
            get {
                return ResourceManager.GetString("MoveSectionPlaneCommandName", resourceCulture);
            }
        }
        internal static string removedConstraintOnSuperSketchResumeWarning {
            get {
                return ResourceManager.GetString("removedConstraintOnSuperSketchResumeWarning", resourceCulture);
            }
        }
        internal static string SetSectionMode3DCommandName {
            get {
                return ResourceManager.GetString("SetSectionMode3DCommandName", resourceCulture);
            }
        }
        internal static string SetSectionModeSectionCommandName {
            get {
                return ResourceManager.GetString("SetSectionModeSectionCommandName", resourceCulture);
            }
        }
        internal static string SetSectionModeSketchCommandName {
            get {
                return ResourceManager.GetString("SetSectionModeSketchCommandName", resourceCulture);
            }
        }
        internal static string SetSketchPlane {
            get {
                return ResourceManager.GetString("SetSketchPlane", resourceCulture);
            }
        }
        internal static string SetUnitsCommandName {
            get {
                return ResourceManager.GetString("SetUnitsCommandName", resourceCulture);
            }
        }
        internal static string ShowSectionPlaneCommandName {
            get {
                return ResourceManager.GetString("ShowSectionPlaneCommandName", resourceCulture);
            }
        }
        /// <summary>
        /// Bitmap properties fetch the object by key and cast it; a null lookup result stays null,
        /// while an object of another type would throw InvalidCastException at the cast.
        /// </summary>
        internal static global::System.Drawing.Bitmap sliderVertical {
            get {
                object obj = ResourceManager.GetObject("sliderVertical", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static string SnapToStatusBarMessage {
            get {
                return ResourceManager.GetString("SnapToStatusBarMessage", resourceCulture);
            }
        }
        internal static string SnapViewBasic {
            get {
                return ResourceManager.GetString("SnapViewBasic", resourceCulture);
            }
        }
        internal static string SolidifySketch {
            get {
                return ResourceManager.GetString("SolidifySketch", resourceCulture);
            }
        }
        internal static string superSketcherCloneWindowWarning {
            get {
                return ResourceManager.GetString("superSketcherCloneWindowWarning", resourceCulture);
            }
        }
        internal static global::System.Drawing.Bitmap ToolBarButtonBlankBackground32 {
            get {
                object obj = ResourceManager.GetObject("ToolBarButtonBlankBackground32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolBarButtonBlankBackgroundSelected32 {
            get {
                object obj = ResourceManager.GetObject("ToolBarButtonBlankBackgroundSelected32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolBarLarge {
            get {
                object obj = ResourceManager.GetObject("ToolBarLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolBarLargeMouseOver {
            get {
                object obj = ResourceManager.GetObject("ToolBarLargeMouseOver", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolBarLargeSelected {
            get {
                object obj = ResourceManager.GetObject("ToolBarLargeSelected", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolBarSmall {
            get {
                object obj = ResourceManager.GetObject("ToolBarSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolBarSmallMouseOver {
            get {
                object obj = ResourceManager.GetObject("ToolBarSmallMouseOver", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolBarSmallSelected {
            get {
                object obj = ResourceManager.GetObject("ToolBarSmallSelected", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolGuideButtonBackground {
            get {
                object obj = ResourceManager.GetObject("ToolGuideButtonBackground", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolGuideButtonBackgroundHex {
            get {
                object obj = ResourceManager.GetObject("ToolGuideButtonBackgroundHex", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolGuideButtonBackgroundHexGlow {
            get {
                object obj = ResourceManager.GetObject("ToolGuideButtonBackgroundHexGlow", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolGuideButtonBackgroundSquare {
            get {
                object obj = ResourceManager.GetObject("ToolGuideButtonBackgroundSquare", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolGuideButtonBlankBackground {
            get {
                object obj = ResourceManager.GetObject("ToolGuideButtonBlankBackground", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolGuideButtonDoubleOutlineBackground {
            get {
                object obj = ResourceManager.GetObject("ToolGuideButtonDoubleOutlineBackground", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolGuideButtonDoubleOutlineBackgroundSquare {
            get {
                object obj = ResourceManager.GetObject("ToolGuideButtonDoubleOutlineBackgroundSquare", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonBackground20 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonBackground20", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonBackground64 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonBackground64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonBackgroundDisco20 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonBackgroundDisco20", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonBackgroundHex20 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonBackgroundHex20", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonBackgroundHex32 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonBackgroundHex32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonBackgroundHexGlow32 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonBackgroundHexGlow32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonBackgroundSquare20 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonBackgroundSquare20", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonBackgroundSquare64 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonBackgroundSquare64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonSelectedBackground20 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonSelectedBackground20", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonSelectedBackground64 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonSelectedBackground64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonSelectedBackgroundDisco20 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonSelectedBackgroundDisco20", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonSelectedBackgroundSquare20 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonSelectedBackgroundSquare20", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap ToolOptionButtonSelectedBackgroundSquare64 {
            get {
                object obj = ResourceManager.GetObject("ToolOptionButtonSelectedBackgroundSquare64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
namespace OblaLio.Commands {
    /// <summary>
    /// Marker attribute with no data, applicable only to methods; its meaning comes from whatever
    /// reflects over it.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Method)]
    public class ReplayCreateMethodAttribute : Attribute {
        public ReplayCreateMethodAttribute() {
        }
    }
    /// <summary>
    /// Method-only marker attribute with no data.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Method)]
    public class ScriptIgnoreTracking : Attribute {
        public ScriptIgnoreTracking() {
        }
    }
    /// <summary>
    /// Property attribute that may appear several times on one property, each instance carrying its
    /// own version information.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Property, AllowMultiple = true)]
    public class ScriptParameterAttribute : Attribute {
        /// <summary>
        /// Always non-null after construction; empty unless the array constructor supplied values.
        /// </summary>
        public List<int> Versions { get; set; }
        /// <summary>
        /// Set only by the startVersion constructor; null from the other two constructors.
        /// </summary>
        public int? Version { get; set; }
        public bool InLine { get; set; }
        public ScriptParameterAttribute(bool inline = false) {
            Versions = new List<int>();
            InLine = inline;
        }
        /// <summary>
        /// Builds a new list from the array, so later changes to the list do not touch the caller's
        /// array; a null array throws here.
        /// </summary>
        public ScriptParameterAttribute(int[] versions, bool inline = false) {
            Versions = new List<int>(versions);
            InLine = inline;
        }
        public ScriptParameterAttribute(int startVersion, bool inline = false) {
            Version = startVersion;
            Versions = new List<int>();
            InLine = inline;
        }
    }
    /// <summary>
    /// Like ScriptParameterAttribute but without the InLine flag, and repeatable on one property.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Property, AllowMultiple = true)]
    public class ScriptOptionAttribute : Attribute {
        public List<int> Versions { get; set; }
        public int? Version { get; set; }
        /// <summary>
        /// Leaves both Versions and Version null, unlike ScriptParameterAttribute, whose Versions
        /// is never null.
        /// </summary>
        public ScriptOptionAttribute() {
        }
        public ScriptOptionAttribute(int[] versions) {
            Versions = new List<int>(versions);
        }
        /// <summary>
        /// Sets only Version; Versions stays null.
        /// </summary>
        public ScriptOptionAttribute(int startVersion) {
            Version = startVersion;
        }
    }
    /// <summary>
    /// Method-only marker attribute with no data.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Method)]
    public class CanRenderPrimitiveMethodAttribute : Attribute {
        public CanRenderPrimitiveMethodAttribute() {
        }
    }
    /// <summary>
    /// Property-only marker attribute with no data.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Property)]
    public class ScriptDefineMethodAttribute : Attribute {
        public ScriptDefineMethodAttribute() {
        }
    }
    /// <summary>
    /// Class-level marker; AllowMultiple lets it be repeated on one class.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Class, AllowMultiple = true)]
    public class NonModelChangingAttribute : Attribute {
        public NonModelChangingAttribute() {
        }
    }
    /// <summary>
    /// Carries an integer Order for a method; at most one per method.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Method, AllowMultiple = false)]
    public class ScriptGeneratorMethodIdAttribute : Attribute {
        public ScriptGeneratorMethodIdAttribute(int order) {
            this.Order = order;
        }
        public int Order { get; set; }
    }
    /// <summary>
    /// Class-level marker, at most one per class.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Class, AllowMultiple = false)]
    public class ScriptEnumConverterAttribute : Attribute {
        public ScriptEnumConverterAttribute() {
        }
    }
    [global::System.AttributeUsage(global::System.AttributeTargets.Method, AllowMultiple = false)]
    public class ScriptFixMethodAttribute : Attribute {
        public ScriptFixMethodAttribute(FixMethod method) {
            this.Method = method;
        }
        public FixMethod Method { get; set; }
    }
    /// <summary>
    /// Declared with ModifiesDocument = false; it changes only the window's selection, then records
    /// validation data for scripts and journals when those are active.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class SetSelectionCommand : ICommand {
        #region Data members
        /// <summary>
        /// Static and readonly with no setter in this class, so it keeps its initial value; every
        /// check of it in Complete, and the SuspendValidation property, see that same value.
        /// </summary>
        static readonly Flag suspendValidation = false;
        readonly WindowContext context;
        readonly SelectionPoint[] selectionPoints;
        /// <summary>
        /// Captured in Apply before the selection is pushed into the context, then read again in
        /// Complete.
        /// </summary>
        bool anyFacesOrEdges;
        /// <summary>
        /// Filled by BuildSelectedObjects; GetNominalObjectByIndex reads it, so it must be built
        /// before any Validate* index lookup runs.
        /// </summary>
        Set<IEvaluation> changedEdgeFaceObjects;
        #endregion
        #region Validation methods
        /// <summary>
        /// Returns 0.0 for a missing index, a deleted face, or a face whose modeler face is absent
        /// or deleted; otherwise the modeler face's area.
        /// </summary>
        public double ValidateArea( int whichRequested) {
            INominalFace face = GetNominalObjectByIndex<INominalFace>(whichRequested);
            if( (face == null) || (face.IsDeleted == true)) {   // in theory, should not happen, but let's check
                return 0.0;
            } else if( (face.ModelerFace == null) || (face.ModelerFace.IsDeleted == true)) {
                return 0.0;
            } else {
                return face.ModelerFace.Area;
            }
        }
        /// <summary>
        /// Returns 0.0 if no live edge has that index; otherwise the length of the edge's trimmed
        /// curve.
        /// </summary>
        public double ValidateLength( int whichRequested) {
            INominalEdge edge = GetNominalObjectByIndex<INominalEdge>(whichRequested);
            if( (edge == null) || (edge.IsDeleted == true)) {
                return 0.0;
            } else {
                return edge.TrimmedCurve.Length;
            }
        }
        /// <summary>
        /// Returns 0 for a missing or deleted leader; otherwise its number of points.
        /// </summary>
        public int ValidateLeaderPointCount( int whichRequested) {
            Annotations.ILeader leader = GetNominalObjectByIndex<Annotations.ILeader>(whichRequested);
            if( (leader == null) || (leader.IsDeleted == true)) {
                return 0;
            } else {
                return leader.Points.Count;
            }
        }
        /// <summary>
        /// Each of these three parameterless validators counts the live objects of one type among
        /// this command's selection points, not the context's selection.
        /// </summary>
        public int ValidateFaceSelection() {
            return CountNominalFaces();
        }
        public int ValidateEdgeSelection() {
            return CountNominalEdges();
        }
        public int ValidateLeaderSelection() {
            return CountLeaders();
        }
        /// <summary>
        /// Does nothing for an empty selection; otherwise it rebuilds changedEdgeFaceObjects so
        /// that the index lookups below resolve against the current selection.
        /// </summary>
        void ValidateOutFaceInfo() {
            if( selectionPoints.Length == 0)    // nothing is selected
                return;

            changedEdgeFaceObjects = BuildSelectedObjects();

            string retString = Journal.JournalManager.Instance.BuildJournalValidateHeader(this.GetType().Name);

            // validate the number of each so that we can check later when opening the file if we changed our algorithm
            retString = Journal.JournalManager.BuildJournalValidateContents( this,  retString, "ValidateFaceSelection", false);
            // Each call appends the named validator's result to the accumulated string, which is
            // passed back in and reassigned each time.
            retString = Journal.JournalManager.BuildJournalValidateContents( this,  retString, "ValidateEdgeSelection", false);
            retString = Journal.JournalManager.BuildJournalValidateContents( this,  retString, "ValidateLeaderSelection", false);

            // Separate 1-based counters per type; each rises only for a non-deleted object, the
            // same rule GetNominalObjectByIndex uses, so counter value N in the journal refers to
            // the Nth live object of that type. Example: face, deleted face, face gives
            // ValidateArea entries 1 and 2, and index 2 resolves to the third object.
            int commandNumber = 1;
            int edgeCommandNumber = 1;
            int leaderCommandNumber = 1;

            // now validate each item in the changed edge face objects
            foreach( IEvaluation obj in changedEdgeFaceObjects) {
                // Objects that are none of the three types are skipped and get no entry.
                if( obj is INominalFace) {
                    if( !obj.IsDeleted) {
                        retString = Journal.JournalManager.BuildJournalValidateContents( this, retString, "ValidateArea", true, commandNumber);
                        commandNumber++;
                    }
                } else if( obj is INominalEdge) {
                    if( !obj.IsDeleted) {
                        retString = Journal.JournalManager.BuildJournalValidateContents( this, retString, "ValidateLength", true, edgeCommandNumber);
                        edgeCommandNumber++;
                    }
                } else if( obj is Annotations.ILeader) {
                    if( !obj.IsDeleted) {
                        retString = Journal.JournalManager.BuildJournalValidateContents( this, retString, "ValidateLeaderPointCount", true, leaderCommandNumber);
                        leaderCommandNumber++;
                    }
                }
            }
            // The whole header and contents are written in one call, only after every entry has
            // been appended.
            Journal.JournalManager.Instance.WriteToJournal(retString);
        }
        /// <summary>
        /// With this, we need to check if the prior selection had any faces or edges, so that we do not write out nothing, on undo
        /// e.g., going from select faces/edges to select nothing does not record anything.  But going from select nothing to
        /// select something is recorded so that SetSelection is set to [] and any other selections are set to [].  Going
        /// from select nothing to select nothing, is also recorded (e.g., two empty recorded selections in a row).
        /// </summary>
        bool AnyFacesOrEdges() {
            // Short-circuits: the edge and leader counts are computed only when the face count is
            // zero.
            return CountNominalFaces() != 0 || CountNominalEdges() != 0 || CountLeaders() != 0;
        }
        /// <summary>
        /// Counts leaders among the evaluations walked from selectionPoints, ignoring deleted ones;
        /// the edge and face counters below follow the same pattern.
        /// </summary>
        int CountLeaders() {
            int retCount = 0;
            foreach( Annotations.ILeader face in SelectionPoint.WalkEvaluations<Annotations.ILeader>(selectionPoints)) {
                if( !face.IsDeleted) {
                    retCount++;
                }
            }
            return retCount;
        }
        int CountNominalEdges() {
            int retCount = 0;
            foreach( INominalEdge face in SelectionPoint.WalkEvaluations<INominalEdge>(selectionPoints)) {
                if( !face.IsDeleted) {
                    retCount++;
                }
            }
            return retCount;
        }
        int CountNominalFaces() {
            int retCount = 0;
            foreach( INominalFace face in SelectionPoint.WalkEvaluations<INominalFace>(selectionPoints)) {
                if( !face.IsDeleted) {
                    retCount++;
                }
            }
            return retCount;
        }
        /// <summary>
        /// We need the selection after the command is already applied, so we can determine how many pieces of each
        /// type of object are present.  We move them all into a giant set, so that they can be iterated over 
        /// when writing the journal.
        /// </summary>
        Set<IEvaluation> BuildSelectedObjects() {
            // Reads from the context's current selection, so calling it after SetSelection
            // reflects the applied selection; edges are added first, then faces, then leaders, and
            // deleted objects are left out.
            Set<IEvaluation> retset = new Set<IEvaluation>();
            foreach( INominalEdge obj in context.FilterSelection<INominalEdge>()) {
                if( !obj.IsDeleted) {
                    retset.Add(obj);
                }
            }
            foreach( INominalFace obj in context.FilterSelection<INominalFace>()) {
                if( !obj.IsDeleted) {
                    retset.Add(obj);
                }
            }
            foreach( Annotations.ILeader obj in context.FilterSelection<Annotations.ILeader>()) {
                if( !obj.IsDeleted) {
                    retset.Add(obj);
                }
            }
            return retset;
        }
        /// <summary>
        /// getNominalObjectByIndex is a repeated method to retrieve an object by checking
        /// whether the index is the right one, based on what is valid, but skipping those objects are are
        /// deleted. It returns null if none had the correct index.
        /// </summary>
        TEvaluation GetNominalObjectByIndex<TEvaluation>(int which) where TEvaluation : class, IEvaluation {
            // The index is 1-based and counts only non-deleted objects; an index of zero, a
            // negative index, or one past the last live object falls through and returns null.
            int count = 1;
            foreach( TEvaluation face in Walk.Filter<TEvaluation>(changedEdgeFaceObjects)) {
                if( !face.IsDeleted) {
                    if( count == which) {
                        return face;
                    }
                    count++;
                }
            }
            // this should not happen
            return default(TEvaluation);
        }
        #endregion
        #region ICommandBase Members
        /// <summary>
        /// Empty marker hooks; this command does nothing at either marker.
        /// </summary>
        public void BeginMarker() {
        }
        public void EndMarker() {
        }
        /// <summary>
        /// Both validation infos wrap the evaluations of the stored selection points and differ
        /// only in the boolean passed to ValidationInfo, false here and true in the limited form.
        /// </summary>
        public ValidationInfo ValidationInfo() {
            return new ValidationInfo(SelectionPoint.Evaluations(selectionPoints), false);
        }
        public ValidationInfo LimitedValidationInfo() {
            return new ValidationInfo(SelectionPoint.Evaluations(selectionPoints), true);
        }
        /// <summary>
        /// The points are stored as an array; Name, the empty-selection checks and the debug output
        /// all read its Length.
        /// </summary>
        internal SetSelectionCommand(WindowContext context, ICollection<SelectionPoint> selectionPoints) {
            this.context = context;
            this.selectionPoints = OblaLio.Collections.CollectionHelper.ToArray(selectionPoints);
        }
        #endregion
        #region ICommand Members
        /// <summary>
        /// A zero-length selection is reported as clearing the selection rather than setting it.
        /// </summary>
        public string Name {
            get {
                if( selectionPoints.Length != 0) {
                    return "Set Selection";
                } else {
                    return "Clear Selection";
                }
            }
        }
        public void Prepare() {
        }
        public void Apply() {
            // Clears any pending mass-properties validation target before the selection changes.
            Journal.JournalManager.Instance.JournalMassPropertiesValidateClass = null;
            // Must run before context.SetSelection; it counts the command's points as they are at
            // that moment, and Complete later ORs this saved value with a fresh count.
            anyFacesOrEdges = AnyFacesOrEdges();
            context.SetSelection(selectionPoints);
            DebugOnApply();
        }
        /// <summary>
        /// With the Conditional attribute, calls to this method are dropped entirely from builds
        /// where DEBUG is not defined.
        /// </summary>
        [Conditional(@"DEBUG")]
        void DebugOnApply() {
            try {
                // Produces output only when a debug key for this command type is present.
                if( ! DebugKeys.ContainsKey( DebugKeys.GetDebugKeyName( typeof( SetSelectionCommand)))) {
                    return;
                }
                string prefix = "   ";
                StringBuilder sb = new StringBuilder();
                sb.Append( "Setting selection to ");
                // The null check guards only the count text; DebugAddSelections makes its own null
                // check on the points.
                sb.Append(selectionPoints == null ? 0 : selectionPoints.Length);
                sb.Append( " items.");
                DebugAddSelections( selectionPoints, prefix, sb);
                DebugKeys.CheckAddTraceback( typeof( SetSelectionCommand), prefix, sb);
            } catch (Exception) {
            }
        }
        /// <summary>
        /// utility method for printing out selection points.
        /// </summary>
        public static void DebugAddSelections( ICollection<SelectionPoint> selectionPoints, string prefix, StringBuilder sb) {
            // Does nothing if either the points or the builder is null.
            if( selectionPoints != null && sb != null) {
                int count = 0;
                
                foreach( SelectionPoint selPoint in selectionPoints) {
                    // A line break is added only when the builder already has text, so entries
                    // start on new lines without a leading blank line. Example: with prefix "   "
                    // and an empty builder, two points give "   [0]: p0", a line break, then "
                    // [1]: p1".
                    if( sb.Length > 0) {
                        sb.AppendLine();
                    }
                    sb.Append( prefix);
                    sb.Append( "[");
                    sb.Append( count.ToString());
                    sb.Append( "]: ");
                    sb.Append( selPoint.ToString());
                    count = count + 1;
                }
            }
        }
        /// <summary>
        /// utility method for printing out selection points.
        /// </summary>
        public static void DebugAddSelections( ICollection<IEvaluation> selections, string prefix, StringBuilder sb) {
            // Same layout as the overload above, with indexes from 0, but null entries are written
            // as a placeholder text instead of calling ToString on them.
            if( selections != null && sb != null) {
                int count = 0;

                foreach( IEvaluation obj in selections) {
                    if( sb.Length > 0) {
                        sb.AppendLine();
                    }
                    sb.Append( prefix);
                    sb.Append( "[");
                    sb.Append( count.ToString());
                    sb.Append( "]: ");
                    sb.Append( obj == null ? " --- null --- " : obj.ToString());
                    count = count + 1;
                }
            }
        }
        public void Complete() {
            // Script validation is recorded only when the option is on, recording is enabled, no
            // script is running, the session is at nesting level zero and no other command is
            // current.
            if( OblaLio.IncubatorOptions.ScriptValidation && UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled &&
                UserInterface.ScriptHelper.IsScriptRunning == false &&
                UserInterface.Session.Current.NestingLevel == 0 &&
                OblaLio.UserInterface.Session.Current.CurrentCommand == null) {
                ICollection<IEvaluation> evals = UserInterface.SelectionPoint.Evaluations(selectionPoints);
                // An empty selection adds no generated script, even when every other condition
                // holds.
                if( evals.Count > 0) {
                    ValidationInfo info = new ValidationInfo( evals, true);
                    Command.ValidateSelectionCommandInitializer validateInitializer = new Command.ValidateSelectionCommandInitializer( evals, info);
                    UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.AddGeneratedScript( validateInitializer);
                }
            }
            // Under legacy behavior 1.01 the command registers itself as the validation target
            // whenever validation is not suspended. Otherwise it registers only if the selection
            // had live faces, edges or leaders at Apply or still has them now, and then rebuilds
            // the selected-object set from the context.
            if( LegacyBehavior.IsCurrent(1.01)) {
                if( !suspendValidation) {
                    Journal.JournalManager.Instance.JournalValidateClassOnly = this;
                }
            } else if( anyFacesOrEdges || AnyFacesOrEdges()) {
                Journal.JournalManager.Instance.JournalValidateClassOnly = this;
                changedEdgeFaceObjects = BuildSelectedObjects();
            }
            // XML validation info is skipped while validation is suspended or background loading
            // is in progress.
            if( !suspendValidation && BackgroundLoading.IsInProgress == false) {
                if( Journal.JournalManager.Instance.IsJournalRunning) {
                    // While a journal runs, an empty selection writes nothing unless legacy 1.01
                    // behavior is current; when no journal runs, the info is written for every
                    // selection, empty or not.
                    if( LegacyBehavior.IsCurrent(1.01) || selectionPoints.Length != 0) {
                        // we changed the validation to validate all nonempty selections; the only time
                        // we do not validate is when validating a validation (e.g., the visual selection check).
                        // This was done because it was too difficult to check if, e.g. an extrude to plane command
                        // was checking if a selection would have done something before SetSelection was called on
                        // an empty file.  There will now need to be a way under the new model to check this.
                        ValidationHelper.WriteXmlValidationInfo( this.GetType(), UserInterface.SelectionPoint.Evaluations(selectionPoints));
                    }
                } else {
                    ValidationHelper.WriteXmlValidationInfo(this.GetType(), UserInterface.SelectionPoint.Evaluations(selectionPoints));
                }
            }
        }

        public void Finally(bool succeeded) {
        }

        /// <summary>
        /// Always false; this command never reports itself as aborted.
        /// </summary>
        public bool IsAborted {
            get {
                return false;
            }
        }
        #endregion
        public static Flag SuspendValidation {
            get {
                return suspendValidation;
            }
        }
    }
    /// <summary>
    /// Holds the arguments for a detail-settings change; it is marked Serializable, and every field
    /// has a public property for script use.
    /// </summary>
    [Serializable]
    public sealed class SetDetailSettingsCommandArguments {
        bool applyToAllFutureDocuments;
        bool applyToCurrentObject;
        bool? hasIndependentOverrideSettings;
        UserDetailSettings userSettings;
        #region constructors
        /// <summary>
        /// Private parameterless constructor that leaves every field at its default, with no
        /// settings object.
        /// </summary>
        SetDetailSettingsCommandArguments() {
        }
        public SetDetailSettingsCommandArguments( bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings, IUserDetailSettings userSettings) {
            this.applyToAllFutureDocuments = applyToAllFutureDocuments;
            this.applyToCurrentObject = applyToCurrentObject;
            this.hasIndependentOverrideSettings = hasIndependentOverrideSettings;
            // Stores the result of CreateLocalCopy cast to UserDetailSettings, not the passed
            // instance; a null argument stays null, and a copy of another type would throw
            // InvalidCastException at the cast.
            this.userSettings = (userSettings == null) ? null : (UserDetailSettings)userSettings.CreateLocalCopy();
        }
        #endregion
        #region Methods for script
        public bool ApplyToAllFutureDocuments {
            get {
                return applyToAllFutureDocuments;
            }
            set {
                applyToAllFutureDocuments = value;
            }
        }
        public bool ApplyToCurrentObject {
            get {
                return applyToCurrentObject;
            }
            set {
                applyToCurrentObject = value;
            }
        }
        /// <summary>
        /// Follows the XmlSerializer pattern in which a NameSpecified property decides whether the
        /// matching member is written; it is true exactly when HasIndependentOverrideSettings has a
        /// value, and the empty setter ignores whatever is assigned.
        /// </summary>
        [XmlIgnore]
        public bool HasIndependentOverrideSettingsSpecified {
            get { return HasIndependentOverrideSettings != null; }
            set { }
        }
        /// <summary>
        /// Null means no value was given, which turns HasIndependentOverrideSettingsSpecified false
        /// so that the member is left out of XML output.
        /// </summary>
        public bool? HasIndependentOverrideSettings {
            get {
                return hasIndependentOverrideSettings;
            }
            set {
                hasIndependentOverrideSettings = value;
            }
        }
        /// <summary>
        /// The setter stores the given instance directly, unlike the constructor, which stores a
        /// local copy.
        /// </summary>
        public UserDetailSettings UserSettings {
            get {
                return userSettings;
            }
            set {
                userSettings = value;
            }
        }
        #endregion
    }
}
