/*
 * Turns translated import data into parts, components and bodies in the open design.
 * CreateAssembly walks the flat, depth-ordered data list: it picks or creates a part for each
 * entry, creates its component, and passes translated files to LoadPartBodies, which reads
 * geometry through ReadModelerData and builds bodies, wires, axes, planes, selections, welds and
 * attributes. Entries with the same source as an earlier entry take its part and skip their
 * subtree. The Part, PartGeometryContainer and NomBodies fields of the entries carry results
 * between steps. ImportMissingComponent translates one more file and splices its entries into the
 * list under a given entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Core.Design;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Translator;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using OblaLio.Validation;

namespace OblaLio.Commands
{
	public partial class ImportDesignCommand : Disposable, ICommand
	{
		/// <summary>
		/// Entries arrive in depth-first order, each with a Depth, so a subtree is the run of
		/// following entries with greater depth; the loop relies on that order for the re-import
		/// filter and for skipping reused subtrees.
		/// </summary>
		private void CreateAssembly(IPresentation rootPres, ProgressTrackerTask progressTracker, Translator.TranslatorBase translator, string importedPartName, DocumentImportType documentImportType, IList<TranUtil.DataArray> data, IList<TranUtil.DataArray> autoCadSatData, IDictionary<string, IList<UdaData>> userDefinedAttributes, bool dataArrayNeedsSurgery, double scaleFactor, IDictionary<ISolidBody, INominalBody> solidToNominal, ImportFileInformation importFileInformation)
		{
			GeometryContainer geometryContainer = null;
			// Counts leaves up front so LoadPartBodies can log progress as currentLeafNode of
			// numLeafNodes; with five leaves the third logs "(3/5)".
			int numLeafNodes = 0;
			for (int i = 0; i < data.Count; i++)
			{
				if (data[i].LeafNode)
				{
					numLeafNodes++;
				}
			}
			List<RhinoLayer> rhinoLayers = new List<RhinoLayer>();
			List<RhinoMaterial> rhinoMaterials = new List<RhinoMaterial>();
			Dictionary<RhinoMaterial, IList<IMaterial>> rhinoMatToExistMat = new Dictionary<RhinoMaterial, IList<IMaterial>>();
			// The layer and material lists are read once here and handed to every LoadPartBodies
			// call below.
			this.ReadRhinoLayerAndMaterialsFile(rhinoLayers, rhinoMaterials, rhinoMatToExistMat, translator);
			// -1 means no re-import subtree is open; otherwise it holds the depth of the named
			// component while its descendants are walked.
			int reimportDepth = -1;
			int currentLeafNode = 0;
			// Gathers the components created in this loop so SetOccurrenceVisibility can process
			// them after every entry is done.
			Set<IComponent> set = new Set<IComponent>();
			for (int j = 0; j < data.Count; j++)
			{
				if (progressTracker != null)
				{
					progressTracker.Step(Resources.PostProcessing);
				}
				string visibleName = GetVisibleName(data[j], this.entry, importedPartName, j);
				// The subtree filter applies only to a heavyweight re-import of an assembly entry;
				// entries with an empty visible name always pass.
				if (ImportHelper.ReImportingComponentAsHeavyWeight(this.componentName) && this.entry.IsAssembly && !string.IsNullOrEmpty(visibleName))
				{
					if (this.componentName == visibleName)
					{
						reimportDepth = data[j].Depth;
					}
					else
					{
						// When re-importing one component as heavyweight, only the named component
						// and its deeper descendants are kept. A node at or above the component's
						// depth ends the subtree, resets reimportDepth to -1 and skips every following node
						// until the name matches again.
						if (reimportDepth < 0 || (reimportDepth >= 0 && data[j].Depth <= reimportDepth))
						{
							reimportDepth = -1;
							continue;
						}
					}
				}
				// Counted after the re-import filter, so entries skipped there do not advance the
				// logged leaf number.
				if (data[j].LeafNode)
				{
					currentLeafNode++;
				}
				string extension = Path.GetExtension(data[j].TranslatedFile);
				string translatedFile = data[j].TranslatedFile;
				// For this type a hidden entry is dropped unless AnySubComponentVisible finds a
				// visible descendant, in which case it is marked visible and kept. A translated
				// path not found as given is then taken as relative to the folder of the imported
				// file.
				if (this.entry.Type == FileTypes.ImportDesign)
				{
					if (!data[j].Visibility)
					{
						if (!this.AnySubComponentVisible(data, j))
						{
							continue;
						}
						data[j].Visibility = true;
					}
					if (!string.IsNullOrEmpty(translatedFile) && !File.Exists(translatedFile))
					{
						translatedFile = Path.Combine(Path.GetDirectoryName(this.fileName), translatedFile);
					}
				}
				bool hasTranslatedFile = !string.IsNullOrEmpty(translatedFile);
				// Index of the first earlier entry built from the same source, or -1.
				int sameSourceIndex = -1;
				if (this.entry.Type != FileTypes.ImportDesign)
				{
					bool hasRefLink = !string.IsNullOrEmpty(data[j].RefLink);
					if (hasRefLink || hasTranslatedFile)
					{
						// Linear scan of all earlier entries: a match needs equal leaf status
						// (except for NX) and an equal non-empty RefLink or TranslatedFile. For
						// example, entries 3 and 7 both pointing at the same translated file give
						// sameSourceIndex = 3 for entry 7.
						for (int k = 0; k < j; k++)
						{
							if (data[j].LeafNode == data[k].LeafNode || this.entry.Type == FileTypes.NX)
							{
								if ((hasRefLink && data[j].RefLink == data[k].RefLink) || (hasTranslatedFile && data[j].TranslatedFile == data[k].TranslatedFile))
								{
									sameSourceIndex = k;
									break;
								}
							}
						}
					}
				}

				bool flag3 = false;
				IPart part;

				// Unnamed entries, StepText imports and the named component of a heavyweight
				// re-import all go into the imported part itself rather than a new component part.
				if (string.IsNullOrEmpty(visibleName) || this.entry.Type == FileTypes.StepText || (reimportDepth >= 0 && this.componentName == visibleName))
				{
					part = this.importedPart;
					data[j].Part = part;
				}
				else
				{
					bool reusesPart = false;
					if (sameSourceIndex >= 0)
					{
						part = data[sameSourceIndex].Part;
					}
					else
					{
						// Otherwise the part is an external part pointing at the original file, an
						// existing part kept from a fast import, or a new part named after the
						// entry.
						if (ImportHelper.NeedToCreateExternalPart(documentImportType, this.componentName))
						{
							part = TranUtil.CreateExternalPart(visibleName, data[j].OriginalFile, data[j].RefLink);

						}
						else
						{
							IPart newPart = null;

							if (UserSettings.Default.FastImport && data[j].Part != null)
							{
								newPart = data[j].Part;
								reusesPart = true;
							}
							else
							{
								newPart = ImportHelper.CreateNewPart(this.design, false, visibleName);
							}
							part = newPart;
						}
					}
					data[j].Part = part;
					// Reused parts, whether matched or kept from a fast import, already hold their
					// bodies and children. The loop makes the component and then jumps past every
					// deeper descendant. For a match, each descendant takes the part found at the
					// same offset under the match. For example, with j = 7 and a match at 3, sourceOffset
					// = -4, so entry 8 takes its part from entry 4.
					if (reusesPart || sameSourceIndex >= 0)
					{
						CreateComponent(this.importedPart, data, j, part, set, visibleName);
						int sourceOffset = sameSourceIndex - j;
						int depth = data[j].Depth;
						// Stops at the first entry not deeper than this one and leaves j on the
						// last descendant, so the for loop's increment moves to the next sibling.
						while (j + 1 < data.Count && data[j + 1].Depth > depth)
						{
							if (sameSourceIndex >= 0)
							{
								IPart matchedPart = data[j + 1 + sourceOffset].Part;
								data[j + 1].Part = matchedPart;
							}
							j++;
						}
						continue;
					}
				}
				IList<UdaData> attributes;
				// Attributes are keyed by RefLink and applied only when no earlier entry matched;
				// the key is removed afterwards so a later entry with the same RefLink does not
				// apply them again.
				if (userDefinedAttributes.Count > 0 && sameSourceIndex == -1 && userDefinedAttributes.TryGetValue(data[j].RefLink, out attributes))
				{
					foreach (UdaData udaData in attributes)
					{
						CreateCustomUserAttribute(part, udaData);
					}
					userDefinedAttributes.Remove(data[j].RefLink);
				}
				// Entries that map to the imported part itself get no component.
				if (!object.ReferenceEquals(data[j].Part, this.ImportedPart))
				{
					CreateComponent(this.ImportedPart, data, j, data[j].Part, set, visibleName);
				}
				// Only LightOnly imports wrap the entry's work in a Transaction; otherwise the
				// using statement gets null and disposes nothing.
				using ((documentImportType == DocumentImportType.LightOnly) ? new Transaction() : null)
				{
					// SmallAssembly imports create the structure only and load no bodies.
					if (hasTranslatedFile && documentImportType != DocumentImportType.SmallAssembly)
					{
						bool loadedAsLightweight = false;
						IDictionary<ISolidBody, ILayer> autoCADBodyLayers = new Dictionary<ISolidBody, ILayer>();
						IDictionary<ISolidBody, Color> autoCADBodyColors = new Dictionary<ISolidBody, Color>();

						// dataArrayNeedsSurgery is a by-value parameter, so clearing it only
						// limits the merge to the first entry that reaches here in this call.
						if (dataArrayNeedsSurgery)
						{
							// Only do once
							dataArrayNeedsSurgery = false;
							GeometryContainer mergedSatGeometry = new GeometryContainer();

							// Each extra file is loaded once and cached by path; each use gets a
							// copy moved by its Placement, and its override color and layer are
							// recorded per placed body. A file that fails to load is skipped.
							if (documentImportType != DocumentImportType.BruteForce)
							{
								IModel model = DefaultModeler.Modeler.CreateModel();
								IDictionary<string, GeometryContainer> loadedSatFiles = new Dictionary<string, GeometryContainer>();
								foreach (TranUtil.DataArray satData in autoCadSatData)
								{
									string satExtension = Path.GetExtension(satData.TranslatedFile);
									string satFile = satData.TranslatedFile;
									if (!string.IsNullOrEmpty(satFile))
									{
										GeometryContainer loadedGeometry = null;
										if (!loadedSatFiles.TryGetValue(satFile, out loadedGeometry))
										{
											if (!TranslatorHelper.LoadModelerBodies(null, model, satFile, satExtension, null, translatedFile, this.entry, scaleFactor, out loadedGeometry, null))
											{
												continue;
											}
											loadedSatFiles.Add(satFile, loadedGeometry);
										}
										GeometryContainer placedGeometry = loadedGeometry.TransformedCopy(satData.Placement);
										mergedSatGeometry.Add(placedGeometry);
										if (satData.UseOverrideColor)
										{
											foreach (ISolidBody solidBody in placedGeometry.Bodies)
											{
												autoCADBodyColors.Add(solidBody, satData.OverrideColor);
											}
										}
										if (satData.Layer != null)
										{
											foreach (ISolidBody solidBody in placedGeometry.Bodies)
											{
												autoCADBodyLayers.Add(solidBody, satData.Layer);
											}
										}
									}
								}
								// The cached untransformed bodies are only templates, so they are
								// disposed and their containers cleared once all placed copies
								// exist.
								using (IEnumerator<GeometryContainer> cacheEnumerator = loadedSatFiles.Values.GetEnumerator())
								{
									while (cacheEnumerator.MoveNext())
									{
										GeometryContainer cachedGeometry = cacheEnumerator.Current;
										using (IEnumerator<ISolidBody> bodyEnumerator = cachedGeometry.AllBodies.GetEnumerator())
										{
											while (bodyEnumerator.MoveNext())
											{
												ISolidBody body = bodyEnumerator.Current;
												body.Dispose();
											}
										}
										cachedGeometry.Clear();
									}
								}
								// The merged geometry is attached to entry 0, and its
								// TranslatedFile is set so that entry reaches the body loading
								// path with a file.
								if (!mergedSatGeometry.IsEmpty())
								{
									data[0].PartGeometryContainer.Add(mergedSatGeometry);
									data[0].TranslatedFile = translatedFile;
									mergedSatGeometry.Clear();
									mergedSatGeometry = null;
								}
							}
							else
							{
								// BruteForce loads the extra files straight into the imported part
								// as lightweight data, and loadedAsLightweight stops
								// LoadPartBodies from running for this entry.
								loadedAsLightweight = true;
								using (new Transaction())
								{
									IModel lightweightModel = DefaultModeler.Modeler.CreateModel();
									foreach (TranUtil.DataArray satData in autoCadSatData)
									{
										string satExtension = Path.GetExtension(satData.TranslatedFile);
										string lightweightSatFile = satData.TranslatedFile;
										if (TranslatorHelper.LoadModelerBodies(null, lightweightModel, lightweightSatFile, satExtension, null, translatedFile, this.entry, scaleFactor, out geometryContainer, null))
										{
											mergedSatGeometry.Add(geometryContainer);
										}
									}
									if (!mergedSatGeometry.IsEmpty())
									{
										ImportLightWeightHelper.LoadModelerBodiesAsLightWeight(null, this.importedPart, data[0], mergedSatGeometry);
										mergedSatGeometry.Clear();
									}
								}
							}
						}
						if (!loadedAsLightweight)
						{
							this.LoadPartBodies(part, translatedFile, extension, documentImportType, visibleName, sameSourceIndex, data, j, currentLeafNode, numLeafNodes, rootPres, rhinoLayers, rhinoMatToExistMat, solidToNominal, importFileInformation, autoCADBodyLayers, autoCADBodyColors, this.parallelImport);
						}
					}
					// In a LightOnly import every leaf part is saved and converted to lightweight,
					// and the entry drops its nominal bodies and geometry container once they are
					// no longer needed.
					if (data[j].LeafNode)
					{
						bool lightOnly = documentImportType == DocumentImportType.LightOnly;
						if ((flag3 && UserSettings.Default.SaveAfterImport) || lightOnly)
						{
							SavePart(data[j].Part);
						}
						if (lightOnly)
						{
							if (flag3)
							{
								if (extension.Equals(".xaml", StringComparison.CurrentCultureIgnoreCase) || extension.Equals(".facetBody", StringComparison.CurrentCultureIgnoreCase))
								{
									part.Context.Document.ConvertToLightweight(false);
								}
								else
								{
									MakeLightweightCommand.ConvertToLightweight(part, true);
								}
							}
							else
							{
								MakeLightweightCommand.ConvertToLightweight(part, true);
							}
							data[j].NomBodies = null;
							data[j].PartGeometryContainer = null;
						}
					}
				}
			}
			// Runs once after every entry, using the components gathered in set.
			this.SetOccurrenceVisibility(data, set);
		}

		/// <summary>
		/// Saves the imported part first when SaveAfterImport is on and SkipSaveAfterImport is
		/// false, then deletes translated files of entries marked Intermediate or Translated, or of
		/// every entry for CATIA. PreserveTemporaryTranslatorFiles keeps those files, but the
		/// StepText extra file and the autoCadSatData files are deleted regardless.
		/// </summary>
		private void RemoveTempFiles(Translator.TranslatorBase translator, IList<TranUtil.DataArray> data, IList<TranUtil.DataArray> autoCadSatData)
		{
			if (UserSettings.Default.SaveAfterImport && !(bool)ImportDesignCommand.SkipSaveAfterImport)
			{
				SavePart(this.importedPart);
			}
			for (int i = 0; i < data.Count; i++)
			{
				if (!string.IsNullOrEmpty(data[i].TranslatedFile) && (data[i].Intermediate || data[i].Translated || this.entry.Type.Equals(FileTypes.CATIA)))
				{
					if (!IncubatorOptions.PreserveTemporaryTranslatorFiles)
					{
						TranslatorHelper.DeleteFile(data[i].TranslatedFile);
					}
					if (this.entry.Type == FileTypes.StepText)
					{
						TranslatorHelper.DeleteFile(PathHelper.StripExtension(data[i].TranslatedFile));
					}
				}
			}
			for (int j = 0; j < autoCadSatData.Count; j++)
			{
				TranslatorHelper.DeleteFile(autoCadSatData[j].TranslatedFile);
			}
		}

		/// <summary>
		/// Reads the info file left by translation: for an assembly it is TempFilesFolder +
		/// importedPartName + ".xml.info" (for example "Gear.xml.info"), for a single part it is
		/// the first body file plus ".info". Does nothing on empty data.
		/// </summary>
		private void SetDocumentUnits(Translator.TranslatorBase translator, IList<TranUtil.DataArray> data, string importedPartName)
		{
			if (data.Count == 0)
			{
				return;
			}
			string infoFile = this.entry.IsAssembly ? (translator.TempFilesFolder + importedPartName + ".xml.info") : (data[0].BodyFile + ".info");
			if (this.entry.Type == FileTypes.PRO)
			{
				Units units;
				Units secondaryUnits;
				if (ImportDesignHelper.TryGetUnitsInfo(infoFile, out units, out secondaryUnits))
				{
					IDocumentUnits documentUnits = DocumentUnitHelper.GetDocumentUnits(this.importedPart.Context);
					// Units are switched only when the length unit type differs but the length
					// scale is equal; the alternate units of the document are kept.
					if (documentUnits.Units.LengthProperties.Type != units.LengthProperties.Type && documentUnits.Units.LengthProperties.LengthScale == units.LengthProperties.LengthScale)
					{
						SetUnitsCommand.Execute(this.design, units, documentUnits.AlternateUnits, secondaryUnits, documentUnits.AlternateUnitsSecondary, false, true, null);
					}
				}
			}
			if (!IncubatorOptions.PreserveTemporaryTranslatorFiles)
			{
				TranslatorHelper.DeleteFile(infoFile);
				// For single parts this starts at 1 because entry 0's info file is the one in
				// text, which is deleted just above.
				for (int i = this.entry.IsAssembly ? 0 : 1; i < data.Count; i++)
				{
					if (!string.IsNullOrEmpty(data[i].BodyFile))
					{
						TranslatorHelper.DeleteFile(data[i].BodyFile + ".info");
					}
				}
			}
		}

		/// <summary>
		/// A matched entry (matchId not -1) reuses the bodies already loaded for the match and
		/// skips reading, NomBodies reset and AddPartInfo. Otherwise bodies are read only if the
		/// entry's container is empty, such as when the merged extra geometry already filled entry
		/// 0.
		/// </summary>
		private void LoadPartBodies(IPart part, string transFile, string transFileExt, DocumentImportType documentImportType, string visibleName, int matchId, IList<TranUtil.DataArray> data, int i, int currentLeafNode, int numLeafNodes, IPresentation rootPres, IList<RhinoLayer> rhinoLayers, IDictionary<RhinoMaterial, IList<IMaterial>> rhinoMatToExistMat, IDictionary<ISolidBody, INominalBody> solidToNominal, ImportFileInformation importFileInformation, IDictionary<ISolidBody, ILayer> autoCADBodyLayers, IDictionary<ISolidBody, Color> autoCADBodyColors, bool parallelImport)
		{
			// Load up the bodies
			GeometryContainer geometryContainer = new GeometryContainer();
			if (matchId != -1)
			{
				foreach (ISolidBody item in data[matchId].PartGeometryContainer.Bodies)
				{
					geometryContainer.Bodies.Add(item);
				}
			}
			else
			{
				string fileNameWithoutExtension = PathHelper.GetFileNameWithoutExtension(transFile);
				bool readOk = true;
				if (data[i].PartGeometryContainer.IsEmpty())
				{
					// Times the read so the trace line can report seconds per part.
					double secondsTick = SwissClock.SecondsTick;

					// A design context is passed to the facet loaders only when inserting into a
					// DesignWindow; otherwise null.
					IDesignContext flipContext = null;
					if (this.isInserting && this.window is DesignWindow)
					{
						flipContext = this.DesignContext;
					}
					readOk = ImportDesignCommand.ReadModelerData(flipContext, this.importedPart, documentImportType == DocumentImportType.BruteForce, transFile, transFileExt, data[i], this.entry, this.useRootPresForColors ? rootPres : null, out geometryContainer);
					double loadSeconds = SwissClock.SecondsTick - secondsTick;
					Trace.WriteLine(string.Format("Loaded Part {0} ({1}/{2}) ({3} bodies) in {4:F3} s", new object[]
					{
						fileNameWithoutExtension,
						currentLeafNode,
						numLeafNodes,
						geometryContainer.Bodies.Count,
						loadSeconds
					}));
					
					// Copies the new bodies and lattice densities into the entry's own container
					// so later entries that match this one can reuse them.
					foreach (ISolidBody body in geometryContainer.Bodies)
					{
						data[i].PartGeometryContainer.Bodies.Add(body);
					}
					CollectionHelper.AddUnique<KeyValuePair<ISolidBody, LatticeDensityData>>(data[i].PartGeometryContainer.LatticeDensityMap, geometryContainer.LatticeDensityMap);
				}
				else
				{
					geometryContainer = data[i].PartGeometryContainer;
				}
				// A fresh list that CreateNominalBodies can fill for this entry.
				data[i].NomBodies = new List<INominalBody>();

				importFileInformation.AddPartInfo(fileNameWithoutExtension, readOk, geometryContainer.Bodies);
			}
			// Filled while building the cross-section library and passed to LoadWireBodies so wire
			// bodies can find the part for a profile topology.
			Dictionary<ITopology, IPart> dictionary = new Dictionary<ITopology, IPart>();
			CreateImportedCrossSectionLibrary(part, geometryContainer.ImportedBeamProfileData, dictionary);
			bool hasImportedMaterials = geometryContainer.ImportedMaterials != null && geometryContainer.ImportedMaterials.Count > 0;
			if (hasImportedMaterials)
			{
				foreach (IList<Triple<string, string, string>> materialProperties in geometryContainer.ImportedMaterials)
				{
					IMaterial material = TranUtil.CreateMaterialFromMaterial(part.Context, this.entry, materialProperties);
					if (material != null)
					{
						BodyMaterial.AssignMaterial(material, part);
					}
				}
			}
			// Nominal and wire bodies are built only when there is at least one solid or wire
			// body.
			if (geometryContainer.Bodies.Count > 0 || geometryContainer.WireBodies.Count > 0)
			{
				this.CreateNominalBodies(part, visibleName, this.strictImport, matchId, data, i, this.entry, this.useRootPresForColors, rootPres, this.layerName, rhinoLayers, rhinoMatToExistMat, solidToNominal, geometryContainer.Bodies, autoCADBodyLayers, autoCADBodyColors, parallelImport);
				this.LoadWireBodies(part, geometryContainer.WireBodies, rhinoLayers, dictionary, geometryContainer.ImportedProfileOrientDataList);
			}
			this.CreateAxes(part, geometryContainer.AxisWireBodies);
			this.CreateWorkPlanes(part, geometryContainer.WorkPlaneBodies);
			CreateCoordinateSystems(part, geometryContainer.WcsFrames);
			// Named selections and welds are created when CreateConnectedMeshFromFacetData returns
			// false, or when solidToNominal holds any entries.
			if (!ImportFacetsHelper.CreateConnectedMeshFromFacetData(part, solidToNominal, geometryContainer.ImportedFacetDataList) || solidToNominal.Count != 0)
			{
				CreateNamedSelections(part, solidToNominal, geometryContainer.NamedSelectionAttributeData);
				CreateWelds(part, solidToNominal, geometryContainer.WeldData);
			}
			using (IEnumerator<UdaData> udaEnumerator = geometryContainer.UserDefinedAttributeData.GetEnumerator())
			{
				while (udaEnumerator.MoveNext())
				{
					UdaData udaData = udaEnumerator.Current;
					CreateCustomUserAttribute(part, udaData);
				}
			}
			// PMI is read for FullWithPmi and LightOnly; it goes on the layer of the window's root
			// context, or the default layer of rootPres when there is no window.
			if (documentImportType == DocumentImportType.FullWithPmi || documentImportType == DocumentImportType.LightOnly)
			{
				ImportPmiHelper.ImportPMI(rootPres, data[i].Part, false, data[i].BodyFile, (this.window != null) ? PresentationHelper.GetLayer(((IHasRootContext)this.Window).RootContext) : rootPres.DefaultLayer);
			}
		}

		/// <summary>
		/// Chooses the loader by extension, compared case-insensitively. Facet formats load
		/// directly into the imported part and return true with an empty geometryContainer. Other
		/// files load as lightweight bodies, also leaving the container empty, or as modeler bodies
		/// whose result is returned.
		/// </summary>
		private static bool ReadModelerData(IDesignContext designContext, IPart importedPart, bool convertToLightWeight, string transFile, string transFileExt, TranUtil.DataArray dataElement, TranUtil.SuffixAndType entry, IPresentation rootPres, out GeometryContainer geometryContainer)
		{
			geometryContainer = new GeometryContainer();
			double scaleFactor = GetScaleFactor(importedPart.Context);
			IModel model = DefaultModeler.Modeler.CreateModel();
			bool result = true;
			if (transFileExt.Equals(".xaml", StringComparison.CurrentCultureIgnoreCase))
			{
				ImportFacetsHelper.LoadXaml(importedPart, designContext, dataElement, dataElement.BodyFile, entry);
			}
			else if (transFileExt.Equals(".facetBody", StringComparison.CurrentCultureIgnoreCase))
			{
				ImportFacetsHelper.LoadTmp(importedPart, designContext, dataElement, dataElement.BodyFile, entry);
			}
			else if (transFileExt.Equals(".stl", StringComparison.CurrentCultureIgnoreCase))
			{
				ImportFacetsHelper.LoadSTL(importedPart, designContext, dataElement);
			}
			else if (transFileExt.Equals(".tgf", StringComparison.CurrentCultureIgnoreCase) || transFileExt.Equals(".msh", StringComparison.CurrentCultureIgnoreCase))
			{
				ImportFacetsHelper.LoadTgfMsh(importedPart, designContext, dataElement);
			}
			else if (transFileExt.Equals(".fmd", StringComparison.CurrentCultureIgnoreCase))
			{
				ImportFacetsHelper.LoadFmd(importedPart, designContext, dataElement);
			}
			else if (transFileExt.Equals(".wrl", StringComparison.CurrentCultureIgnoreCase))
			{
				ImportFacetsHelper.LoadVRMLetc(importedPart, designContext, dataElement, FileTypes.VRML);
			}
			else if (transFileExt.Equals(".ply", StringComparison.CurrentCultureIgnoreCase))
			{
				ImportFacetsHelper.LoadVRMLetc(importedPart, designContext, dataElement, FileTypes.Ply);
			}
			else if (transFileExt.Equals(".vdb", StringComparison.CurrentCultureIgnoreCase))
			{
				ImportFacetsHelper.LoadVdb(importedPart, designContext, dataElement);
			}
			else if (transFileExt.Equals(".amf", StringComparison.CurrentCultureIgnoreCase))
			{
				ImportFacetsHelper.LoadAMF(importedPart, designContext, dataElement);
			}
			else if (transFileExt.Equals(".obj", StringComparison.CurrentCultureIgnoreCase))
			{
				ImportFacetsHelper.LoadOBJ(importedPart, designContext, dataElement);
			}
			else
			{
				if (convertToLightWeight)
				{
					ImportLightWeightHelper.LoadModelerBodiesAsLightWeight(rootPres, importedPart, model, transFile, transFileExt, dataElement, entry);
				}
				else
				{
					result = TranslatorHelper.LoadModelerBodies(new int?((int)((IDefinition)importedPart.Definition).Document.RuntimeKey), model, transFile, transFileExt, dataElement, entry, scaleFactor, out geometryContainer, null);
				}
				// A sibling file with the same base name and ".xaml" extension is loaded too, for
				// example "part1.x_t" gives "part1.xaml". Its failure is logged and reported to
				// the status queue but does not change the returned result.
				string xamlFile = Path.ChangeExtension(transFile, ".xaml");
				if (File.Exists(xamlFile))
				{
					try
					{
						ImportFacetsHelper.LoadXaml(importedPart, designContext, dataElement, xamlFile, entry);
					}
					catch (Exception ex)
					{
						string message = string.Format(Resources.FailedToImportException, dataElement.Name);
						Trace.WriteLine(message);
						Trace.WriteLine(ex.Message);
						Session.Current.StatusQueue.ReportStatus(message);
					}
				}
			}
			return result;
		}

        /// <summary>
        /// Translates one file into componentData and splices its entries into data after entry k;
        /// returns false only when the translator reports a nonzero result.
        /// </summary>
        private static bool ImportMissingComponent(Translator.Translator translator, string fileNameWithPath, string componentName, IList<TranUtil.DataArray> data, int k)
        {
            List<TranUtil.DataArray> componentData = new List<TranUtil.DataArray>();
            TranUtil.SuffixAndType suffixAndType;
            TranUtil.SuffixAndType.FindType(fileNameWithPath, out suffixAndType);
            // For PRO files with a set translator type, the executable switches to a .NET
            // translator, and the beta type runs two import phases.
            if (suffixAndType.Type == FileTypes.PRO && TranUtil.GetSwTranslatorType() != SwTranslatorType.None)
            {
                suffixAndType.ExeType = ExeType.DotNet;
                suffixAndType.ExeName = "HoopsExchangeTranslator.exe";
                if (TranUtil.GetSwTranslatorType() == SwTranslatorType.NewTranslatorBeta)
                {
                    suffixAndType.ImportPhases = 2;
                }
            }
            // Beta class formats run by the in-house translator are treated as General.
            if (suffixAndType.ExeType == ExeType.Inhouse && suffixAndType.Class == TranUtil.FileClass.Beta)
            {
                suffixAndType.Class = TranUtil.FileClass.General;
            }
            DocumentImportType documentImportType = ImportDesignCommand.DecideDocumentImportType(suffixAndType, componentName);
            bool fastImport = false;
            // Fast import is chosen when FolderContainsScDocs reports true for the file, and
            // always for SmallAssembly.
            if (UserSettings.Default.FastImport)
            {
                fastImport = ImportDesignHelper.FolderContainsScDocs(fileNameWithPath);
            }
            if (documentImportType == DocumentImportType.SmallAssembly)
            {
                fastImport = true;
            }
            IDictionary<string, IList<UdaData>> userIds;
            if (TranslatorHelper.Import(translator, componentData, fileNameWithPath, componentName, suffixAndType, fastImport, documentImportType == DocumentImportType.PmiOnly, false, null, false, out userIds) != 0)
            {
                return false;
            }
            // Each inserted entry takes its depth from the entry inserted just before it plus the
            // step in the translated depths. With data[k].Depth = 2 and depths 0,1,1,2, the new
            // depths become 3,4,4,5. The parent is the nearest earlier entry that is shallower,
            // which is then marked as not a leaf.
            if (suffixAndType.IsAssembly)
            {
                IList<int> depths = new List<int>();
                for (int i = 0; i < componentData.Count; i++)
                {
                    depths.Add(componentData[i].Depth);
                }
                for (int i = 0; i < componentData.Count; i++)
                {
                    TranUtil.DataArray value = componentData[i];
                    if (i == 0)
                    {
                        value.Depth = data[k].Depth + 1;
                        value.ParentId = k;
                        data[k].LeafNode = false;
                    }
                    else
                    {
                        value.Depth = data[k].Depth + (depths[i] - depths[i - 1]);
                        int depth = value.Depth;
                        for (int j = k; j >= 0; j--)
                        {
                            if (data[j].Depth < depth)
                            {
                                value.ParentId = j;
                                data[j].LeafNode = false;
                                break;
                            }
                        }
                    }
                    // k advances so the next entry is inserted after this one; later entries whose
                    // ParentId points at or past the insert slot are shifted by one to keep
                    // pointing at the same entry.
                    data.Insert(++k, value);
                    for (int m = k + 1; m < data.Count; m++)
                    {
                        if (data[m].ParentId >= k)
                        {
                            data[m].ParentId++;
                        }
                    }
                }
                // The assembly info file is deleted unless temporary files are kept.
                string file = translator.TempFilesFolder + PathHelper.GetFileNameWithoutExtension(fileNameWithPath) + ".xml.info";
                if (!IncubatorOptions.PreserveTemporaryTranslatorFiles)
                {
                    TranslatorHelper.DeleteFile(file);
                }
            }
            else
            {
                // For a single part only a single result is copied onto data[k]; any other count
                // leaves data[k] unchanged but still returns true.
                if (componentData.Count == 1)
                {
                    data[k].TranslatedFile = componentData[0].TranslatedFile;
                    string infoFile = componentData[0].BodyFile + ".info";
                    if (!IncubatorOptions.PreserveTemporaryTranslatorFiles)
                    {
                        TranslatorHelper.DeleteFile(infoFile);
                    }
                }
            }
            return true;
        }
	}
}
