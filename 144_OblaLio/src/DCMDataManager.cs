/*
 * Keeps sketch-solver data per open document in a dictionary from each document's runtime key to a
 * DCMDocumentSpecificDataManager that holds several tables: links between SC and DCM proxies,
 * curve proxies per datum, drag-time shadow curves, help points, pattern vectors and angles,
 * dimension label counters, and dimension dependencies. Only AddProxyRelationship and
 * UpdateCurveProxyRelationship create a document's entry, so every other getter returns null or
 * false, and every setter does nothing, for a document with no entry or one marked removed. Shadow
 * values are written during a drag, pushed back by SyncPatternShadowsToDefs and discarded by
 * ClearAllShadowDataOnDragEnd. Dimension methods first reduce evaluations to their master
 * IDimension and then read or update the dependency multimap, which
 * SortDimensionPresentationsAsPerDependency uses to order a datum's presentations depth first.
 */
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using Unity;
using System.Linq;
using System;

namespace OblaLio
{
	public class DCMDataManager : IDCMDataManager
	{
		//Dictionary to hold the DCM data per document. The key is the IDocument whose RuntimeKey is part of this dictionary.
		Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> documentDataManagers;

		/// <summary>
		/// Private, so the only instance is the one held by Singleton&lt;DCMDataManager&gt; and
		/// handed out by Instance; the dictionary starts empty and grows only when a document is
		/// registered.
		/// </summary>
		private DCMDataManager()
		{
			documentDataManagers = new Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager>();
		}

		public static DCMDataManager Instance
		{
			get
			{
				// Every access returns the object held by Singleton<DCMDataManager>, so all
				// callers share one documentDataManagers dictionary.
				return Singleton<DCMDataManager>.Instance;
			}
		}

		//Method to add proxies to database
		public bool AddProxyRelationship(IGenericDCMProxy dcmProxy, IGenericSCProxy scProxy)
		{
			IMoniker<IGenericSCProxy> scInst;
			PersistentId scProxyId;
			IDocument scDoc;

			// The SC proxy is stored under a moniker typed as IGenericSCProxy, so a later lookup
			// finds it only with a moniker that compares equal to this one.
			scInst = scProxy.Moniker.ConvertToTypedMoniker<IGenericSCProxy>();

			scProxyId = scProxy.Definition.PersistentId;
			// The entry is filed under the document of the proxy's definition, not under the
			// document the caller may be working in.
			scDoc =     scProxy.Definition.Document;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			// A missing entry, or one stored as null, is replaced by a fresh manager for that
			// document; this is one of the two places where entries are created.
			if (!docDict.TryGetValue(scDoc.RuntimeKey, out specificDoc) || specificDoc == null)
			{
				specificDoc = new DCMDocumentSpecificDataManager(scDoc);
				docDict[scDoc.RuntimeKey] = specificDoc;
			}

			Association<IMoniker<IGenericSCProxy>, IGenericDCMProxy> proxyTable = specificDoc.InterProxyTable;

			// The table stays one-to-one: the pair is refused with false if either the moniker or
			// the DCM proxy is already linked, so an existing link is never overwritten here.
			if (proxyTable.ContainsKey(scInst) || proxyTable.ContainsValue(dcmProxy))
				return false;
			specificDoc.InterProxyTable.Add(scInst, dcmProxy);
			return true;
		}

		//Returns the internal proxy of corresponding IGenericSCProxy
		public IGenericSCProxy GetSCProxy(IGenericDCMProxy dcmProxy)
		{
			// The lookup uses the DCM proxy's own document, which has to be the document its SC
			// proxy was filed under in AddProxyRelationship, or no link is found.
			IDocument dcmDoc = dcmProxy.Document;
			if (dcmDoc.IsRemoved)
				return null;

			DCMDocumentSpecificDataManager specificDoc;
			if (!documentDataManagers.TryGetValue(dcmDoc.RuntimeKey, out specificDoc) || specificDoc == null)
				return null;

			Association<IMoniker<IGenericSCProxy>, IGenericDCMProxy> proxyTable = specificDoc.InterProxyTable;
			IMoniker<IGenericSCProxy> scProxyInst = null;
			// Reverse lookup from value to key; a null table or an unknown proxy leaves
			// scProxyInst null, and null is returned.
			proxyTable?.TryGetKey(dcmProxy, out scProxyInst);
			IEvalContext context = DocManager.GetEvalContext(dcmDoc);
			if (scProxyInst == null)
				return null;
			// The stored moniker is resolved in the evaluation context of the document, so the
			// caller gets a live proxy instead of the moniker.
			return scProxyInst.Resolve(context);
		}

		//Returns the dcm proxy corresponding to the sc proxy, by moniker
		public IGenericDCMProxy GetDCMProxy(IGenericSCProxy scProxy)
		{
			// Occurrences are reduced to their master first, so the lookup uses the definition's
			// moniker and document; a null master or moniker gives null.
			IGenericSCProxy scProxyDef = scProxy.Master<IGenericSCProxy>();
			IMoniker<IGenericSCProxy> scProxyMoniker = scProxyDef?.Moniker.ConvertToTypedMoniker<IGenericSCProxy>();
			if (scProxyMoniker == null)
				return null;
			return GetDCMProxy(scProxyMoniker, scProxyDef.Definition.Document);
		}

		//Returns the dcm proxy corresponding to the sc proxy def
		public IGenericDCMProxy GetDCMProxy(IGenericDCMProxyDef scProxyDef)
		{
			// The moniker is rebuilt from the definition's PersistentId, so an entry is found only
			// when the stored moniker compares equal to a BasicMoniker with the same id.
			IMoniker<IGenericSCProxy> scProxyDefMoniker = new BasicMoniker<IGenericSCProxy>(scProxyDef.PersistentId);
			return GetDCMProxy(scProxyDefMoniker, scProxyDef.Document);
		}

		//Private helper function to get DCM proxy from moniker
		private IGenericDCMProxy GetDCMProxy(IMoniker<IGenericSCProxy> proxyMoniker, IDocument doc)
		{
			// Shared by both public overloads: a null moniker or a removed document ends the
			// lookup before the dictionary is read.
			if (proxyMoniker == null || doc.IsRemoved)
				return null;

			IGenericDCMProxy dcmProxy = null;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return null;
			// When no pair matches, dcmProxy stays null, and that is what callers receive.
			specificDoc.InterProxyTable?.TryGetValue(proxyMoniker, out dcmProxy);
			return dcmProxy;
		}

		//Adds / updates the curve proxy of a sketched curve, under the proxy's datum; false when the proxy is no sketch curve proxy of a datum
		public bool UpdateCurveProxyRelationship(IGenericCurveProxy proxy)
		{
			// The cast chain makes any proxy that is not an ISketchCurveProxy, or whose parent is
			// not an IDatum, return false before any document entry is created.
			ISketchCurveProxy curveProxy = proxy as ISketchCurveProxy;
			IDatum datum = curveProxy?.Parent as IDatum;
			if (datum == null)
				return false;

			// Keying by the datum's master moniker lets every occurrence of the same datum share
			// one curve table.
			IDatum datumDef = datum.Master<IDatum>();
			IDocument doc = datumDef.Definition.Document;
			if (doc.IsRemoved)
				return false;

			DCMDocumentSpecificDataManager specificDoc;
			if (!documentDataManagers.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
			{
				specificDoc = new DCMDocumentSpecificDataManager(doc);
				documentDataManagers[doc.RuntimeKey] = specificDoc;
			}

			// One table per datum: the sketched curve's moniker maps to its curve proxy, a newer proxy replacing the older.
			Association<IMoniker<IHasCurveProxy>, IMoniker<IGenericCurveProxy>> table;
			if (!specificDoc.CurveProxyTable.TryGetValue(datumDef.Moniker, out table) || table == null)
			{
				table = new Association<IMoniker<IHasCurveProxy>, IMoniker<IGenericCurveProxy>>();
				specificDoc.CurveProxyTable[datumDef.Moniker] = table;
			}
			// The key is the definition's SketchEvalMoniker and the value is the proxy's own
			// moniker; GetActiveCurveProxy and GetAllCurveProxies search by the curve's moniker,
			// so both must name the same curve for a hit.
			table.Add(curveProxy.Definition.SketchEvalMoniker, proxy.Moniker);
			return true;
		}

		//Returns the shadow datum proxy of the corresponding curve
		public IGenericCurveProxy GetActiveCurveProxy(IDatum datum, IHasCurveProxy hasProxy)
		{
			// With the SuperSketcher license off no active curve proxy is returned, whatever the
			// tables hold.
			if (!License.Instance.IsSuperSketcherEnabled)
				return null;

			IDatum datumDef = datum.Master<IDatum>();

			IDocument doc = datumDef.Definition.Document;
			if (doc.IsRemoved)
				return null;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return null;
			Dictionary<IMoniker<IDatum>, Association<IMoniker<IHasCurveProxy>, IMoniker<IGenericCurveProxy>>> curveTable = specificDoc.CurveProxyTable;

			IMoniker<IHasCurveProxy> curveMoniker = hasProxy.Moniker;

			Association<IMoniker<IHasCurveProxy>, IMoniker<IGenericCurveProxy>> table;
			// A missing table for this datum means that no curve under it has been registered yet.
			if (curveTable == null || !curveTable.TryGetValue(datumDef.Moniker, out table))
				return null;

			// Get the matching projection of curveProxy
			ITransformOcc datumOcc = datum as ITransformOcc;
			ITransformOcc curveOcc;
			// When both the datum and the curve are occurrences, the table is searched with a
			// moniker made relative to the datum by DCMSketchCurveProxyHelper, and the proxy
			// resolved in the datum definition's context is turned into its equivalent occurrence
			// under datumOcc.
			if ((datumOcc != null) && (null != (curveOcc = hasProxy as ITransformOcc)))
			{
				IMoniker<IHasCurveProxy> relativeCurveMoniker = Sketch.DCMSketchCurveProxyHelper.GetDatumRelativeMoniker(curveOcc, datum).ConvertToTypedMoniker<IHasCurveProxy>();
				IMoniker<IGenericCurveProxy> datumProxy;
				if (!table.TryGetValue(relativeCurveMoniker, out datumProxy))
					return null;

				IGenericCurveProxy datumCurveProxyDef = datumProxy.Resolve(datumDef.Context);
				return datumOcc.GetEquivalentOccurrence(datumCurveProxyDef);
			}

			// Otherwise the curve's own moniker is the key, and the result stays in the datum
			// definition's context with no occurrence mapping.
			IMoniker<IGenericCurveProxy> curveProxy;
			if (!table.TryGetValue(curveMoniker, out curveProxy))
				return null;

			// Resolve in the correct context.
			return curveProxy.Resolve(datumDef.Context);
		}

		//Returns the shadow datum proxy type of the corresponding curve - supports case of there not being a curve
		public IMoniker<IGenericCurveProxy> GetActiveCurveProxyMoniker(IDatumDef datumDef, IMoniker<IHasCurveProxy> curveMoniker)
		{
			if (!License.Instance.IsSuperSketcherEnabled)
				return null;

			// The datum key is built from the definition directly, so unlike GetActiveCurveProxy
			// there is no master lookup and no removed-document check, and the moniker is returned
			// unresolved, which works even when no curve object exists.
			IMoniker<IDatum> datumMoniker = new BasicMoniker<IDatum>(datumDef);

			IDocument doc = datumDef.Document;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return null;
			Dictionary<IMoniker<IDatum>, Association<IMoniker<IHasCurveProxy>, IMoniker<IGenericCurveProxy>>> curveTable = specificDoc.CurveProxyTable;

			Association<IMoniker<IHasCurveProxy>, IMoniker<IGenericCurveProxy>> table;
			if (curveTable == null || !curveTable.TryGetValue(datumMoniker, out table))
				return null;
			IMoniker<IGenericCurveProxy> curveProxy;
			if (!table.TryGetValue(curveMoniker, out curveProxy))
				return null;

			return curveProxy;
		}

		//Returns all active shadow datum proxys of the corresponding curve
		public IList<IGenericCurveProxy> GetAllCurveProxies(IHasCurveProxy hasProxy)
		{
			// The curve is reduced to its master, so the moniker compared below is the
			// definition's.
			IHasCurveProxy hasProxyDef = hasProxy.Master<IHasCurveProxy>();
			IMoniker<IHasCurveProxy> curveMoniker = hasProxyDef?.Moniker;

			if (curveMoniker == null)
				return null;

			IDocument hasProxyDocument = hasProxyDef.Context.Document;

			List<IGenericCurveProxy> result = new List<IGenericCurveProxy>();
			//for all known documents
			foreach (KeyValuePair<RuntimeDocumentKey, DCMDocumentSpecificDataManager> relation in documentDataManagers)
			{
				// Keys whose document can no longer be found, or has been removed, are skipped but
				// stay in the dictionary.
				IDocument otherDocument = DocManager.Instance.GetDocumentByRuntimeKey(relation.Key);
				if (otherDocument == null || otherDocument.IsRemoved)
					continue;

				//limit it just to children of this document, or docs that are related to this document
				if (!otherDocument.Equals(hasProxyDocument) && //not the same doc
					!otherDocument.Relationships.Any(p => //or not a child document
					p.Target.Equals(hasProxyDocument)))
					continue;

				// Each document's stored monikers are resolved in that document's own evaluation
				// context.
				IEvalContext context = DocManager.GetEvalContext(otherDocument);

				//Go through all datums on the other doc, and find equivalent curves to this document (potentially through projections)
				Dictionary<IMoniker<IDatum>, Association<IMoniker<IHasCurveProxy>, IMoniker<IGenericCurveProxy>>> otherDocCurveProxyTable = relation.Value?.CurveProxyTable;
				if (otherDocCurveProxyTable != null)
				{
					foreach (KeyValuePair<IMoniker<IDatum>, Association<IMoniker<IHasCurveProxy>, IMoniker<IGenericCurveProxy>>> datumToUpdatedCurveDictionary in otherDocCurveProxyTable)
					{
						// datumDef only gates the non-occurrence branch below; a datum moniker
						// that no longer resolves skips that branch.
						IDatum datumDef = datumToUpdatedCurveDictionary.Key.Resolve(context);
						//Get the curve to updated curve dictionary
						Association<IMoniker<IHasCurveProxy>, IMoniker<IGenericCurveProxy>> otherCurveProxyTable = datumToUpdatedCurveDictionary.Value;

						// if we are not doing a projection, then just match the curves, otherwise we need to do work to transfrom the proxies into the right space
						ITransformOcc curveOcc = hasProxy as ITransformOcc;
						// For an occurrence each stored key is unwrapped and compared, instead of
						// looked up directly, because stored keys can carry occurrence layers.
						if (curveOcc != null)
						{
							// Match on the relative target curve moniker
							foreach (KeyValuePair<IMoniker<IHasCurveProxy>, IMoniker<IGenericCurveProxy>> relativeCurveMoniker in otherCurveProxyTable)
							{
								// trim the last instances off the relative moniker to make it relative to the original curve occurrence (removing the projection)
								IList<IInstance> occPath = curveOcc.PathToMaster;
								IMoniker<IHasCurveProxy> curveProxyMoniker = relativeCurveMoniker.Key;
								// Each occurrence layer peeled off the key drops one instance from
								// the end of the path; for example, a key wrapped twice with a
								// path of three instances ends as the original moniker with one
								// instance left.
								while (curveProxyMoniker is IOccurrenceMoniker<IHasCurveProxy> occurrenceMoniker)
								{
									curveProxyMoniker = occurrenceMoniker.OriginalMoniker;
									occPath.RemoveAt(occPath.Count - 1);
								}
								// Only keys whose innermost moniker equals the curve's master
								// moniker contribute to the result.
								if (curveProxyMoniker.Equals(curveMoniker))
								{
									IGenericCurveProxy resolved = relativeCurveMoniker.Value.Resolve(context);
									if (resolved != null)
									{
										// Leftover instances place the resolved proxy into the
										// matching occurrence; an empty path keeps the
										// definition-level proxy.
										if (occPath.Any())
											resolved = (IGenericCurveProxy)resolved.GetEquivalentOccurrence((IList<IInstance>)occPath);
										result.Add(resolved);
									}
								}
							}
						}
						else if (datumDef != null && otherCurveProxyTable.TryGetValue(curveMoniker, out var curveProxyDefMoniker))
						{
							IGenericCurveProxy curveProxyDef = curveProxyDefMoniker.Resolve(context);
							if (curveProxyDef != null)
								result.Add(curveProxyDef);
						}
					}
				}
			}
			// The list can hold several proxies, one for each matching datum table across related
			// documents, and it is empty, not null, when nothing matches.
			return result;
		}

		//Returns the shadow curve corresponding to the curveProxy
		public ITrimmedCurve GetShadowCurve(IGenericCurveProxy proxy)
		{
			// The document comes from the proxy master's definition, while the table key is the
			// proxy's own moniker, so an occurrence and its definition share a document entry but
			// not a shadow curve.
			IDefinition scProxyDef = proxy.Master<IGenericSCProxy>().Definition;

			IDocument doc = scProxyDef.Document;
			if (doc.IsRemoved)
				return null;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return null;
			Dictionary<IMoniker<IGenericCurveProxy>, ITrimmedCurve> curves = specificDoc.ShadowCurveTable;

			IMoniker<IGenericCurveProxy> curveMoniker = proxy.Moniker;
			if (curveMoniker == null)
				return null;

			ITrimmedCurve curve;
			// A proxy with no stored shadow, for instance before a drag or after
			// ClearAllShadowDataOnDragEnd, returns null.
			if (curves == null || !curves.TryGetValue(curveMoniker, out curve))
				return null;

			return curve;
		}

		//Sets / updates shadow curve for a curveProxy
		public void SetShadowCurve(IGenericCurveProxy proxy, ITrimmedCurve curve)
		{
			IDefinition scProxyDef = proxy.Master<IGenericSCProxy>().Definition;

			IDocument doc = scProxyDef.Document;
			if (doc.IsRemoved)
				return;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			// No entry is created here, so without an earlier AddProxyRelationship or
			// UpdateCurveProxyRelationship for this document the shadow is dropped silently.
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return;
			Dictionary<IMoniker<IGenericCurveProxy>, ITrimmedCurve> curves = specificDoc.ShadowCurveTable;

			IMoniker<IGenericCurveProxy> curveMoniker = proxy.Moniker;
			if (curveMoniker == null)
				return;

			// Indexer assignment overwrites any earlier shadow for the same moniker, and a null
			// curve is stored as is.
			curves[curveMoniker] = curve;
		}

		//Returns the shadow point corresponding to the spProxy
		public IList<Point3D?> GetShadowHelpPoints(IGenericConstraintProxy proxy)
		{
			IDefinition scProxyDef = proxy.Master<IGenericSCProxy>().Definition;

			IDocument doc = scProxyDef.Document;
			if (doc.IsRemoved)
				return null;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return null;
			Dictionary<IMoniker<IGenericConstraintProxy>, IList<Point3D?>> points = specificDoc.ShadowHelpPointTable;

			IMoniker<IGenericConstraintProxy> pointMoniker = proxy.Moniker;
			if (pointMoniker == null)
				return null;

			IList<Point3D?> point;
			// A missing key and a stored null list both give null to the caller.
			if (points == null || !points.TryGetValue(pointMoniker, out point))
				return null;

			return point;
		}

		//Sets / updates shadow point for a spProxy
		public void SetShadowHelpPoints(IGenericConstraintProxy proxy, IList<Point3D?> shadowPoints)
		{
			IDefinition scProxyDef = proxy.Master<IGenericSCProxy>().Definition;

			IDocument doc = scProxyDef.Document;
			if (doc.IsRemoved)
				return;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return;
			Dictionary<IMoniker<IGenericConstraintProxy>, IList<Point3D?>> points = specificDoc.ShadowHelpPointTable;

			IMoniker<IGenericConstraintProxy> pointMoniker = proxy.Moniker;
			if (pointMoniker == null)
				return;

			// Overwrites any earlier points for this moniker; a null list can be stored and reads
			// back as null.
			points[pointMoniker] = shadowPoints;
		}

		//Returns the shadow pattern vector corresponding to the patternObj
		public Vector? GetShadowPatternVector(IHasDCMPatternDirectionShadow obj, int? ind)
		{
			// The document is reached through the master definition of the object's constraint
			// proxy, the same way in all four pattern accessors.
			IDocument doc = obj.GetConstraintProxy.Master<ISketchConstraintProxy>().Definition.Document;

			if (doc.IsRemoved)
				return null;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return null;

			Dictionary<Pair<IHasDCMPatternDirectionShadow, int?>, Vector?> directions = specificDoc.ShadowPatternVectorTable;

			Vector? direction;
			// The key is a new Pair of the object and the index, so a stored vector is found again
			// only if Pair compares by its members; each index of an object, null included, then
			// has its own entry.
			if (directions == null || !directions.TryGetValue(new Pair<IHasDCMPatternDirectionShadow, int?>(obj, ind), out direction))
				return null;

			return direction;
		}

		//Sets / updates shadow pattern for the patternObj
		public void SetShadowPatternVector(IHasDCMPatternDirectionShadow obj, int? ind, Vector? vector)
		{
			IDocument doc = obj.GetConstraintProxy.Master<ISketchConstraintProxy>().Definition.Document;

			if (doc.IsRemoved)
				return;

			DCMDocumentSpecificDataManager specificDoc;
			if (!documentDataManagers.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return;

			// Overwrites the vector for this object and index; null can be stored and reads back
			// as null, the same as a missing entry.
			specificDoc.ShadowPatternVectorTable[new Pair<IHasDCMPatternDirectionShadow, int?>(obj, ind)] = vector;
		}

		//Returns the shadow angle corresponding to the patternObj
		public double? GetShadowPatternAngle(IHasDCMPatternAngleShadow obj)
		{
			IDocument doc = obj.GetConstraintProxy.Master<ISketchConstraintProxy>().Definition.Document;

			if (doc.IsRemoved)
				return null;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return null;

			Dictionary<IHasDCMPatternAngleShadow, double?> angles = specificDoc.ShadowPatternAngleTable;

			double? angle;
			// Angles are keyed by the object alone, so each object holds a single angle.
			if (angles == null || !angles.TryGetValue(obj, out angle))
				return null;

			return angle;
		}

		//Sets / updates shadow angle for the patternObj
		public void SetShadowPatternAngle(IHasDCMPatternAngleShadow obj, double? vector)
		{
			IDocument doc = obj.GetConstraintProxy.Master<ISketchConstraintProxy>().Definition.Document;

			if (doc.IsRemoved)
				return;

			DCMDocumentSpecificDataManager specificDoc;
			if (!documentDataManagers.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return;

			// Overwrites the angle for this object; a null value is stored and read back as null.
			specificDoc.ShadowPatternAngleTable[obj] = vector;
		}

		public void SyncPatternShadowsToDefs()
		{
			// Covers every document that still exists; the tables are only read, so this must run
			// before ClearAllShadowDataOnDragEnd for a document, which discards the keys walked
			// here.
			foreach (KeyValuePair<RuntimeDocumentKey, DCMDocumentSpecificDataManager> relation in documentDataManagers)
			{
				IDocument otherDocument = DocManager.Instance.GetDocumentByRuntimeKey(relation.Key);
				if (otherDocument == null || otherDocument.IsRemoved)
					continue;

				DCMDocumentSpecificDataManager specificDoc = relation.Value;
				foreach (var kv in specificDoc.ShadowPatternVectorTable)
				{
					// An object with vectors stored under several indexes appears once per index,
					// so its SyncToDef runs once for each.
					kv.Key.First.SyncToDef();
				}
				foreach (var kv in specificDoc.ShadowPatternAngleTable)
				{
					kv.Key.SyncToDef();
				}
			}
		}

		//Removes all shadow data from the document, use when we end a drag event to make every change feeds back to the UIObjects
		public void ClearAllShadowDataOnDragEnd(IDocument doc)
		{
			if (doc == null || doc.IsRemoved)
				return;

			DCMDocumentSpecificDataManager specificDoc;
			if (documentDataManagers.TryGetValue(doc.RuntimeKey, out specificDoc) && specificDoc != null)
			{
				// Fresh dictionaries replace the old ones instead of clearing them, so a reference
				// to a previous table keeps its contents; proxy, curve proxy, label and dimension
				// tables are not touched.
				specificDoc.ShadowHelpPointTable = new Dictionary<IMoniker<IGenericConstraintProxy>, IList<Point3D?>>();
				specificDoc.ShadowCurveTable = new Dictionary<IMoniker<IGenericCurveProxy>, ITrimmedCurve>();
				specificDoc.ShadowPatternVectorTable = new Dictionary<Pair<IHasDCMPatternDirectionShadow, int?>, Vector?>();
				specificDoc.ShadowPatternAngleTable = new Dictionary<IHasDCMPatternAngleShadow, double?>();
			}
		}

		/// <summary>
		/// Removes only entries keyed by a BasicMoniker of the definition's PersistentId: curve
		/// definitions from the shadow curve table, constraint definitions from the help point
		/// table; any other definition changes nothing.
		/// </summary>
		public void ClearShadowDataOnDelete(IGenericDCMProxyDef def)
		{
			IDocument doc = def.Document;

			if (doc.IsRemoved)
				return;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return;

			if (def is IGenericCurveProxyDef)
			{
				IMoniker<IGenericCurveProxy>  proxyMoniker = new BasicMoniker<IGenericCurveProxy>( def.PersistentId);
				if (specificDoc.ShadowCurveTable.ContainsKey(proxyMoniker))
					specificDoc.ShadowCurveTable.Remove(proxyMoniker);
			}
			else if (def is IGenericConstraintProxyDef)
			{
				IMoniker<IGenericConstraintProxy> proxyMoniker = new BasicMoniker<IGenericConstraintProxy>(def.PersistentId);
				if (specificDoc.ShadowHelpPointTable.ContainsKey(proxyMoniker))
					specificDoc.ShadowHelpPointTable.Remove(proxyMoniker);
			}
		}

		/// <summary>
		/// Feature Tracks has the + mode currently enabled
		/// </summary>
		public bool IsFeatureTracksSuperSketching
		{
			// True only while the scripting context has an environment and that environment is a
			// feature-track environment.
			get { return Session.Current.ScriptingContext.HasEnvironment && Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment; }
		}

		public void AddDimensionLabelCount(IEvaluation dimensionPresentation, string inputLabel = null)
		{
			// A null presentation fails the argument check; every other unusable input below
			// returns without assigning a label.
			Argument.IsNotNull("Input DimensionPresentation is null", dimensionPresentation);
			// The master evaluation must be an IDimensionPresentation whose parent is a datum,
			// otherwise no label is assigned.
			IEvaluationWithDimensionCurve dimCurve = dimensionPresentation.Master<IEvaluation>() as IDimensionPresentation;
			IDatum datum = dimCurve?.Parent as IDatum;
			if (datum == null)
				return;

			IDocument doc = datum.Definition.Document;

			if (doc.IsRemoved)
				return;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return;

			Dictionary<IMoniker<IDatum>, int?> labelCounts = specificDoc.DimensionLabelCountTable;
			if (labelCounts == null)
				return;

			// newDimNumber is the number after the first character of inputLabel, so "D7" gives 7;
			// anything that does not parse, such as "D" alone or "Dx", falls back to 0.
			int newDimNumber = 0;
			//If an input number was provided, use that number to generate a new dimension
			if (!string.IsNullOrEmpty(inputLabel))
			{
				try
				{
					newDimNumber = Convert.ToInt32(inputLabel.Substring(1));
				}
				catch
				{
					newDimNumber = 0;
				}
			}

			int? count;
			//If the table already has the right datum
			if (labelCounts.TryGetValue(datum.Moniker, out count))
			{
				count = Math.Max(count.Value + 1, newDimNumber);
				labelCounts[datum.Moniker] = count;
			}
			else
			{
				int count_value;
				// For a first label the count is the highest number found by GetDimensionLabelId
				// plus one, or 1 when that lookup fails; for example, children labelled D2 and D5
				// give 6 and the label "D6".
				int count2 = (GetDimensionLabelId(datum, out count_value)) ? ++count_value : 1;
				count = new int?(count2);
				labelCounts[datum.Moniker] = new int?(Math.Max(count.Value, newDimNumber));
			}

			//Name the dimension presentation
			dimCurve.Dimension.Label = inputLabel ?? string.Format("D{0}", count);
		}

		/// <summary>
		/// Gives the last number used for the datum: the stored counter when there is one,
		/// otherwise the largest N among child labels of the form "D" plus an integer; true means a
		/// value was computed, even 0, and false is returned only for a removed document or one
		/// with no entry or counter table.
		/// </summary>
		private bool GetDimensionLabelId(IDatum datum, out int labelId)
		{
			labelId = 0;
			IDatum datumDef = datum.Master<IDatum>();

			IDocument doc = datumDef.Definition.Document;

			if (doc.IsRemoved)
				return false;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return false;

			Dictionary<IMoniker<IDatum>, int?> labelCounts = specificDoc.DimensionLabelCountTable;
			if (labelCounts == null)
				return false;

			int? count;
			if (labelCounts.TryGetValue(datumDef.Moniker, out count) && count.HasValue)
			{
				labelId = count.Value;
			}
			else
			{
				foreach (ISSDimensionPresentation dim in datumDef.GetChildren<ISSDimensionPresentation>())
				{
					int localNum;
					// Labels such as "Width" or "D3a" are ignored because they fail the prefix
					// test or the integer parse.
					if (!string.IsNullOrEmpty(dim.Dimension.Label) && dim.Dimension.Label.StartsWith("D") && int.TryParse(dim.Dimension.Label.Substring(1), out localNum))
						labelId = Math.Max(localNum, labelId);
				}
			}

			return true;
		}

		/// <summary>
		/// Adds a pair with the master of dimension as key and the master of dependentDimension as
		/// value; GetDependentOnDimensions reads these values back for that key.
		/// </summary>
		public void AddDependentDimension(IEvaluation dimension, IEvaluation dependentDimension)
		{
			IDimension dimDef = dimension.Master<IEvaluation>() as IDimension;
			if (dimDef == null)
				return;

			IDocument doc = dimDef.Definition.Document;
			if (doc.IsRemoved)
				return;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return;

			MultiValueDictionary<IDimension, IDimension> dependentDimensionTable = specificDoc.DimensionDependencyTable;
			if (dependentDimensionTable == null)
				return;

			IDimension depDimDef = dependentDimension.Master<IEvaluation>() as IDimension;
			if (depDimDef == null)
				return;

			dependentDimensionTable.Add(dimDef, depDimDef);
		}

		public void UpdateDependentDimensions(IEvaluation dimension, IList<IEvaluation> dimensionList)
		{
			IDimension dimDef = dimension.Master<IEvaluation>() as IDimension;
			if (dimDef == null)
				return;

			IDocument doc = dimDef.Definition.Document;
			if (doc.IsRemoved)
				return;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return;

			MultiValueDictionary<IDimension, IDimension> dependentDimensionTable = specificDoc.DimensionDependencyTable;
			if (dependentDimensionTable == null)
				return;

			// Occurrences are reduced to masters and anything that is not an IDimension is
			// dropped; an empty result leaves the existing entries unchanged instead of clearing
			// them.
			List<IDimension> dimList = dimensionList.Select(Occurrence.GetMaster).OfType<IDimension>().ToList();
			if (dimList.IsEmpty())
				return;

			// Removing the key and then adding the list replaces all values of this dimension in
			// one step.
			dependentDimensionTable.RemoveKey(dimDef);
			dependentDimensionTable.AddRange(dimDef, dimList);
		}

		public void RemoveDependentOnDimension(IEvaluation dimension, IEvaluation dependentOnDimension)
		{
			IDimension dimDef = dimension.Master<IEvaluation>() as IDimension;
			if (dimDef == null)
				return;

			IDocument doc = dimDef.Definition.Document;
			if (doc.IsRemoved)
				return;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return;

			MultiValueDictionary<IDimension, IDimension> dependentDimensionTable = specificDoc.DimensionDependencyTable;
			if (dependentDimensionTable == null)
				return;

			IDimension depDimDef = dependentOnDimension.Master<IEvaluation>() as IDimension;
			if (depDimDef == null)
				return;

			// Only the single pair is removed; other values under the same key remain.
			dependentDimensionTable.Remove(dimDef, depDimDef);
		}

		public void ReplaceDependentOnDimension(IEvaluation dimension, IEvaluation oldDependentOnDimension, IEvaluation newDependentOnDimension)
		{
			IDimension dimDef = dimension.Master<IEvaluation>() as IDimension;
			if (dimDef == null)
				return;

			IDocument doc = dimDef.Definition.Document;
			if (doc.IsRemoved)
				return;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return;

			MultiValueDictionary<IDimension, IDimension> dependentDimensionTable = specificDoc.DimensionDependencyTable;
			if (dependentDimensionTable == null)
				return;

			IDimension oldDepDimDef = oldDependentOnDimension.Master<IEvaluation>() as IDimension;
			IDimension newDepDimDef = newDependentOnDimension.Master<IEvaluation>() as IDimension;
			if (oldDepDimDef != null && newDepDimDef != null)
			{
				// The new pair is added before the old one is removed; if either argument is not a
				// dimension, nothing changes.
				dependentDimensionTable.Add(dimDef, newDepDimDef);
				dependentDimensionTable.Remove(dimDef, oldDepDimDef);
			}
		}

		// Get a list of dimensions that are dependent on this dimension (all dimensions in this expression with a string label)
		public bool GetDependentOnDimensions(IEvaluation dimension, out IList<IEvaluation> dependentEvals)
		{
			// Every early return leaves this empty default list, so callers can iterate the out
			// value without a null check.
			dependentEvals = EmptyList<IEvaluation>.Default;
			IDimension dimDef = dimension.Master<IDimension>();
			if (dimDef == null || string.IsNullOrEmpty(dimDef.Expression))
				return false;

			IDocument doc = dimDef.Definition.Document;
			if (doc.IsRemoved)
				return false;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return false;

			MultiValueDictionary<IDimension, IDimension> dependentDimensionTable = specificDoc.DimensionDependencyTable;
			if (dependentDimensionTable == null)
				return false;

			//Grab from the table
			IList<IDimension> dependentDimensions = dependentDimensionTable.GetValues(dimDef).ToList();
			// When the table has no values for this dimension, its expression is scanned, and any
			// dimensions found are stored in the table so later calls read them directly.
			if (dependentDimensions.IsEmpty())
			{
				//If not there, check directly from expression, and add if valid
				if (FindDependentOnDimensionsFromExpression(dimDef, out dependentDimensions))
					dependentDimensionTable.AddRange(dimDef, dependentDimensions);
			}

			dependentEvals = dependentDimensions.Cast<IEvaluation>().ToList();
			return !dependentEvals.IsEmpty();
		}

		// Get a list of dimensions that this dimension is dependent on (the dimensions that are in THIS expression)
		public bool GetDependentDimensions(IEvaluation dimension, out IList<IEvaluation> dependentEvals)
		{
			dependentEvals = EmptyList<IEvaluation>.Default;
			IDimension dimDef = dimension.Master<IDimension>();
			if (dimDef == null)
				return false;

			// This is the whole document's dependency table, which GetDimensionDependencyTable may
			// first fill from the datum's expressions.
			MultiValueDictionary<IDimension, IDimension> dimensionTable = GetDimensionDependencyTable(dimDef);
			if (dimensionTable == null)
				return false;

			// We can't directly get the Dependent dimension list from the Dependency Dictionary
			// Build a dictionary from the Dependency dictionary with key as the dependent
			// and then get all dimension which depend on the current dimension
			MultiValueDictionary<IDimension, IDimension> dependentDictionary = new MultiValueDictionary<IDimension, IDimension>();
			// Inverts the table so each value points back to its key; for example, A→{B,C} and
			// D→{B} become B→{A,D} and C→{A}, so asking for B yields A and D.
			foreach (var kvp in dimensionTable)
			{
				IDimension source = kvp.Key;
				foreach (IDimension evaluation in kvp.Value)
					dependentDictionary.Add(evaluation, source);
			}

			dependentEvals = dependentDictionary.GetValues(dimDef).Cast<IEvaluation>().ToList();
			// Unlike GetDependentOnDimensions, this returns true even when the list is empty.
			return true;
		}

		// Clear all dependencies on the dimension
		public void ClearDependentDimensions(IEvaluation dimension)
		{
			IDimension dimDef = dimension.Master<IDimension>();
			if (dimDef == null)
				return;

			IDocument doc = dimDef.Definition.Document;
			if (doc.IsRemoved)
				return;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return;

			// Only pairs keyed by this dimension are removed; pairs where it appears as a value
			// stay in the table.
			specificDoc.DimensionDependencyTable?.RemoveKey(dimDef);
		}

		public MultiValueDictionary<IDimension, IDimension> GetDimensionDependencyTable(IEvaluation dimension)
		{
			IDimension dimDef = dimension.Master<IDimension>();
			if (dimDef == null)
				return null;

			IDocument doc = dimDef.Definition.Document;

			if (doc.IsRemoved)
				return null;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return null;

			MultiValueDictionary<IDimension, IDimension> dimensionTable = specificDoc.DimensionDependencyTable;

			// Any key at all counts as filled, so the scan below runs only while the whole
			// document table is empty.
			if (dimensionTable.KeyCount >= 1)
				return dimensionTable;

			//The table doesn't have this dimension, check manually
			if (dimDef.Parent is IDatum datum)
			{
				// Scans every dimension presentation under the datum and stores the references of
				// each expression, not only those of the requested dimension.
				foreach (ISSDimensionPresentation child in datum.GetChildren<ISSDimensionPresentation>())
				{
					IDimension childDimDef = child.Dimension;
					if (!string.IsNullOrEmpty(childDimDef.Expression))
					{
						IList<IDimension> dimensions;
						if (FindDependentOnDimensionsFromExpression(childDimDef, out dimensions) && !dimensions.IsEmpty())
							dimensionTable.AddRange(childDimDef, dimensions);
					}
				}
			}

			return dimensionTable;
		}

		//Check Parameters passed in are valid and at least has 1 dependency (Used for determining enabled state for "Depend on this dimension")
		private static bool FindDependentOnDimensionsFromExpression(IDimension theDimension, out IList<IDimension> dependentDimensions)
		{
			dependentDimensions = EmptyList<IDimension>.Default;
			if (theDimension == null || string.IsNullOrEmpty(theDimension.Expression))
				return false;

			// Candidates are the dimensions under the master of the dimension's parent datum, kept
			// when the expression contains their label as a variable.
			IDatum datum = theDimension.Parent.Master() as IDatum;
			if (datum == null)
				return false;

			dependentDimensions = datum.GetChildren<IDimension>().Where(dimension => ScriptHelper.ContainsVariable(dimension.Label, theDimension.Expression)).ToList();
			return !dependentDimensions.IsEmpty();
		}

		//Sort the dimension presentations as per their dependencies to the graph
		public bool SortDimensionPresentationsAsPerDependency(IDatum datum, out IList<IEvaluation> dimList)
		{
			dimList = new List<IEvaluation>();
			IDocument doc = datum.Definition.Document;

			if (doc.IsRemoved)
				return false;

			Dictionary<RuntimeDocumentKey, DCMDocumentSpecificDataManager> docDict = documentDataManagers;

			DCMDocumentSpecificDataManager specificDoc;
			if (!docDict.TryGetValue(doc.RuntimeKey, out specificDoc) || specificDoc == null)
				return false;

			MultiValueDictionary<IDimension, IDimension> dimensionTable = specificDoc.DimensionDependencyTable;
			if (dimensionTable == null)
				return false;

			// Each presentation's dimension is placed after the dimensions listed as its values in
			// the table, so dimensions referenced by an expression come first.
			IList<IDimensionPresentation> dimensions = datum.GetChildren<IDimensionPresentation>();
			List<IEvaluation> processedDimensions = new List<IEvaluation>();
			foreach (IDimensionPresentation dimensionPresentation in dimensions)
				ProcessDependency(dimensionPresentation.Dimension, processedDimensions, dimensionTable);

			// Maps each ordered dimension back to its presentation under this datum; a dimension
			// with no such presentation is left out of dimList.
			foreach (var dimension in processedDimensions)
			{
				foreach (IDimensionPresentation dimensionPresentation in dimensions)
				{
					if (dimension.Equals(dimensionPresentation.Dimension))
					{
						dimList.Add(dimensionPresentation);
						break;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Returns false for a dimension already placed, which stops repeat visits; a dimension
		/// that is no key, or has an empty value set, is placed at once, otherwise its values are
		/// processed first and it is appended after them; for example, A→{B} and B→{C} place C,
		/// then B, then A.
		/// </summary>
		private static bool ProcessDependency(IDimension theDim, IList<IEvaluation> processeDimensions, MultiValueDictionary<IDimension, IDimension> dimDependencyTable)
		{
			if (processeDimensions.Contains(theDim))
				return false;

			ICollection<IDimension> dependents = dimDependencyTable.GetValues(theDim);
			if (dimDependencyTable.ContainsKey(theDim))
			{
				if (dependents.IsEmpty())
				{
					processeDimensions.Add(theDim);
					return true;
				}
			}
			else
			{
				processeDimensions.Add(theDim);
				return true;
			}

			foreach (IDimension dependentDim in dependents)
			{
				if (!processeDimensions.Contains(theDim))
					ProcessDependency(dependentDim, processeDimensions, dimDependencyTable);
			}

			processeDimensions.Add(theDim);
			return true;
		}
	}
}
