/*
 * Gives each body a hatch angle and phase that stay the same across calls, so bodies requested one
 * after another get differing hatching. A singleton keeps one table per document, keyed by the
 * body's counterpart in the root part's master space. The first request for a body takes the next
 * angle from a cycle of six and the next phase in steps of 0.1, wrapping back to 0. The session's
 * Updated event prunes removed documents and deleted bodies. DefaultHatchSettingsProxy answers
 * IHatchSettings queries from this database and the body's detail settings, and gives fixed
 * answers for exclusion, scale and algorithm version.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
#pragma warning disable 0649
	public sealed class HatchCosmeticsDatabase
	{
		/// <summary>
		/// Runs once, on the type's first use, and subscribes to session updates with no matching
		/// unsubscription, so pruning goes on for the rest of the session.
		/// </summary>
		static HatchCosmeticsDatabase()
		{
			Session.Current.Updated += SessionUpdated;
		}

		private static void SessionUpdated(object sender, System.EventArgs e)
		{
			Instance.Update();
		}

		private HatchCosmeticsDatabase() { }

		/// <summary>
		/// The shared instance comes from the Singleton helper; the private constructor leaves
		/// creation to it.
		/// </summary>
		public static HatchCosmeticsDatabase Instance
		{
			get { return Singleton<HatchCosmeticsDatabase>.Instance; }
		}
		/// <summary>
		/// Per-document cosmetics, created lazily in GetBodyHatchCosmetics and pruned in Update.
		/// </summary>
		Dictionary<IDocument, DocumentHatchCosmetics> docCosmetics = new Dictionary<IDocument, DocumentHatchCosmetics>();

		/// <summary>
		/// Returns the angle in radians and the phase. A null body, or one that cannot be mapped
		/// into the root part's master space, gets 0 and 0 and uses up no angle or phase.
		/// </summary>
		public void GetBodyHatchCosmetics( IDesignBody body, out double angle, out double phase)
		{
			if (body == null)
			{
				angle = phase = 0;
				return;
			}
			IPart part;
			// Replaces body with its counterpart in root master space, so occurrences that map to
			// the same master body look up the same entry.
			if (!Part.TryGetObjectInRootPartMasterSpace(body, out part, out body))
			{
				angle = phase = 0;
				return; //Body is from outside root document.
			}
			// The owning part's document is the key, so bodies from different documents draw from
			// separate angle and phase sequences.
			IDocument doc = part.Context.Document;
			DocumentHatchCosmetics cosmetics;
			if (!docCosmetics.TryGetValue(doc, out cosmetics))
				docCosmetics[doc] = cosmetics = new DocumentHatchCosmetics();
			cosmetics.GetBodyHatchCosmetics(body, out angle, out phase);
		}

		/// <summary>
		/// Collects removed documents first and deletes them afterwards, because removing keys
		/// while enumerating the dictionary would throw. Bodies in the documents that remain are
		/// then pruned.
		/// </summary>
		void Update()
		{
			LazyList<IDocument> remove = new LazyList<IDocument>();
			foreach (IDocument doc in docCosmetics.Keys)
				if (doc.IsRemoved) //This avoids exceptions created in IDeleteStateProvider.IsDeleted.
					remove.Add(doc);
			foreach (IDocument doc in remove)
				docCosmetics.Remove(doc);
			foreach (DocumentHatchCosmetics cosmetics in docCosmetics.Values)
				cosmetics.Update();
		}

		/// <summary>
		/// Angle and phase state for one document, with a cache entry per nominal body.
		/// </summary>
		class DocumentHatchCosmetics
		{
			/// <summary>
			/// The index into angles for the next new body; it cycles through 0 to 5.
			/// </summary>
			int nextAngleIndex = 0;
			/// <summary>
			/// The phase given to the next new body; it grows by 0.1 and wraps to 0.
			/// </summary>
			double nextHatchPhase = 0;

			/// <summary>
			/// These are degrees, used in this order and then repeated, so the seventh new body in
			/// a document gets 45 again.
			/// </summary>
			static double[] angles = new[] { 45.0, -45.0, 60.0, -60.0, 30.0, -30.0 };
			struct BodyHatchCosmetics
			{
				public double angleInDegrees;
				public double phase;

				public override string ToString()
				{
					return "angle: "+this.angleInDegrees+", phase: "+this.phase;
				}
			}
			/// <summary>
			/// An entry is written only on a body's first request and never changed after that, so
			/// a body keeps its hatch until it is deleted and pruned.
			/// </summary>
			Dictionary<INominalBody, BodyHatchCosmetics> bodyCosmetics = new Dictionary<INominalBody, BodyHatchCosmetics>();

			public void GetBodyHatchCosmetics(IDesignBody desBody, out double angle, out double phase)
			{
				// Design bodies that are not INominalBody get 0 and 0 and do not advance either
				// sequence.
				var nomBody = desBody as INominalBody;
				if (nomBody == null)
				{
					angle = phase = 0;
					return;
				}
				BodyHatchCosmetics cosmetics;
				if (!bodyCosmetics.TryGetValue(nomBody, out cosmetics))
				{
					// The angle and phase counters advance only here, on a cache miss.
					cosmetics.angleInDegrees = angles[nextAngleIndex];
					nextAngleIndex = (nextAngleIndex + 1) % angles.Length;

					cosmetics.phase = nextHatchPhase;
					nextHatchPhase += 0.1;
					// Starting from 0, ten bodies get 0, 0.1 and so on up to 0.9. After the tenth,
					// the next phase is about 1.0, which is above 1 minus LengthAccuracy, so the
					// eleventh body gets 0 again.
					if (nextHatchPhase > 1-Accuracy.LengthAccuracy)
						nextHatchPhase = 0;

					bodyCosmetics[nomBody] = cosmetics;
				}
				// Stored in degrees and returned in radians, for example 45 becomes about 0.785.
				angle = AngleHelper.ToRadians(cosmetics.angleInDegrees);
				phase = cosmetics.phase;
			}

			/// <summary>
			/// Uses the same collect-then-remove pattern as the outer Update, so the dictionary is
			/// not changed while it is enumerated.
			/// </summary>
			public void Update()
			{
				LazyList<INominalBody> remove = new LazyList<INominalBody>();
				foreach (INominalBody body in bodyCosmetics.Keys)
					if (body.IsDeleted)
						remove.Add(body);
				foreach (INominalBody body in remove)
					bodyCosmetics.Remove(body);
			}
		}
	}

	/// <summary>
	/// An IHatchSettings implementation that takes angle and phase from HatchCosmeticsDatabase and
	/// spacing limits from the body's detail settings, and returns fixed values for the rest.
	/// </summary>
	public class DefaultHatchSettingsProxy : IHatchSettings
	{
		public static DefaultHatchSettingsProxy DefaultPublishedSectionsSettings { get { return defaultPublishedSectionsSettings; } }
		public static DefaultHatchSettingsProxy DefaultDesignSettings { get { return defaultDesignSettings; } }

		/// <summary>
		/// The design settings hatch coincident faces and show intersection edges.
		/// </summary>
		static DefaultHatchSettingsProxy defaultDesignSettings = new DefaultHatchSettingsProxy(true, true);
		/// <summary>
		/// The published-sections settings hatch coincident faces but hide intersection edges.
		/// </summary>
		static DefaultHatchSettingsProxy defaultPublishedSectionsSettings = new DefaultHatchSettingsProxy(true, false);

		private readonly bool hatchCoincidentFaces;
		private readonly bool showIntersectionEdges;

		public DefaultHatchSettingsProxy(bool hatchCoincidentFaces, bool showIntersectionEdges)
		{
			this.hatchCoincidentFaces = hatchCoincidentFaces;
			this.showIntersectionEdges = showIntersectionEdges;
		}

		/// <summary>
		/// Each of these getters queries the database separately. They agree because the first
		/// query fixes the body's entry.
		/// </summary>
		public double GenerateHatchAngle(IDesignBody body)
		{
			double angle, phase;
			HatchCosmeticsDatabase.Instance.GetBodyHatchCosmetics(body, out angle, out phase);
			return angle;
		}

		public double GenerateHatchPhase(IDesignBody body)
		{
			double angle, phase;
			HatchCosmeticsDatabase.Instance.GetBodyHatchCosmetics(body, out angle, out phase);
			return phase;
		}

		/// <summary>
		/// A non-solid body is flagged to ignore hatch lines and gets false with all values 0. A
		/// solid body gets true with its stored angle and phase and a spacing of 0. The exclude,
		/// shouldWrite and initialization outputs are false on both paths.
		/// </summary>
		public bool GenerateHatchCosmetics(INominalBody nomBody, IPlane plane, out bool exclude, out bool ignoreHatchLines, out double angle, out double spacing, out double phase,
			out bool shouldWrite, out bool initialization)
		{
			ignoreHatchLines = false;
			exclude = false;
			shouldWrite = false;
			initialization = false;
			if (nomBody.Type != DesignBodyType.Solid)
			{
				ignoreHatchLines = true;
				angle = spacing = phase = 0;
				return false;
			}
			double angleResult, phaseResult;
			HatchCosmeticsDatabase.Instance.GetBodyHatchCosmetics(nomBody, out angleResult, out phaseResult);
			angle = angleResult;
			spacing = 0;
			phase = phaseResult;
			return true;
		}

		/// <summary>
		/// Records nothing: this proxy keeps no history of the cosmetics it handed out.
		/// </summary>
		public void RecordHatchCosmeticsUsed(INominalBody nomBody, IPlane plane, bool exclude, bool ignoreHatchLines, double angle, double spacing, double phase)
		{ }

		public bool HatchCoincidentFaces {
			get { return this.hatchCoincidentFaces; }
		}

		public bool ShowEdgeIntersections {
			get { return this.showIntersectionEdges; }
		}

		/// <summary>
		/// Only solid bodies get hatch filling, the same test GenerateHatchCosmetics uses.
		/// </summary>
		public bool ShouldDisplayHatchFilling(INominalBody nomBody)
		{
			if (nomBody.Type != DesignBodyType.Solid)
				return false;
			return true;
		}

		/// <summary>
		/// Always reports that there is no update state, with the out value set by
		/// TryGetHelper.Failed.
		/// </summary>
		public bool TryGetBodyExclusionFromHatchingUpdateState(out ObjectId updateState)
		{
			return TryGetHelper.Failed(out updateState);
		}

		public bool ExcludeBodyFromHatching(IDesignBody desBody)
		{
			return false;
		}

		public int DefaultHatchAlgorithmVersion
		{
			get { return 1; }
		}

		/// <summary>
		/// Both spacing limits come from the detail settings that DetailSettingsHelper finds for
		/// the body.
		/// </summary>
		public double MinimumHatchSpacing(INominalBody nomBody)
		{
			return DetailSettingsHelper.GetSettings(nomBody).MinimumDefaultHatchSpacing;
		}

		public double MaximumHatchSpacing(INominalBody nomBody)
		{
			return DetailSettingsHelper.GetSettings(nomBody).MaximumDefaultHatchSpacing;
		}

		/// <summary>
		/// A fixed scale of 1, like the fixed algorithm version 1 above.
		/// </summary>
		public double Scale
		{
			get { return 1; }
		}
	}
#pragma warning restore 0649
}
