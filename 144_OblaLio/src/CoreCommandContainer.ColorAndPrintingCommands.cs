/*
 * Handles the execute and update callbacks for a group of ribbon commands in this partial class:
 * toggling the script editor, repairing layers, opening browser links, handing the active design
 * to an external program, editing and fitting meshes, and setting the markup pen for the connect
 * features. The Update handlers set Enabled, Visible or Checked on the UICommand passed as sender.
 * They read current state such as ActiveWindow, UpdateInfo.Selection or static options, and the
 * matching Execute handlers act on the same state. Mesh edits run as named delegates through
 * Session.Current.ExecuteCommand. The Set... markup methods store pen state in
 * GraphicsSceneContext and repaint the ribbon button images to match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Connect;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio {
using Component = System.ComponentModel.Component;
public partial class CoreCommandContainer : Component {
        /// <summary>
        /// Sets the starting state of the script editor command from
        /// FullEmbedding.ShowScriptEditor: shown and enabled when the flag is set, hidden and
        /// disabled otherwise. Checked starts false either way, and showScriptEditorCommand_Update
        /// later brings it in line with the editor's real visibility.
        /// </summary>
        private void SetupEmbeddingCommands() {
              if (FullEmbedding.ShowScriptEditor) {
                 showScriptEditorCommand.Checked = false;
                 showScriptEditorCommand.Enabled = true;
                 showScriptEditorCommand.Visible = true;
                 return;
              }
              
              showScriptEditorCommand.Checked = false;
              showScriptEditorCommand.Enabled = false;
              showScriptEditorCommand.Visible = false;
        }
        
        /// <summary>
        /// Runs on every UI refresh, so it follows changes to FullEmbedding.ShowScriptEditor after
        /// setup. Checked mirrors FullEmbedding.ScriptEditorVisible only while the command is
        /// available, and is forced to false when it is not.
        /// </summary>
        private static void showScriptEditorCommand_Update(object sender, EventArgs e) {
              UICommand uiCmd = (UICommand) sender;
              if (FullEmbedding.ShowScriptEditor) {
                 uiCmd.Enabled = true;
                 uiCmd.Checked = FullEmbedding.ScriptEditorVisible;
                 uiCmd.Visible = true;
                 return;
              }
              
              uiCmd.Enabled = false;
              uiCmd.Checked = false;
              uiCmd.Visible = false;
        }
        
        /// <summary>
        /// Toggles the editor's visibility. The guard makes the toggle a no-op when embedding does
        /// not offer the editor, even if the command is invoked some other way than through the
        /// hidden button.
        /// </summary>
        private static void showScriptEditorCommand_Execute(object sender, UICommandEventArgs e) {
              if (!FullEmbedding.ShowScriptEditor)
                 return;
              
              FullEmbedding.ScriptEditorVisible = !FullEmbedding.ScriptEditorVisible;
        }
        
        private void fixDatabaseLayerCommand_Execute(object sender, UICommandEventArgs e) {
              // Casts ActiveWindow to IHostWindow without a check; the Update handler below
              // enables the command only when ActiveWindow is non-null.
              FixLayerDefCommand.Execute(((IHostWindow) ActiveWindow).Document);
        }
        
        private void fixDatabaseLayerCommand_Update(object sender, EventArgs e) {
              ((UICommand) sender).Enabled = ActiveWindow != null;
        }
        
        /// <summary>
        /// The whole ribbon group follows IncubatorOptions.FixDatabase, so the layer-repair command
        /// is reachable only when that option is on.
        /// </summary>
        private void fixDatabase_RibbonGroup_Update(object sender, EventArgs e) {
              ((UICommand) sender).Visible = IncubatorOptions.FixDatabase;
        }
        
        private void ExecuteColorSameAsLayer(object sender, EventArgs args) {
        }
        
        private void UpdateColorSameAsLayer(object sender, EventArgs args) {
        }
        
        private void ExecuteColorRed(object sender, EventArgs args) {
        }
        
        private void ExecuteColorOrange(object sender, EventArgs args) {
        }
        
        private void ExecuteColorYellow(object sender, EventArgs args) {
        }
        
        private void ExecuteColorOlive(object sender, EventArgs args) {
        }
        
        private void ExecuteColorGreen(object sender, EventArgs args) {
        }
        
        private void ExecuteColorTeal(object sender, EventArgs args) {
        }
        
        private void ExecuteColorCyan(object sender, EventArgs args) {
        }
        
        private void ExecuteColorAzure(object sender, EventArgs args) {
        }
        
        private void ExecuteColorBlue(object sender, EventArgs args) {
        }
        
        private void ExecuteColorViolet(object sender, EventArgs args) {
        }
        
        private void ExecuteColorMagenta(object sender, EventArgs args) {
        }
        
        private void ExecuteColorRose(object sender, EventArgs args) {
        }
        
        private void UpdateColorCommand(object sender, EventArgs args) {
        }
        
        private void ExecuteCustomColor(object sender, EventArgs args) {
        }
        
        /// <summary>
        /// Chooses the URL by the command's CommandName, so one handler serves both ribbon buttons.
        /// When the sender is not a UICommand or the name matches neither case, url stays empty and
        /// StartBrowser still receives that empty string.
        /// </summary>
        private void getAlgoryxCommand_Execute(object sender, EventArgs e) {
              var _cmd = sender as UICommand;
              string url = string.Empty;
              if (_cmd != null) {
                 switch (_cmd.CommandName) {
                  case "GetAlgoryxAddin":
                    url = downloadAlgoryxAddinUrl;
                    break;
                  case "GetAlgoryxAddinAbout":
                    url = aboutAlgoryxAddinUrl;
                    break;   
                 }
              }
              
              MainFormHelper.StartBrowser(url);
        }
        
        /// <summary>
        /// Closes the add-in tab. It returns to the previously active ribbon tab before hiding this
        /// one, then records the tab as "False" in the user's CustomizedRibbonTabs settings under
        /// the tab command's name.
        /// </summary>
        private void closeAlgoryxAddinTabCommand_Execute(object sender, EventArgs e) {
              RibbonManager.Instance.ActivateRibbonTab(RibbonManager.Instance.PreviousRibbonTabCommand, true, false, false);
              getAlgoryxAddinRibbonTabCommand.Visible = false;
              // An existing entry for the name is removed first, so the Add below never meets a
              // key that is already present and the stored value is replaced rather than
              // duplicated.
              if (UserSettings.Default.CustomizedRibbonTabs.ContainsKey(getAlgoryxAddinRibbonTabCommand.CommandName)) {
                 UserSettings.Default.CustomizedRibbonTabs.Remove(getAlgoryxAddinRibbonTabCommand.CommandName);
              }

              UserSettings.Default.CustomizedRibbonTabs.Add(getAlgoryxAddinRibbonTabCommand.CommandName, false.ToString());
        }
        
        private void rsKabukuCommand_Execute(object sender, UICommandEventArgs e) {
              MainFormHelper.StartBrowser(KabukuUrl);
        }
        
        /// <summary>
        /// Shows and enables the link only when a window is active and the locale starts with "ja".
        /// The DsmLocale setting is used when set; the value "default" falls back to the current
        /// culture's name. For example, "ja-JP" becomes "ja-jp" and matches, while "en-US" does
        /// not.
        /// </summary>
        private void rsKabukuCommand_Update(object sender, EventArgs e) {
              UICommand command = (UICommand) sender;
              string dsmlocale = UserSettings.Default.DsmLocale.ToLower();
              if (dsmlocale == "default") {
                 dsmlocale = CultureInfo.CurrentCulture.Name.ToLower();
              }

              command.Visible = command.Enabled = (ActiveWindow != null) && dsmlocale.StartsWith("ja");
        }
        
        /// <summary>
        /// Exports the active design to a temporary file and starts the executable found by
        /// GetCuraInstallation on it. When no installation is found, it opens curaURL in a browser
        /// instead. Any exception that escapes, including one from Process.Start, is caught by the
        /// outer handler and only traced.
        /// </summary>
        private void rsCuraCommand_Execute(object sender, UICommandEventArgs e) {
              string curaLocation = GetCuraInstallation();
              try {
                 if (string.IsNullOrEmpty(curaLocation)) {
                    MainFormHelper.StartBrowser(curaURL);
                 } else {
                    // The temp file name carries a random number from 0 to 999998, for example
                    // CuraTemp_42017.stl in the app data folder. A leftover file with the same
                    // name is deleted before the save.
                    Random r = new Random();
                    int tempName = r.Next(0, 999999);
                    string fileLocation = Path.Combine(ApplicationHelper.Instance.GetAppDataFolder(), "CuraTemp_" + tempName + ".stl");
                    if (File.Exists(fileLocation)) {
                       File.Delete(fileLocation);
                    }

                    IDocument document = ((IHostWindow) InteractionWindow.ActiveWindow).Document;
                    var originalPath = DocManager.Instance.GetDocumentPath(document);
                    // The document's path is pointed at the temp file only for the duration of the
                    // save. The finally block below restores the original path, or removes the
                    // path entirely when the document had none, so the document never stays bound
                    // to the temp file.
                    DocManager.Instance.SetDocumentPath(document, fileLocation);
                    SaveDesignCommand saveDesignCommand = new SaveDesignCommand(InteractionWindow.ActiveWindow, SaveDesignOptions.CreateSaveOptions(document, fileLocation, false));
                    try {
                       // When the save command reports failure or throws SaveLoadException, the
                       // method returns without launching the program. The exception message goes
                       // to the trace and the status queue. The finally block still runs before
                       // that return.
                       bool saved = Session.Current.ExecuteCommand(saveDesignCommand);
                       if (!saved) {
                          return;
                       }
                    } catch (SaveLoadException ex) {
                       Trace.WriteLine("Cura: " + ex.Message);
                       Session.Current.StatusQueue.ReportStatus(ex.Message);
                       return;
                    } finally {
                       if (string.IsNullOrEmpty(originalPath)) {
                          DocManager.Instance.RemoveDocumentPath(document);
                       } else {
                          DocManager.Instance.SetDocumentPath(document, originalPath);
                       }
                    }

                    Trace.WriteLine("Cura path is  --single-instance \"" + fileLocation + "\"");
                    // The file path is quoted in the argument string so a path containing spaces
                    // reaches the program as one argument.
                    Process.Start(curaLocation, " --single-instance \"" + fileLocation + "\"");
                 }
              } catch (Exception ex) {
                 Trace.WriteLine("Error starting Cura from path " + curaLocation + " , " + ex.Message);
              }
        }
        
        /// <summary>
        /// Looks for an installation under the UninstallKey32On64 key of HKEY_LOCAL_MACHINE. It
        /// scans subkey names, lower-cased, for the literal shown, reads UninstallString from the
        /// first match, and turns it into Cura.exe in that same directory. The loop stops at the
        /// first match whose value is non-empty. An empty string comes back when nothing matches.
        /// Any exception during the lookup, such as a missing key or value, is traced and also
        /// leaves the result as it stood.
        /// </summary>
        private string GetCuraInstallation() {
              string installedPath = string.Empty;
              try {
                 RegistryKey registry = Registry.LocalMachine;
                 registry = registry.OpenSubKey(UninstallKey32On64);
                 foreach (string path in registry.GetSubKeyNames()) {
                    if (path.ToLower().Contains("cura ")) {
                       RegistryKey subKey = registry.OpenSubKey(path);
                       installedPath = subKey.GetValue("UninstallString").ToString();
                       if (!string.IsNullOrEmpty(installedPath)) {
                          installedPath = Path.GetDirectoryName(installedPath);
                          installedPath = Path.Combine(installedPath, "Cura.exe");
                          break;
                       }
                    }
                 }
              } catch (Exception ex) {
                 Trace.WriteLine("Error finding Cura: " + ex.Message);
              }

              return installedPath;
        }
        
        /// <summary>
        /// Enabled only with an active window whose design's root part is not empty. The &amp;&amp;
        /// ensures GetActiveContext is not called when there is no window.
        /// </summary>
        private void rsCuraCommand_Update(object sender, EventArgs e) {
              ((UICommand) sender).Enabled = (ActiveWindow != null) && !PartHelper.IsEmpty(this.GetActiveContext<IDesignContext>().RootPart);
        }
        
        /// <summary>
        /// Inside one undoable "Compute Mesh Volume" command, calls Volume on the connected mesh
        /// display of every selected mesh that is solid; non-solid meshes and non-mesh selections
        /// are passed over. The selection is then replaced with the list sel.
        /// </summary>
        private void threeDPrintingPrintingOverhangCommand_Execute(object sender, EventArgs e) {
              IDesignContext context = UpdateInfo.DesignContext;
              if (context != null) {
                 Session.Current.ExecuteCommand("Compute Mesh Volume", delegate() {
                       ICollection<IEvaluation> evaluations = SelectionPoint.Evaluations(context.SelectionPoints);
                       List<IEvaluation> sel = new List<IEvaluation>();
                       foreach (IEvaluation evaluation in evaluations) {
                          IMesh mesh = evaluation as IMesh;
                          if (mesh != null) {
                             ConnectedMesh cmesh = GraphicsSceneContext.GetMeshDisplay(mesh.GetMaster()).ConnectedMesh;
                             if ((cmesh != null) && cmesh.IsSolid) {
                                cmesh.Volume();
                             }
                          }
                       }

                       context.Selection = sel;
                 });
              }
        }
        
        /// <summary>
        /// Enabled when at least one IMesh is in the current selection.
        /// </summary>
        private void threeDPrintingPrintingOverhangCommand_Update(object sender, EventArgs e) {
              ((UICommand) sender).Enabled = AnyMeshSelected();
        }
        
        private void threeDPrintingPrintingWasteCommand_Execute(object sender, EventArgs e) {
        }
        
        private void threeDPrintingPrintingWasteCommand_Update(object sender, EventArgs e) {
              ((UICommand) sender).Enabled = false;
        }
        
        private void threeDPrintingPrintingTrianglesCommand_Execute(object sender, EventArgs e) {
        }
        
        private void threeDPrintingPrintingTrianglesCommand_Update(object sender, EventArgs e) {
              ((UICommand) sender).Enabled = false;
        }
        
        private void threeDPrintingPrintingWatertightCommand_Execute(object sender, EventArgs e) {
        }
        
        private void threeDPrintingPrintingWatertightCommand_Update(object sender, EventArgs e) {
              ((UICommand) sender).Enabled = false;
        }
        
        private void threeDPrintingPrintingShowMachineVolumeCommand_Execute(object sender, EventArgs e) {
        }
        
        private void threeDPrintingPrintingShowMachineVolumeCommand_Update(object sender, EventArgs e) {
              ((UICommand) sender).Enabled = false;
        }
        
        /// <summary>
        /// Splits the selection into mesh points and everything else inside one "Delete Mesh Faces"
        /// command. The mesh points are deleted together in a single DeleteHelper call. The
        /// remaining selections become the new selection, so nothing deleted stays selected.
        /// </summary>
        private void meshDeleteFacesCommand_Execute(object sender, UICommandEventArgs e) {
              IDesignContext context = this.UpdateInfo.DesignContext;
              if (context != null) {
                 Session.Current.ExecuteCommand("Delete Mesh Faces", delegate() {
                       ICollection<IEvaluation> evaluations = SelectionPoint.Evaluations(context.SelectionPoints);
                       List<IMeshPoint> oldSelection = new List<IMeshPoint>();
                       List<IEvaluation> sel = new List<IEvaluation>();
                       foreach (IEvaluation evaluation in evaluations) {
                          IMeshPoint point = evaluation as IMeshPoint;
                          if (point != null) {
                             oldSelection.Add(point);
                          } else {
                             sel.Add(evaluation);
                          }
                       }

                       // The delete call is skipped when no mesh points were selected, and in that
                       // case only the selection is reassigned.
                       if (oldSelection.Count > 0) {
                          DeleteHelper.DeleteMeshPoints(oldSelection, true);
                       }

                       context.Selection = sel;
                 });
              }
        }
        
        /// <summary>
        /// Enabled only when a selected mesh point is a facet or a triangle. Other mesh point codes
        /// alone leave the command disabled, and the loop stops at the first match.
        /// </summary>
        private void meshDeleteFacesCommand_Update(object sender, EventArgs e) {
              UICommand command = (UICommand) sender;
              bool isEnabled = false;
              IEnumerable<IMeshPoint> meshEvals = this.UpdateInfo.Selection.OfType<IMeshPoint>();
              foreach (IMeshPoint point in meshEvals) {
                 if ((point.Code == MeshPointCode.Facet) || (point.Code == MeshPointCode.Tri)) {
                    isEnabled = true;
                    break;
                 }
              }

              command.Enabled = isEnabled;
        }
        
        /// <summary>
        /// The sketch tool handlers, created with the commands (InitializeCommands).
        /// </summary>
        private SketchUICommandHelper sketchCommandHelper;

        /// <summary>
        /// Builds a datum plane from the selected points through ToolPlaneFactory, then places it
        /// in the current part of the active host window.
        /// </summary>
        private void meshPlaneFitCommand_Execute(object sender, UICommandEventArgs e) {
              IDesignContext context = this.UpdateInfo.DesignContext;
              if (context != null) {
                 IPlane plane = ToolPlaneFactory.TryGetSectionPlane(context.SelectionPoints, null);
                 IPart part = CurrentPartHelper.GetCurrentPart(((IHostWindow) ActiveWindow));
                 CreateDatumPlanesCommand.Execute(ActiveWindow, part, plane, DatumType.Plane, true);
              }
        }
        
        private void meshPlaneFitCommand_Update(object sender, EventArgs e) {
              ((UICommand) sender).Enabled = AnyMeshPointsSelected();
        }
        
        /// <summary>
        /// Delegates to sketchCommandHelper, which has to exist before this runs.
        /// </summary>
        private void meshCylinderFitCommand_Execute(object sender, UICommandEventArgs e) {
              sketchCommandHelper.OnThreePointCylinderTool(sender, e);
        }
        
        private void meshCylinderFitCommand_Update(object sender, EventArgs e) {
              ((UICommand) sender).Enabled = AnyMeshPointsSelected();
        }
        
        private void meshSphereFitCommand_Execute(object sender, UICommandEventArgs e) {
              sketchCommandHelper.sphereCommand_Execute(sender, e);
        }
        
        private void meshSphereFitCommand_Update(object sender, EventArgs e) {
              ((UICommand) sender).Enabled = AnyMeshPointsSelected();
        }
        
        /// <summary>
        /// Fits a spline surface to the selected mesh points inside one "Create Spline Face"
        /// command. Under the IsParasolid branch, the first facet selection with a parent mesh is
        /// fitted directly from the facets and the delegate then returns. Otherwise all selected
        /// vertices are gathered, duplicates are dropped, and a spline is fitted through them on a
        /// plane set by their centroid and area-weighted normal.
        /// </summary>
        private void meshSplineFitCommand_Execute(object sender, UICommandEventArgs e) {
              IDesignContext context = this.UpdateInfo.DesignContext;
              if (context != null) {
                 IPlane plane = null;
                 IPart part = CurrentPartHelper.GetCurrentPart(((IHostWindow) ActiveWindow));
                 Session.Current.ExecuteCommand("Create Spline Face", delegate() {
                       ICollection<IEvaluation> evaluations = SelectionPoint.Evaluations(context.SelectionPoints);
                       Point3D centroid = new Point3D(0.0, 0.0, 0.0);
                       Vector normal = new Vector(0.0, 0.0, 0.0);
                       int positionCount = 0;
                       // First pass only sizes the positions array: three slots per facet for a
                       // facet point and three for any other mesh point. The second pass fills the
                       // array through index.
                       foreach (IEvaluation evaluation in evaluations) {
                          IMeshPoint point = evaluation as IMeshPoint;
                          if (point != null) {
                             if (point.Code == MeshPointCode.Facet) {
                                positionCount += point.Facets.Count * 3;
                             } else {
                                positionCount += 3;
                             }
                          }
                       }

                       Point3D[] positions = new Point3D[positionCount];
                       int index = 0;
                       ISolidBody result = null;
                       foreach (IEvaluation evaluation in evaluations) {
                          IMeshPoint point = evaluation as IMeshPoint;
                          if (point != null) {
                             if (point.Code == MeshPointCode.Facet) {
                                IMeshPoint meshPointMaster = point.GetMaster();

                                int euler = 0;
                                if (DefaultModeler.IsParasolid) {
                                   IMesh mesh = meshPointMaster.Parent;
                                   if (mesh != null) {
                                      IMesh meshMaster = mesh.GetMaster();
                                      // The mesh is copied with its master transform, and with the
                                      // occurrence transform applied first when the point sits in
                                      // an occurrence. The topology tests and the fit therefore
                                      // work in the selection's world position, not the master's.
                                      ConnectedMesh cMesh = GraphicsSceneContext.GetMeshDisplay(meshMaster).ConnectedMesh;
                                      Matrix matrix = meshMaster.MasterTransform;
                                      if (point.Parent is IMeshOcc meshOcc) {
                                         matrix = meshOcc.TransformFromMaster * matrix;
                                      }
                                      ConnectedMesh copyCMesh = cMesh.GetCopy(matrix);
                                      bool position = copyCMesh.EulerNumberofSelection(meshPointMaster.Facets, out euler);
                                      IList<int> facets = null;
                                      // When the Euler number of the selected facets can be
                                      // computed and is not 1, the selection is smoothed. It is
                                      // expanded and then shrunk repeatedly for at most three
                                      // rounds, and the loop stops early once the count reaches 1
                                      // or the computation fails. If the first computation fails,
                                      // the original facets are used unchanged.
                                      if (position && euler != 1) {
                                         HashSet<int> facetsToProcess = new HashSet<int>(meshPointMaster.Facets);
                                         //maximal fairing levels is 3
                                         for (int level = 0; level < 3 && position; level++) {
                                            HashSet<int> expand = copyCMesh.ExpandSelection(facetsToProcess);
                                            facetsToProcess = copyCMesh.ShrinkSelection(expand);
                                            position = copyCMesh.EulerNumberofSelection(facetsToProcess, out euler);
                                            if (position && euler == 1) {
                                               break;
                                            }
                                         }

                                         facets = CollectionHelper.ToList(facetsToProcess);
                                      } else {
                                         facets = CollectionHelper.ToList(meshPointMaster.Facets);
                                      }

                                      IFacetBody mesh1 = copyCMesh;
                                      result = DefaultModeler.Modeler.MakeSplineFromMeshSelection(mesh1, facets);
                                      if (result != null) {
                                         INominalBody nBody = NominalBody.Create(part, result);
                                         NominalBody.CreatePresentation(context, nBody);
                                      } else {
                                         Session.Current.StatusQueue.ReportStatus(Resources.MeshFitSplineError);
                                      }
                                      // Leaves the whole delegate, so later selected points are
                                      // not processed and the centroid fit below is not reached on
                                      // this path.
                                      return;
                                   }
                                }

                                foreach (Point3D p in meshPointMaster.WalkPositions(true)) {
                                   positions[index++] = p;
                                   centroid.X += p.X;
                                   centroid.Y += p.Y;
                                   centroid.Z += p.Z;
                                }

                                // Each facet's direction is weighted by the length of its edge
                                // cross product, which is twice the facet's area, so large facets
                                // steer the fit plane's normal more than small ones.
                                foreach (Quadruple<Point3D, Point3D, Point3D, Direction> f in meshPointMaster.WalkFacets(true)) {
                                   Vector cross = Vector.Cross(f.Second - f.First, f.Third - f.First);
                                   double mag = cross.Magnitude;
                                   normal += f.Fourth * mag;
                                }
                             } else {
                                IMeshPoint meshPointMaster = point.GetMaster();
                                centroid.X += meshPointMaster.P0.X;
                                centroid.Y += meshPointMaster.P0.Y;
                                centroid.Z += meshPointMaster.P0.Z;

                                centroid.X += meshPointMaster.P1.X;
                                centroid.Y += meshPointMaster.P1.Y;
                                centroid.Z += meshPointMaster.P1.Z;

                                centroid.X += meshPointMaster.P2.X;
                                centroid.Y += meshPointMaster.P2.Y;
                                centroid.Z += meshPointMaster.P2.Z;

                                // A triangle adds its unnormalized cross product, which gives the
                                // same area weighting. For example, P0 (0,0,0), P1 (1,0,0), P2
                                // (0,1,0) add (0,0,1) to the normal and put the centroid at (1/3,
                                // 1/3, 0) after the division by a positionCount of 3.
                                Vector cross = Vector.Cross(meshPointMaster.P1 - meshPointMaster.P0, meshPointMaster.P2 - meshPointMaster.P0);
                                normal += cross;

                                positions[index++] = meshPointMaster.P0;
                                positions[index++] = meshPointMaster.P1;
                                positions[index++] = meshPointMaster.P2;
                             }
                          }
                       }

                       // The centroid is averaged over every slot, counting shared vertices once
                       // per facet, before duplicates are removed below. With no mesh points,
                       // positionCount is 0 and the doubles become NaN instead of throwing.
                       centroid.X /= positionCount;
                       centroid.Y /= positionCount;
                       centroid.Z /= positionCount;

                       // Sorting with Point3DComparer puts equal points next to each other, so
                       // comparing each point with its predecessor is enough to keep one copy of
                       // each.
                       Array.Sort(positions, new Point3DComparer());
                       IList<Point3D> positionsCopy = new List<Point3D>(positionCount);
                       for (int i = 0; i < positionCount; i++) {
                          Point3D p = positions[i];
                          if ((i <= 0) || !p.Equals(positions[i - 1])) {
                             positionsCopy.Add(p);
                          }
                       }

                       // The fit plane passes through the centroid and faces the summed normal's
                       // direction.
                       plane = new Plane(centroid, normal.Direction);
                       result = DefaultModeler.Modeler.MakeSplineFromPoints(positionsCopy, plane);
                       if (result != null) {
                          INominalBody nBody = NominalBody.Create(part, result);
                          NominalBody.CreatePresentation(context, nBody);
                       } else {
                          Session.Current.StatusQueue.ReportStatus(Resources.MeshFitSplineError);
                       }
                 });
              }
        }
        
        private void meshSplineFitCommand_Update(object sender, EventArgs e) {
              ((UICommand) sender).Enabled = AnyMeshPointsSelected();
        }
        
        /// <summary>
        /// True when the current selection holds at least one IMeshPoint; the plane, cylinder,
        /// sphere and spline fit commands enable on this.
        /// </summary>
        private bool AnyMeshPointsSelected() {
              return this.UpdateInfo.Selection.OfType<IMeshPoint>().Any<IMeshPoint>();
        }
        
        private bool AnyMeshSelected() {
              return this.UpdateInfo.Selection.OfType<IMesh>().Any<IMesh>();
        }
        
        /// <summary>
        /// Adds the markup color button and fills the font, font size and font color ribbon
        /// controls.
        /// </summary>
        internal void AddConnectRibbonItems() {
              this.AddMarkupColorButton();
              AddMarkupFontComboItems();
              AddMarkupFontSizeComboItems();
              AddMarkupFontColorButton();
        }
        
        /// <summary>
        /// Creates the pen width commands 1 to 7 and the start and end arrow commands 0 to 2, then
        /// attaches the connect command handlers. Every += adds another subscription, so calling
        /// this twice would run each handler twice per event.
        /// </summary>
        internal void AddConnectUICommandHandlers() {
              CreateConnectMarkupWidthCommand(1, ImageResources.PenWidth1);
              CreateConnectMarkupWidthCommand(2, ImageResources.PenWidth2);
              CreateConnectMarkupWidthCommand(3, ImageResources.PenWidth3);
              CreateConnectMarkupWidthCommand(4, ImageResources.PenWidth4);
              CreateConnectMarkupWidthCommand(5, ImageResources.PenWidth5);
              CreateConnectMarkupWidthCommand(6, ImageResources.PenWidth6);
              CreateConnectMarkupWidthCommand(7, ImageResources.PenWidth7);
              CreateConnectMarkupStartArrowCommand(0, Resources.ConnectLineArrowsNone, ImageResources.NoArrow);
              CreateConnectMarkupStartArrowCommand(1, Resources.ConnectLineArrowsStart, ImageResources.StartArrow1);
              CreateConnectMarkupStartArrowCommand(2, Resources.ConnectLineArrowsStart, ImageResources.StartArrow2);
              CreateConnectMarkupEndArrowCommand(0, Resources.ConnectLineArrowsNone, ImageResources.NoArrow);
              CreateConnectMarkupEndArrowCommand(1, Resources.ConnectLineArrowsEnd, ImageResources.EndArrow1);
              CreateConnectMarkupEndArrowCommand(2, Resources.ConnectLineArrowsEnd, ImageResources.EndArrow2);
              this.connectMarkupFontCommand.Execute += new UICommandEventHandler(this.connectMarkupFont_Execute);
              this.connectMarkupFontCommand.Update += new EventHandler(this.connectMarkupFont_Update);
              this.connectMarkupFontSizeCommand.Execute += new UICommandEventHandler(this.connectMarkupFontSize_Execute);
              this.connectMarkupFontSizeCommand.Update += new EventHandler(this.connectMarkupFontSize_Update);
              this.connectShareCursorCommand.Execute += new UICommandEventHandler(this.connectShareCursor_Execute);
              this.connectShareCursorCommand.Update += new EventHandler(this.connectShareCursor_Update);
              this.connectRibbonTabCommand.Update += new EventHandler(this.connectRibbonTabCommand_Update);
              this.connectCloseCommand.Execute += new UICommandEventHandler(this.connectCloseCommand_Execute);
              this.connectInviteCommand.Execute += new UICommandEventHandler(this.connectInviteCommand_Execute);
              this.connectInviteCommand.Update += new EventHandler(this.connectInviteCommand_Update);
              this.connectGuestSharingCommand.Execute += new UICommandEventHandler(this.connectGuestSharingCommand_Execute);
              this.connectGuestSharingCommand.Update += new EventHandler(this.connectGuestSharingCommand_Update);
              this.connectFeedbackCommand.Execute += new UICommandEventHandler(this.connectFeedbackCommand_Execute);
              // The participants list and the snapshot gallery set InitializeEventName to
              // "ExpandChange" before subscribing to Initialize.
              this.connectParticipantsRootCommand.InitializeEventName = "ExpandChange";
              this.connectParticipantsRootCommand.Initialize += new UICommandEventHandler(this.connectParticipantsRootCommand_Initialize);
              this.connectSnapshotRecordCommand.Execute += new UICommandEventHandler(this.connectSnapshotRecordCommand_Execute);
              this.connectSnapshotRecordCommand.Update += new EventHandler(this.connectSnapshotRecordCommand_Update);
              this.connectSnapshotGalleryCommand.InitializeEventName = "ExpandChange";
              this.connectSnapshotGalleryCommand.Initialize += new UICommandEventHandler(this.connectSnapshotGalleryCommand_Initialize);
              this.connectSnapshotGalleryCommand.Update += new EventHandler(this.connectSnapshotGalleryCommand_Update);
        }
        
        /// <summary>
        /// Sets the markup pen color with alpha forced to 255. The scene and the color button
        /// change only when the ARGB value differs. The color is broadcast to connected peers on
        /// every call while connected.
        /// </summary>
        public void SetMarkupColor(Color color) {
              // The hex string is taken from the red, green and blue channels before the alpha
              // change, so alpha never reaches peers. For example, R 255, G 128, B 0 gives
              // "FF8000".
              var rgb = color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
              color = Color.FromArgb(255, color);
              if (GraphicsSceneContext.MarkupPenColor.ToArgb() != color.ToArgb()) {
                 GraphicsSceneContext.MarkupPenColor = color;
                 this.markupColorButton.ChangeTopColor(color, false);
              }

              if (OblaLioWebSocketClient.IsConnected()) {
                 OblaLioWebSocketClient.GetInstance().BroadcastPenColorChangeMessage(rgb);
              }
        }
        
        /// <summary>
        /// Stores a new pen width and copies the image of the matching width command onto the width
        /// drop-down's own image. The name uses the width truncated to int, so 3.0 looks up
        /// "ConnectMarkupWidth3" and 2.5 looks up "ConnectMarkupWidth2". When no command has that
        /// name, the width is still stored and the button image is left as it was.
        /// </summary>
        public void SetMarkupWidth(float width) {
              if (GraphicsSceneContext.MarkupPenWidth != width) {
                 GraphicsSceneContext.MarkupPenWidth = width;
                 string commandName = string.Format(CultureInfo.InvariantCulture, "ConnectMarkupWidth{0}", (int) width);
                 var command = UICommandManager.Instance.GetUICommand(commandName);
                 if (command != null) {
                    Image image = command.Image;
                    // The drop-down image is drawn over in place: it is cleared to Color.Empty,
                    // which is fully transparent, and the chosen image is painted at the origin.
                    using (Graphics graphics = Graphics.FromImage(this.connectMarkupWidthCommand.Image)) {
                       graphics.Clear(Color.Empty);
                       graphics.DrawImage(image, 0, 0);
                    }
                 }
              }
        }
        
        /// <summary>
        /// Same pattern as SetMarkupWidth for the start arrow, looking up "ConnectMarkupStartArrow"
        /// plus the arrow number.
        /// </summary>
        public void SetMarkupStartArrow(short arrow) {
              if (GraphicsSceneContext.MarkupStartArrow != arrow) {
                 GraphicsSceneContext.MarkupStartArrow = arrow;
                 string commandName = string.Format(CultureInfo.InvariantCulture, "ConnectMarkupStartArrow{0}", arrow);
                 var command = UICommandManager.Instance.GetUICommand(commandName);
                 if (command != null) {
                    Image image = command.Image;
                    using (Graphics graphics = Graphics.FromImage(this.connectMarkupLineStartArrowCommand.Image)) {
                       graphics.Clear(Color.Empty);
                       graphics.DrawImage(image, 0, 0);
                    }
                 }
              }
        }
        
        /// <summary>
        /// Same pattern for the end arrow. For any arrow other than 0, the source image is drawn 32
        /// pixels to the left, so a different part of it lands in the button than for the no-arrow
        /// image.
        /// </summary>
        public void SetMarkupEndArrow(short arrow) {
              if (GraphicsSceneContext.MarkupEndArrow != arrow) {
                 GraphicsSceneContext.MarkupEndArrow = arrow;
                 string commandName = string.Format(CultureInfo.InvariantCulture, "ConnectMarkupEndArrow{0}", arrow);
                 var command = UICommandManager.Instance.GetUICommand(commandName);
                 if (command != null) {
                    Image image = command.Image;
                    int xOffset = arrow == 0 ? 0 : -32;
                    using (Graphics graphics = Graphics.FromImage(this.connectMarkupLineEndArrowCommand.Image)) {
                       graphics.Clear(Color.Empty);
                       graphics.DrawImage(image, xOffset, 0);
                    }
                 }
              }
        }
        
        /// <summary>
        /// Only changes the combo box selection when the font differs. The font stored in
        /// GraphicsSceneContext and the window notification are handled in OnSetMarkupFontInternal,
        /// not here.
        /// </summary>
        public void SetMarkupFont(string font) {
              if (GraphicsSceneContext.MarkupFont != font) {
                 this.markupFontComboBox.SelectedItem = font;
              }
        }
        
        /// <summary>
        /// Stores the new markup font and tells the active window, if there is one, through
        /// OnMarkupFontChanged. An unchanged font does nothing.
        /// </summary>
        private void OnSetMarkupFontInternal(string font) {
              if (GraphicsSceneContext.MarkupFont != font) {
                 GraphicsSceneContext.MarkupFont = font;
                 IInteractionWindow window = ActiveWindow;
                 if (window != null) {
                    window.OnMarkupFontChanged();
                 }
              }
        }
}
}
