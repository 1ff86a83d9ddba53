/*
 * Keeps one DCM provider proxy per master datum, grouped first by the runtime key of the datum's
 * document and then by the datum's moniker. DemandProvider creates an entry the first time it is
 * asked and returns the same proxy afterwards, while GetDcmProvider only looks one up and never
 * creates one. Because GetDcmProvider resolves its input to the master datum before the lookup,
 * DemandProvider must be given the master datum for the two to meet. The shared instance also
 * carries the global solidification mode and the 3D sketch switch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using static OblaLio.UserInterface.Session;

namespace OblaLio.Sketch
{
	public class DCMProviderManager
	{
		/// <summary>
		/// Outer key is the document's runtime key and inner key is the master datum's moniker, so
		/// two datums with equal monikers in different documents get separate proxies.
		/// </summary>
		private readonly Dictionary<RuntimeDocumentKey, Dictionary<IMoniker<IDatum>, IDCMProviderProxy>>
			dcmProviderProxies;

		private DCMProviderManager()
		{
			dcmProviderProxies =
				new Dictionary<RuntimeDocumentKey, Dictionary<IMoniker<IDatum>, IDCMProviderProxy>>();
			// Defaults: purge and solidify, with 3D sketching off.
			SolidificationMode = ThreeDMode.PurgeAndSolidify;
			ThreeDSketchEnabled = false;
		}

		#region Singleton

		public static DCMProviderManager Instance => Singleton<DCMProviderManager>.Instance;

		#endregion

		/// <summary>
		/// Returns null when the datum has no definition or the definition has no document, so
		/// nothing is cached for such a datum.
		/// </summary>
		public IDCMProviderProxy DemandProvider(IDatum masterDatum)
		{
			var storageDocument = masterDatum.Definition?.Document;
			if (storageDocument == null)
			{
				return null;
			}

			Dictionary<IMoniker<IDatum>, IDCMProviderProxy> datumProviders;
			if (dcmProviderProxies.TryGetValue(storageDocument.RuntimeKey, out datumProviders))
			{
				IDCMProviderProxy existingProxy;
				if (datumProviders.TryGetValue(masterDatum.Moniker, out existingProxy))
				{
					return existingProxy;
				}
			}
			else
			{
				// A new inner map is only stored at the end, after the proxy has been added to it.
				datumProviders = new Dictionary<IMoniker<IDatum>, IDCMProviderProxy>();
			}

			var result = new DCMProviderProxy(masterDatum);
			datumProviders[masterDatum.Moniker] = result;
			// Re-storing an existing inner map is harmless; for a first datum in a document this
			// is what puts the new map into the cache.
			dcmProviderProxies[storageDocument.RuntimeKey] = datumProviders;
			return result;
		}

		/// <summary>
		/// Finds the datum in this order: the evaluation itself if it is a datum, otherwise its
		/// nearest datum parent, otherwise the datum parent of the active sketch container when
		/// that container is a DCM one. That datum is mapped to its master, and null is returned
		/// when nothing is found or no proxy was demanded for it.
		/// </summary>
		public IDCMProviderProxy GetDcmProvider(IEvaluation sketchEval)
		{
			var parent = sketchEval as IDatum;
			parent = parent ?? sketchEval?.GetParent<IDatum>();

			if (parent == null)
			{
				if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetActiveSketchContainer(null) is IDCMSketchCurveContainer
					    dcmSketchCurveContainer)
				{
					parent = dcmSketchCurveContainer.GetParent<IDatum>();
				}

				if (parent == null)
				{
					return null;
				}
			}

			var owner = parent.GetMaster();
			IDCMProviderProxy provider;
			Dictionary<IMoniker<IDatum>, IDCMProviderProxy> value;
			if (!dcmProviderProxies.TryGetValue(owner.Definition.Document.RuntimeKey, out value) ||
			    !value.TryGetValue(owner.Moniker, out provider))
			{
				return null;
			}

			return provider;
		}

		/// <summary>
		/// True only when the super sketcher counts as enabled with the force option set but would
		/// not be enabled with it cleared, so the state is on only because of forcing. The option
		/// is cleared just for the check and set back to true, which is the value it had on entry.
		/// </summary>
		public static bool IsForceSuperSketchStateOn()
		{
			if (!License.Instance.IsSuperSketcherEnabled)
			{
				return false;
			}

			if (!IncubatorOptions.ForceLatestSuperSketcher)
			{
				return false;
			}

			IncubatorOptions.ForceLatestSuperSketcher = false;
			var isSuperSketcherEnabled = License.Instance.IsSuperSketcherEnabled;
			IncubatorOptions.ForceLatestSuperSketcher = true;

			return !isSuperSketcherEnabled;
		}

		#region Properties

		public ThreeDMode SolidificationMode { get; set; }

		public bool ThreeDSketchEnabled { get; set; }

		#endregion

		#region Debug

		public void WriteDebugLine(string message,
			[CallerFilePath] string callerFilePath = "",
			[CallerLineNumber] int callerLineNumber = 0,
			[CallerMemberName] string callerMember = "")
		{
			var environmentVariable = Environment.GetEnvironmentVariable("ANS_DEBUG_SUPER_SKETCH");
			if (environmentVariable == null)
			{
				return;
			}

			var debugListValue = environmentVariable;

			if (!debugListValue.Equals("true", StringComparison.OrdinalIgnoreCase) && debugListValue != "1")
			{
				return;
			}

			if (callerFilePath == string.Empty)
			{
				return;
			}

			var fileName = Path.GetFileNameWithoutExtension(callerFilePath);
		}

		#endregion

		public enum ThreeDMode
		{
			PurgeAndSolidify,
			PurgeAndNoSolidify,
			NoPurgeAndNoSolidify,
			// The sketch module's names for the three modes.
			Purge = PurgeAndSolidify,
			NoPurge = PurgeAndNoSolidify,
			Wire = NoPurgeAndNoSolidify
		}
	}
}
