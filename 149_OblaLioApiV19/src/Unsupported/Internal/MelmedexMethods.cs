using System;
using System.Collections.Generic;

namespace OblaLio.Api.V19.Unsupported.Internal
{
    /// <summary>
    /// Static facade in which every member except CreateNonManifoldDesignBody forwards to one
    /// shared MelmedexMethodsStatic instance.
    /// </summary>
    public class MelmedexMethods
    {
        static MelmedexMethodsStatic factory;
        /// <summary>
        /// The forwarding object is created on first use and kept in a static field, so every later
        /// member reuses the same instance. No member causes it to be created until one is called.
        /// </summary>
        static MelmedexMethodsStatic Static { get { return factory ?? (factory = SingleCall.Create<MelmedexMethodsStatic>()); } }

        #region Main

        /// <summary>
        /// Check if the A body is contained in the B body.
        /// </summary>
        /// <param name="desBodyA">A body</param>
        /// <param name="desBodyB">B body</param>
        public static bool IsBodyContained(DesignBody desBodyA, DesignBody desBodyB) { return Static.IsBodyContained(desBodyA, desBodyB); }

		/// <summary> Check if the A body is contained in the B body. </summary>
		/// <param name="desBodyA">Design body A</param>
		/// <param name="desBodyB">Design body B</param>
		public static bool IsBodyContained(IDesignBody desBodyA, IDesignBody desBodyB) { return Static.IsBodyContained(desBodyA, desBodyB); }

        /// <summary> Repairs 3d vertices above the Z = 0 plane, using the transform of the reference plane and the specified cutoff tolerance. </summary>
        /// <param name="desBodyA">Design body</param>
        /// <param name="transform">Transformation matrix of the ref plane</param>
        /// <param name="cutoffTol">Cutoff tolerance</param>
        public static void RepairBodyVerticesInXYPlane(DesignBody desBodyA, OblaLio.Api.V19.Geometry.Matrix transform, double cutoffTol) { Static.RepairBodyVerticesInXYPlane(desBodyA, transform, cutoffTol); }

        /// <summary>
        /// Returns the id associated with Body
        /// </summary>
        public static int GetBodyID(OblaLio.Api.V19.Modeler.Body body) { return Static.GetBodyID(body); }


        #endregion

        #region SCom Methods
        /// <summary>
        /// Pure forward. Other SCom members here share the same instance state.
        /// </summary>
        public static void SetSystemName(string systemName) { Static.SetSystemName(systemName); }

        public static void CloseAllScriptWindows() { Static.CloseAllScriptWindows(); }

        /// <summary>
        /// The out parameter is filled by the shared instance. Check the bool before using
        /// invariantCommandName.
        /// </summary>
        public static bool TryGetInvariantCommandName(string commandName, out string invariantCommandName)
        {
            return Static.TryGetInvariantCommandName(commandName, out invariantCommandName);
        }

        /// <summary>
        /// Enables Drag drop Pre Selection with a filter (wild cart) to filter the supported formats
        /// </summary>
        /// <param name="filter">Wild cart of supported formats</param>
        public static void EnableDragDropPreSelection(string filter)
        {
            // The public name and the forwarded name differ: EnableDragDropPreSelection forwards
            // to EnableFileDragDropPresSelection. Rename only both ends together.
            Static.EnableFileDragDropPresSelection(filter);
        }

        #endregion

        #region Options Methods

        public static MetricUnits GetNewDocumentMetricUnits()
        {
            return Static.GetNewDocumentMetricUnits();
        }

        /// <summary>
        /// The setters take a Units instance to write into, while the matching getters take none
        /// and read the new-document default.
        /// </summary>
        public static void SetNewDocumentMetricUnits(Units units, MetricUnits metricUnits)
        {
            Static.SetNewDocumentMetricUnits(units, metricUnits);
        }

        public static ImperialUnits GetNewDocumentImperialUnits()
        {
            return Static.GetNewDocumentImperialUnits();
        }

        /// <summary>
        /// Same shape as SetNewDocumentMetricUnits, for the imperial default.
        /// </summary>
        public static void SetNewDocumentImperialUnits(Units units, ImperialUnits imperialUnits)
        {
            Static.SetNewDocumentImperialUnits(units, imperialUnits);
        }

        public static UnitsSystemType GetNewDocumentUnitsSystem()
        {
            return Static.GetNewDocumentUnitsSystem();
        }

         /// <summary>
         /// Same shape as the other units setters, for the units system type.
         /// </summary>
         public static void SetNewDocumentUnitsSystem(Units units, UnitsSystemType unitsSystem)
        {
            Static.SetNewDocumentUnitsSystem(units, unitsSystem);
        }
       #endregion


        #region Api

        /// <summary>
        /// Forwards the path unchanged. Any special-character rule lives in the shared instance.
        /// </summary>
        public static bool DoesFileRequiresPartManagerImportDueToSpecialChars(string path)
        {
            return Static.DoesFileRequiresPartManagerImportDueToSpecialChars(path);
        }

        /// <summary>
        /// Pure forward of the document object to the shared instance.
        /// </summary>
        public static TotalUpdateState GetTotalUpdateState(OblaLio.Api.V19.IDocObject docObject)
        {
            return Static.GetTotalUpdateState(docObject);
        }

        /// <summary>
        /// Retrieves the render quility of the document.
        /// </summary>
        public static RenderQuality RenderQuality { get { return Static.RenderQuality; } }

        /// <summary>
        /// Retrieves the render quality of the body.
        /// </summary>
        public static RenderQuality GetRenderQuality(DesignBody desBody)
        {
            return Static.GetRenderQuality(desBody);
        }

        /// <summary>
        /// Sets the render quality of the body.
        /// </summary>
        public static void SetRenderQuality(DesignBody desBody, RenderQuality renderQuality)
        {
            Static.SetRenderQuality(desBody, renderQuality);
        }


        /// <summary>
        /// Used to tell CaeLink to start journal recording. When withMetaData == true, this function will record starttime and user information otherwise one normal additional Scom command is added.
        /// </summary>
        public static void StartScriptRecord(bool withMetadata) { Static.StartScriptRecord(withMetadata); }
        /// <summary>
        /// Generic conversion with an out result. The bool reports success, and value is meaningful
        /// only when it returns true.
        /// </summary>
        public static bool TryConvertAPI<T>(object obj, out T value) { return Static.TryConvertAPI<T>(obj, out value); }

        /// <summary>
        /// Tells CaeLink to turn recording off
        /// </summary>
        public static void EndScriptRecord() { Static.EndScriptRecord(); }
        #endregion

        #region Associative Import Methods

        /// <summary>
        /// (Workbench ready) Import a part into the document, creating a new copy of the data if an association was broken (specifically a non replacable part)
        /// </summary>
        /// <param name="part">The part to reference. May be null</param>
        /// <param name="fileName">The file name. Must not be null</param>
        /// <param name="table">the binary payload</param>
        /// <returns>The associated part. If the input part has a consistent body/imported body table, this will return the input part.</returns>

        public static IPart AssociativeImport(IPart part, string fileName, ref byte[] table)
        {
            // The table is passed by ref, so the caller's array variable can come back referring
            // to a different array. Read it again after the call.
            return Static.AssociativeImport(part, fileName, ref table);
        }

        #endregion

        #region Journal and Script Methods
        /// <summary>
        /// Records a script together with a comment. ScriptGenerated below is the related
        /// notification event.
        /// </summary>
        public static void RecordScript(string script, string comment) { Static.RecordScript(script, comment); }
        /// <summary>
        /// Raised after a scom script is sucessfully and unsucesfully generated
        /// </summary>
        public static event EventHandler<ScriptGeneratedEventArgs> ScriptGenerated
        {
            // Each subscription wraps the caller's handler in a new shim before forwarding it to
            // the shared instance.
            add { Static.Add_ScriptGenerated(new EventHandlerShim<ScriptGeneratedEventArgs>(value)); }
            // Removal wraps the handler in a fresh shim rather than reusing the one made on add.
            // Keep add and remove wrapping the same way so both pass an equivalently built shim.
            remove { Static.Remove_ScriptGenerated(new EventHandlerShim<ScriptGeneratedEventArgs>(value)); }
        }
        #endregion

        #region FeatureTrack Methods


        /// <summary>
        /// Raised when the Feature Manager receives a message. Typically includes logging information and error messages.
        /// </summary>
        public static event EventHandler<FeatureTrackMessageEventArgs> FeatureTrackMessage
        {
            // Same shim pattern as ScriptGenerated. Add and remove must stay symmetric.
            add { Static.Add_FeatureTrackMessage(new EventHandlerShim<FeatureTrackMessageEventArgs>(value)); }
            remove { Static.Remove_FeatureTrackMessage(new EventHandlerShim<FeatureTrackMessageEventArgs>(value)); }
        }
        /// <summary>
        /// Raised when a command has completed evaluation with feature track.
        /// </summary>
        public static event EventHandler<FeatureTrackCommandCompleteEventArgs> FeatureTrackCommandComplete
        {
            // Same shim pattern as the other events in this class.
            add { Static.Add_FeatureTrackCommandComplete(new EventHandlerShim<FeatureTrackCommandCompleteEventArgs>(value)); }
            remove { Static.Remove_FeatureTrackCommandComplete(new EventHandlerShim<FeatureTrackCommandCompleteEventArgs>(value)); }
        }
        #endregion


        #region Delete Hooks

        /// <summary>
        /// Raised when objects have actually been deleted.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<ICollection<IDocObject>>> ObjectsDeleteComplete
        {
            // The public event is ObjectsDeleteComplete, but it forwards to the ObjectsDeleted
            // hooks. Use the forwarded names when tracing it to the shared instance.
            add { Static.Add_ObjectsDeleted(new EventHandlerShim<SubjectEventArgs<ICollection<IDocObject>>>(value)); }
            remove { Static.Remove_ObjectsDeleted(new EventHandlerShim<SubjectEventArgs<ICollection<IDocObject>>>(value)); }
        }

        /// <summary>
        /// Raised when a command is about to delete objects.
        /// </summary>
        public static event CancelHandler<SubjectEventArgs<ICollection<IDocObject>>> AllowDelete
        {
            // Cancellable event that forwards to the ObjectsDeleting hooks through
            // CancelHandlerShim, not EventHandlerShim. Subscribers are reached before deletion,
            // unlike ObjectsDeleteComplete.
            add { Static.Add_ObjectsDeleting(new CancelHandlerShim<SubjectEventArgs<ICollection<IDocObject>>>(value)); }
            remove { Static.Remove_ObjectsDeleting(new CancelHandlerShim<SubjectEventArgs<ICollection<IDocObject>>>(value)); }
        }
        #endregion


        #region InstanceMethods

        /// <summary>
        /// Adds a replacement of the original moniker in the given document.
        /// </summary>
        public static void AddReplacement<T>(Document document, Moniker<T> original, Moniker<T> replacement) where T : class, IDocObject
        {
            Static.AddReplacement<T>(document, original, replacement);
        }

        /// <summary>
        /// Returns whatever collection the shared instance supplies. Callers get no separate copy
        /// from this facade.
        /// </summary>
        public static ICollection<Document> GetAllDocuments() { return Static.GetAllDocuments(); }
        /// <summary>
        /// A Guid that uniquely identifies a document across sessions
        /// </summary>
        public static Guid GetDocumentId(OblaLio.Api.V19.Document doc) { return Static.GetDocumentId(doc); }
        /// <summary>
        /// A number that uniquely identifies this document during this session, and is stable for the lifetime of the document, but this number can change after a save and reload.
        /// </summary>
        public static int GetDocumentRuntimeId(OblaLio.Api.V19.Document doc) { return Static.GetDocumentRuntimeId(doc); }
        /// <summary>
        /// Looks up by the Guid from GetDocumentId. Per its summary, that id identifies a document
        /// across sessions, unlike the int runtime key overload below.
        /// </summary>
        public static OblaLio.Api.V19.Document GetDocument(Guid id) { return Static.GetDocument(id); }
       /// <summary>
		/// Return the document with the given runtime key
		/// </summary>
        public static OblaLio.Api.V19.Document GetDocument(int runtimeKey) { return Static.GetDocument(runtimeKey); }
        #endregion

        #region Internal/Potentially Unstable Methods
        /// <summary>
        /// This function creates a patch sheet given a collection of boundary edges
        /// </summary>
         public static OblaLio.Api.V19.Modeler.Body CreatePatchSheet(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> curves) { return Static.CreatePatchSheet(curves); }

        /// <summary>
        /// Offsets the edges and Returns a collection of Trimmed Curves
        /// Performs an offset operation on the given curves on the given face.
        /// </summary>
         public static System.Collections.Generic.ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> OffsetLoops(ICollection<OblaLio.Api.V19.Modeler.Edge> edges, double distance, OblaLio.Api.V19.Modeler.Face face) { return Static.OffsetLoops(edges, distance, face); }

        /// <summary>
        /// Copies the edges of the given face and Returns a collection of Trimmed Curves.
        /// </summary>
         public static System.Collections.Generic.ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> CopyEdge(OblaLio.Api.V19.Modeler.Face face, ICollection<OblaLio.Api.V19.Modeler.Edge> edges, double distance) { return Static.CopyEdge(face, edges, distance); }

        /// <summary>
        /// Will load the given file, using the module dll that is loaded in the current Application.Instance.
        /// </summary>
        public static void OpenDocument(string filePath, string configFilePath) { Static.OpenDocument(filePath, configFilePath); }

        /// <summary>
        /// Takes the same parameter pair as OpenDocument and InsertDocument: a file path plus a
        /// configuration file path.
        /// </summary>
        public static void ExportDocument(string filePath, string configFilePath) { Static.ExportDocument(filePath, configFilePath); }

        /// <summary>
        /// Same parameter pair as OpenDocument.
        /// </summary>
        public static void InsertDocument(string filePath, string configFilePath) { Static.InsertDocument(filePath, configFilePath); }

        /// <summary>
        /// The bool result comes from the shared instance. Tool bodies and tool planes are passed
        /// as two separate collections.
        /// </summary>
        public static bool SplitOpenBodies(Modeler.Body targetBody, ICollection<Modeler.Body> toolBodies, ICollection<Geometry.Plane> toolPlanes, bool extendIntersections)
        {
            return Static.SplitOpenBodies(targetBody, toolBodies, toolPlanes, extendIntersections);
        }
		#endregion
		
        #region Wrapper
        /// <summary>
        /// Pairs with IsWrapperPostUpdating, which takes the ICustomWrapperPostUpdate interface
        /// rather than CustomWrapper.
        /// </summary>
        public static void RegisterCustomObjectPostUpdate(CustomWrapper wrapper) { Static.RegisterCustomObjectPostUpdate(wrapper); }

        /// <summary>
        /// Returns whether a wrapper is in a PostUpdate state
        /// </summary>
        public static bool IsWrapperPostUpdating(ICustomWrapperPostUpdate wrapper) { return Static.IsCustomObjectPostUpdating(wrapper); }
        #endregion

        #region Workbench Methods

        /// <summary>
        /// Attaches the work bench to the document
        /// </summary>
        public static void AttachWorkbenchToDocument(Document doc) { Static.AttachWorkbenchToDocument(doc); }
        
        /// <summary>
        /// De-Attaches the work bench to the document
        /// </summary>
        public static void DeAttachWorkbenchToDocument(Document doc) { Static.DeAttachWorkbenchToDocument(doc); }

        /// <summary>
        /// Update the document to the end.
        /// </summary>
        public static bool FeatureTrackRunToEnd(Document doc) { return Static.FeatureTrackRunToEnd(doc); }

        /// <summary>
        /// Log UpdateParameterCommand data.
        /// </summary>
        public static void LogUpdateParameterCommand(Command command) { Static.LogUpdateParameterCommand(command); }

        /// <summary>
        /// This is the only member that does not go through the shared instance. It calls
        /// DesignBody.CreateNonManifold directly with the same arguments.
        /// </summary>
        public static DesignBody CreateNonManifoldDesignBody(Part parent, string name, Modeler.Body body) { return DesignBody.CreateNonManifold(parent, name, body); }
        #endregion

        #region Progress Tracker

        /// <summary>
        /// Read-only flag forwarded from the shared instance on each access. It is never cached
        /// here.
        /// </summary>
        public static bool IsProgressTrackerEnabled { get { return Static.IsProgressTrackerEnabled; } }

        #endregion

    }
}
