/*
 * Wraps a model manager core object around one root configuration, which the constructor creates
 * and shares with the query, engine and reference manager, while the other sub-managers are handed
 * this instance. After construction, Load may attach saved data, and then Initialize must run;
 * ForceSynchronization does nothing until it has. On a fresh start Initialize records an undo
 * baseline and imports the root assembly with tracking off; after Load it resumes body tracking
 * and records the baseline instead. Imports and synchronization run inside a
 * ConfigurationTransformSuppressor, undo states pair an engine rollmark with the connectivity
 * delta, and assembly and part notifications plus log calls are passed on to registered handlers
 * and the optional logger.
 */
namespace OblaLio.CyroTra
{
	using ElroNia;
	using ElroNia.BRep;
	using ElroNia.ComponentReferences;
	using ElroNia.Messaging;
	using ElroNia.StateManagement;
	using ElroNia.SupplementalDataReferences;
	using Melmedex.Common.Interop.PMExporter;
	using ModelManagerCoreNs = global::Melmedex.Modeling.ModelManager;
	using OblaLio.CyroTra.BRep;
	using OblaLio.CyroTra.SupplementalDataProcessing;
	using OblaLio.CyroTra.Synchronization;
	using OblaLio.Geometry;
	using OblaLio.CyroTra.ComponentProcessing;
	using OblaLio.CyroTra.Messaging;
	using OblaLio.CyroTra.StateManagement;
	using OblaLio.CyroTra.Utilities;
	using System;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// This is an implementation of the CyroTra meant for use with the OblaLio software.
	/// </summary>
	public class CyroTra : ICyroTra, ICyroTraUpdateNotifications, ICyroTraLogger
	{
		//================================================================================================
		// Constructors / Initialization Methods
		//================================================================================================
		#region Constructors / Initialization Methods
		internal CyroTra(ModelManagerCoreNs.ICyroTra modelManager)
		{
			MelmedexEnvironment.Initialize();

			// The query, engine and reference manager all work on this one configuration, and the
			// engine also uses the query built here.
			_rootConfiguration = modelManager.CreateConfiguration();
			_modelManagerQuery = new CyroTraQuery(modelManager, _rootConfiguration);
			_modelManagerEngine = new CyroTraEngine(_modelManagerQuery, modelManager, _rootConfiguration);
			_referenceManager = new MelmedexReferenceManager(_modelManagerQuery, modelManager, _rootConfiguration);

			// Each sub-manager below except the name generator is given this instance while
			// Document, Logger and the two providers are still unset, since those are assigned
			// only in Initialize.
			_supplementalDataManager = new SupplementalDataProcessing.MelmedexSupplementalDataManager(this);
			_componentManager = new ComponentProcessing.MelmedexComponentManager(this);
			_uniqueNameGenerator = new Utilities.MelmedexUniqueNameGenerator();
			_connectivityManager = new MelmedexConnectivityManager(this);
			_bodyTrackerUpdateManager = new MelmedexNominalBodyUpdateTrackerManager(this);
			_modelingQueryHelper = new MelmedexModelingQueryHelper(this);
			_modelSynchronizationManager = new Synchronization.MelmedexModelSynchronizationManager(this);



			_statusMessageManager = new Messaging.MelmedexStatusMessageManager(this);


			// Load sets WasResumed, and Initialize reads it to choose between importing the root
			// assembly and resuming tracking.
			IsInitialized = false;
			WasResumed = false;

			_notificationHandlers = new List<ICyroTraUpdateNotifications>();
		}

		/// <summary>
		/// Hands a new wrapper of _rootConfiguration to the session's model manager core for
		/// deletion; the fields here keep referring to the configuration afterwards.
		/// </summary>
		public void Release()
		{
			MelmedexSessionModelManager.Instance.ModelManagerCore.DeleteConfiguration(this.Configuration);
		}

		/// <summary>
		/// Runs once: a second call returns at once and does not replace the document, providers or
		/// logger. The logger is stored before any import so the log dump at the end can use it.
		/// </summary>
		public void Initialize(IDocument document, IMelmedexGroupInformationProvider groupInformationProvider,
			IMelmedexMeshBodyInformationProvider meshBodyInformationProvider,
			ICyroTraLogger logger)
		{
			if (IsInitialized == true)
			{
				return;
			}

			_document = document;
			_groupInformationProvider = groupInformationProvider;
			_meshBodyInformationProvider = meshBodyInformationProvider;
			this.Logger = logger;

			if (WasResumed == false)
			{
				// On a fresh start _previousState is null, so this records the pre-import rollmark
				// as the baseline and the returned reference is dropped; the next undo reference
				// can then roll back to before the import.
				CreateUndoReference();

				using (ConfigurationTransformSuppressor suppressor = new ConfigurationTransformSuppressor(document))
				{
					// Tracking is off only while the import runs, and the suppressor keeps
					// SuppressActiveConfiguration set for that same span.
					this.DisableTracking = true;
					_componentManager.Import(RootAssembly, _groupInformationProvider);
					this.DisableTracking = false;
				}
			}
			else
			{
				// After Load, tracking resumes first and the baseline then captures the loaded
				// data, not an empty model.
				_bodyTrackerUpdateManager.ResumeTracking();
				CreateUndoReference();
			}

			// Set only after the import or resume has finished, so ForceSynchronization stays a
			// no-op until this point.
			IsInitialized = true;

			LogPartManagerContents();
		}
		#endregion


		#region Interface Members


		public void SetPersistenceKey(string key)
		{
			if (_rootConfiguration != null)
			{
				_rootConfiguration.PersistenceKey = key;
			}
		}

		/// <summary>
		/// Passes the three change lists and the hint unchanged to the synchronization manager
		/// while suppression is on, then clears WasSynchForced, so that flag is true only between a
		/// ForceSynchronization and the next Update or undo.
		/// </summary>
		public void Update(List<IEvaluation> addedEntities, List<IEvaluation> changedEntities, List<IEvaluation> deletedEntities, eUpdateHint updateHint)
		{
			using (ConfigurationTransformSuppressor suppressor = new ConfigurationTransformSuppressor(_document))
			{
				_modelSynchronizationManager.Synchoronize(addedEntities, changedEntities, deletedEntities, updateHint);
			}

			WasSynchForced = false;

			LogPartManagerContents();
		}

		/// <summary>
		/// Rebuilds from scratch: component, connectivity and body-tracker state is cleared, the
		/// root part's moniker is mapped to the root assembly again, and the whole root assembly is
		/// imported anew.
		/// </summary>
		public void ForceSynchronization()
		{
			if (IsInitialized == false)
			{
				return;
			}

			_componentManager.ClearForForcedSyncronization();
			_connectivityManager.Clear();
			_bodyTrackerUpdateManager.Clear();

			IPart rootPart = StaticUtilities.GetRootPartFromDocument(this.Document);
			// Runs after the connectivity manager is cleared and before the import, so the root
			// moniker already resolves while importing; RootAssembly was created during
			// Initialize, so the same reference is reused.
			this.ConnectivityManager.AssemblyReferenceDictionary.Add(rootPart.Moniker, this.RootAssembly);

			using (ConfigurationTransformSuppressor suppressor = new ConfigurationTransformSuppressor(_document))
			{
				this.DisableTracking = true;
				_componentManager.Import(RootAssembly, _groupInformationProvider);
				this.DisableTracking = false;
			}

			WasSynchForced = true;
			LogPartManagerContents();
		}

		/// <summary>
		/// Returns null when nothing changed since the last state: a baseline exists, the engine
		/// sees no changes after its rollmark, and the connectivity delta is empty. Otherwise it
		/// takes a new rollmark and builds a reference from the baseline (null on the first call)
		/// to the new state with the pending delta. For example, two calls with no edits between
		/// them: the second returns null and leaves the baseline alone.
		/// </summary>
		public IMelmedexModelingUndoReference CreateUndoReference()
		{
			if (_previousState != null && _modelManagerEngine.HasAnyChangesAfterRollmark(_previousState.RollmarkCOM) == false)
			{
				if (_connectivityManager.Delta.IsEmpty() == true)
				{
					return null;
				}
			}

			MelmedexModelingState state = new MelmedexModelingState(_modelManagerEngine.CreateRollmark(), this);
			MelmedexModelingUndoReference undoReference = new MelmedexModelingUndoReference(_previousState, state, _connectivityManager.Delta);

			// The baseline is a new state built from state, not the object held inside the
			// returned reference.
			_previousState = new MelmedexModelingState(state);
			// Must follow the reference's construction, which takes the current Delta, so the next
			// reference carries only later changes.
			_connectivityManager.ResetDelta();

			return undoReference;
		}

		/// <summary>
		/// Accepts only MelmedexModelingUndoReference objects whose PreviousState is a
		/// MelmedexModelingState; anything else throws ArgumentException, including the reference
		/// from the very first CreateUndoReference call, whose previous state is null.
		/// </summary>
		public void ApplyUndoReference(IMelmedexModelingUndoReference modelingUndoReference)
		{
			MelmedexModelingUndoReference undoReference = modelingUndoReference as MelmedexModelingUndoReference;
			if (undoReference == null)
			{
				throw new ArgumentException("Melmedex Modeling undo reference is not of correct type");
			}

			MelmedexModelingState state = undoReference.PreviousState as MelmedexModelingState;
			if (state == null)
			{
				throw new ArgumentException("Melmedex Modeling state is not of correct type");
			}

			// The engine rolls back first, then the stored connectivity delta is applied and
			// reset, so no pending delta is left for the next CreateUndoReference.
			_modelManagerEngine.SetToRollmark(state.RollmarkCOM);

			_connectivityManager.ApplyDelta(undoReference.ConnectivityManagerDelta);
			_connectivityManager.ResetDelta();

			// The body tracker is swapped for the one captured with the state. If that object is
			// not an MelmedexNominalBodyUpdateTrackerManager, the field becomes null.
			_bodyTrackerUpdateManager = state.BodyUpdateTrackerManagerAtState as MelmedexNominalBodyUpdateTrackerManager;
			// The restored state becomes the new baseline, so a later CreateUndoReference compares
			// against this rollmark.
			_previousState = new MelmedexModelingState(state);

			WasSynchForced = false;
			LogPartManagerContents();
		}

		/// <summary>
		/// Raises the static event with a null sender, so subscribers hear of changes from every
		/// instance and cannot tell which one raised it.
		/// </summary>
		public void SignalModelModified()
		{
			if (GeometryModelChanged != null)
			{
				GeometryModelChanged(null, EventArgs.Empty);
			}
		}

		/// <summary>
		/// File names are appended straight to directoryPath with no separator, so a path of "dbg"
		/// gives "dbgexported.xml"; Save uses Path.Combine instead.
		/// </summary>
		public void ExportDebugData(string directoryPath)
		{
			BrExport export = new BrExport();
			export.ExportName = directoryPath + "exported.xml";
			export.ExportAssembly(PartManager.Assemblies[1], Melmedex.Common.Interop.exportTypes.eXpExpOut.eXpExpOutGPart, 0);

			PartManager.SaveToFile(directoryPath + "exported.pmdb", 0, Melmedex.Common.Interop.DSPartMgrTypes.eEntityState.kEntityStateAllStates);
		}
		/// <summary>
		/// Writes PartManager.pmdb under directoryPath and lets the connectivity manager write its
		/// own data there; Load reads the same file name back.
		/// </summary>
		public void Save(string directoryPath)
		{
			this.PartManager.SaveToFile(Path.Combine(directoryPath, "PartManager.pmdb"), 0, Melmedex.Common.Interop.DSPartMgrTypes.eEntityState.kEntityStateAllStates);
			this._connectivityManager.Save(directoryPath);
		}

		public void ExportToMMDOCFileFormat(string directoryPath, string fileName)
		{
			MelmedexSessionModelManager.Instance.ModelManagerCore.SaveConfigurationToFile(this.Configuration, directoryPath, fileName);
		}

		/// <summary>
		/// Attaches the saved part-manager database, reloads connectivity, and builds the root
		/// assembly reference from the configuration's root assembly instead of creating one. It
		/// leaves IsInitialized false, so Initialize must still run, and it will then resume rather
		/// than import.
		/// </summary>
		public void Load(IDocument document, string directoryPath)
		{
			_document = document;

			_modelManagerEngine.AttachPMDB(Path.Combine(directoryPath, "PartManager.pmdb"));
			this._connectivityManager.Load(directoryPath);

			_rootAssemblyReference = new ComponentReferences.MelmedexAssemblyReference(this.ModelManagerQuery, this.RootConfiguration.RootAssembly);

			WasResumed = true;
		}

		#region I

		public IDocument Document
		{
			get { return _document; }
		}

		/// <summary>
		/// Builds a new wrapper on every access, so PartManager and Release each get their own.
		/// </summary>
		public global::ElroNia.IMelmedexNativeConfiguration Configuration
		{
			get { return new MelmedexNativeConfiguration(_rootConfiguration); }
		}

		/// <summary>
		/// Created by the component manager on first access unless Load has already set it; later
		/// reads return the same reference.
		/// </summary>
		public IMelmedexAssemblyReference RootAssembly
		{
			get
			{
				if (_rootAssemblyReference == null)
				{
					_rootAssemblyReference = _componentManager.CreateRootAssembly();
				}

				return _rootAssemblyReference;
			}
		}

		public Boolean IsInitialized { get; private set; }
		public Boolean WasResumed { get; private set; }
		public Boolean WasSynchForced { get; private set; }

		public ICyroTraEngine ModelManagerEngine
		{
			get { return _modelManagerEngine; }
		}

		public ICyroTraQuery ModelManagerQuery
		{
			get { return _modelManagerQuery; }
		}

		public ICyroTraLogger Logger { get; private set; }

		public Melmedex.Common.Interop.DSPartMgr.IPmPartMgr PartManager
		{
			get { return Configuration.RawConfiguration.PartManager; }
		}

		public IMelmedexConnectivityManager ConnectivityManager
		{
			get { return _connectivityManager; }
		}

		public IMelmedexBodyUpdateTrackerManager BodyTrackerUpdateManager
		{
			get { return _bodyTrackerUpdateManager; }
		}

		public IMelmedexModelingQueryHelper QueryHelper
		{
			get { return _modelingQueryHelper; }
		}

		public IMelmedexStatusMessageManager StatusMessageManager
		{
			get { return _statusMessageManager; }
		}

		public IMelmedexReferenceManager ReferenceManager
		{
			get { return _referenceManager; }
		}

		/// <summary>
		/// Adding a handler twice has no effect, so each one is notified once per event.
		/// </summary>
		public void RegisterNotificationHandler(ICyroTraUpdateNotifications handler)
		{
			if (_notificationHandlers.Contains(handler) == false)
			{
				_notificationHandlers.Add(handler);
			}
		}

		/// <summary>
		/// Removing a handler that is not registered does nothing.
		/// </summary>
		public void UnregisterNotificationHandler(ICyroTraUpdateNotifications handler)
		{
			if (_notificationHandlers.Contains(handler) == true)
			{
				_notificationHandlers.Remove(handler);
			}
		}

		public IMelmedexGroupInformationProvider GroupInformationProvider
		{
			get { return _groupInformationProvider; }
		}
		/// <summary>
		/// The environment variable is read once per process and cached in a static field; only the
		/// exact value "1" yields true, and later changes to the variable are ignored.
		/// </summary>
		public static bool IsObjectSynchDisabled
		{
			get
			{
				if (_isObjectSynchDisabled.HasValue == false)
				{
					_isObjectSynchDisabled = Environment.GetEnvironmentVariable("ANS_MM_DISABLE_OBJECT") == "1" ? true : false;
				}

				return _isObjectSynchDisabled.Value;
			}
		}

		/// <summary>
		/// Each notification method below passes its arguments unchanged, the given modelManager
		/// included, to every handler in registration order.
		/// </summary>
		public void OnAssemblyCreated(ICyroTra modelManager, IMelmedexAssemblyReference assemblyReference)
		{
			foreach (ICyroTraUpdateNotifications notificationHandler in NotificationHandlersPriorToUpdate)
			{
				notificationHandler.OnAssemblyCreated(modelManager, assemblyReference);
			}
		}

		public void OnAssemblyAboutToBeDeleted(ICyroTra modelManager, IMelmedexAssemblyReference assemblyReference)
		{
			foreach (ICyroTraUpdateNotifications notificationHandler in NotificationHandlersPriorToUpdate)
			{
				notificationHandler.OnAssemblyAboutToBeDeleted(modelManager, assemblyReference);
			}
		}

		public void OnAssemblyDeleted(ICyroTra modelManager, IMelmedexAssemblyReference assemblyReference)
		{
			foreach (ICyroTraUpdateNotifications notificationHandler in NotificationHandlersPriorToUpdate)
			{
				notificationHandler.OnAssemblyDeleted(modelManager, assemblyReference);
			}
		}

		public void OnPartCreated(ICyroTra modelManager, IMelmedexPartReference partReference)
		{
			foreach (ICyroTraUpdateNotifications notificationHandler in NotificationHandlersPriorToUpdate)
			{
				notificationHandler.OnPartCreated(modelManager, partReference);
			}
		}

		public void OnPartAboutToBeDeleted(ICyroTra modelManager, IMelmedexPartReference partReference)
		{
			foreach (ICyroTraUpdateNotifications notificationHandler in NotificationHandlersPriorToUpdate)
			{
				notificationHandler.OnPartAboutToBeDeleted(modelManager, partReference);
			}
		}

		public void OnPartDeleted(ICyroTra modelManager, IMelmedexPartReference partReference)
		{
			foreach (ICyroTraUpdateNotifications notificationHandler in NotificationHandlersPriorToUpdate)
			{
				notificationHandler.OnPartDeleted(modelManager, partReference);
			}
		}

		public void OnPartTransformChanged(ICyroTra modelManager, IMelmedexPartReference partReference)
		{
			foreach (ICyroTraUpdateNotifications notificationHandler in NotificationHandlersPriorToUpdate)
			{
				notificationHandler.OnPartTransformChanged(modelManager, partReference);
			}
		}

		public void OnTopologyUpdated(ICyroTra modelManager, IMelmedexTopologyUpdateCollection topologyUpdates)
		{
			foreach (ICyroTraUpdateNotifications notificationHandler in NotificationHandlersPriorToUpdate)
			{
				notificationHandler.OnTopologyUpdated(modelManager, topologyUpdates);
			}
		}

		public void OnSuppressionChanged(ICyroTra modelManager, IMelmedexPartReference partReference, Boolean isSuppressed)
		{
			foreach (ICyroTraUpdateNotifications notificationHandler in NotificationHandlersPriorToUpdate)
			{
				notificationHandler.OnSuppressionChanged(modelManager, partReference, isSuppressed);
			}
		}


		/// <summary>
		/// Returns a copy, so a handler can register or unregister during a callback without
		/// changing the list being looped over.
		/// </summary>
		private List<ICyroTraUpdateNotifications> NotificationHandlersPriorToUpdate
		{
			get { return new List<ICyroTraUpdateNotifications>(_notificationHandlers); }
		}

		/// <summary>
		/// False when no logger has been set.
		/// </summary>
		public bool IsLoggingEnabled
		{
			get
			{
				return ((this.Logger != null)
					&& (this.Logger.IsLoggingEnabled == true)) ? true : false;
			}
		}

		/// <summary>
		/// These four overloads pass entries to Logger and do nothing until Initialize supplies
		/// one, or when it was given null.
		/// </summary>
		public void WriteLogEntry(string entry, int tabLevel)
		{
			if (this.Logger != null)
			{
				this.Logger.WriteLogEntry(entry, tabLevel);
			}
		}

		public void WriteLogEntry(string entry)
		{
			if (this.Logger != null)
			{
				this.Logger.WriteLogEntry(entry);
			}
		}

		public void WriteLogEntryLine(string entry, int tabLevel)
		{
			if (this.Logger != null)
			{
				this.Logger.WriteLogEntryLine(entry, tabLevel);
			}
		}

		public void WriteLogEntryLine(string entry)
		{
			if (this.Logger != null)
			{
				this.Logger.WriteLogEntryLine(entry);
			}
		}

		#endregion


		#endregion

		//================================================================================================
		// Event-Related Members
		//================================================================================================
		#region Event-Related Members

		public static event EventHandler GeometryModelChanged;
		#endregion


		//================================================================================================
		// Manager Access Members
		//================================================================================================
		#region Manager Access Members

		public bool DisableTracking { get; set; }

		public ModelManagerCoreNs.IMelmedexConfiguration RootConfiguration
		{
			get { return _rootConfiguration; }
		}

		public MelmedexUniqueNameGenerator UniqueNameGenerator
		{
			get { return _uniqueNameGenerator; }
		}

		public MelmedexComponentManager ComponentManager
		{
			get { return _componentManager; }
		}

		public MelmedexSupplementalDataManager SupplementalDataManager
		{
			get { return _supplementalDataManager; }
		}

		public IMelmedexMeshBodyInformationProvider MeshBodyInformationProvider
		{
			get { return _meshBodyInformationProvider; }
		}
		#endregion


		//================================================================================================
		// Utilities Methods
		//================================================================================================
		#region Utilities Methods

		public void LogPartManagerContents()
		{
			// Skips the dump when there is no logger or logging is off; Initialize, Update,
			// ForceSynchronization and ApplyUndoReference all call this last.
			if ((this.Logger == null) || (this.Logger.IsLoggingEnabled == false))
			{
				return;
			}

			MelmedexPartManagerDumper dumper = new MelmedexPartManagerDumper();
			dumper.DumpToLog(this);
		}
		#endregion


		//================================================================================================
		// Private Member
		//================================================================================================
		#region Private Members

		private IDocument _document;
		/// <summary>
		/// RootConfiguration returns this directly, while Configuration wraps it anew on each read.
		/// </summary>
		private ModelManagerCoreNs.IMelmedexConfiguration _rootConfiguration;

		private readonly ICyroTraEngine _modelManagerEngine;
		private readonly ICyroTraQuery _modelManagerQuery;

		private IMelmedexAssemblyReference _rootAssemblyReference;

		private readonly MelmedexReferenceManager _referenceManager;

		/// <summary>
		/// Baseline for CreateUndoReference and ApplyUndoReference; null until the first
		/// CreateUndoReference call.
		/// </summary>
		private MelmedexModelingState _previousState;

		private readonly MelmedexComponentManager _componentManager;
		private readonly MelmedexSupplementalDataManager _supplementalDataManager;
		private readonly MelmedexUniqueNameGenerator _uniqueNameGenerator;

		private IMelmedexGroupInformationProvider _groupInformationProvider;
		private IMelmedexMeshBodyInformationProvider _meshBodyInformationProvider;

		private MelmedexConnectivityManager _connectivityManager;
		/// <summary>
		/// Not readonly because ApplyUndoReference swaps in the tracker saved with the restored
		/// state.
		/// </summary>
		private MelmedexNominalBodyUpdateTrackerManager _bodyTrackerUpdateManager;

		private readonly IMelmedexModelingQueryHelper _modelingQueryHelper;

		private readonly MelmedexModelSynchronizationManager _modelSynchronizationManager;


		private readonly MelmedexStatusMessageManager _statusMessageManager;




		private readonly List<ICyroTraUpdateNotifications> _notificationHandlers;

		/// <summary>
		/// Null until IsObjectSynchDisabled is first read, then fixed for the process.
		/// </summary>
		private static Boolean? _isObjectSynchDisabled;
		#endregion

	}
}
