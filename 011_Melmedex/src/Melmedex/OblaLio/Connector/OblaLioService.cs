/*
 * Sets up lifetime sponsorship for objects shared over .NET Remoting and declares the callback,
 * helper and result-code contracts used across that connection. Sponsor is a single shared
 * instance that renews the lease of each remote object registered with it. LeaseHelper reads an
 * object's lease and returns null when the object has none. RemoteKeyDictionary ties sponsorship
 * to membership: a key is registered with the Sponsor when the indexer first stores it and
 * unregistered when Remove or Clear takes it out. Every other way of adding or removing entries
 * throws, so entries can only enter and leave through the paths that update the Sponsor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting;

namespace Melmedex.OblaLio.Connector
{
    /// <summary>
    /// Integer status codes, with zero meaning success and minus one meaning failure.
    /// </summary>
    internal static class Result
    {
        public const int Success = 0;
        public const int Failure = -1;
    }

    public interface ICallback
    {
        void onRaiseProjectWindow();
        void onStateChange(int stateValue);
        void onFileSave(string filename);
        void onQueueFileForPostSCStopRemoval(string filePath);
        void onAllowProcessTermination(bool allowTermination);
        string onCloseSC(bool moveFileToBackup);
        void onParameterCreated(string parameterName, double parameterValue);
        void onParameterChanged(string parameterName, double parameterValue);
        void onParameterRemoved(string parameterName);
        /// <summary>
        /// The "2" variants carry the same name and value as the plain forms, plus unit type, unit
        /// and read-only flag passed as integers.
        /// </summary>
        void onParameterCreated2(string parameterName, double parameterValue, int unitType, int unit, int readOnly);
        void onParameterChanged2(string parameterName, double parameterValue, int unitType, int unit, int readOnly);
        void onParameterRenamed(string oldParameterName, string newParameterName);
        int onSaveProject();
        void registerImportedFile(string filename);
        void unregisterImportedFile(string filename);
        string getCurrentWorkingDirectory();
        void onBusyStateChange(int isBusy);
        string onGetUserFolderPath();
        string onGetPermanentFilesFolderPath();
        void onRefreshInput();
        bool DoesNeedRefresh();
        void onCleanUpGeometryCell();
        string GetGeometryCellPreference(string preferenceName);
        int GetProjectLengthUnit();
        int GetProjectAngleUnit();
        string GetWB2TemporaryFolder();
        void onSetUnitInAddin(string unitSystemName);
        void onLogSCExit();
        void PostSCErrorMessage(string message);
        void PostSCWarningMessage(string message);
        void onModelingModeEnabled();
        void onModelingModeDisabled();
    }

    public interface IHelper
    {
        void ActivateOblaLio();
        void AllowCallBacks(bool allow);
        void SetGeometryCellUpdating(bool isGeomCellUpdating);
        void SetProjectName(string projName);
        void SetUniqueSystemName(string sysName);
        void SetFrameworkPID(int fwPID);
        void SetProjectSavedStatus(int savedStatus);
        void SetGeometryCellRefreshing(bool isGeomCellRefreshing);
        void PublishParameters();
        int AttachToGeometry(string strFileName, string plugInName, int importAttachOption);
        int OpenSCDOC(string strSCDOCFile);
        int DoSave(string strSCDOCFile);
        void SetUnit(int lengthUnit, int angleUnit);
        void UpdateAllWB2ToSCPreferences(Dictionary<string, object> SCPrefs);
        int RunScript(string strFileName, bool useAsMacro);
        int Generate();
        int Export(string strFileName);
        int SetSystemId(string strSystemId);
        int SetSystemName(string strSystemName);
        int UpdateParameters(Dictionary<string, double> parametersInWB2, out bool assignmentStatus);
        /// <summary>
        /// Unlike UpdateParameters, this reports two separate outcomes: whether the assignment
        /// succeeded and whether any parameter value actually changed.
        /// </summary>
        int UpdateParameters2(Dictionary<string, double> parametersInWB2, int[] unitArray,
        out bool isParamAssignmentSucceeded, out bool isParameterValuesChanged);
        int UpdateCADParameters();
        List<Dictionary<string, string>> GetTransferDataFeatures();
        string GetPlugInInstance();
        int GetModelerState();
        int FileNew();
        int SetNeedSaving(int flag);
        int GetNeedSaving();
        int GetProcessId();
        void RefreshImportFeature(string filePath, string projectFolder);
        void ReplaceImportFeatureSource(string originalSource, string newSource, string projectFolder);
        void RepairImportAttachFeatureFileSource(string originalSource, string newSource, bool fileRepaired);
        void UnregisterImportedFiles();
        string GetModelFile();
        bool SetModelPathAndFile(string path, string fileName);
        bool IsModelingModeEnabled();
        void ExitOblaLio();
        bool ExitApplication();
    }

    /// <summary>
    /// A private constructor and a static initializer mean only one Sponsor ever exists. It derives
    /// from MarshalByRefObject so that lease managers in other application domains can call Renewal
    /// on it by reference.
    /// </summary>
    public sealed class Sponsor : MarshalByRefObject, ISponsor
    {
        private static readonly Sponsor instance;
        static Sponsor()
        {
            instance = new Sponsor();
        }
        private Sponsor() { }

        public static Sponsor Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Returning null gives the sponsor an infinite lease, so the sponsor itself cannot expire
        /// while other objects depend on it for renewal.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Objects without a remoting lease make GetLifetimeLease return null and are skipped
        /// without error, so passing a purely local object does nothing.
        /// </summary>
        public void Register(MarshalByRefObject obj)
        {
            var lease = obj.GetLifetimeLease();
            if (lease != null)
            {
                lease.Register(this);
            }
        }

        public void Unregister(MarshalByRefObject obj)
        {
            var lease = obj.GetLifetimeLease();
            if (lease != null)
            {
                lease.Unregister(this);
            }
        }

        /// <summary>
        /// Each renewal extends the lease by its own initial time. For example, a lease that
        /// started at five minutes gets another five minutes whenever it nears expiry, and this
        /// repeats until Unregister detaches the sponsor.
        /// </summary>
        public TimeSpan Renewal(ILease lease)
        {
            return lease.InitialLeaseTime;
        }

    }

    internal static class LeaseHelper
    {
        /// <summary>
        /// The "as" cast turns both a missing lifetime service and one that is not an ILease into
        /// null, which callers test before using the result.
        /// </summary>
        public static ILease GetLifetimeLease(this MarshalByRefObject obj)
        {
            var lease = RemotingServices.GetLifetimeService(obj) as ILease;
            return lease;
        }
    }

    // The callback dictionaries from client to server require the key to exist after the call to remove it.
    // We implement a special dictionary here to hook the removal so we can unregister the lease.
    class RemoteKeyDictionary<TMarshalByRefObject, TValue> : IDictionary<TMarshalByRefObject, TValue>
        where TMarshalByRefObject : MarshalByRefObject
    {

        private readonly Dictionary<TMarshalByRefObject, TValue> dict = new Dictionary<TMarshalByRefObject, TValue>();

        #region IDictionary<TMarshalByRefObject,TValue> Members

        /// <summary>
        /// Blocked so that every insert goes through the indexer setter, which is the only place a
        /// key gets registered with the Sponsor.
        /// </summary>
        void IDictionary<TMarshalByRefObject, TValue>.Add(TMarshalByRefObject key, TValue value)
        {
            throw new NotSupportedException();
        }

        public bool ContainsKey(TMarshalByRefObject key)
        {
            return dict.ContainsKey(key);
        }

        public ICollection<TMarshalByRefObject> Keys
        {
            get { return dict.Keys; }
        }

        /// <summary>
        /// The lease is unregistered only when the key was actually present. Removing an unknown
        /// key, or the same key twice, returns false and leaves sponsorship untouched.
        /// </summary>
        public bool Remove(TMarshalByRefObject key)
        {
            if (dict.Remove(key))
            {
                Sponsor.Instance.Unregister(key);
                return true;
            }
            return false;
        }

        public bool TryGetValue(TMarshalByRefObject key, out TValue value)
        {
            return dict.TryGetValue(key, out value);
        }

        public ICollection<TValue> Values
        {
            get { return dict.Values; }
        }

        public TValue this[TMarshalByRefObject key]
        {
            get
            {
                return dict[key];
            }
            set
            {
                // Registering only when the key is new avoids adding the sponsor to the same lease
                // twice when a value is overwritten. Because Register runs first, an exception
                // there leaves the key unstored.
                if (!dict.ContainsKey(key))
                {
                    Sponsor.Instance.Register(key);
                }
                dict[key] = value;
            }
        }

        #endregion

        #region ICollection<KeyValuePair<TMarshalByRefObject,TValue>> Members

        void ICollection<KeyValuePair<TMarshalByRefObject, TValue>>.Add(KeyValuePair<TMarshalByRefObject, TValue> item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// All keys are unregistered before the entries are dropped. The loop does not modify the
        /// dictionary while enumerating it, since the clear happens afterwards.
        /// </summary>
        public void Clear()
        {
            foreach (var key in dict.Keys)
            {
                Sponsor.Instance.Unregister(key);
            }
            dict.Clear();
        }

        bool ICollection<KeyValuePair<TMarshalByRefObject, TValue>>.Contains(KeyValuePair<TMarshalByRefObject, TValue> item)
        {
            throw new NotSupportedException();
        }

        void ICollection<KeyValuePair<TMarshalByRefObject, TValue>>.CopyTo(KeyValuePair<TMarshalByRefObject, TValue>[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        public int Count
        {
            get
            {
                return dict.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Removal by key/value pair is unsupported, so the key-based Remove is the only removal
        /// path apart from Clear, and both unregister the lease.
        /// </summary>
        bool ICollection<KeyValuePair<TMarshalByRefObject, TValue>>.Remove(KeyValuePair<TMarshalByRefObject, TValue> item)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IEnumerable<KeyValuePair<TMarshalByRefObject,TValue>> Members

        /// <summary>
        /// This returns the inner dictionary's enumerator. Changing the dictionary during
        /// enumeration therefore throws InvalidOperationException, as it does for Dictionary.
        /// </summary>
        public IEnumerator<KeyValuePair<TMarshalByRefObject, TValue>> GetEnumerator()
        {
            return dict.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }

  }
