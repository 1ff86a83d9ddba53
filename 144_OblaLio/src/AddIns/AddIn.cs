/*
 * Wraps one add-in that a manifest or a registration describes. It creates the add-in object in
 * the current AppDomain, in a new AppDomain or in a separate process, connects it, and then
 * forwards custom-object, lightweight-object, ribbon, overlay-help and command requests to it.
 * Most forwarding members test addInObject against the API versions from V23 down to V20 first.
 * Only when ApplicationHelper.Instance.IsDisco is false do they call a NoInlining helper that
 * tests the V19 to V14 types, and they return a fixed default when nothing matches. The expected
 * order is Initialize (or Register), then the UI setup members, then Disconnect. Initialize and
 * the UI setup members trace failures and append them to lastError, while Register and the
 * forwarding members let exceptions through.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Api.V20.Extensibility;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Ribbon;
using OblaLio.UserInterface;
using IScriptExtensibility = OblaLio.Api.V20.Extensibility.IScriptExtensibility;
using IVersionedScriptExtensibility = OblaLio.Api.V20.Extensibility.IVersionedScriptExtensibility;
using Point3D = OblaLio.Geometry.Point3D;
using OblaLio.Properties;
using System.Threading;
using ApiVersion = OblaLio.Scripting.ApiVersion;

namespace OblaLio.AddIns
{
    internal class AddIn : ICustomObjectForwarder, IImplicitCustomObjectForwarder, IAddIn
    {
        private readonly string name;
        private readonly string description;
        private readonly string assemblyFileName;
        private readonly string assemblyPath;
        /// <summary>
        /// Path of the manifest file. LoadForSession checks that this file exists and hands it back
        /// to AddInManager.Instance.LoadAddIn.
        /// </summary>
        private readonly string manifestPath;
        private readonly string typeName;
        /// <summary>
        /// Chooses the creation strategy in Initialize. A value other than the three handled cases
        /// leaves addInObject null, and Initialize then records "Failed to create add-in object.".
        /// </summary>
        private readonly AddInHost host;

        /// <summary>
        /// Filled lazily by UpdateAssemblyAttributes from the loaded assembly's company attribute,
        /// and stays null while no assembly is held.
        /// </summary>
        private string publisher;
        /// <summary>
        /// Persisted preference. Setting IsEnabled writes it to UserSettings.Default.AddIns,
        /// whereas isSessionEnabled below is never saved.
        /// </summary>
        private bool enabled;
        private bool isSessionEnabled;
        private bool internalAddin;
        /// <summary>
        /// Only exposed through AllowOnDemandLoad; nothing in this class acts on it.
        /// </summary>
        private bool allowOnDemandLoad;
        /// <summary>
        /// Result of the last Connect call, cleared by Disconnect; Disconnect also uses it as its
        /// guard, so an add-in that never connected is never disconnected.
        /// </summary>
        private bool connected;
        /// <summary>
        /// Set only after a ribbon document was read successfully; it then stops both
        /// InitializeRibbon and InitializeCustomUI from asking the add-in again.
        /// </summary>
        private bool ribbonInitialized;
        /// <summary>
        /// Set only when InitializeAddIn found a command interface and its Initialize call returned
        /// without throwing.
        /// </summary>
        private bool commandsInitialized;
        /// <summary>
        /// Starts as the constructor's value and grows through AddToErrorMessage, one
        /// newline-terminated message at a time; nothing in this class clears it, so messages from
        /// repeated attempts pile up.
        /// </summary>
        private string lastError;
        /// <summary>
        /// Assigned only by CreateInCurrentDomain and cleared by Disconnect. Publisher and
        /// InitializeResourcesTypeName read it, so add-ins created in a new domain, in a new
        /// process or through Register report no publisher and a null assembly.
        /// </summary>
        private Assembly assembly;
        /// <summary>
        /// Set by Initialize or Register and never reset in this class. After Disconnect,
        /// Initialize therefore returns at its first check and does not create or connect the
        /// add-in again.
        /// </summary>
        private object addInObject;

        /// <summary>
        /// An add-in as its manifest (or a registration) describes it; nothing is loaded until
        /// Initialize.
        /// </summary>
        public AddIn(string manifestPath, string name, string description, string assemblyFileName, string assemblyPath, string typeName, AddInHost host, bool enabled, bool internalAddin, bool allowOnDemandLoad, string lastError)
        {
            // The constructor only copies values and validates nothing. An empty type name or a
            // bare file name without a directory shows up later, when GetKey returns null or
            // Initialize fails to load the type.
            this.manifestPath = manifestPath;
            this.name = name;
            this.description = description;
            this.assemblyFileName = assemblyFileName;
            this.assemblyPath = assemblyPath;
            this.typeName = typeName;
            this.host = host;
            this.enabled = enabled;
            this.internalAddin = internalAddin;
            this.allowOnDemandLoad = allowOnDemandLoad;
            this.lastError = lastError;
        }

        /// <summary>
        /// Asks the version-specific CustomHelper that matches the add-in object for the custom
        /// object type names it declares. Before Initialize or Register, addInObject is null, every
        /// type test fails and the empty collection comes back.
        /// </summary>
        public ICollection<string> CustomTypes
        {
            get
            {
                // The first matching type test decides which helper version answers, and the tests
                // run from V23 downward, so an object matching several versions is answered by the
                // newest one tested.
                if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                    return OblaLio.Api.V23.Extensibility.CustomHelper.GetCustomTypes(addIn23);
                if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                    return OblaLio.Api.V22.Extensibility.CustomHelper.GetCustomTypes(addIn22);
                if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                    return OblaLio.Api.V21.Extensibility.CustomHelper.GetCustomTypes(addIn21);
                if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                    return OblaLio.Api.V20.Extensibility.CustomHelper.GetCustomTypes(addIn20);
                // The V19 to V14 lookup is reached only outside IsDisco mode. When its helper
                // reports false, the code falls through to the empty collection.
                if (!ApplicationHelper.Instance.IsDisco && TryGetCustomTypesNonDiscovery(out ICollection<string> types))
                    return types;
                if (License.Instance.IsELMEVIK)
                    return EmptyCollection<string>.Default;
                if (License.Instance.IsViewer)
                    return EmptyCollection<string>.Default;
                return EmptyCollection<string>.Default;
            }
        }

        /// <summary>
        /// Because this helper is marked NoInlining, it is never folded into CustomTypes. The JIT
        /// resolves the V19 to V14 types it names only when the helper is first called, and that
        /// call happens only when IsDisco is false. Each branch returns true after storing the
        /// matching helper's result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool TryGetCustomTypesNonDiscovery(out ICollection<string> types)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
            {
                types = OblaLio.Api.V19.Extensibility.CustomHelper.GetCustomTypes(addIn19);
                return true;
            }
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
            {
                types = OblaLio.Api.V18.Extensibility.CustomHelper.GetCustomTypes(addIn18);
                return true;
            }
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
            {
                types = OblaLio.Api.V17.Extensibility.CustomHelper.GetCustomTypes(addIn17);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
            {
                types = OblaLio.Api.V16.Extensibility.CustomHelper.GetCustomTypes(addIn16);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
            {
                types = OblaLio.Api.V16.Extensibility.CustomHelper.GetCustomTypes(addIn15);
                return true;
            }
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
            {
                types = OblaLio.Api.V14.Extensibility.CustomHelper.GetCustomTypes(addIn14);
                return true;
            }
            // No older type matched, so failure is reported through TryGetHelper.Failed and the
            // caller continues to its empty-collection default.
            return TryGetHelper.Failed(out types);
        }

        /// <summary>
        /// Same dispatch as CustomTypes, but through LightweightCustomHelper. The older fallback
        /// stops at V16, so V14 add-ins and add-ins with no matching type yield the empty
        /// collection.
        /// </summary>
        public ICollection<string> LightweightCustomTypes
        {
            get
            {
                if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                    return OblaLio.Api.V23.Extensibility.LightweightCustomHelper.GetLightweightCustomTypes(addIn23);
                if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                    return OblaLio.Api.V22.Extensibility.LightweightCustomHelper.GetLightweightCustomTypes(addIn22);
                if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                    return OblaLio.Api.V21.Extensibility.LightweightCustomHelper.GetLightweightCustomTypes(addIn21);
                if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                    return OblaLio.Api.V20.Extensibility.LightweightCustomHelper.GetLightweightCustomTypes(addIn20);
                if (!ApplicationHelper.Instance.IsDisco && TryGetLightweightCustomTypesNonDiscovery(out ICollection<string> types))
                    return types;
                return EmptyCollection<string>.Default;
            }
        }

        /// <summary>
        /// NoInlining helper for the lightweight type lookup. It covers V19, V18, V17 and V16 only
        /// and returns false when none of them match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool TryGetLightweightCustomTypesNonDiscovery(out ICollection<string> types)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
            {
                types = OblaLio.Api.V19.Extensibility.LightweightCustomHelper.GetLightweightCustomTypes(addIn19);
                return true;
            }
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
            {
                types = OblaLio.Api.V18.Extensibility.LightweightCustomHelper.GetLightweightCustomTypes(addIn18);
                return true;
            }
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
            {
                types = OblaLio.Api.V17.Extensibility.LightweightCustomHelper.GetLightweightCustomTypes(addIn17);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
            {
                types = OblaLio.Api.V16.Extensibility.LightweightCustomHelper.GetLightweightCustomTypes(addIn16);
                return true;
            }
            return TryGetHelper.Failed(out types);
        }

        /// <summary>
        /// Answers true for every definition without looking at addInObject, even before the add-in
        /// object exists.
        /// </summary>
        bool ICustomObjectForwarder.IsAddInLoaded(ICustomObjectDef customDef)
        {
            return true;
        }

        /// <summary>
        /// Asks the matching helper whether the custom object defined by customDef is still alive.
        /// When no version matches, including when addInObject is null, the result is true.
        /// </summary>
        bool ICustomObjectForwarder.IsAlive(ICustomObjectDef customDef)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.CustomHelper.IsAlive(addIn23, customDef);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.CustomHelper.IsAlive(addIn22, customDef);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.CustomHelper.IsAlive(addIn21, customDef);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.CustomHelper.IsAlive(addIn20, customDef);
            // The older helper returns a nullable bool. Null means no older API matched, which
            // keeps that case apart from an add-in that answered false.
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var isAlive = IsAliveNonDiscovery(customDef);
                if (isAlive != null)
                    return isAlive.Value;
            }
            if (License.Instance.IsViewer)
                return true;
            return true;
        }

        /// <summary>
        /// NoInlining helper for IsAlive over V19 to V14. It returns null rather than false when no
        /// type matches, so the caller can apply its own default of true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? IsAliveNonDiscovery(ICustomObjectDef customDef)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.CustomHelper.IsAlive(addIn19, customDef);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.CustomHelper.IsAlive(addIn18, customDef);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.CustomHelper.IsAlive(addIn17, customDef);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
                return OblaLio.Api.V16.Extensibility.CustomHelper.IsAlive(addIn16, customDef);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
                return OblaLio.Api.V16.Extensibility.CustomHelper.IsAlive(addIn15, customDef);
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
                return OblaLio.Api.V14.Extensibility.CustomHelper.IsAlive(addIn14, customDef);
            return null;
        }

        /// <summary>
        /// Reports asynchronous update support for every definition without consulting the add-in.
        /// </summary>
        bool ICustomObjectForwarder.SupportsAsync(ICustomObjectDef customDef)
        {
            return true;
        }

        /// <summary>
        /// Only the V23 to V20 helpers are consulted here; older add-ins and a missing add-in
        /// object always get true.
        /// </summary>
        bool ICustomObjectForwarder.ShowInDesignTree(ICustomObjectDef customDef)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.CustomHelper.ShowInDesignTree(addIn23, customDef);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.CustomHelper.ShowInDesignTree(addIn22, customDef);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.CustomHelper.ShowInDesignTree(addIn21, customDef);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.CustomHelper.ShowInDesignTree(addIn20, customDef);
            return true;
        }

        /// <summary>
        /// Returns the evaluations the custom object depends on. A null from the older path,
        /// whether because no type matched or because the add-in returned null, is replaced by the
        /// shared empty collection. A null from a V23 to V20 helper is returned unchanged.
        /// </summary>
        ICollection<IEvaluation> ICustomObjectForwarder.GetDeterminants(ICustomObject custom)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.CustomHelper.GetDeterminants(addIn23, custom);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.CustomHelper.GetDeterminants(addIn22, custom);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.CustomHelper.GetDeterminants(addIn21, custom);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.CustomHelper.GetDeterminants(addIn20, custom);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var determinants = GetDeterminantsNonDiscovery(custom);
                if (determinants != null)
                    return determinants;
            }
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// NoInlining helper for GetDeterminants over V19 to V14, returning null when no type
        /// matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ICollection<IEvaluation> GetDeterminantsNonDiscovery(ICustomObject custom)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.CustomHelper.GetDeterminants(addIn19, custom);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.CustomHelper.GetDeterminants(addIn18, custom);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.CustomHelper.GetDeterminants(addIn17, custom);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
                return OblaLio.Api.V16.Extensibility.CustomHelper.GetDeterminants(addIn16, custom);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
                return OblaLio.Api.V16.Extensibility.CustomHelper.GetDeterminants(addIn15, custom);
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
                return OblaLio.Api.V14.Extensibility.CustomHelper.GetDeterminants(addIn14, custom);
            return null;
        }

        /// <summary>
        /// Forwards a synchronous update of one custom object. When no version matches, the result
        /// is true, so the caller sees a successful update even though nothing ran.
        /// </summary>
        bool ICustomObjectForwarder.Update(ICustomObject custom)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.CustomHelper.Update(addIn23, custom);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.CustomHelper.Update(addIn22, custom);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.CustomHelper.Update(addIn21, custom);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.CustomHelper.Update(addIn20, custom);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var updated = UpdateNonDiscovery(custom);
                if (updated != null)
                    return updated.Value;
            }
            return true;
        }

        /// <summary>
        /// NoInlining helper for Update over V19 to V14. Null means no older API matched and lets
        /// the caller fall back to true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? UpdateNonDiscovery(ICustomObject custom)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.CustomHelper.Update(addIn19, custom);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.CustomHelper.Update(addIn18, custom);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.CustomHelper.Update(addIn17, custom);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
                return OblaLio.Api.V16.Extensibility.CustomHelper.Update(addIn16, custom);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
                return OblaLio.Api.V16.Extensibility.CustomHelper.Update(addIn15, custom);
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
                return OblaLio.Api.V14.Extensibility.CustomHelper.Update(addIn14, custom);
            return null;
        }

        /// <summary>
        /// Starts an asynchronous update through the matching helper, passing the cancellation
        /// token unchanged. With no match nothing happens and no error is raised.
        /// </summary>
        void ICustomObjectForwarder.UpdateAsync(ICustomObject custom, CancellationToken token)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                OblaLio.Api.V23.Extensibility.CustomHelper.UpdateAsync(addIn23, custom, token);
            else if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                OblaLio.Api.V22.Extensibility.CustomHelper.UpdateAsync(addIn22, custom, token);
            else if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                OblaLio.Api.V21.Extensibility.CustomHelper.UpdateAsync(addIn21, custom, token);
            else if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                OblaLio.Api.V20.Extensibility.CustomHelper.UpdateAsync(addIn20, custom, token);
            else if (!ApplicationHelper.Instance.IsDisco)
                UpdateAsyncNonDiscovery(custom, token);
        }

        /// <summary>
        /// The bool result reports whether an older API handled the call; UpdateAsync ignores it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool UpdateAsyncNonDiscovery(ICustomObject custom, CancellationToken token)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
            {
                OblaLio.Api.V19.Extensibility.CustomHelper.UpdateAsync(addIn19, custom, token);
                return true;
            }
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
            {
                OblaLio.Api.V18.Extensibility.CustomHelper.UpdateAsync(addIn18, custom, token);
                return true;
            }
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
            {
                OblaLio.Api.V17.Extensibility.CustomHelper.UpdateAsync(addIn17, custom, token);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
            {
                OblaLio.Api.V16.Extensibility.CustomHelper.UpdateAsync(addIn16, custom, token);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
            {
                OblaLio.Api.V16.Extensibility.CustomHelper.UpdateAsync(addIn15, custom, token);
                return true;
            }
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
            {
                OblaLio.Api.V14.Extensibility.CustomHelper.UpdateAsync(addIn14, custom, token);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Forwards a wrapper-data refresh for one custom object. The dispatch order matches
        /// UpdateAsync, and nothing happens when no version matches.
        /// </summary>
        void ICustomObjectForwarder.UpdateWrapperData(ICustomObject custom)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                OblaLio.Api.V23.Extensibility.CustomHelper.UpdateWrapperData(addIn23, custom);
            else if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                OblaLio.Api.V22.Extensibility.CustomHelper.UpdateWrapperData(addIn22, custom);
            else if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                OblaLio.Api.V21.Extensibility.CustomHelper.UpdateWrapperData(addIn21, custom);
            else if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                OblaLio.Api.V20.Extensibility.CustomHelper.UpdateWrapperData(addIn20, custom);
            else if (!ApplicationHelper.Instance.IsDisco)
                UpdateWrapperDataNonDiscovery(custom);
        }

        /// <summary>
        /// NoInlining helper for UpdateWrapperData over V19 to V14. Its true or false result is not
        /// used by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool UpdateWrapperDataNonDiscovery(ICustomObject custom)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
            {
                OblaLio.Api.V19.Extensibility.CustomHelper.UpdateWrapperData(addIn19, custom);
                return true;
            }
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
            {
                OblaLio.Api.V18.Extensibility.CustomHelper.UpdateWrapperData(addIn18, custom);
                return true;
            }
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
            {
                OblaLio.Api.V17.Extensibility.CustomHelper.UpdateWrapperData(addIn17, custom);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
            {
                OblaLio.Api.V16.Extensibility.CustomHelper.UpdateWrapperData(addIn16, custom);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
            {
                OblaLio.Api.V16.Extensibility.CustomHelper.UpdateWrapperData(addIn15, custom);
                return true;
            }
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
            {
                OblaLio.Api.V14.Extensibility.CustomHelper.UpdateWrapperData(addIn14, custom);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refresh has no add-in side to forward to, so the body is empty.
        /// </summary>
        void ICustomObjectForwarder.Refresh()
        {
        }

        /// <summary>
        /// Takes no action for add-in objects.
        /// </summary>
        void ICustomObjectForwarder.OldUpdate(ICustomObject custom)
        {
        }

        /// <summary>
        /// Asks the add-in for the frame and the allowed transformations of a custom object. The
        /// matching helper assigns both out values; otherwise they are produced by
        /// TryGetHelper.Failed.
        /// </summary>
        bool ICustomObjectForwarder.TryGetTransformFrame(ICustomObject custom, out OblaLio.Geometry.IFrame frame, out OblaLio.Geometry.Transformations transformations)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.CustomHelper.TryGetTransformFrame(addIn23, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.CustomHelper.TryGetTransformFrame(addIn22, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.CustomHelper.TryGetTransformFrame(addIn21, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.CustomHelper.TryGetTransformFrame(addIn20, custom, out frame, out transformations);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var frameItem = TryGetTransformFrameNonDiscovery(custom, out frame, out transformations);
                if (frameItem != null)
                    return frameItem.Value;
            }
            if (License.Instance.IsViewer)
                return TryGetHelper.Failed(out frame, out transformations);
            return TryGetHelper.Failed(out frame, out transformations);
        }

        /// <summary>
        /// NoInlining helper over V19 to V14. Before returning null it sets frame to null and
        /// transformations to 0, because C# requires every out parameter to be assigned on every
        /// path. The caller then hands the outs to TryGetHelper.Failed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? TryGetTransformFrameNonDiscovery(ICustomObject custom, out OblaLio.Geometry.IFrame frame, out OblaLio.Geometry.Transformations transformations)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.CustomHelper.TryGetTransformFrame(addIn19, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.CustomHelper.TryGetTransformFrame(addIn18, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.CustomHelper.TryGetTransformFrame(addIn17, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
                return OblaLio.Api.V16.Extensibility.CustomHelper.TryGetTransformFrame(addIn16, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
                return OblaLio.Api.V16.Extensibility.CustomHelper.TryGetTransformFrame(addIn15, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
                return OblaLio.Api.V14.Extensibility.CustomHelper.TryGetTransformFrame(addIn14, custom, out frame, out transformations);
            frame = null;
            transformations = 0;
            return null;
        }

        /// <summary>
        /// Asks the add-in for the origin point used when positioning a custom object, with the
        /// same newest-first dispatch and a TryGetHelper.Failed fallback.
        /// </summary>
        bool ICustomObjectForwarder.TryGetPositionOrigin(ICustomObject custom, out Point3D origin)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.CustomHelper.TryGetPositionOrigin(addIn23, custom, out origin);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.CustomHelper.TryGetPositionOrigin(addIn22, custom, out origin);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.CustomHelper.TryGetPositionOrigin(addIn21, custom, out origin);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.CustomHelper.TryGetPositionOrigin(addIn20, custom, out origin);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var frame = TryGetPositionOriginNonDiscovery(custom, out origin);
                if (frame != null)
                    return frame.Value;
            }
            return TryGetHelper.Failed(out origin);
        }

        /// <summary>
        /// NoInlining helper over V19 to V14. When nothing matches it leaves origin at
        /// default(Point3D) and returns null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? TryGetPositionOriginNonDiscovery(ICustomObject custom, out Point3D origin)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.CustomHelper.TryGetPositionOrigin(addIn19, custom, out origin);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.CustomHelper.TryGetPositionOrigin(addIn18, custom, out origin);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.CustomHelper.TryGetPositionOrigin(addIn17, custom, out origin);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
                return OblaLio.Api.V16.Extensibility.CustomHelper.TryGetPositionOrigin(addIn16, custom, out origin);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
                return OblaLio.Api.V16.Extensibility.CustomHelper.TryGetPositionOrigin(addIn15, custom, out origin);
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
                return OblaLio.Api.V14.Extensibility.CustomHelper.TryGetPositionOrigin(addIn14, custom, out origin);
            origin = default(Point3D);
            return null;
        }

        /// <summary>
        /// Applies the transformation matrix to a custom object through the matching helper. The
        /// final flag is passed through unchanged, and when no version matches the object is left
        /// untouched.
        /// </summary>
        void ICustomObjectForwarder.Transform(ICustomObject custom, Matrix trans, bool final)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                OblaLio.Api.V23.Extensibility.CustomHelper.Transform(addIn23, custom, trans, final);
            else if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                OblaLio.Api.V22.Extensibility.CustomHelper.Transform(addIn22, custom, trans, final);
            else if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                OblaLio.Api.V21.Extensibility.CustomHelper.Transform(addIn21, custom, trans, final);
            else if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                OblaLio.Api.V20.Extensibility.CustomHelper.Transform(addIn20, custom, trans, final);
            else if (!ApplicationHelper.Instance.IsDisco && TransformNonDiscoveryApis(custom, trans, final))
                ;
            else if (License.Instance.IsViewer)
                ;
        }

        /// <summary>
        /// NoInlining helper for Transform over V19 to V14; it returns true once a helper has been
        /// called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool TransformNonDiscoveryApis(ICustomObject custom, Matrix trans, bool final)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
            {
                OblaLio.Api.V19.Extensibility.CustomHelper.Transform(addIn19, custom, trans, final);
                return true;
            }
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
            {
                OblaLio.Api.V18.Extensibility.CustomHelper.Transform(addIn18, custom, trans, final);
                return true;
            }
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
            {
                OblaLio.Api.V17.Extensibility.CustomHelper.Transform(addIn17, custom, trans, final);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
            {
                OblaLio.Api.V16.Extensibility.CustomHelper.Transform(addIn16, custom, trans, final);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
            {
                OblaLio.Api.V16.Extensibility.CustomHelper.Transform(addIn15, custom, trans, final);
                return true;
            }
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
            {
                OblaLio.Api.V14.Extensibility.CustomHelper.Transform(addIn14, custom, trans, final);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks the add-in for a trimmed curve along which the custom object is transformed. Of the
        /// older APIs only V19, V18 and V17 are tried.
        /// </summary>
        bool ICustomObjectForwarder.TryGetTransformPath(ICustomObject custom, out OblaLio.Geometry.ITrimmedCurve trimmedCurve)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.CustomHelper.TryGetTransformPath(addIn23, custom, out trimmedCurve);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.CustomHelper.TryGetTransformPath(addIn22, custom, out trimmedCurve);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.CustomHelper.TryGetTransformPath(addIn21, custom, out trimmedCurve);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.CustomHelper.TryGetTransformPath(addIn20, custom, out trimmedCurve);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var pathItem = TryGetTransformPathNonDiscovery(custom, out trimmedCurve);
                if (pathItem != null)
                    return pathItem.Value;
            }
            return TryGetHelper.Failed(out trimmedCurve);
        }

        /// <summary>
        /// Covers V19, V18 and V17 only. A V16 or V14 add-in reaches the null return, and the
        /// caller then reports failure.
        /// </summary>
        bool? TryGetTransformPathNonDiscovery(ICustomObject custom, out ITrimmedCurve trimmedCurve)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.CustomHelper.TryGetTransformPath(addIn19, custom, out trimmedCurve);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.CustomHelper.TryGetTransformPath(addIn18, custom, out trimmedCurve);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.CustomHelper.TryGetTransformPath(addIn17, custom, out trimmedCurve);
            trimmedCurve = null;
            return null;
        }

        /// <summary>
        /// Returns name-to-value data used for validating the custom object. A null from the older
        /// path becomes the shared empty dictionary.
        /// </summary>
        IDictionary<string, object> ICustomObjectForwarder.GetValidationData(ICustomObject custom)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.CustomHelper.GetValidationData(addIn23, custom);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.CustomHelper.GetValidationData(addIn22, custom);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.CustomHelper.GetValidationData(addIn21, custom);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.CustomHelper.GetValidationData(addIn20, custom);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var validationData = GetValidationDataNonDiscovery(custom);
                if (validationData != null)
                    return validationData;
            }
            return EmptyDictionary<string, object>.Default;
        }

        /// <summary>
        /// NoInlining helper for GetValidationData over V19 to V14, returning null when no type
        /// matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        IDictionary<string, object> GetValidationDataNonDiscovery(ICustomObject custom)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.CustomHelper.GetValidationData(addIn19, custom);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.CustomHelper.GetValidationData(addIn18, custom);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.CustomHelper.GetValidationData(addIn17, custom);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
                return OblaLio.Api.V16.Extensibility.CustomHelper.GetValidationData(addIn16, custom);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
                return OblaLio.Api.V16.Extensibility.CustomHelper.GetValidationData(addIn15, custom);
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
                return OblaLio.Api.V14.Extensibility.CustomHelper.GetValidationData(addIn14, custom);
            return null;
        }

        /// <summary>
        /// Asks the add-in whether value is acceptable for the property called name on the custom
        /// object. When no version matches, the result is false.
        /// </summary>
        bool ICustomObjectForwarder.Validate(ICustomObject custom, string name, object value)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.CustomHelper.Validate(addIn23, custom, name, value);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.CustomHelper.Validate(addIn22, custom, name, value);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.CustomHelper.Validate(addIn21, custom, name, value);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.CustomHelper.Validate(addIn20, custom, name, value);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var validate = ValidateNonDiscovery(custom, name, value);
                if (validate != null)
                    return validate.Value;
            }
            return false;
        }

        /// <summary>
        /// NoInlining helper for Validate over V19 to V14. Null here means no older API matched,
        /// not that the value was invalid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? ValidateNonDiscovery(ICustomObject custom, string name, object value)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.CustomHelper.Validate(addIn19, custom, name, value);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.CustomHelper.Validate(addIn18, custom, name, value);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.CustomHelper.Validate(addIn17, custom, name, value);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
                return OblaLio.Api.V16.Extensibility.CustomHelper.Validate(addIn16, custom, name, value);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
                return OblaLio.Api.V16.Extensibility.CustomHelper.Validate(addIn15, custom, name, value);
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
                return OblaLio.Api.V14.Extensibility.CustomHelper.Validate(addIn14, custom, name, value);
            return null;
        }

        /// <summary>
        /// Returns the add-in's pick box filter for a custom object. Of the older APIs only V19 is
        /// consulted, so a V18 or older add-in, like one with no match, yields -1.
        /// </summary>
        int ICustomObjectForwarder.GetPickBoxFilter(ICustomObject custom)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.CustomHelper.GetPickBoxFilter(addIn23, custom);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.CustomHelper.GetPickBoxFilter(addIn22, custom);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.CustomHelper.GetPickBoxFilter(addIn21, custom);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.CustomHelper.GetPickBoxFilter(addIn20, custom);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var pickBox = GetPickBoxFilterNonDiscovery(custom);
                if (pickBox != null)
                    return pickBox.Value;
            }
            return -1;
        }

        /// <summary>
        /// NoInlining helper that knows only the V19 API and returns null for every other object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        int? GetPickBoxFilterNonDiscovery(ICustomObject custom)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.CustomHelper.GetPickBoxFilter(addIn19, custom);
            return null;
        }

        /// <summary>
        /// Asks the add-in to copy a custom object. When no version matches, or the older helper
        /// returns null, the result is null, which callers must handle.
        /// </summary>
        ICustomObject ICustomObjectForwarder.Copy(ICustomObject custom)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.CustomHelper.Copy(addIn23, custom);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.CustomHelper.Copy(addIn22, custom);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.CustomHelper.Copy(addIn21, custom);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.CustomHelper.Copy(addIn20, custom);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var icustom = CopyNonDiscovery(custom);
                if (icustom != null)
                    return icustom;
            }
            if (License.Instance.IsViewer)
                return null;
            return null;
        }

        /// <summary>
        /// Older-API copy lookup over V19 to V14, returning null when no type matches.
        /// </summary>
        ICustomObject CopyNonDiscovery(ICustomObject custom)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.CustomHelper.Copy(addIn19, custom);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.CustomHelper.Copy(addIn18, custom);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.CustomHelper.Copy(addIn17, custom);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
                return OblaLio.Api.V16.Extensibility.CustomHelper.Copy(addIn16, custom);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
                return OblaLio.Api.V16.Extensibility.CustomHelper.Copy(addIn15, custom);
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
                return OblaLio.Api.V14.Extensibility.CustomHelper.Copy(addIn14, custom);
            return null;
        }

        /// <summary>
        /// Looks up the decoration for a custom type by its type name rather than by an object
        /// instance. The result is null when no version matches or the older helper finds none.
        /// </summary>
        Decoration ICustomObjectForwarder.GetDecoration(string customType)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.CustomHelper.GetDecoration(addIn23, customType);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.CustomHelper.GetDecoration(addIn22, customType);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.CustomHelper.GetDecoration(addIn21, customType);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.CustomHelper.GetDecoration(addIn20, customType);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var decoration = GetDecorationNonDiscovery(customType);
                if (decoration != null)
                    return decoration;
            }
            return null;
        }

        /// <summary>
        /// NoInlining helper for GetDecoration over V19 to V14.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Decoration GetDecorationNonDiscovery(string customType)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.CustomHelper.GetDecoration(addIn19, customType);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.CustomHelper.GetDecoration(addIn18, customType);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.CustomHelper.GetDecoration(addIn17, customType);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
                return OblaLio.Api.V16.Extensibility.CustomHelper.GetDecoration(addIn16, customType);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn15)
                return OblaLio.Api.V16.Extensibility.CustomHelper.GetDecoration(addIn15, customType);
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn addIn14)
                return OblaLio.Api.V14.Extensibility.CustomHelper.GetDecoration(addIn14, customType);
            return null;
        }

        /// <summary>
        /// Lets a lightweight custom object adjust its transform to the window. The result is true
        /// when no version matches; of the older APIs only V19, V18 and V17 are asked.
        /// </summary>
        bool IImplicitCustomObjectForwarder.AdjustTransformToWindow(IImplicitCustomObject custom)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.LightweightCustomHelper.AdjustTransformToWindow(addIn23, custom);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.LightweightCustomHelper.AdjustTransformToWindow(addIn22, custom);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.LightweightCustomHelper.AdjustTransformToWindow(addIn21, custom);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.LightweightCustomHelper.AdjustTransformToWindow(addIn20, custom);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var adjusted = AdjustTransformToWindowNonDiscovery(custom);
                if (adjusted != null)
                    return adjusted.Value;
            }
            return true;
        }

        /// <summary>
        /// NoInlining helper over V19, V18 and V17 only, returning null otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? AdjustTransformToWindowNonDiscovery(IImplicitCustomObject custom)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.LightweightCustomHelper.AdjustTransformToWindow(addIn19, custom);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.LightweightCustomHelper.AdjustTransformToWindow(addIn18, custom);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.LightweightCustomHelper.AdjustTransformToWindow(addIn17, custom);
            return null;
        }

        /// <summary>
        /// Lightweight counterpart of the custom-object TryGetTransformFrame. The call goes through
        /// LightweightCustomHelper, and the parameter type IImplicitCustomObject picks which
        /// private helper overload runs.
        /// </summary>
        bool IImplicitCustomObjectForwarder.TryGetTransformFrame(IImplicitCustomObject custom, out OblaLio.Geometry.IFrame frame, out OblaLio.Geometry.Transformations transformations)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.LightweightCustomHelper.TryGetTransformFrame(addIn23, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.LightweightCustomHelper.TryGetTransformFrame(addIn22, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.LightweightCustomHelper.TryGetTransformFrame(addIn21, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.LightweightCustomHelper.TryGetTransformFrame(addIn20, custom, out frame, out transformations);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var isAlive = TryGetTransformFrameNonDiscovery(custom, out frame, out transformations);
                if (isAlive != null)
                    return isAlive.Value;
            }
            return TryGetHelper.Failed(out frame, out transformations);
        }

        /// <summary>
        /// NoInlining helper over V19 to V16. It assigns null and 0 to the outs before returning
        /// null, so the caller can pass them on to TryGetHelper.Failed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? TryGetTransformFrameNonDiscovery(IImplicitCustomObject custom, out OblaLio.Geometry.IFrame frame, out OblaLio.Geometry.Transformations transformations)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.LightweightCustomHelper.TryGetTransformFrame(addIn19, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.LightweightCustomHelper.TryGetTransformFrame(addIn18, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.LightweightCustomHelper.TryGetTransformFrame(addIn17, custom, out frame, out transformations);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
                return OblaLio.Api.V16.Extensibility.LightweightCustomHelper.TryGetTransformFrame(addIn16, custom, out frame, out transformations);
            frame = null;
            transformations = 0;
            return null;
        }

        /// <summary>
        /// Signals the start of a transform on a lightweight object. Nothing happens when no
        /// version matches.
        /// </summary>
        void IImplicitCustomObjectForwarder.BeginTransform(IImplicitCustomObject custom)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                OblaLio.Api.V23.Extensibility.LightweightCustomHelper.BeginTransform(addIn23, custom);
            else if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                OblaLio.Api.V22.Extensibility.LightweightCustomHelper.BeginTransform(addIn22, custom);
            else if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                OblaLio.Api.V21.Extensibility.LightweightCustomHelper.BeginTransform(addIn21, custom);
            else if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                OblaLio.Api.V20.Extensibility.LightweightCustomHelper.BeginTransform(addIn20, custom);
            else if (!ApplicationHelper.Instance.IsDisco)
                BeginTransformNonDiscovery(custom);
        }

        /// <summary>
        /// NoInlining helper for BeginTransform over V19 to V16; its result is ignored by the
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool BeginTransformNonDiscovery(IImplicitCustomObject custom)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
            {
                OblaLio.Api.V19.Extensibility.LightweightCustomHelper.BeginTransform(addIn19, custom);
                return true;
            }
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
            {
                OblaLio.Api.V18.Extensibility.LightweightCustomHelper.BeginTransform(addIn18, custom);
                return true;
            }
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
            {
                OblaLio.Api.V17.Extensibility.LightweightCustomHelper.BeginTransform(addIn17, custom);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
            {
                OblaLio.Api.V16.Extensibility.LightweightCustomHelper.BeginTransform(addIn16, custom);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Forwards the matrix and the final flag for a lightweight object. The older fallback
        /// covers V19 to V16, and with no match nothing is done.
        /// </summary>
        void IImplicitCustomObjectForwarder.Transform(IImplicitCustomObject custom, Matrix trans, bool final)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                OblaLio.Api.V23.Extensibility.LightweightCustomHelper.Transform(addIn23, custom, trans, final);
            else if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                OblaLio.Api.V22.Extensibility.LightweightCustomHelper.Transform(addIn22, custom, trans, final);
            else if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                OblaLio.Api.V21.Extensibility.LightweightCustomHelper.Transform(addIn21, custom, trans, final);
            else if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                OblaLio.Api.V20.Extensibility.LightweightCustomHelper.Transform(addIn20, custom, trans, final);
            else if (!ApplicationHelper.Instance.IsDisco)
                TryTransformNonDiscovery(custom, trans, final);
        }

        /// <summary>
        /// NoInlining helper for the lightweight Transform. It returns true after calling a V19,
        /// V18, V17 or V16 helper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool TryTransformNonDiscovery(IImplicitCustomObject custom, Matrix trans, bool final)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
            {
                OblaLio.Api.V19.Extensibility.LightweightCustomHelper.Transform(addIn19, custom, trans, final);
                return true;
            }
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
            {
                OblaLio.Api.V18.Extensibility.LightweightCustomHelper.Transform(addIn18, custom, trans, final);
                return true;
            }
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
            {
                OblaLio.Api.V17.Extensibility.LightweightCustomHelper.Transform(addIn17, custom, trans, final);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn addIn16)
            {
                OblaLio.Api.V16.Extensibility.LightweightCustomHelper.Transform(addIn16, custom, trans, final);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks a lightweight object for its transform path curve. Of the older APIs V19, V18 and
        /// V17 are tried; otherwise failure is reported through TryGetHelper.Failed.
        /// </summary>
        bool IImplicitCustomObjectForwarder.TryGetTransformPath(IImplicitCustomObject custom, out OblaLio.Geometry.ITrimmedCurve trimmedCurve)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.LightweightCustomHelper.TryGetTransformPath(addIn23, custom, out trimmedCurve);
            else if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.LightweightCustomHelper.TryGetTransformPath(addIn22, custom, out trimmedCurve);
            else if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.LightweightCustomHelper.TryGetTransformPath(addIn21, custom, out trimmedCurve);
            else if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.LightweightCustomHelper.TryGetTransformPath(addIn20, custom, out trimmedCurve);
            else if (!ApplicationHelper.Instance.IsDisco)
            {
                var isAlive = TryGetTransformPathNonDiscovery(custom, out trimmedCurve);
                if (isAlive != null)
                    return isAlive.Value;
            }
            return TryGetHelper.Failed(out trimmedCurve);
        }

        /// <summary>
        /// NoInlining helper over V19, V18 and V17 for the lightweight transform path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? TryGetTransformPathNonDiscovery(IImplicitCustomObject custom, out OblaLio.Geometry.ITrimmedCurve trimmedCurve)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.LightweightCustomHelper.TryGetTransformPath(addIn19, custom, out trimmedCurve);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.LightweightCustomHelper.TryGetTransformPath(addIn18, custom, out trimmedCurve);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn addIn17)
                return OblaLio.Api.V17.Extensibility.LightweightCustomHelper.TryGetTransformPath(addIn17, custom, out trimmedCurve);
            return TryGetHelper.Failed(out trimmedCurve);
        }

        /// <summary>
        /// Asks a lightweight object for the point its transform targets. Only V19 and V18 are
        /// tried among the older APIs.
        /// </summary>
        bool IImplicitCustomObjectForwarder.TryGetTransformTargetPoint(IImplicitCustomObject custom, out OblaLio.Geometry.Point3D point)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.LightweightCustomHelper.TryGetTransformTargetPoint(addIn23, custom, out point);
            else if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.LightweightCustomHelper.TryGetTransformTargetPoint(addIn22, custom, out point);
            else if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.LightweightCustomHelper.TryGetTransformTargetPoint(addIn21, custom, out point);
            else if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.LightweightCustomHelper.TryGetTransformTargetPoint(addIn20, custom, out point);
            else if (!ApplicationHelper.Instance.IsDisco)
            {
                var isAlive = GetTransformTargetPointNonDiscovery(custom, out point);
                if (isAlive != null)
                    return isAlive.Value;
            }
            return TryGetHelper.Failed(out point);
        }

        /// <summary>
        /// NoInlining helper over V19 and V18. Otherwise it sets point to default(Point3D) and
        /// returns null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? GetTransformTargetPointNonDiscovery(IImplicitCustomObject custom, out OblaLio.Geometry.Point3D point)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.LightweightCustomHelper.TryGetTransformTargetPoint(addIn19, custom, out point);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.LightweightCustomHelper.TryGetTransformTargetPoint(addIn18, custom, out point);
            point = default(Point3D);
            return null;
        }

        /// <summary>
        /// Asks a lightweight object for the curve used as its measurement reference, with the
        /// usual newest-first dispatch.
        /// </summary>
        bool IImplicitCustomObjectForwarder.TryGetMeasurementReference(IImplicitCustomObject custom, out OblaLio.Geometry.ITrimmedCurve trimmedCurve)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn addIn23)
                return OblaLio.Api.V23.Extensibility.LightweightCustomHelper.TryGetMeasurementReference(addIn23, custom, out trimmedCurve);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn addIn22)
                return OblaLio.Api.V22.Extensibility.LightweightCustomHelper.TryGetMeasurementReference(addIn22, custom, out trimmedCurve);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn addIn21)
                return OblaLio.Api.V21.Extensibility.LightweightCustomHelper.TryGetMeasurementReference(addIn21, custom, out trimmedCurve);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn addIn20)
                return OblaLio.Api.V20.Extensibility.LightweightCustomHelper.TryGetMeasurementReference(addIn20, custom, out trimmedCurve);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var nondisco = TryGetMeasurementReferenceNonDiscovery(custom, out trimmedCurve);
                if (nondisco != null)
                    return nondisco.Value;
            }
            return TryGetHelper.Failed(out trimmedCurve);
        }

        /// <summary>
        /// NoInlining helper over V19 and V18, clearing trimmedCurve and returning null when
        /// neither matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? TryGetMeasurementReferenceNonDiscovery(IImplicitCustomObject custom, out OblaLio.Geometry.ITrimmedCurve trimmedCurve)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn addIn19)
                return OblaLio.Api.V19.Extensibility.LightweightCustomHelper.TryGetMeasurementReference(addIn19, custom, out trimmedCurve);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn addIn18)
                return OblaLio.Api.V18.Extensibility.LightweightCustomHelper.TryGetMeasurementReference(addIn18, custom, out trimmedCurve);
            trimmedCurve = null;
            return null;
        }

        /// <summary>
        /// Builds the key under which IsEnabled is stored in user settings. It returns null for a
        /// path without a directory part or for an empty type name, and no setting is written for a
        /// null key.
        /// </summary>
        public static string GetKey(string assemblyPath, string typeName)
        {
            // Path.GetDirectoryName gives an empty string for a bare file name such as "My.dll"
            // and null for a null path, so both cases end here.
            if (string.IsNullOrEmpty(System.IO.Path.GetDirectoryName(assemblyPath)))
                return null;
            if (string.IsNullOrEmpty(typeName))
                return null;
            // For example, the path C:\AddIns\My.dll with type Ns.MyAddIn gives the key
            // "C:\AddIns\My.dll, Ns.MyAddIn".
            return string.Format("{0}, {1}", assemblyPath, typeName);
        }

        /// <summary>
        /// True when either the persisted flag or the session-only flag is set. Setting false does
        /// not clear isSessionEnabled, so an add-in enabled for the session still reads as enabled.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return enabled || isSessionEnabled;
            }
            set
            {
                // The new value is kept in memory and, when GetKey yields a key, stored in
                // UserSettings.Default.AddIns as the bool's text. For example, true is stored as
                // "True" under "C:\AddIns\My.dll, Ns.MyAddIn".
                enabled = value;
                string key = GetKey(assemblyPath, typeName);
                if (key != null)
                    UserSettings.Default.AddIns[key] = value.ToString();
            }

        }

        /// <summary>
        /// Session-only enablement that is never persisted; LoadForSession sets it.
        /// </summary>
        public bool IsSessionEnabled
        {
            get
            {
                return isSessionEnabled;
            }
            set
            {
                isSessionEnabled = value;
            }

        }

        public bool IsInternal
        {
            get { return internalAddin; }
        }

        public bool AllowOnDemandLoad
        {
            get { return allowOnDemandLoad; }
        }

        public String Name
        {
            get { return name; }

        }

        public string Description
        {
            get { return description; }
        }

        public string AssemblyPath
        {
            get { return assemblyPath; }
        }

        public string AssemblyFileName
        {
            get { return assemblyFileName; }
        }

        public string ManifestFileName
        {
            get { return manifestPath; }
        }

        public string TypeName
        {
            get { return typeName; }
        }

        /// <summary>
        /// Reads the publisher lazily. Because the check is for null or empty, each read retries
        /// UpdateAssemblyAttributes until a company name is found, and the property stays null when
        /// no assembly is held.
        /// </summary>
        public string Publisher
        {
            get
            {
                if (string.IsNullOrEmpty(publisher))
                    UpdateAssemblyAttributes();
                return publisher;
            }
        }

        public bool IsConnected
        {
            get { return connected; }
        }

        public string LastError
        {
            get { return lastError; }
        }

        public object AddInObject
        {
            get { return addInObject; }
        }

        /// <summary>
        /// Creates the add-in object according to host, then checks it and connects it. Every
        /// exception is caught, traced and appended to lastError, so callers learn of failure only
        /// through IsConnected and LastError.
        /// </summary>
        public void Initialize()
        {
            // already created? reuse created instance 
            if (addInObject != null)
                return;

            try
            {
                // SameAppDomain loads the assembly here, NewAppDomain delegates to
                // AppDomainHelper, and NewProcess only starts an external host.
                switch (host)
                {
                    case AddInHost.SameAppDomain:
                        addInObject = CreateInCurrentDomain(assemblyPath);
                        break;
                    case AddInHost.NewAppDomain:
                        addInObject = CreateInNewDomain(assemblyPath);
                        break;
                    // The new-process path returns before any check or connect, so connected stays
                    // false and addInObject stays null for this instance.
                    case AddInHost.NewProcess:
                        CreateInNewProcess(assemblyPath);
                        return;
                }

                // The reflection check runs before Connect, so an assembly whose exported types
                // cannot be loaded fails here and is never connected.
                if (addInObject != null)
                {
                    TestAddInReflectionCalls();
                    connected = Connect();
                }
                else
                {
                    UnexpectedCase("Failed to create add-in object.");
                }
            }
            catch (TargetInvocationException exc)
            {
                // Activator.CreateInstance wraps an exception thrown by the add-in's constructor
                // in TargetInvocationException. The inner exception holds the real cause, and only
                // its message is shown to the user.
                System.Diagnostics.Trace.WriteLine(exc.Message);
                var exception = exc.InnerException;
                System.Diagnostics.Trace.WriteLine(Debug.FormatExceptionDebugOutput(exception, string.Empty));
                AddToErrorMessage(string.Format(Properties.Resources.AddInInitializeError, exception.Message));
            }
            catch (ApplicationException exc)
            {
                // An ApplicationException's message is recorded as it is, without the generic
                // initialize-error wrapping.
                AddToErrorMessage(exc.Message);
            }
            catch (BadImageFormatException exc)
            {
                System.Diagnostics.Trace.WriteLine(Debug.FormatExceptionDebugOutput(exc, string.Empty));
                // A BadImageFormatException means the assembly's bitness or format did not suit
                // this process. When the process is 64-bit the 32-bit-load message is chosen;
                // otherwise the 64-bit-load message is.
                if (ApplicationHelper.Is64Bit)
                    AddToErrorMessage(string.Format(Properties.Resources.AddInInitializeError32BitLoad, exc.Message));
                else
                    AddToErrorMessage(string.Format(Properties.Resources.AddInInitializeError64BitLoad, exc.Message));
            }
            catch (Exception exc)
            {
                // Catches any other failure last, after the more specific handlers above, and
                // records it with the generic initialize-error text.
                System.Diagnostics.Trace.WriteLine(Debug.FormatExceptionDebugOutput(exc, string.Empty));
                AddToErrorMessage(string.Format(Properties.Resources.AddInInitializeError, exc.Message));
            }
        }

        /// <summary>
        /// In IsDisco mode this enumerates the add-in assembly's exported types, which forces them
        /// to load. Any load failure is thrown into Initialize's handlers; the returned types
        /// themselves are discarded.
        /// </summary>
        void TestAddInReflectionCalls()
        {
            if (!ApplicationHelper.Instance.IsDisco)
                return;
            addInObject.GetType().Assembly.GetExportedTypes();
        }

        /// <summary>
        /// Accepts an add-in object created elsewhere and connects it. Unlike Initialize there is
        /// no try/catch, no null check and no reflection test, and assembly stays null.
        /// </summary>
        public void Register(object addInObject)
        {
            this.addInObject = addInObject;
            connected = Connect();
        }



        /// <summary>
        /// Connects through the newest IExtensibility interface the object implements. After a
        /// successful connect it registers the add-in's script commands, and it returns false when
        /// no known interface matches.
        /// </summary>
        private bool Connect()
        {
            // Each branch first appends a "// API Vnn:" line with the object's text and
            // Description to AddInManager.AddinDescriptions, then calls Connect.
            if (addInObject is OblaLio.Api.V23.Extensibility.IExtensibility v23)
            {
                AddInManager.AddinDescriptions.Add("// API V23: " + v23.ToString() + ", " + Description);
                bool connected = v23.Connect();
                // Script commands are registered only after Connect reports success, and they are
                // tagged with the API version number, 23 here.
                if(connected && addInObject is OblaLio.Api.V23.Extensibility.IScriptExtensibility v23Scripting)
            {
                        AddInManager.Instance.RegisterScriptingCommands(
                            v23Scripting.CommandAssemblies,
                            v23Scripting.CommandNamespace,
                            v23Scripting.AddinScriptNamespace,
                            23);
                }
                // A versioned add-in can register further command sets, one per entry of
                // ScriptVersionMap, each tagged with its map key. An object implementing both
                // interfaces registers under 23 and then under every key.
                if (connected && addInObject is OblaLio.Api.V23.Extensibility.IVersionedScriptExtensibility v23VersionedScripting)
                {
                    foreach (var entry in v23VersionedScripting.ScriptVersionMap)
                    {
                        AddInManager.Instance.RegisterScriptingCommands(
                            entry.Value.CommandAssemblies,
                            entry.Value.CommandNamespace,
                            entry.Value.AddinScriptNamespace,
                            entry.Key);
                    }
                }
                return connected; 
            }
            // The V22, V21 and V20 branches repeat the V23 sequence with their own interfaces and
            // version numbers.
            if (addInObject is OblaLio.Api.V22.Extensibility.IExtensibility v22)
            {
                AddInManager.AddinDescriptions.Add("// API V22: " + v22.ToString() + ", " + Description);
                bool connected = v22.Connect();
                if (connected && addInObject is OblaLio.Api.V22.Extensibility.IScriptExtensibility v22Scripting)
                {
                    AddInManager.Instance.RegisterScriptingCommands(
                        v22Scripting.CommandAssemblies,
                        v22Scripting.CommandNamespace,
                        v22Scripting.AddinScriptNamespace,
                        22);
                }
                if (connected && addInObject is OblaLio.Api.V22.Extensibility.IVersionedScriptExtensibility v22VersionedScripting)
                {
                    foreach (var entry in v22VersionedScripting.ScriptVersionMap)
                    {
                        AddInManager.Instance.RegisterScriptingCommands(
                            entry.Value.CommandAssemblies,
                            entry.Value.CommandNamespace,
                            entry.Value.AddinScriptNamespace,
                            entry.Key);
                    }
                }
                return connected;
            }
            if (addInObject is OblaLio.Api.V21.Extensibility.IExtensibility v21)
            {
                AddInManager.AddinDescriptions.Add("// API V21: " + v21.ToString() + ", " + Description);
                bool connected = v21.Connect();
                if (connected && addInObject is OblaLio.Api.V21.Extensibility.IScriptExtensibility v21Scripting)
                {
                    AddInManager.Instance.RegisterScriptingCommands(
                        v21Scripting.CommandAssemblies,
                        v21Scripting.CommandNamespace,
                        v21Scripting.AddinScriptNamespace,
                        21);
                }
                if (connected && addInObject is OblaLio.Api.V21.Extensibility.IVersionedScriptExtensibility v21VersionedScripting)
                {
                    foreach (var entry in v21VersionedScripting.ScriptVersionMap)
                    {
                        AddInManager.Instance.RegisterScriptingCommands(
                            entry.Value.CommandAssemblies,
                            entry.Value.CommandNamespace,
                            entry.Value.AddinScriptNamespace,
                            entry.Key);
                    }
                }
                return connected;
            }
            if (addInObject is OblaLio.Api.V20.Extensibility.IExtensibility v20)
            {
                AddInManager.AddinDescriptions.Add("// API V20: " + v20.ToString() + ", " + Description);
                bool connected = v20.Connect();
            if (connected && addInObject is OblaLio.Api.V20.Extensibility.IScriptExtensibility v20Scripting)
            {
                    AddInManager.Instance.RegisterScriptingCommands(
                        v20Scripting.CommandAssemblies,
                        v20Scripting.CommandNamespace,
                        v20Scripting.AddinScriptNamespace,
                        20);
                }
            if (connected && addInObject is OblaLio.Api.V20.Extensibility.IVersionedScriptExtensibility v20VersionedScripting)
            {
                    foreach (var entry in v20VersionedScripting.ScriptVersionMap)
                    {
                        AddInManager.Instance.RegisterScriptingCommands(
                            entry.Value.CommandAssemblies,
                            entry.Value.CommandNamespace,
                            entry.Value.AddinScriptNamespace,
                            entry.Key);
                    }
                }
            return connected;
        }
            // Outside IsDisco mode the older interfaces are tried. Null means none matched, and
            // Connect then reports false.
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var connected = ConnectNonDiscovery();
                if (connected != null)
                    return connected.Value;
        }
            return false;
        }

        /// <summary>
        /// NoInlining connect for V19 to V14. Script registration exists only for V19 (plain and
        /// versioned) and V18 (plain only), and null is returned when no interface matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? ConnectNonDiscovery()
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.IExtensibility v19)
            {
                AddInManager.AddinDescriptions.Add("// API V19: " + v19.ToString() + ", " + Description);
                bool connected = v19.Connect();
                if (connected && addInObject is OblaLio.Api.V19.Extensibility.IScriptExtensibility v19Scripting)
                {
                    AddInManager.Instance.RegisterScriptingCommands(
                        v19Scripting.CommandAssemblies,
                        v19Scripting.CommandNamespace,
                        v19Scripting.AddinScriptNamespace,
                        19);
                }
                if (connected && addInObject is OblaLio.Api.V19.Extensibility.IVersionedScriptExtensibility v19VersionedScripting)
                {
                    foreach (var entry in v19VersionedScripting.ScriptVersionMap)
                    {
                        AddInManager.Instance.RegisterScriptingCommands(
                            entry.Value.CommandAssemblies,
                            entry.Value.CommandNamespace,
                            entry.Value.AddinScriptNamespace,
                            entry.Key);
                    }
                }
                return connected;
            }
            if (addInObject is OblaLio.Api.V18.Extensibility.IExtensibility v18)
            {
                AddInManager.AddinDescriptions.Add("// API V18: " + v18.ToString() + ", " + Description);
                bool connected = v18.Connect();
                if (connected && addInObject is OblaLio.Api.V18.Extensibility.IScriptExtensibility v18Scripting)
                {
                    AddInManager.Instance.RegisterScriptingCommands(
                        v18Scripting.CommandAssemblies,
                        v18Scripting.CommandNamespace,
                        v18Scripting.AddinScriptNamespace,
                        18);
                }
                return connected;
            }
            // From V17 down, Connect is called without any script command registration.
            if (addInObject is OblaLio.Api.V17.Extensibility.IExtensibility v17)
            {
                AddInManager.AddinDescriptions.Add("// API V17: " + v17.ToString() + ", " + Description);
                return v17.Connect();
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.IExtensibility v16)
            {
                AddInManager.AddinDescriptions.Add("// API V16: " + v16.ToString() + ", " + Description);
                return v16.Connect();
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.IExtensibility v15)
            {
                AddInManager.AddinDescriptions.Add("// API V15: " + v15.ToString() + ", " + Description);
                return v15.Connect();
            }
            // A V14 add-in triggers the retirement warning before it connects.
            if (addInObject is OblaLio.Api.V14.Extensibility.IExtensibility v14)
            {
                ShowLorneVanRetirementWarning("V14");
                AddInManager.AddinDescriptions.Add("// API V14: " + v14.ToString() + ", " + Description);
                return v14.Connect();
            }
            return null;
        }

        /// <summary>
        /// Loads the assembly from its path into the current AppDomain and creates the type through
        /// its public parameterless constructor. Each failure is recorded and yields null, except
        /// exceptions, which go to Initialize's handlers.
        /// </summary>
        private object CreateInCurrentDomain(string assemblyPath)
        {
            // The loaded assembly is kept in the field, which later feeds Publisher and
            // InitializeResourcesTypeName.
            assembly = Assembly.LoadFrom(assemblyPath);
            if (assembly == null)
            {
                UnexpectedCase("Could not find add-in assembly: " + assemblyFileName);
                return null;
            }

            // LoadFrom can return an assembly with the same identity that was loaded earlier from
            // another location. Comparing Location with the requested path catches that case
            // instead of running the wrong copy.
            if (!PathHelper.EqualPaths(assembly.Location, assemblyPath))
            {
                UnexpectedCase(string.Format("Could not load add-in assembly '{0}', because another assembly with the same name is already loaded.", assemblyFileName));
                return null;
            }

            // This GetType overload returns null rather than throwing when the type is missing.
            Type type = assembly.GetType(typeName);
            if (type == null)
            {
                UnexpectedCase("Could not find type: " + typeName);
                return null;
            }

            // A constructor exception arrives at Initialize wrapped in TargetInvocationException.
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// Hands creation to AppDomainHelper, passing the add-in Name, the path and the type name.
        /// Nothing is stored in assembly on this path.
        /// </summary>
        private object CreateInNewDomain(string assemblyPath)
        {
            return AppDomainHelper.CreateTypeInNewDomain(Name, assemblyPath, typeName);
        }

        /// <summary>
        /// Starts the external host executable found in the application's executable folder. The
        /// child process gets the assembly path, the type name and this process's id, without shell
        /// execution.
        /// </summary>
        private void CreateInNewProcess(string assemblyPath)
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
            info.FileName = System.IO.Path.Combine(Application.ExecutableFolder, "AddInCaddy.exe");
            // For example, path C:\AddIns\My.dll, type Ns.MyAddIn and process id 4321 give the
            // arguments "C:\AddIns\My.dll" "Ns.MyAddIn" 4321. The id is not quoted.
            info.Arguments = String.Format("\"{0}\" \"{1}\" {2}",
                assemblyPath, typeName, System.Diagnostics.Process.GetCurrentProcess().Id);
            info.UseShellExecute = false;

            process.StartInfo = info;
            process.Start();
            // Disposing the Process object releases only its handle; the started process keeps
            // running.
            process.Dispose();
        }

        /// <summary>
        /// Notifies the add-in, through the matching Internal.AddInHelper, that application
        /// initialization is complete. Nothing happens when no version matches.
        /// </summary>
        public void OnInitialized()
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn v23)
                OblaLio.Api.V23.Internal.AddInHelper.OnInitialized(v23);
            else if (addInObject is OblaLio.Api.V22.Extensibility.AddIn v22)
                OblaLio.Api.V22.Internal.AddInHelper.OnInitialized(v22);
            else if (addInObject is OblaLio.Api.V21.Extensibility.AddIn v21)
                OblaLio.Api.V21.Internal.AddInHelper.OnInitialized(v21);
            else if (addInObject is OblaLio.Api.V20.Extensibility.AddIn v20)
                OblaLio.Api.V20.Internal.AddInHelper.OnInitialized(v20);
            else if (!ApplicationHelper.Instance.IsDisco && OnInitializedNonDiscovery())
            {
            }
            else if (License.Instance.IsViewer)
            {
            }
        }

        /// <summary>
        /// NoInlining helper for OnInitialized over V19 to V14. It returns false when no type
        /// matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool OnInitializedNonDiscovery()
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn v19)
            {
                OblaLio.Api.V19.Internal.AddInHelper.OnInitialized(v19);
                return true;
            }
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn v18)
            {
                OblaLio.Api.V18.Internal.AddInHelper.OnInitialized(v18);
                return true;
            }
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn v17)
            {
                OblaLio.Api.V17.Internal.AddInHelper.OnInitialized(v17);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn v16)
            {
                OblaLio.Api.V16.Internal.AddInHelper.OnInitialized(v16);
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn v15)
            {
                OblaLio.Api.V16.Internal.AddInHelper.OnInitialized(v15);
                return true;
            }
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn v14)
            {
                OblaLio.Api.V14.Internal.AddInHelper.OnInitialized(v14);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks the add-in to set its default tool and returns its answer. The result is false when
        /// no version matches or addInObject is null.
        /// </summary>
        public bool SetDefaultTool()
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.AddIn v23)
                return OblaLio.Api.V23.Internal.AddInHelper.SetDefaultTool(v23);
            if (addInObject is OblaLio.Api.V22.Extensibility.AddIn v22)
                return OblaLio.Api.V22.Internal.AddInHelper.SetDefaultTool(v22);
            if (addInObject is OblaLio.Api.V21.Extensibility.AddIn v21)
                return OblaLio.Api.V21.Internal.AddInHelper.SetDefaultTool(v21);
            if (addInObject is OblaLio.Api.V20.Extensibility.AddIn v20)
                return OblaLio.Api.V20.Internal.AddInHelper.SetDefaultTool(v20);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var set = SetDefaultToolNonDiscovery();
                if (set != null)
                    return set.Value;
            }
            return false;
        }

        /// <summary>
        /// NoInlining helper for SetDefaultTool over V19 to V14, returning null when no type
        /// matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? SetDefaultToolNonDiscovery()
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn v19)
                return OblaLio.Api.V19.Internal.AddInHelper.SetDefaultTool(v19);
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn v18)
                return OblaLio.Api.V18.Internal.AddInHelper.SetDefaultTool(v18);
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn v17)
                return OblaLio.Api.V17.Internal.AddInHelper.SetDefaultTool(v17);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn v16)
                return OblaLio.Api.V16.Internal.AddInHelper.SetDefaultTool(v16);
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn v15)
                return OblaLio.Api.V16.Internal.AddInHelper.SetDefaultTool(v15);
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn v14)
                return OblaLio.Api.V14.Internal.AddInHelper.SetDefaultTool(v14);
            return null;
        }

        /// <summary>
        /// Reads the add-in's ribbon XML into RibbonManager at most once per successful read.
        /// </summary>
        public void InitializeRibbon()
        {
            if (addInObject == null || ribbonInitialized) //initialize only once
                return;

            try
            {
                RibbonVersion ribbonVersion;
                XmlDocument customUI = GetCustomUI(out ribbonVersion);
                // An add-in that returns no ribbon XML leaves ribbonInitialized false, so each
                // later call asks it again.
                if (customUI != null)
                {
                    RibbonManager.Instance.Read(customUI, ribbonVersion);
                    ribbonInitialized = true;
                }
            }
            catch (ApplicationException exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
                AddToErrorMessage(exc.Message);
            }
            catch (Exception exc)
            {
                // Any other exception, such as malformed XML from LoadXml, is traced and recorded
                // with the GetCustomUI prefix; it does not leave this method.
                System.Diagnostics.Trace.WriteLine(exc);
                AddToErrorMessage("IRibbonExtensibility.GetCustomUI Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Returns the add-in's ribbon document in a list, with zero or one entries, without
        /// passing it to RibbonManager. It does not set ribbonInitialized and returns an empty list
        /// once InitializeRibbon has succeeded.
        /// </summary>
        public List<XmlDocument> InitializeCustomUI()
        {
            List<XmlDocument> customUIs = new List<XmlDocument>();
            if (addInObject == null || ribbonInitialized) //initialize only once
                return customUIs;

            try
            {

                XmlDocument customUI = null;
                {
                    RibbonVersion ribbonVersion;
                    // The ribbon version is discarded on this path; only the document reaches the
                    // caller.
                    customUI = GetCustomUI(out ribbonVersion);
                }
                if (customUI != null)
                    customUIs.Add(customUI);
            }

            catch (ApplicationException exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
                AddToErrorMessage(exc.Message);
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
                AddToErrorMessage("IRibbonExtensibility.GetCustomUI Error: " + exc.Message);
            }

            return customUIs;
        }

        /// <summary>
        /// Enables the add-in for this session only and asks AddInManager to load its manifest.
        /// When the manifest file no longer exists, nothing changes.
        /// </summary>
        public void LoadForSession()
        {
            if (!System.IO.File.Exists(ManifestFileName))
                return;

            // The session flag is set before loading so that IsEnabled already reads true while
            // the manifest is processed; nothing is persisted.
            IsSessionEnabled = true;
            AddInManager.Instance.LoadAddIn(ManifestFileName);
        }

        /// <summary>
        /// Reports the API version the add-in object was built against. The older versions are
        /// checked first outside IsDisco mode, then V20 to V23, and NotSet is returned when nothing
        /// matches, including before the object exists.
        /// </summary>
        public ApiVersion Version
        {
            get
            {
                if (!ApplicationHelper.Instance.IsDisco)
                {
                    var version = GetVersionNonDiscovery();
                    if (version != ApiVersion.NotSet)
                        return version;
                }
                if (addInObject is OblaLio.Api.V20.Extensibility.AddIn)
                    return ApiVersion.V20;
                if (addInObject is OblaLio.Api.V21.Extensibility.AddIn)
                    return ApiVersion.V21;
                if (addInObject is OblaLio.Api.V22.Extensibility.AddIn)
                    return ApiVersion.V22;
                if (addInObject is OblaLio.Api.V23.Extensibility.AddIn)
                    return ApiVersion.V23;
                return ApiVersion.NotSet;
            }
        }

        /// <summary>
        /// NoInlining helper that tests the older AddIn base types and returns the ApiVersion of
        /// the first match, or NotSet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ApiVersion GetVersionNonDiscovery()
        {
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn)
                return ApiVersion.V14;
            if (addInObject is OblaLio.Api.V14.Extensibility.AddIn)
                return ApiVersion.V15;
            if (addInObject is OblaLio.Api.V16.Extensibility.AddIn)
                return ApiVersion.V16;
            if (addInObject is OblaLio.Api.V17.Extensibility.AddIn)
                return ApiVersion.V17;
            if (addInObject is OblaLio.Api.V18.Extensibility.AddIn)
                return ApiVersion.V18;
            if (addInObject is OblaLio.Api.V19.Extensibility.AddIn)
                return ApiVersion.V19;
            return ApiVersion.NotSet;
        }

        /// <summary>
        /// Gets the ribbon XML from the newest IRibbonExtensibility interface the object implements
        /// and reports that version through ribbonVersion. A null or empty XML string gives a null
        /// document.
        /// </summary>
        XmlDocument GetCustomUI(out RibbonVersion ribbonVersion)
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.IRibbonExtensibility v23ribbon)
            {
                ribbonVersion = RibbonVersion.V23;
                return GetRibbonDocument(v23ribbon.GetCustomUI());
            }
            if (addInObject is OblaLio.Api.V22.Extensibility.IRibbonExtensibility v22ribbon)
            {
                ribbonVersion = RibbonVersion.V22;
                return GetRibbonDocument(v22ribbon.GetCustomUI());
            }
            if (addInObject is OblaLio.Api.V21.Extensibility.IRibbonExtensibility v21ribbon)
            {
                ribbonVersion = RibbonVersion.V21;
                return GetRibbonDocument(v21ribbon.GetCustomUI());
            }
            if (addInObject is OblaLio.Api.V20.Extensibility.IRibbonExtensibility v20ribbon)
            {
                ribbonVersion = RibbonVersion.V20;
                return GetRibbonDocument(v20ribbon.GetCustomUI());
            }
            // When the older lookup yields no document it may already have set ribbonVersion, but
            // the value is overwritten below.
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var doc = GetCustomUINonDiscovery(out ribbonVersion);
                if (doc != null)
                    return doc;
            }
            // Zero is the default enum value and is assigned only because C# requires the out
            // parameter to be set when no ribbon is available.
            ribbonVersion = 0;
            return null;
        }

        /// <summary>
        /// NoInlining ribbon lookup for V19 to V14, returning null with ribbonVersion 0 when no
        /// interface matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        XmlDocument GetCustomUINonDiscovery(out RibbonVersion ribbonVersion)
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.IRibbonExtensibility v19ribbon)
            {
                ribbonVersion = RibbonVersion.V19;
                return GetRibbonDocument(v19ribbon.GetCustomUI());
            }
            if (addInObject is OblaLio.Api.V18.Extensibility.IRibbonExtensibility v18ribbon)
            {
                ribbonVersion = RibbonVersion.V18;
                return GetRibbonDocument(v18ribbon.GetCustomUI());
            }
            if (addInObject is OblaLio.Api.V17.Extensibility.IRibbonExtensibility v17ribbon)
            {
                ribbonVersion = RibbonVersion.V17;
                return GetRibbonDocument(v17ribbon.GetCustomUI());
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.IRibbonExtensibility v16ribbon)
            {
                ribbonVersion = RibbonVersion.V16;
                return GetRibbonDocument(v16ribbon.GetCustomUI());
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.IRibbonExtensibility v15ribbon)
            {
                ribbonVersion = RibbonVersion.V15;
                return GetRibbonDocument(v15ribbon.GetCustomUI());
            }
            if (addInObject is OblaLio.Api.V14.Extensibility.IRibbonExtensibility v14ribbon)
            {
                ribbonVersion = RibbonVersion.V14;
                return GetRibbonDocument(v14ribbon.GetCustomUI());
            }
            ribbonVersion = 0;
            return null;
        }

        /// <summary>
        /// Parses ribbon XML into an XmlDocument. Null or empty text yields null rather than an
        /// empty document.
        /// </summary>
        XmlDocument GetRibbonDocument(string ribbonXML)
        {
            if (string.IsNullOrEmpty(ribbonXML))
                return null;

            XmlDocument document = new XmlDocument();
            // LoadXml throws XmlException on malformed text, and the calling Initialize member
            // records it.
            document.LoadXml(ribbonXML);
            return document;
        }

        /// <summary>
        /// Fetches the add-in's overlay help text and records any exception instead of throwing.
        /// The result is String.Empty after an exception but null when the add-in implements no
        /// overlay-help interface.
        /// </summary>
        public string InitializeOverlayHelp()
        {
            string overlayHelp = String.Empty;
            try
            {
                overlayHelp = GetOverlayHelp();
            }
            catch (ApplicationException exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
                AddToErrorMessage(exc.Message);
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
                AddToErrorMessage("IOverlayHelpExtensibility.GetOverlayHelp Error: " + exc.Message);
            }

            return overlayHelp;
        }

        /// <summary>
        /// Only the V23 to V20 overlay-help interfaces are known; older add-ins get null.
        /// </summary>
        string GetOverlayHelp()
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.IOverlayHelpExtensibility overlayHelp)
                return overlayHelp.GetOverlayHelp();
            if (addInObject is OblaLio.Api.V22.Extensibility.IOverlayHelpExtensibility v22OverlayHelp)
                return v22OverlayHelp.GetOverlayHelp();
            if (addInObject is OblaLio.Api.V21.Extensibility.IOverlayHelpExtensibility v21OverlayHelp)
                return v21OverlayHelp.GetOverlayHelp();
            if (addInObject is OblaLio.Api.V20.Extensibility.IOverlayHelpExtensibility v20OverlayHelp)
                return v20OverlayHelp.GetOverlayHelp();
            return null;
        }

        /// <summary>
        /// Pairs the loaded assembly with the resources type name the add-in reports. The assembly
        /// part is null unless the add-in was loaded in the current domain and not yet
        /// disconnected.
        /// </summary>
        public KeyValuePair<Assembly, string> InitializeResourcesTypeName()
        {
            string resourcesTypeName = string.Empty;
            try
            {
                resourcesTypeName = GetResourcesTypeName();
            }
            catch (ApplicationException exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
                AddToErrorMessage(exc.Message);
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
                AddToErrorMessage("IOverlayHelpExtensibility.GetResourcesTypeName Error: " + exc.Message);
            }

            // The type name is String.Empty after an exception and null when no overlay-help
            // interface matches.
            return new KeyValuePair<Assembly, string>(assembly, resourcesTypeName);
        }

        string GetResourcesTypeName()
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.IOverlayHelpExtensibility overlayHelp)
                return overlayHelp.GetResourcesTypeName();
            if (addInObject is OblaLio.Api.V22.Extensibility.IOverlayHelpExtensibility v22OverlayHelp)
                return v22OverlayHelp.GetResourcesTypeName();
            if (addInObject is OblaLio.Api.V21.Extensibility.IOverlayHelpExtensibility v21OverlayHelp)
                return v21OverlayHelp.GetResourcesTypeName();
            if (addInObject is OblaLio.Api.V20.Extensibility.IOverlayHelpExtensibility v20OverlayHelp)
                return v20OverlayHelp.GetResourcesTypeName();
            return null;
        }

        /// <summary>
        /// Appends one message and a newline. Concatenation treats a null lastError as empty, so
        /// messages A and then B give "A\nB\n".
        /// </summary>
        private void AddToErrorMessage(string message)
        {
            lastError += message + "\n";
        }

        /// <summary>
        /// Runs the add-in's command initialization once it has succeeded. Failures are caught and
        /// recorded, and the call is retried on the next invocation because the flag stays false.
        /// </summary>
        public void InitializeUICommands()
        {
            if (addInObject == null || commandsInitialized) //initialize only once
                return;

            try
            {
                // The flag becomes true only when a command interface was found and its Initialize
                // returned without throwing.
                commandsInitialized = InitializeAddIn();
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
                AddToErrorMessage("ICommandExtensibility.Initialize Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Calls Initialize on the newest ICommandExtensibility interface the object implements. It
        /// returns false when none matches, so add-ins without commands are asked again each time.
        /// </summary>
        bool InitializeAddIn()
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.ICommandExtensibility v23commands)
            {
                v23commands.Initialize();
                return true;
            }
            if (addInObject is OblaLio.Api.V22.Extensibility.ICommandExtensibility v22commands)
            {
                v22commands.Initialize();
                return true;
            }
            if (addInObject is OblaLio.Api.V21.Extensibility.ICommandExtensibility v21commands)
            {
                v21commands.Initialize();
                return true;
            }
            if (addInObject is OblaLio.Api.V20.Extensibility.ICommandExtensibility v20commands)
            {
                v20commands.Initialize();
                return true;
            }
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var result = InitializeAddInNonDiscoveryApis();
                if (result != null)
                    return result.Value;
            }
            if (License.Instance.IsViewer)
            {
            }
            return false;
        }


        /// <summary>
        /// NoInlining helper for command initialization over V19 to V14, returning null when no
        /// interface matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool? InitializeAddInNonDiscoveryApis()
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.ICommandExtensibility v19commands)
            {
                v19commands.Initialize();
                return true;
            }
            if (addInObject is OblaLio.Api.V18.Extensibility.ICommandExtensibility v18commands)
            {
                v18commands.Initialize();
                return true;
            }
            if (addInObject is OblaLio.Api.V17.Extensibility.ICommandExtensibility v17commands)
            {
                v17commands.Initialize();
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.ICommandExtensibility v16commands)
            {
                v16commands.Initialize();
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.ICommandExtensibility v15commands)
            {
                v15commands.Initialize();
                return true;
            }
            if (addInObject is OblaLio.Api.V14.Extensibility.ICommandExtensibility v14commands)
            {
                v14commands.Initialize();
                return true;
            }
            return null;
        }

        /// <summary>
        /// Disconnects a connected add-in and drops the assembly reference. An exception from the
        /// add-in is only traced, and because the assignments after the call are skipped, connected
        /// then stays true.
        /// </summary>
        public void Disconnect()
        {
            if (!connected)
                return;

            try
            {
                // The field updates follow the call, so they take effect only when the add-in's
                // Disconnect returned normally.
                DisconnectAddIn();

                //release the root object
                assembly = null;
                connected = false;
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
            }
        }

        /// <summary>
        /// Calls Disconnect on the newest IExtensibility interface the object implements. With no
        /// match nothing happens.
        /// </summary>
        void DisconnectAddIn()
        {
            if (addInObject is OblaLio.Api.V23.Extensibility.IExtensibility v23)
            {
                v23.Disconnect();
                return;
            }
            if (addInObject is OblaLio.Api.V22.Extensibility.IExtensibility v22)
            {
                v22.Disconnect();
                return;
            }
            if (addInObject is OblaLio.Api.V21.Extensibility.IExtensibility v21)
            {
                v21.Disconnect();
                return;
            }
            if (addInObject is OblaLio.Api.V20.Extensibility.IExtensibility v20)
            {
                v20.Disconnect();
                return;
            }
            if (!ApplicationHelper.Instance.IsDisco && DisconnectAddInNonDiscovery())
            {
            }
            else if (License.Instance.IsViewer)
            {
            }
        }

        /// <summary>
        /// NoInlining helper for Disconnect over V19 to V14. It returns false when no interface
        /// matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool DisconnectAddInNonDiscovery()
        {
            if (addInObject is OblaLio.Api.V19.Extensibility.IExtensibility v19)
            {
                v19.Disconnect();
                return true;
            }
            if (addInObject is OblaLio.Api.V18.Extensibility.IExtensibility v18)
            {
                v18.Disconnect();
                return true;
            }
            if (addInObject is OblaLio.Api.V17.Extensibility.IExtensibility v17)
            {
                v17.Disconnect();
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.IExtensibility v16)
            {
                v16.Disconnect();
                return true;
            }
            if (addInObject is OblaLio.Api.V16.Extensibility.IExtensibility v15)
            {
                v15.Disconnect();
                return true;
            }
            if (addInObject is OblaLio.Api.V14.Extensibility.IExtensibility v14)
            {
                v14.Disconnect();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Records an expected failure: it writes the message to the trace and appends it to
        /// lastError.
        /// </summary>
        private void UnexpectedCase(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
            AddToErrorMessage(message);
        }

        /// <summary>
        /// Builds a pipe-separated identity from the add-in name, the file name of the assembly and
        /// the type name. For example, "Tools", C:\AddIns\My.dll and "Ns.MyAddIn" give
        /// "Tools|My.dll|Ns.MyAddIn", so the directory does not affect the key.
        /// </summary>
        public static string GetUniqueKey(string name, string assembly, string typeName)
        {
            return string.Format("{0}|{1}|{2}",
                name, System.IO.Path.GetFileName(assembly), typeName);
        }

        /// <summary>
        /// Passes AssemblyFileName, to which Path.GetFileName then applies again, so the result
        /// matches the three-argument form for the same file.
        /// </summary>
        public static string GetUniqueKey(AddIn addIn)
        {
            return GetUniqueKey(addIn.Name, addIn.AssemblyFileName, addIn.TypeName);
        }

        /// <summary>
        /// Takes the publisher from the first AssemblyCompanyAttribute on the held assembly.
        /// Without an assembly or an attribute, publisher is left unchanged.
        /// </summary>
        private void UpdateAssemblyAttributes()
        {
            if (assembly == null)
                return;

            object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            foreach (AssemblyCompanyAttribute attribute in attributes)
            {
                // Only the first attribute is used; the loop exits right after it.
                publisher = attribute.Company;
                break;
            }
        }

        /// <summary>
        /// Reports that the given API version will be retired, as a status message naming the
        /// add-in. The message is produced only when RuntimeHelper.Current equals the default
        /// RuntimeEnvironment.
        /// </summary>
        private void ShowLorneVanRetirementWarning(string version)
        {
            if (RuntimeHelper.Current == default(RuntimeEnvironment))
            {
                // The report is handed to the main form's BeginInvoke, so it runs later on the
                // form's thread instead of inside Connect.
                ApplicationHelper.Instance.MainForm.BeginInvoke(new Task(() =>
                {
                    Session.Current.StatusQueue.ReportStatus(
                        String.Format(Resources.WarningApiVersionWillBeRetired, Name, version),
                        StatusMessageType.Message);
                }));
            }
        }
    }

}
