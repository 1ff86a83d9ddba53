/*
 * Exposes a mixed set of application operations to API callers: mesh-based body warping,
 * containment tests, lightweight and heavyweight body conversion, unit defaults for new documents,
 * render quality, script recording, associative import, ray picking, and document open, export and
 * insert under a temporary configuration. Most methods unwrap API wrappers into modeler or
 * application objects, call into the session, modeler or command layer, often on the main thread,
 * and wrap the results back. Event members share one pattern: a lazily created static forwarder
 * subscribes to an application event and re-raises it with wrapped arguments. Custom post-update
 * registration uses two instance sets. They are filled during a command and drained once after it
 * completes.
 */
using OblaLio.Api.V23.Extensibility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Unsupported.Internal
{
	using Edge = OblaLio.Api.V23.Modeler.Edge;
	using Face = OblaLio.Api.V23.Modeler.Face;

    using Session = OblaLio.UserInterface.Session;
    internal class MelmedexMethodsStatic : RemoteStatic
    {
        /// <summary>
        /// Runs the warp on the main thread and wraps each returned nominal body in order. The face
        /// map is captured in a local first and copied to the out parameter afterwards, because C#
        /// lambdas cannot assign out parameters.
        /// </summary>
        public IList<IDesignBody> WarpBodyByMeshNew(IDesignBody originalCAD, IDesignMesh originalMesh,
            out IDictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFace> faceMapOut,
            bool negateDeformation = false, double fitTol = -1.0)
        {
            IList<IDesignBody> retVal = new List<IDesignBody>();
            IDictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFace> faceMap = null;
            ScriptHelper.ExecuteAllOnMainThread(new OblaLio.Task(() =>
            {
                INominalBody cadBody = DesignBodyGeneral.Unwrap("designBody", originalCAD);
                IMesh originMesh = DesignMeshGeneral.Unwrap("designMesh", originalMesh);
                // fitTol defaults to -1.0 and is passed through unchanged, as is
                // negateDeformation, so any meaning of a negative tolerance is decided by
                // WarpBodyNew.
                IList<INominalBody> bodies = Commands.MeshBodyHelper.WarpBodyNew(cadBody, originMesh, negateDeformation, fitTol, out faceMap);
                for (int i = 0; i < bodies.Count; ++i)
                    retVal.Add(DesignBodyGeneral.Wrap(bodies[i]));
            }));
            faceMapOut = faceMap;
            return retVal;
        }

        /// <summary>
        /// Same flow as the two-mesh-less overload, but it also unwraps a deformed mesh and hands
        /// both the original and the deformed mesh to WarpBodyNew.
        /// </summary>
        public IList<IDesignBody> WarpBodyByMeshNew(IDesignBody originalCAD, IDesignMesh originalMesh, IDesignMesh deformedMesh,
            out IDictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFace> faceMapOut,
            bool negateDeformation = false, double fitTol = -1.0)
        {
            IList<IDesignBody> retVal = new List<IDesignBody>();
            IDictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFace> faceMap = null;
            ScriptHelper.ExecuteAllOnMainThread(new OblaLio.Task(() =>
            {
                INominalBody cadBody = DesignBodyGeneral.Unwrap("designBody", originalCAD);
                IMesh originMesh = DesignMeshGeneral.Unwrap("designMesh", originalMesh);
                IMesh deformedOriginMesh = DesignMeshGeneral.Unwrap("designMesh", deformedMesh);
                IList<INominalBody> bodies = Commands.MeshBodyHelper.WarpBodyNew(cadBody, originMesh, deformedOriginMesh, negateDeformation, fitTol, out faceMap);
                for (int i = 0; i < bodies.Count; ++i)
                    retVal.Add(DesignBodyGeneral.Wrap(bodies[i]));
            }));
            faceMapOut = faceMap;
            return retVal;
        }

        /// <summary>
        /// Returns the Name attribute of the unwrapped topology. When that is null or empty, it
        /// falls back to the Topology attribute. The object must implement IHasAttributes, since
        /// the result of the as-cast is dereferenced directly.
        /// </summary>
        public string GetPName(OblaLio.Api.V23.Modeler.Topology body)
        {
            string name = (Topology.Unwrap("body", body) as OblaLio.Modeler.IHasAttributes).GetAttribute(OblaLio.Modeler.AttributeType.Name);
            return !string.IsNullOrEmpty(name) ? name : (Topology.Unwrap("body", body) as OblaLio.Modeler.IHasAttributes).GetAttribute(OblaLio.Modeler.AttributeType.Topology);
        }
        
        /// <summary>
        /// Treats body A as containing body B only when the collision type is Covers or Contains.
        /// Every other collision type gives false. The shapes are cast to ITrimmedSpace, and
        /// GetCollision throws NotSupportedException when either lacks collision data.
        /// </summary>
        public bool IsBodyContained(DesignBody desBodyA, DesignBody desBodyB)
        {
            OblaLio.Modeler.CollisionType collisionType = GetCollision((ITrimmedSpace)desBodyA.Shape, (ITrimmedSpace)desBodyB.Shape);
            return collisionType == OblaLio.Modeler.CollisionType.Covers || collisionType == OblaLio.Modeler.CollisionType.Contains;
        }

        /// <summary>
        /// Same containment rule as the DesignBody overload, but IDesignBody.Shape is passed to
        /// GetCollision without a cast.
        /// </summary>
        public bool IsBodyContained(IDesignBody desBodyA, IDesignBody desBodyB)
        {
            OblaLio.Modeler.CollisionType collisionType = GetCollision(desBodyA.Shape, desBodyB.Shape);
            return collisionType == OblaLio.Modeler.CollisionType.Covers || collisionType == OblaLio.Modeler.CollisionType.Contains;
        }

        /// <summary>
        /// Returns the integer value of the unwrapped body's Key.
        /// </summary>
        public int GetBodyID(OblaLio.Api.V23.Modeler.Body body)
        {
            return Body.Unwrap("body", body).Key.Value;
        }
        
        public void SetDefaultTab(string commandName)
        {
            Session.ApplicationContext.DefaultTabName = commandName;
        }

        public void SetSystemName(string systemName)
        {
            InteractionWindow.ActiveWindow.MelmedexSystemName = systemName;
        }

        /// <summary>
        /// Copies the unwrapped vertices into a Point3D array sized from vertices.Count, converts
        /// polygons and edges to arrays, and builds a MelmedexMeshProxy from them with null as the
        /// last argument.
        /// </summary>
        public void SetMeshForBody(DesignBody desBody, IList<Point> vertices, IList<int> polygons, IList<int> edges)
        {
            DesignBody.Unwrap("desBody", desBody);
            OblaLio.Geometry.Point3D[] apiPointes = new OblaLio.Geometry.Point3D[vertices.Count];
            int i = 0;
            foreach (OblaLio.Geometry.Point3D pt in Point.Unwrap("vertices", vertices))
            {
                apiPointes[i++] = pt;
            }

            new OblaLio.MelmedexMeshProxy(apiPointes, CollectionHelper.ToArray(polygons), CollectionHelper.ToArray(edges), null);
        }

        public void RepairBodyVerticesInXYPlane(DesignBody desBody, Matrix transform, double cutoffTol)
        {
            // Unwrapping validates the wrapper. The repair needs the body held by the nominal
            // body's form, so Form is cast to IBodyForm.
            INominalBody lbody = DesignBody.Unwrap("desBody", desBody);
            OblaLio.Geometry.Matrix trans = Matrix.Unwrap("transform", transform);

            // Call the modeler API to repair the vertices
            OblaLio.Modeler.DefaultModeler.Modeler.RepairBodyVerticesInXYPlane(((IBodyForm)lbody.Form).Body, trans, cutoffTol);
        }

        /// <summary>
        /// Throws ArgumentException when unwrapping yields null. Otherwise it reports the nominal
        /// body's IsLightweight flag.
        /// </summary>
        public bool IsBodyLightweight(IDesignBody body)
        {
            INominalBody nBody = DesignBodyGeneral.Unwrap("body", body);
            if (nBody == null)
                throw new ArgumentException("body was null");

            return nBody.IsLightweight;
        }


        /// <summary>
        /// Returns false without looking at the body.
        /// </summary>
        [Obsolete]
        public bool LabelLightweightFaces(IDesignBody body)
        {
            return false;
        }

        /// <summary>
        /// Returns false without looking at the face.
        /// </summary>
        [Obsolete]
        public bool LabelLightweightEdges(IDesignFace face)
        {
            return false;
        }

        /// <summary>
        /// Converts one lightweight body by running a ToggleStrideCommand in the active window
        /// through the session. The return value is the session's ExecuteCommand result.
        /// </summary>
        public bool ToggleHeavyweight(IDesignBody body)
        {
            INominalBody nBody = DesignBodyGeneral.Unwrap("body", body);
            if (nBody == null)
                throw new ArgumentException("body was null");

            // Bodies that are already heavyweight are rejected rather than passed to the toggle
            // command.
            if (nBody.IsLightweight == false)
                throw new ArgumentException("body was not lightweight");

            Commands.ToggleStrideCommand cmd = new Commands.ToggleStrideCommand(InteractionWindow.ActiveWindow,
                new List<INominalBody>() { nBody });
            return Session.Current.ExecuteCommand(cmd);
        }
        
        /// <summary>
        /// Converts a stride body straight through StrideTranslator, with no command, and wraps the
        /// resulting bodies. Any Subject that is not an IStrideBody raises ArgumentException.
        /// </summary>
        public ICollection<OblaLio.Api.V23.Modeler.Body> ToggleHeavyweight(OblaLio.Api.V23.Modeler.Body body)
        {
            OblaLio.Modeler.IStrideBody strideBody = body.Subject as OblaLio.Modeler.IStrideBody;
            if(strideBody != null)
            {
                List<OblaLio.Modeler.ISolidBody> bodies = new List<OblaLio.Modeler.ISolidBody>();
                bodies.Add(strideBody);
                Dictionary<OblaLio.Modeler.ISolidBody, OblaLio.Modeler.ISolidBody> bodyMap;
                Dictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFace> faceMap;
                Dictionary<OblaLio.Modeler.IEdge, OblaLio.Modeler.IEdge> edgeMap;
                // The body, face and edge maps from the conversion are required out arguments but
                // are not returned to the caller.
                return OblaLio.Api.V23.Modeler.Body.Wrap(StrideTranslator.ConvertFromFullStride(bodies, out bodyMap, out faceMap, out edgeMap));
            }
            else
            {
                throw new ArgumentException("body was not lightweight");
            }
        }

        public bool IsScriptRunning()
        {
            return ScriptHelper.IsScriptRunning;
        }

        public void CloseAllScriptWindows()
        {
            ApplicationHelper.Instance.IMainForm.CloseAllScriptWindows();
        }

        /// <summary>
        /// Starts a scripting replace session for the unwrapped items. The returned Guid is what
        /// EndReplace must receive to close the same session.
        /// </summary>
        public Guid StartReplace(IList<IDocObject> items)
        {
            return Session.Current.ScriptingContext.StartReplace(DocObjectGeneral.Unwrap("items", items));
        }

        public void EndReplace(Guid id, IList<IDocObject> items)
        {
            Session.Current.ScriptingContext.EndReplace(id, DocObjectGeneral.Unwrap("items", items));
        }

        /// <summary>
        /// The null-conditional call makes this a no-op when there is no application context.
        /// </summary>
        public void EnableFileDragDropPresSelection(string filter)
        {
            Session.ApplicationContext?.SetDragDropFilePreSelection(filter);
        }

        public bool TryGetInvariantCommandName(string commandName, out string invariantCommandName)
        {
            return ApplicationManager.Application.TryGetInvariantString(commandName, out invariantCommandName);
        }
        
        /// <summary>
        /// Both spaces must implement IHasCollisionData. The test then runs on their transformed
        /// data, so each body's placement transform takes part.
        /// </summary>
        private static OblaLio.Modeler.CollisionType GetCollision(ITrimmedSpace spaceA, ITrimmedSpace spaceB)
        {
            IHasCollisionData dataA = spaceA as IHasCollisionData;
            IHasCollisionData dataB = spaceB as IHasCollisionData;
            if (dataA == null || dataB == null)
            {
                throw new NotSupportedException("GetCollision is not supported for this combination of objects.");
            }
            return GetCollision(dataA.TransformedData, dataB.TransformedData);
        }

        /// <summary>
        /// When the two transformed data values compare equal, the result is Touch without asking
        /// the modeler. Otherwise body A's data, cast to IBodyWithFacesInternal, computes the
        /// collision type against B using both transforms.
        /// </summary>
        private static OblaLio.Modeler.CollisionType GetCollision(TransformedData<OblaLio.Modeler.ISolidBody> spaceA, TransformedData<OblaLio.Modeler.ISolidBody> spaceB)
        {
            if (spaceA == spaceB)
            {
                return OblaLio.Modeler.CollisionType.Touch;
            }
            return ((OblaLio.Modeler.IBodyWithFacesInternal)spaceA.Data).GetCollisionType(spaceB.Data, spaceA.Transform, spaceB.Transform);
        }

        /// <summary>
        /// Reads the defaults on any thread. When the primary default units are not metric, the
        /// alternate units are read instead. Length type, mass type and angular units are copied
        /// into a new MetricUnits.
        /// </summary>
        public MetricUnits GetNewDocumentMetricUnits()
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.Numeric.IUnits units = UserSettings.Default.DefaultUnits;
                if (!units.IsMetric)
                {
                    units = UserSettings.Default.DefaultAlternateUnits;
                }
                return new MetricUnits(units.LengthProperties.Type, units.MassType, units.AngularUnits);
            });
        }

        /// <summary>
        /// Edits local copies of the primary and alternate default units, so the user settings
        /// change only through UserSetUnitsCommand. The metric values go into whichever of the pair
        /// is metric by the primary's flag. For example, if the primary defaults are imperial, only
        /// the alternate copy receives metricUnits.
        /// </summary>
        public void SetNewDocumentMetricUnits(Units sourceUnits, MetricUnits metricUnits)
        {
            Argument.ObjectIsNotNull("sourceUnits", sourceUnits);
            Argument.ObjectIsNotNull("metricUnits", metricUnits);

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() =>
            {
                IObjectUnits target = Units.Unwrap("sourceUnits", sourceUnits);

                // CreateLocalCopy is used because DefaultUnits and DefaultAlternateUnits expose
                // the settings objects themselves, which the command is meant to replace as a
                // whole.
                OblaLio.Numeric.Units units = UserSettings.Default.DefaultUnits.CreateLocalCopy();
                OblaLio.Numeric.Units alternateUnits = UserSettings.Default.DefaultAlternateUnits.CreateLocalCopy();

                if (units.IsMetric)
                {
                    units.LengthProperties.Type = metricUnits.LengthType;
                    units.LengthProperties.Symbol = OblaLio.Numeric.LengthProperties.GetSymbol(metricUnits.LengthType);
                    units.MassType = (OblaLio.Numeric.MassType)metricUnits.MassType;
                    units.AngularUnits = (OblaLio.Numeric.AngularUnits)metricUnits.AngularUnits;
                    // Degrees maps to AngleFactor.Degrees. Any other AngleUnit maps to Radians.
                    units.AngleFactor = metricUnits.Angle == AngleUnit.Degrees ? OblaLio.Numeric.AngleFactor.Degrees : OblaLio.Numeric.AngleFactor.Radians;
                }
                else
                {
                    alternateUnits.LengthProperties.Type = metricUnits.LengthType;
                    alternateUnits.LengthProperties.Symbol = OblaLio.Numeric.LengthProperties.GetSymbol(metricUnits.LengthType);
                    alternateUnits.MassType = (OblaLio.Numeric.MassType)metricUnits.MassType;
                    alternateUnits.AngularUnits = (OblaLio.Numeric.AngularUnits)metricUnits.AngularUnits;
                    alternateUnits.AngleFactor = metricUnits.Angle == AngleUnit.Degrees ? OblaLio.Numeric.AngleFactor.Degrees : OblaLio.Numeric.AngleFactor.Radians;
                }

                // Both copies are always passed, even though only one was edited, so the command
                // receives the complete primary and alternate pair.
                Commands.UserSetUnitsCommand.Execute(target, units, alternateUnits, true, false, null);
            }));
        }

        /// <summary>
        /// Mirror of GetNewDocumentMetricUnits. When the primary defaults are metric, the alternate
        /// units are read instead.
        /// </summary>
        public ImperialUnits GetNewDocumentImperialUnits()
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.Numeric.IUnits units = UserSettings.Default.DefaultUnits;
                if (units.IsMetric)
                {
                    units = UserSettings.Default.DefaultAlternateUnits;
                }
                return new ImperialUnits(units.LengthProperties.Type, units.MassType, units.AngularUnits);
            });
        }

        /// <summary>
        /// Mirror of SetNewDocumentMetricUnits. When the primary defaults are metric, the imperial
        /// values go into the alternate copy. Otherwise they go into the primary copy.
        /// </summary>
        public void SetNewDocumentImperialUnits(Units sourceUnits, ImperialUnits imperialUnits)
        {
            Argument.ObjectIsNotNull("sourceUnits", sourceUnits);
            Argument.ObjectIsNotNull("metricUnits", imperialUnits);

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() =>
            {
                IObjectUnits target = Units.Unwrap("sourceUnits", sourceUnits);

                OblaLio.Numeric.Units units = UserSettings.Default.DefaultUnits.CreateLocalCopy();
                OblaLio.Numeric.Units alternateUnits = UserSettings.Default.DefaultAlternateUnits.CreateLocalCopy();

                if (units.IsMetric)
                {
                    alternateUnits.LengthProperties.Type = imperialUnits.LengthType;
                    alternateUnits.LengthProperties.Symbol = OblaLio.Numeric.LengthProperties.GetSymbol(imperialUnits.LengthType);
                    alternateUnits.MassType = (OblaLio.Numeric.MassType)imperialUnits.MassType;
                    alternateUnits.AngularUnits = (OblaLio.Numeric.AngularUnits)imperialUnits.AngularUnits;
                    alternateUnits.AngleFactor = imperialUnits.Angle == AngleUnit.Degrees ? OblaLio.Numeric.AngleFactor.Degrees : OblaLio.Numeric.AngleFactor.Radians;
                }
                else
                {
                    units.LengthProperties.Type = imperialUnits.LengthType;
                    units.LengthProperties.Symbol = OblaLio.Numeric.LengthProperties.GetSymbol(imperialUnits.LengthType);
                    units.MassType = (OblaLio.Numeric.MassType)imperialUnits.MassType;
                    units.AngularUnits = (OblaLio.Numeric.AngularUnits)imperialUnits.AngularUnits;
                    units.AngleFactor = imperialUnits.Angle == AngleUnit.Degrees ? OblaLio.Numeric.AngleFactor.Degrees : OblaLio.Numeric.AngleFactor.Radians;
                }

                Commands.UserSetUnitsCommand.Execute(target, units, alternateUnits, true, false, null);
            }));
        }

        /// <summary>
        /// Reports Metric when the primary default units are metric and Imperial in every other
        /// case.
        /// </summary>
        public UnitsSystemType GetNewDocumentUnitsSystem()
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
               UserSettings.Default.DefaultUnits.IsMetric ? UnitsSystemType.Metric : UnitsSystemType.Imperial );
        }

        /// <summary>
        /// Switches the system by swapping the roles of the primary and alternate defaults, not by
        /// changing any unit values.
        /// </summary>
        public void SetNewDocumentUnitsSystem(Units sourceUnits, UnitsSystemType unitsSystem)
        {
            Argument.ObjectIsNotNull("sourceUnits", sourceUnits);

            // When the requested system already matches, the method returns before unwrapping
            // sourceUnits or running a command.
            if (unitsSystem == GetNewDocumentUnitsSystem())
            {
                return;
            }

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() =>
            {
                IObjectUnits target = Units.Unwrap("sourceUnits", sourceUnits);

                OblaLio.Numeric.Units units = UserSettings.Default.DefaultUnits.CreateLocalCopy();
                OblaLio.Numeric.Units alternateUnits = UserSettings.Default.DefaultAlternateUnits.CreateLocalCopy();

                // The argument order is reversed compared with the other setters: alternateUnits
                // is passed as the new primary and units as the new alternate. For example, metric
                // primary with imperial alternate becomes imperial primary with metric alternate.
                Commands.UserSetUnitsCommand.Execute(target, alternateUnits, units, true, false, null);
            }));
        }

        /// <summary>
        /// Runs the file-name check on the main thread under write access and returns its result.
        /// </summary>
        public bool DoesFileRequiresPartManagerImportDueToSpecialChars(string path)
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, 
                                       () => FileName.DoesFileRequiresPartManagerImport(path));
        }

        public TotalUpdateState GetTotalUpdateState(IDocObject docObject)
        {
            return new TotalUpdateState(DocObjectGeneral.Unwrap("docObject", docObject).UpdateState);
        }

        /// <summary>
        /// Builds a new RenderQuality from the user settings on every read, so later changes to the
        /// settings are not reflected in an earlier instance.
        /// </summary>
        public RenderQuality RenderQuality => new RenderQuality(UserSettings.Default);

        /// <summary>
        /// Reads the tessellation quality and custom tessellation data from the body's graphics
        /// display. A body without a display raises InvalidOperationException.
        /// </summary>
        public RenderQuality GetRenderQuality(DesignBody desBody)
        {
            var bodyDisplay = GraphicsSceneContext.GetBodyDisplay(DesignBody.Unwrap("desBody", desBody));
            if (bodyDisplay == null)
            {
                throw new InvalidOperationException("Unable to get faceting information for body");
            }

            var devFactor = bodyDisplay.TessellationQuality;
            var customTessInfo = bodyDisplay.CustomTessQuality;

            return new RenderQuality(devFactor, customTessInfo);
        }

        /// <summary>
        /// Rebuilds the body's faceting at the requested quality. For custom quality, the static
        /// custom tessellation values are overridden around the rebuild.
        /// </summary>
        public void SetRenderQuality(DesignBody desBody, RenderQuality renderQuality)
        {
            var bodyDisplay = GraphicsSceneContext.GetBodyDisplay(DesignBody.Unwrap("desBody", desBody));
            if (bodyDisplay == null)
            {
                throw new InvalidOperationException("Unable to get faceting information for body");
            }

            // These saved values are used only when renderQuality.IsCustom is true. The 0.0 start
            // values are placeholders that are never written back otherwise.
            var originalSurfaceDeviation = 0.0;
            var originalNormalDeviation = 0.0;
            var originalMaxEdgeLength = 0.0;
            // The custom deviations and maximum edge length are process-wide statics, so they are
            // saved before being replaced with the requested tolerances.
            if (renderQuality.IsCustom)
            {
                originalSurfaceDeviation = OblaLio.Geometry.TessellationInfo.CustomSurfaceDeviation;
                originalNormalDeviation = OblaLio.Geometry.TessellationInfo.CustomNormalDeviation;
                originalMaxEdgeLength = OblaLio.Geometry.TessellationInfo.CustomMaxEdgeLength;

                // The .Value reads assume a custom RenderQuality carries all three tolerances.
                OblaLio.Geometry.TessellationInfo.CustomSurfaceDeviation = renderQuality.CustomSurfaceTolerance.Value;
                OblaLio.Geometry.TessellationInfo.CustomNormalDeviation = renderQuality.CustomNormalTolerance.Value;
                OblaLio.Geometry.TessellationInfo.CustomMaxEdgeLength = renderQuality.CustomMaxEdgeLength.Value;
            }

            // The faceting rebuild runs while the requested custom values are in effect.
            bodyDisplay.BuildBodyFaceting(true, renderQuality.Quality, 0, null);

            // Restores the saved statics so that other bodies keep the previous custom settings.
            if (renderQuality.IsCustom)
            {
                OblaLio.Geometry.TessellationInfo.CustomSurfaceDeviation = originalSurfaceDeviation;
                OblaLio.Geometry.TessellationInfo.CustomNormalDeviation = originalNormalDeviation;
                OblaLio.Geometry.TessellationInfo.CustomMaxEdgeLength = originalMaxEdgeLength;
            }
        }

        /// <summary>
        /// Turns recording on for the active scripting environment and sets whether metadata may be
        /// used.
        /// </summary>
        public void StartScriptRecord(bool withMetaData)
        {
            Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled = true;
            Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData = withMetaData;
        }

        /// <summary>
        /// Turns recording off and returns CanUseMetaData to true, whatever StartScriptRecord set
        /// it to.
        /// </summary>
        public void EndScriptRecord()
        {
            Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled = false;
            Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData = true;
        }

        /// <summary>
        /// Imports fileName into the unwrapped part through the script file manager. The byte table
        /// is passed by reference, so the caller receives whatever the import writes into it. A
        /// null forceId list is passed on as null rather than being unwrapped.
        /// </summary>
        public IPart AssociativeImport(IPart part, string fileName, bool ignoreUnmodified, ref byte[] table, IList<IDocObject> forceId, out IList<IDocObject> heuristicResolve)
        {
			IList<IEvaluation> outHeuristicResolve;
			
            IPart retVal = PartGeneral.Wrap(Session.Current.ScriptingContext.ScriptFileManager.AssociativeImport(
                PartGeneral.Unwrap("part", part),
                fileName,
                ref table,
				forceId == null ? null : DocObjectGeneral.Unwrap("ids", forceId),
                out outHeuristicResolve,
                ignoreUnmodified));

            // heuristicResolve is never null. When the import reports nothing, it is an empty
            // list.
            heuristicResolve = outHeuristicResolve != null ? DocObjectGeneral.Wrap(outHeuristicResolve) : new List<IDocObject>();
			
            return retVal;
        }

        /// <summary>
        /// Same as the other AssociativeImport overload, with ignoreUnmodified fixed to false.
        /// </summary>
        public IPart AssociativeImport(IPart part, string fileName, ref byte[] table, IList<IDocObject> forceId, out IList<IDocObject> heuristicResolve)
        {
			IList<IEvaluation> outHeuristicResolve;
			
            IPart retVal = PartGeneral.Wrap(Session.Current.ScriptingContext.ScriptFileManager.AssociativeImport(
                PartGeneral.Unwrap("part", part),
                fileName,
                ref table,
				forceId == null ? null : DocObjectGeneral.Unwrap("ids", forceId),
                out outHeuristicResolve,
                     false));

            heuristicResolve = outHeuristicResolve != null ? DocObjectGeneral.Wrap(outHeuristicResolve) : new List<IDocObject>();
			
            return retVal;
        }

        /// <summary>
        /// Adds a manual script entry with the given text and name to the record manager, but only
        /// while recording is active.
        /// </summary>
        public void RecordScript(string script, string comment)
        {
            // Check if the script record is enabled. Also, don't record the script if a script is
            // actively running.
            if (!Session.Current.ScriptingContext.HasEnvironment ||
                !Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled ||
                ScriptHelper.IsScriptRunning)
                return;

            // The script text becomes the scripter's Script, and the comment becomes its Name.
            ManualScripter scripter = new ManualScripter();
            scripter.Script = script;
            scripter.Name = comment;
            Session.Current.ScriptingContext.ScriptRecordManager.Add(scripter);
        }

        #region ScriptFileOpened

        /// <summary>
        /// Subscribes through the shared lazily created forwarder. Remove_ScriptFileOpened must get
        /// the same handler to detach it.
        /// </summary>
        public void Add_ScriptFileOpened(EventHandlerShim<SubjectEventArgs<Document>> handler)
        {
            ScriptDocOpened.AddShim(handler);
        }

        public void Remove_ScriptFileOpened(EventHandlerShim<SubjectEventArgs<Document>> handler)
        {
            ScriptDocOpened.RemoveShim(handler);
        }

		/// <summary>
		/// Lazily creates one static forwarder that all instances share. The null-coalescing
		/// assignment creates it on first access only.
		/// </summary>
		private static ScriptDocOpenedForwarder ScriptDocOpened => scriptDocOpenedForwarder ?? (scriptDocOpenedForwarder = new ScriptDocOpenedForwarder());

		private static ScriptDocOpenedForwarder scriptDocOpenedForwarder;

		/// <summary>
		/// Bridges the scripting context's ScriptOpenFile event to API handlers and wraps each
		/// opened IDocument as a Document.
		/// </summary>
		private class ScriptDocOpenedForwarder : EventForwarder<Document, EventHandlerArgs<SubjectEventArgs<Document>>>
		{
			protected override void AddHandler()
			{
				// Removal in RemoveHandler works with a fresh delegate because delegates to the
				// same method on the same instance compare equal.
				Session.Current.ScriptingContext.ScriptOpenFile +=
					new EventHandler<OblaLio.SubjectEventArgs<IDocument>>(HandleEvent);
			}

			protected override void RemoveHandler()
			{
				Session.Current.ScriptingContext.ScriptOpenFile -=
					new EventHandler<OblaLio.SubjectEventArgs<IDocument>>(HandleEvent);
			}

			/// <summary>
			/// Forwards with typeof(Document) as the first argument, whereas the other forwarders
			/// in this class pass a string.
			/// </summary>
			private void HandleEvent(object sender, OblaLio.SubjectEventArgs<IDocument> e)
			{
				Document doc = Document.Wrap(e.Subject);
				ForwardEvent(new EventHandlerArgs<SubjectEventArgs<Document>>(typeof(Document),
					new SubjectEventArgs<Document>(doc)));
			}
		}
		#endregion

		#region SelectedGroupChanged

		/// <summary>
		/// Subscribes or unsubscribes through the static SelectedGroupChanged forwarder.
		/// </summary>
		public void Add_SelectedGroupChanged(EventHandlerShim<SelectedGroupChangedEventArgs> handler)
		{
			SelectedGroupChanged.AddShim(handler);
		}

		public void Remove_SelectedGroupChanged(EventHandlerShim<SelectedGroupChangedEventArgs> handler)
		{
			SelectedGroupChanged.RemoveShim(handler);
		}

		private static SelectedGroupChangedForwarder SelectedGroupChanged => selectedGroupChangedForwarder ??
				(selectedGroupChangedForwarder = new SelectedGroupChangedForwarder());

		private static SelectedGroupChangedForwarder selectedGroupChangedForwarder;

		/// <summary>
		/// Bridges the application context's SelectedGroupChanged event and converts the selected
		/// evaluations into the Group wrappers among them.
		/// </summary>
		private class SelectedGroupChangedForwarder
			: EventForwarder<object, EventHandlerArgs<SelectedGroupChangedEventArgs>>
		{
			protected override void AddHandler()
			{
				Session.ApplicationContext.SelectedGroupChanged +=
					new EventHandler<ICollection<IEvaluation>>(HandleEvent);
			}

			protected override void RemoveHandler()
			{
				Session.ApplicationContext.SelectedGroupChanged -=
					new EventHandler<ICollection<IEvaluation>>(HandleEvent);
			}

			private void HandleEvent(object sender,
				ICollection<IEvaluation> selection)
			{
				// Every selected evaluation is wrapped, and only the wrappers that are Groups are
				// kept. A selection with no groups forwards an empty list.
				List<Group> selectedGroups = DocObject.Wrap(selection)
						.OfType<Group>().ToList();
				ForwardEvent(new EventHandlerArgs<SelectedGroupChangedEventArgs>("Melmedex",
					new SelectedGroupChangedEventArgs(selectedGroups)));
			}
		}
		#endregion

		#region ScriptGenerated

		/// <summary>
		/// Subscribes or unsubscribes through the static ScriptGenerated forwarder.
		/// </summary>
		public void Add_ScriptGenerated(EventHandlerShim<ScriptGeneratedEventArgs> handler)
		{
			ScriptGenerated.AddShim(handler);
		}

		public void Remove_ScriptGenerated(EventHandlerShim<ScriptGeneratedEventArgs> handler)
		{
			ScriptGenerated.RemoveShim(handler);
		}

		private static ScriptGeneratedForwarder ScriptGenerated =>
			scriptGeneratedForwarder ?? (scriptGeneratedForwarder = new ScriptGeneratedForwarder());

		private static ScriptGeneratedForwarder scriptGeneratedForwarder;

		/// <summary>
		/// Re-raises the record manager's ScriptGenerated event, passing the generated script text
		/// on unchanged.
		/// </summary>
		private class ScriptGeneratedForwarder : EventForwarder<object, EventHandlerArgs<ScriptGeneratedEventArgs>>
		{
			protected override void AddHandler()
			{
				Session.Current.ScriptingContext.ScriptRecordManager.ScriptGenerated += new EventHandler<string>(HandleEvent);
			}

			protected override void RemoveHandler()
			{
				Session.Current.ScriptingContext.ScriptRecordManager.ScriptGenerated -= new EventHandler<string>(HandleEvent);
			}

			private void HandleEvent(object sender, string script)
			{
				ForwardEvent(new EventHandlerArgs<ScriptGeneratedEventArgs>("Melmedex", new ScriptGeneratedEventArgs(script)));
			}
		}
		#endregion

		#region ObjectsDeleted

		/// <summary>
		/// Subscribes or unsubscribes through the static ObjectsDeleted forwarder.
		/// </summary>
		public void Add_ObjectsDeleted(EventHandlerShim<SubjectEventArgs<ICollection<IDocObject>>> handler)
		{
			ObjectsDeleted.AddShim(handler);
		}

		public void Remove_ObjectsDeleted(EventHandlerShim<SubjectEventArgs<ICollection<IDocObject>>> handler)
		{
			ObjectsDeleted.RemoveShim(handler);
		}

		private static ObjectsDeletedForwarder ObjectsDeleted => objectsDeletedForwarder ??
				(objectsDeletedForwarder = new ObjectsDeletedForwarder());

		private static ObjectsDeletedForwarder objectsDeletedForwarder;

		/// <summary>
		/// Bridges the helper's static Deleted event and turns the deleted evaluations into API doc
		/// objects.
		/// </summary>
		private class ObjectsDeletedForwarder :
			EventForwarder<object, EventHandlerArgs<SubjectEventArgs<ICollection<IDocObject>>>>
		{
			protected override void AddHandler()
			{
				Commands.Scripting.Helpers.APIHelper.Deleted += ApiHelperOnDeleted;
			}

			/// <summary>
			/// Errors are swallowed at two levels. A failure inside the outer try, including one
			/// thrown by a handler during ForwardEvent, never reaches the code that raised Deleted.
			/// </summary>
			private void ApiHelperOnDeleted(object sender, OblaLio.SubjectEventArgs<ICollection<IEvaluation>> e)
			{
				try
				{
					List<IDocObject> objsDeleted = new List<IDocObject>();
					foreach (IEvaluation obj in e.Subject)
					{
						// An object that cannot be wrapped is skipped, so the forwarded list may
						// be shorter than e.Subject.
						try
						{
							IDocObject dObj = DocObjectGeneral.Wrap(obj);
							objsDeleted.Add(dObj);
						}
						catch { }
					}
					ForwardEvent(new EventHandlerArgs<SubjectEventArgs<ICollection<IDocObject>>>("Deleted", new SubjectEventArgs<ICollection<IDocObject>>(objsDeleted)));
				}
				catch { }
            }

			protected override void RemoveHandler()
			{
				Commands.Scripting.Helpers.APIHelper.Deleted -= ApiHelperOnDeleted;
			}
		}
		#endregion

		/// <summary>
		/// Records a moniker replacement on the document. When both monikers are BasicMonikers, it
		/// also records the matching object-id replacement on the scripting context first.
		/// </summary>
		public void AddReplacement<T>(Document document, Moniker<T> original, Moniker<T> replacement)
			where T : class, OblaLio.Api.V23.IDocObject
		{
			OblaLio.IDocument doc = Document.Unwrap("doc", document);
			IMoniker orig = Moniker<T>.Unwrap("orig", original);
			IMoniker repl = Moniker<T>.Unwrap("replacement", replacement);

			if (orig is OblaLio.BasicMoniker basicOrig)
			{
				if (repl is OblaLio.BasicMoniker basicRepl)
				{
					OblaLio.ObjectId origId = doc.GetObjectId(basicOrig.Id);
					OblaLio.ObjectId replId = doc.GetObjectId(basicRepl.Id);
					Session.Current.ScriptingContext.AddReplacement(origId, replId);
				}
			}
			// Runs for every moniker type, including when the object-id step above was skipped.
			doc.AddReplacement(orig, repl);
		}

		public Guid GetDocumentId(Document doc)
		{
			return Document.Unwrap("doc", doc).Id;
		}

		/// <summary>
		/// Narrows RuntimeKey to int. GetDocument(int) compares against this same key.
		/// </summary>
		public int GetDocumentRuntimeId(Document doc)
		{
			return (int)Document.Unwrap("doc", doc).RuntimeKey;
		}

		/// <summary>
		/// Linear search over the open documents. Returns null when no document has the Guid.
		/// </summary>
		public Document GetDocument(Guid id)
		{
			OblaLio.IDocument doc = DocManager.Instance.Documents.FirstOrDefault(d => d.Id == id);
			return doc != null ? Document.Wrap(doc) : null;
		}

		/// <summary>
		/// Same as the Guid overload, but matched by RuntimeKey. Returns null when nothing matches.
		/// </summary>
		public Document GetDocument(int runtimeId)
		{
			OblaLio.IDocument doc = DocManager.Instance.Documents.FirstOrDefault(d => d.RuntimeKey == runtimeId);
			return doc != null ? Document.Wrap(doc) : null;
		}

        /// <summary>
        /// Runs the patch-sheet command over the unwrapped curves and wraps the new body. A false
        /// Outcome raises Error.OperationFailed.
        /// </summary>
        public OblaLio.Api.V23.Modeler.Body CreatePatchSheet(ICollection<ITrimmedCurve> curves)
        {
            Commands.UICreatePatchSheetCommand command = new Commands.UICreatePatchSheetCommand(TrimmedCurve.Unwrap("c", curves));
            Commands.UICreatePatchSheetCommand.Result result = command.Execute();
            if (!result.Outcome)
                throw Error.OperationFailed;

            return OblaLio.Api.V23.Modeler.Body.Wrap(result.NewBody);
        }

		/// <summary>
		/// Runs the offset on the main thread with rounded gap filling and wraps the resulting
		/// curves.
		/// </summary>
		public ICollection<ITrimmedCurve> OffsetLoops(ICollection<OblaLio.Api.V23.Modeler.Edge> edges,
			double distance, OblaLio.Api.V23.Modeler.Face face)
		{
			return ScriptHelper.ExecuteAllOnMainThread(() =>
				TrimmedCurve.Wrap(OblaLio.Modeler.DefaultModeler.Modeler.OffsetLoops(
					   Edge.Unwrap("f", edges), distance, OblaLio.Modeler.OffsetCurveGapType.Round, Face.Unwrap("f", face))));
		}

		/// <summary>
		/// Produces curves for the given face edges extended by distance. The edges of a copy of
		/// the face are extended, so the original body is left as it was. The whole step runs on
		/// the main thread inside a transaction.
		/// </summary>
		public ICollection<ITrimmedCurve> CopyEdge(OblaLio.Api.V23.Modeler.Face face, ICollection<OblaLio.Api.V23.Modeler.Edge> edges, double distance)
		{
			return ScriptHelper.ExecuteAllOnMainThread(() =>
			{
				using (new Transaction())
				{

					// We don't want later extensions to be affected by the previous extensions, so we have to lock the full
					// topology from attaching/merging.
					using(new OblaLio.Modeler.MergeAttributeModifier<OblaLio.Modeler.IEdge>(Face.Unwrap("f", face).Edges))
					{
						IDictionary<OblaLio.Api.V23.Modeler.Edge, OblaLio.Api.V23.Modeler.Edge> edgeMap;
						OblaLio.Api.V23.Modeler.Body faceBody = face.Body;
						// CopyFaces places the single face in a new body. edgeMap links each
						// original edge wrapper to its counterpart on that copy.
						OblaLio.Modeler.ISolidBody pBody = Body.Unwrap("b", faceBody.CopyFaces(new List<OblaLio.Api.V23.Modeler.Face>() { face }, out IDictionary<OblaLio.Api.V23.Modeler.Face, OblaLio.Api.V23.Modeler.Face> faceMap, out edgeMap));

						EdgeModificationTracker edgeModificationTracker = new EdgeModificationTracker();
						// Every requested edge must have an entry in edgeMap, so it should belong
						// to the copied face.
						List<OblaLio.Api.V23.Modeler.Edge> newEdges = edges.Select(e => edgeMap[e]).ToList();

						var options = new OblaLio.Modeler.SheetExtendOptions();
						// Returns null, not an empty list, when the modeler reports the extension
						// failed.
						if (!((OblaLio.Modeler.IBodyWithFacesInternal)pBody).Extend(Edge.Unwrap("e", newEdges), distance, options, null, edgeModificationTracker))
							return null;

						// Curves are built from each copied edge's geometry and bounds as read
						// after the extension.
						return newEdges.Select(e => CurveSegment.Create(e.Geometry, e.Bounds)).ToList<ITrimmedCurve>();
                    }
                }
			});
		}

		/// <summary>
		/// Loops until the file opens with the requested mode, access and sharing. With
		/// FileShare.None, the stream acts as an exclusive lock between processes. Only IOException
		/// is retried, every 50 ms, with no limit. Any other exception propagates.
		/// </summary>
		private System.IO.FileStream WaitForFile(string fullPath, System.IO.FileMode mode, System.IO.FileAccess access,
			 System.IO.FileShare share)
		{
			for (; ; )
			{
				System.IO.FileStream fileStream = null;
				try
				{
					fileStream = new System.IO.FileStream(fullPath, mode, access, share);
					return fileStream;
				}
				catch (System.IO.IOException)
				{
					if (fileStream != null)
					{
						fileStream.Dispose();
					}
					Thread.Sleep(50);
				}
			}
		}

		/// <summary>
		/// Opens filePath while the application runs with the configuration at configFilePath. The
		/// protocol takes an exclusive lock file next to the application configuration and backs up
		/// the current file. It copies the given file in, resets settings so they are read from it,
		/// puts the original back, and releases the lock before opening. The finally block then
		/// locks again, restores, resets and releases.
		/// </summary>
		public void OpenDocument(string filePath, string configFilePath)
		{
			try
			{
				ScriptHelper.ExecuteScriptOnMainThread(new OblaLio.Task(() =>
				{
					// Determine where we're going to store the document configuration
					string configFileName = Session.ApplicationContext.ConfigurationFilePath;
					// The lock file is the configuration path plus ".lock". Every caller using the
					// same path waits here until the previous holder disposes its stream.
					var lockFile = WaitForFile(Session.ApplicationContext.ConfigurationFilePath + ".lock",
						System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);

					try
					{
						// Backup then overwrite. If either copy fails, the lock is released and
						// the exception rethrown without touching settings, and the second try
						// block is not reached.
						System.IO.File.Copy(configFileName, configFileName + ".ScriptBackup", true);
						System.IO.File.Copy(configFilePath, configFileName, true);
					}
					catch
					{
						lockFile.Dispose();
						throw;
					}

					try
					{
						// The reset makes the application load settings from the temporarily
						// copied configuration file.
						OblaLio.Properties.SettingsAPIHelper.Reset(Session.ApplicationContext.IsHeadless);
						// Put the original file back while still holding the lock, so the next
						// caller backs up the original configuration.
						System.IO.File.Copy(configFileName + ".ScriptBackup", configFileName, true);
						lockFile.Close();
						lockFile.Dispose();
						// The document opens after the lock is released, with settings still
						// loaded from the temporary configuration.
						Session.Current.ScriptingContext.ScriptFileManager.OpenSCDocDocument(filePath);
					}
					finally
					{
						// Runs whether or not opening succeeded. The lock is reacquired, the
						// backup restored again, and settings reset so they come from the original
						// file.
						lockFile = WaitForFile(Session.ApplicationContext.ConfigurationFilePath + ".lock",
							System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);

						System.IO.File.Copy(configFileName + ".ScriptBackup", configFileName, true);
						OblaLio.Properties.SettingsAPIHelper.Reset(Session.ApplicationContext.IsHeadless);
						lockFile.Close();
						lockFile.Dispose();
					}
				}));
			}
			catch (ArgumentException)
			{
				// ArgumentException is rethrown as is. Other exceptions are unwrapped when their
				// InnerException is an ArgumentException, so callers see argument errors raised
				// inside the main-thread task directly.
				throw;
			}
			catch (Exception ex)
			{
				ArgumentException ae = ex.InnerException as ArgumentException;
				if (ae != null)
				{
					throw ae;
				}
				throw;
			}
		}

		/// <summary>
		/// Same configuration swap and lock protocol as OpenDocument. While the temporary
		/// configuration is in effect, the active window's document is saved.
		/// </summary>
		public void ExportDocument(string filePath, string configFilePath)
		{
			try
			{
				ScriptHelper.ExecuteScriptOnMainThread(new OblaLio.Task(() =>
				{
					// Determine where we're going to store the document configuration
					string configFileName = Session.ApplicationContext.ConfigurationFilePath;
					var lockFile = WaitForFile(Session.ApplicationContext.ConfigurationFilePath + ".lock",
						System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);

					try
					{
						System.IO.File.Copy(configFileName, configFileName + ".ScriptBackup", true);
						System.IO.File.Copy(configFilePath, configFileName, true);
					}
					catch
					{
						lockFile.Dispose();
						throw;
					}

					try
					{
						OblaLio.Properties.SettingsAPIHelper.Reset(Session.ApplicationContext.IsHeadless);
						// Put the original file back while still holding the lock, so the next
						// caller backs up the original configuration.
						System.IO.File.Copy(configFileName + ".ScriptBackup", configFileName, true);
						lockFile.Close();
						lockFile.Dispose();
						// Saves the document of the active window, not one chosen by filePath.
						Window.ActiveWindow.Document.Save();
					}
					finally
					{
						lockFile = WaitForFile(Session.ApplicationContext.ConfigurationFilePath + ".lock",
							System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);

						System.IO.File.Copy(configFileName + ".ScriptBackup", configFileName, true);
						OblaLio.Properties.SettingsAPIHelper.Reset(Session.ApplicationContext.IsHeadless);
						lockFile.Close();
						lockFile.Dispose();
					}
				}));
			}
			catch (ArgumentException)
			{
				throw;
			}
			catch (Exception ex)
			{
				ArgumentException ae = ex.InnerException as ArgumentException;
				if (ae != null)
				{
					throw ae;
				}
				throw;
			}
		}

		/// <summary>
		/// True while the progress tracker instance is running.
		/// </summary>
		public bool IsProgressTrackerEnabled => OblaLio.ProgressTracker.Instance.IsRunning;

        /// <summary>
        /// Returns true only while ProcessPostUpdate is running and the wrapper is in its snapshot.
        /// At any other time _postUpdating is null.
        /// </summary>
        public bool IsCustomObjectPostUpdating(ICustomWrapperPostUpdate wrapper)
        {
            if(_postUpdating == null)
            {
                return false;
            }

            return _postUpdating.Contains(wrapper);
        }

        /// <summary>
        /// Does nothing when there is no scripting context.
        /// </summary>
        public void AttachWorkbenchToDocument(Document doc)
        {
            Session.Current.ScriptingContext?.AttachWorkbenchDocument(Document.Unwrap("doc", doc));
        }

        public void DeAttachWorkbenchToDocument(Document doc)
        {
            Session.Current.ScriptingContext?.AttachWorkbenchDocument(Document.Unwrap("doc", doc));
        }
        
		/// <summary>
		/// Casts a line through all faces of the body and keeps only hits whose target is topology,
		/// each paired with its hit point, in the order SelectGeometry returns them.
		/// </summary>
		public IList<KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point>> RayFire(OblaLio.Api.V23.Modeler.Body body, Line ray, double maxDistance)
        {
            OblaLio.Modeler.ISolidBody unwrappedBody = OblaLio.Api.V23.Modeler.Body.Unwrap("body", body);
            // The final flag passed to SelectGeometry is the modeler's IsAcis value.
            IList<OblaLio.Modeler.ISelectedGeometry> selectedGeometry =
                ((OblaLio.Modeler.IBodyWithFacesInternal)unwrappedBody).SelectGeometry(OblaLio.Api.V23.Geometry.Line.Unwrap("line", ray), ((OblaLio.Modeler.IBodyWithFacesInternal)unwrappedBody).Faces, maxDistance, OblaLio.Modeler.DefaultModeler.IsAcis ? true : false);
			var topologyPoints = new List<KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point>>();
			foreach (OblaLio.Modeler.ISelectedGeometry item in selectedGeometry)
			{
				OblaLio.Modeler.ITopology topology = item.Target as OblaLio.Modeler.ITopology;
				if (topology != null)
				{
					topologyPoints.Add(new KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point>(OblaLio.Api.V23.Modeler.Topology.Wrap(topology), Point.Wrap(item.Point)));
				}
			}
            return topologyPoints;
		}

        /// <summary>
        /// Same as the other RayFire overload, but only the given faces are tested.
        /// </summary>
        public IList<KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point>> RayFire(OblaLio.Api.V23.Modeler.Body body, ICollection<OblaLio.Api.V23.Modeler.Face> topologies, Line ray, double maxDistance)
        {
            ICollection<OblaLio.Modeler.IFace> unwrappedTopologies = OblaLio.Api.V23.Modeler.Face.Unwrap("topologies", topologies);
            OblaLio.Modeler.ISolidBody unwrappedBody = OblaLio.Api.V23.Modeler.Body.Unwrap("body", body);
            IList<OblaLio.Modeler.ISelectedGeometry> selectedGeometry =
                ((OblaLio.Modeler.IBodyWithFacesInternal)unwrappedBody).SelectGeometry(OblaLio.Api.V23.Geometry.Line.Unwrap("line", ray), unwrappedTopologies, maxDistance, OblaLio.Modeler.DefaultModeler.IsAcis ? true : false);
			var topologyPoints = new List<KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point>>();
			foreach (OblaLio.Modeler.ISelectedGeometry item in selectedGeometry)
			{
				OblaLio.Modeler.ITopology topology = item.Target as OblaLio.Modeler.ITopology;
				if (topology != null)
				{
					topologyPoints.Add(new KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point>(OblaLio.Api.V23.Modeler.Topology.Wrap(topology), Point.Wrap(item.Point)));
				}
			}
            return topologyPoints;
		}

        /// <summary>
        /// Fires one ray along direction from each point within rayRadius. For every point, it
        /// returns the topology hits sorted by distance from that point.
        /// </summary>
        public IList<IList<KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point>>> RayFireOrdered(OblaLio.Api.V23.Modeler.Body body, ICollection<OblaLio.Api.V23.Modeler.Face> faces, Direction direction, double rayRadius, ICollection<Point> points, double maxDistance, bool tightTolerance)
		{
            ICollection<OblaLio.Modeler.IFace> unwrappedFaces = OblaLio.Api.V23.Modeler.Face.Unwrap("faces", faces);
            OblaLio.Modeler.ISolidBody unwrappedBody = OblaLio.Api.V23.Modeler.Body.Unwrap("body", body);
            ICollection<OblaLio.Geometry.Point3D> unwrappedPoints = OblaLio.Api.V23.Geometry.Point.Unwrap("points", points);
            // The API direction is rebuilt component by component as a modeler Direction.
            OblaLio.Geometry.Direction dir = new OblaLio.Geometry.Direction(direction.X, direction.Y, direction.Z);
            // The last argument is false here, while RayFireOrderedUV passes true.
            IList<IList<OblaLio.Modeler.ISelectedGeometry>> geom = ((OblaLio.Modeler.IBodyWithFacesInternal)unwrappedBody).SelectGeometry(dir, rayRadius, unwrappedPoints, unwrappedFaces, tightTolerance, maxDistance, false);
			var geomResults = new List<IList<KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point>>>();
			// geom[i] is paired with the i-th point of the collection, so both are assumed to be
			// in the same order.
			for (int i = 0; i < points.Count; i++)
			{
				IList<OblaLio.Modeler.ISelectedGeometry> selectedGeometry = geom[i];
				Point checkPoint = points.GetMemberByIndex(i);
				var topologyPoints = new List<KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point>>();
				foreach (OblaLio.Modeler.ISelectedGeometry item in selectedGeometry)
				{
					if (item.Target is OblaLio.Modeler.ITopology)
					{
						var topology = item.Target is OblaLio.Modeler.IFace ?
							OblaLio.Api.V23.Modeler.Topology.Wrap(item.Target as OblaLio.Modeler.ITopology) :
							OblaLio.Api.V23.Modeler.Topology.Wrap(item.Target as OblaLio.Modeler.ITopology);
						topologyPoints.Add(new KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point>(topology, Point.Wrap(item.Point)));
					}
				}
				// Sorting per point puts the nearest hit to that ray's origin first.
				topologyPoints.Sort(new DistanceSorter(checkPoint));
				geomResults.Add(topologyPoints);
			}
			return geomResults;
		}

        /// <summary>
        /// Like RayFireOrdered but without sorting. Face hits carry their UV when the modeler
        /// supplies one, and edge hits carry a null UV.
        /// </summary>
        public IList<IList<Tuple<OblaLio.Api.V23.Modeler.Topology, Point, PointUV?>>> RayFireOrderedUV(OblaLio.Api.V23.Modeler.Body body, ICollection<OblaLio.Api.V23.Modeler.Face> faces, Direction direction, double rayRadius, ICollection<Point> points, double maxDistance, bool tightTolerance)
		{
            ICollection<OblaLio.Modeler.IFace> unwrappedFaces = OblaLio.Api.V23.Modeler.Face.Unwrap("faces", faces);
            OblaLio.Modeler.ISolidBody unwrappedBody = OblaLio.Api.V23.Modeler.Body.Unwrap("body", body);
            ICollection<OblaLio.Geometry.Point3D> unwrappedPoints = OblaLio.Api.V23.Geometry.Point.Unwrap("points", points);
            OblaLio.Geometry.Direction dir = new OblaLio.Geometry.Direction(direction.X, direction.Y, direction.Z);
            // Passes true as the last argument, which RayFireOrdered passes as false.
            IList<IList<OblaLio.Modeler.ISelectedGeometry>> geom = ((OblaLio.Modeler.IBodyWithFacesInternal)unwrappedBody).SelectGeometry(dir, rayRadius, unwrappedPoints, unwrappedFaces, tightTolerance, maxDistance, true);
			var geomResults = new List<IList<Tuple<OblaLio.Api.V23.Modeler.Topology, Point, PointUV?>>>();
			for (int i = 0; i < points.Count; i++)
			{
				IList<OblaLio.Modeler.ISelectedGeometry> selectedGeometry = geom[i];
				Point checkPoint = points.GetMemberByIndex(i);
				var topologyPoints = new List<Tuple<OblaLio.Api.V23.Modeler.Topology, Point, PointUV?>>();
				foreach (OblaLio.Modeler.ISelectedGeometry item in selectedGeometry)
				{
					if (item.Target is OblaLio.Modeler.ITopology)
					{
						// Only face and edge hits are added. A topology hit that is neither is
						// dropped.
						if(item is OblaLio.Modeler.ISelectedFace)
                        {
							var fItem = item as OblaLio.Modeler.ISelectedFace;

							var topology = OblaLio.Api.V23.Modeler.Face.Wrap(fItem.Face);
							var theUV = fItem.UV;
							PointUV? thePUV = null;
							if(theUV != null)
                            {
								thePUV = PointUV.Wrap(theUV.Value);
							}
							topologyPoints.Add(new Tuple<OblaLio.Api.V23.Modeler.Topology, Point, PointUV?>(topology, Point.Wrap(item.Point), thePUV));
						}
						if (item is OblaLio.Modeler.ISelectedEdge)
						{
							var topology = OblaLio.Api.V23.Modeler.Edge.Wrap(((item as OblaLio.Modeler.ISelectedEdge).Edge));
							topologyPoints.Add(new Tuple<OblaLio.Api.V23.Modeler.Topology, Point, PointUV?>(topology, Point.Wrap(item.Point), null));
						}

					}
				}
				geomResults.Add(topologyPoints);
			}
			return geomResults;
		}

        /// <summary>
        /// Single-ray version of RayFireOrderedUV over the given faces. Every topology hit is kept,
        /// and a UV is attached only for face hits that have one.
        /// </summary>
        public IList<Tuple<OblaLio.Api.V23.Modeler.Topology, Point, PointUV?>> RayFireUV(OblaLio.Api.V23.Modeler.Body body, ICollection<OblaLio.Api.V23.Modeler.Face> topologies, Line ray, double maxDistance)
        {
            ICollection<OblaLio.Modeler.IFace> unwrappedTopologies = OblaLio.Api.V23.Modeler.Face.Unwrap("topologies", topologies);
            OblaLio.Modeler.ISolidBody unwrappedBody = OblaLio.Api.V23.Modeler.Body.Unwrap("body", body);
            IList<OblaLio.Modeler.ISelectedGeometry> selectedGeometry =
                ((OblaLio.Modeler.IBodyWithFacesInternal)unwrappedBody).SelectGeometry(OblaLio.Api.V23.Geometry.Line.Unwrap("line", ray), unwrappedTopologies, maxDistance, true);
			var topologyPoints = new List<Tuple<OblaLio.Api.V23.Modeler.Topology, Point, PointUV?>>();
			foreach (OblaLio.Modeler.ISelectedGeometry item in selectedGeometry)
			{
				OblaLio.Modeler.ITopology topology = item.Target as OblaLio.Modeler.ITopology;
				if (topology != null)
				{
					// The as-cast makes theUV null for non-face hits, so they get a null PointUV.
					var theUV = (item as OblaLio.Modeler.ISelectedFace)?.UV;
					PointUV? thePUV = null;
					if(theUV != null)
						thePUV = PointUV.Wrap(theUV.Value);

					topologyPoints.Add(new Tuple<OblaLio.Api.V23.Modeler.Topology, Point, PointUV?>(OblaLio.Api.V23.Modeler.Topology.Wrap(topology), Point.Wrap(item.Point), thePUV));
				}
			}
            return topologyPoints;
		}

		/// <summary>
		/// Orders hit pairs by ascending distance from a fixed reference point. Equal distances
		/// compare as 0, and List.Sort does not keep their original order. Example: with reference
		/// (0,0,0), hits at distances 2 and 1 sort as the 1 hit first.
		/// </summary>
		private class DistanceSorter : IComparer<KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point>>
		{
			private Point _refPoint;

			public DistanceSorter(Point refPoint)
			{
				_refPoint = refPoint;
			}

			public int Compare(KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point> x, KeyValuePair<OblaLio.Api.V23.Modeler.Topology, Point> y)
			{
				double distA = (x.Value - _refPoint).Magnitude;
				double distB = (y.Value - _refPoint).Magnitude;
				if (distA > distB)
				{
					return 1;
				}
				else if (distA < distB)
				{
					return -1;
				}
				return 0;
			}
		}

		/// <summary>
		/// Stores the unwrapped UI command on the scripting context as its update-parameter
		/// command.
		/// </summary>
		public void LogUpdateParameterCommand(Command command)
		{
			OblaLio.UICommands.UICommand cmd = Command.Unwrap("c", command);

			// Set it on the scripting context.
			Session.Current.ScriptingContext.UpdateParameterCommand = cmd;
		}

		/// <summary>
		/// Register a function to run after the current command has completed
		/// This will run once after the command is complete
		/// </summary>
		/// <param name="action">The function to run after the current command</param>
		public void RunAfterCommand(Action action)
		{
			Session.Current.WhenCommandCompleted(action);
        }

        #region FeatureTrackCommandComplete

        /// <summary>
        /// Subscribes or unsubscribes through the static FeatureTrackCommandComplete forwarder.
        /// </summary>
        public void Add_FeatureTrackCommandComplete(EventHandlerShim<FeatureTrackCommandCompleteEventArgs> handler)
        {
            FeatureTrackCommandComplete.AddShim(handler);
        }

        public void Remove_FeatureTrackCommandComplete(EventHandlerShim<FeatureTrackCommandCompleteEventArgs> handler)
        {
            FeatureTrackCommandComplete.RemoveShim(handler);
        }

        private static FeatureTrackCommandFinishedForwarder FeatureTrackCommandComplete =>
            featureTrackCommandComplete ?? (featureTrackCommandComplete = new FeatureTrackCommandFinishedForwarder());

	    private static FeatureTrackCommandFinishedForwarder featureTrackCommandComplete;

        /// <summary>
        /// Re-raises the helper's FeatureTrackStateCommandComplete event. The forwarded arguments
        /// are always a fresh, empty FeatureTrackCommandCompleteEventArgs, and nothing from the
        /// source args is passed on.
        /// </summary>
        private class FeatureTrackCommandFinishedForwarder : EventForwarder<object, EventHandlerArgs<FeatureTrackCommandCompleteEventArgs>>
        {
            protected override void AddHandler()
			{
				Commands.Scripting.Helpers.APIHelper.FeatureTrackStateCommandComplete += ApiHelperOnFeatureTrackChanging;
			}
            private void ApiHelperOnFeatureTrackChanging(object sender, Commands.Scripting.Helpers.APIHelper.FeatureTrackCommandCompleteArgs args)
            {
                ForwardEvent(new EventHandlerArgs<FeatureTrackCommandCompleteEventArgs>("Melmedex", new FeatureTrackCommandCompleteEventArgs()));
            }
            protected override void RemoveHandler()
			{
				Commands.Scripting.Helpers.APIHelper.FeatureTrackStateCommandComplete -= ApiHelperOnFeatureTrackChanging;
			}
        }
        #endregion

		/// <summary>
		/// To be called at the end of the script, this instructs the app to
		/// run to the end of the feature tracker.
		/// </summary>
		public bool FeatureTrackRunToEnd(Document doc)
		{
			// Returns true without doing anything when there is no scripting context.
			return Session.Current.ScriptingContext?.RunToEnd(Document.Unwrap("doc", doc)) ?? true;
		}

        /// <summary>
        /// Register the custom wrapper/object to participate in the post update loop
        /// </summary>
        /// <param name="wrapper"></param>
        public void RegisterCustomObjectPostUpdate(CustomWrapper wrapper)
        {
            // Registrations made while an undo or redo is applied are ignored.
            if (Session.Current.UpdateFromUndoRedo)
            {
                return;
            }

            // The interface check happens before any state changes, so a rejected wrapper leaves
            // the pending set untouched.
            ICustomWrapperPostUpdate postUpdate = wrapper as ICustomWrapperPostUpdate;
            if (postUpdate == null)
            {
                throw new ArgumentException("Wrapper must implement the ICustomWrapperPostUpdate interface to register for post update.");
            }

            // If _postUpdateSet is null create it and make sure we've hooked up the command chain
            if (_postUpdateSet == null)
            {
                // Scheduling happens only when the set is created, so ProcessPostUpdate is queued
                // once per batch however many wrappers register.
                _postUpdateSet = new HashSet<ICustomWrapperPostUpdate>();
                Session.Current.WhenCommandCompleted(ProcessPostUpdate);
            }
            
            // The set ignores a wrapper that is already present, so each wrapper is updated at
            // most once per batch.
            _postUpdateSet.Add(postUpdate);
        }

        /// <summary>
        /// Call the PostUpdate function on all custom objects that have registered
        /// for the post update. 
        /// </summary>
        private void ProcessPostUpdate()
        {
            // All PostUpdate calls run inside one "Custom Update" command, which the finally block
            // always ends.
            Session.Current.StartCommand("Custom Update", false, false, false);
            
            try
            {
                // Iterating a copy means changes to _postUpdateSet during a PostUpdate call cannot
                // break the enumeration. The copy is also what IsCustomObjectPostUpdating checks.
                _postUpdating = new HashSet<ICustomWrapperPostUpdate>(_postUpdateSet);
                foreach (ICustomWrapperPostUpdate update in _postUpdating)
                {
                    update.PostUpdate();
                }
            }
            finally
            {
                // Clearing both sets after ending the command lets the next registration create a
                // new set and schedule another pass.
                Session.Current.EndCommand(true, false);

                _postUpdating = null;
                _postUpdateSet = null;
            }
        }

        /// <summary>
        /// Wrappers waiting for the next post-update pass. Null when nothing is pending.
        /// </summary>
        private ISet<ICustomWrapperPostUpdate> _postUpdateSet;
        /// <summary>
        /// Snapshot being processed. Non-null only while ProcessPostUpdate runs.
        /// </summary>
        private ISet<ICustomWrapperPostUpdate> _postUpdating;

		/// <summary>
		/// Runs the open-body split on the main thread with the unwrapped target, tool bodies and
		/// tool planes, and returns its result.
		/// </summary>
		public bool SplitOpenBodies(OblaLio.Api.V23.Modeler.Body targetBody, ICollection<OblaLio.Api.V23.Modeler.Body> toolBodies, ICollection<Plane> toolPlanes, bool extendIntersections)
		{
			return ScriptHelper.ExecuteScriptOnMainThread(() => OblaLio.Modeler.SplitOpenTarget.Split(Body.Unwrap("b", targetBody), Body.Unwrap("t", toolBodies),
			Plane.Unwrap("p", toolPlanes), extendIntersections, null));
		}

		/// <summary>
		/// Same configuration swap and lock protocol as OpenDocument. The file is inserted into the
		/// current document instead of being opened.
		/// </summary>
		public void InsertDocument(string filePath, string configFilePath)
		{
			try
			{
				ScriptHelper.ExecuteScriptOnMainThread(new OblaLio.Task(() =>
				{
                    // Determine where we're going to store the document configuration
                    string configFileName = Session.ApplicationContext.ConfigurationFilePath;
					System.IO.FileStream lockFile = WaitForFile(Session.ApplicationContext.ConfigurationFilePath + ".lock",
						System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);

					try
					{
						System.IO.File.Copy(configFileName, configFileName + ".ScriptBackup", true);
						System.IO.File.Copy(configFilePath, configFileName, true);
					}
					catch
					{
						lockFile.Dispose();
						throw;
					}

					try
					{
						OblaLio.Properties.SettingsAPIHelper.Reset(Session.ApplicationContext.IsHeadless);
						// Put the original file back while still holding the lock, so the next
						// caller backs up the original configuration.
						System.IO.File.Copy(configFileName + ".ScriptBackup", configFileName, true);
						lockFile.Close();
						lockFile.Dispose();
						// A ".def" extension in any letter case goes through the script file
						// manager. Every other extension is inserted as a component.
						if (String.Compare(System.IO.Path.GetExtension(filePath), ".def", StringComparison.InvariantCultureIgnoreCase) == 0)
						{
							Session.Current.ScriptingContext.ScriptFileManager.InsertSCDocDocument(ListHelper.List(filePath));
						}
						else
						{
							ApplicationManager.Application.InsertComponent(null, filePath, false);
						}
					}
					finally
					{
						lockFile = WaitForFile(Session.ApplicationContext.ConfigurationFilePath + ".lock",
							System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
						System.IO.File.Copy(configFileName + ".ScriptBackup", configFileName, true);
						OblaLio.Properties.SettingsAPIHelper.Reset(Session.ApplicationContext.IsHeadless);
						lockFile.Close();
						lockFile.Dispose();
					}
				}));
			}
			catch (ArgumentException)
			{
				throw;
			}
			catch (Exception ex)
			{
				ArgumentException ae = ex.InnerException as ArgumentException;
				if (ae != null)
				{
					throw ae;
				}
				throw;
			}
		}

		/// <summary>
		/// Converts an API object to T. It is returned as is when already assignable. Otherwise it
		/// is unwrapped through its own type's static Unwrap and rewrapped by the matching V23
		/// type's static Wrap, both found by reflection. A null obj throws at GetType.
		/// </summary>
		public bool TryConvertAPI<T>(object obj, out T value)
		{
			Type fromType = obj.GetType();

			// If T is a base of fromType we know the cast will work
			// Almost everything that goes through the api is already V23 because of the other
			// hygiene issues this eliminates.
			if (typeof(T).IsAssignableFrom(fromType))
			{
				value = (T)obj;
				return true;
			}

			value = default(T);

			// Do the compile time assembly transform e.g. OblaLio.Api.V21.Geometry.Box -> OblaLio.Api.V23.Geometry.Box
			string fromWrapFullName = Regex.Replace(fromType.FullName, "V\\d+", "V23");

			// Example: a type in an OblaLio.Api.V21 namespace maps to the same name under V23.
			// Every "V" followed by digits in the full name is replaced, and the lookup only
			// searches this assembly.
			Type fromWrapType = GetType().Assembly.GetType(fromWrapFullName, false);
			if (fromWrapType == null)
			{
				return false;
			}

			// Call the unwrap method that sucks out the guts of fromType
			object unwrapped = null;
			// Each non-public static method named Unwrap is tried with the arguments "auto" and
			// obj. Overloads that reject these arguments throw, the exception is swallowed, and
			// the first non-null result wins.
			foreach (var mi in fromType.GetMethods(BindingFlags.NonPublic | BindingFlags.Static))
			{
				if (mi.Name != "Unwrap")
				{
					continue;
				}

				try
				{
					unwrapped = mi.Invoke(null, new object[] { "auto", obj });
				}
				catch
				{
				}

				if (unwrapped != null)
				{
					break;
				}
			}

			// Without an unwrapped object there is nothing to rebuild, so value stays default(T).
			if (unwrapped == null)
			{
				return false;
			}

			// Call the wrap method to build toType
			foreach (var mi in fromWrapType.GetMethods(BindingFlags.NonPublic | BindingFlags.Static))
			{
				if (mi.Name != "Wrap")
				{
					continue;
				}

				// Each non-public static Wrap on the V23 type is tried with the unwrapped object.
				// Failed invocations and failed casts to T are swallowed, and the first non-null
				// result is returned.
				try
				{
					value = (T)mi.Invoke(null, new object[] { unwrapped });
					if (value != null)
					{
						return true;
					}
				}
				catch
				{
				}
			}
			// This path returns false when no Wrap produced a value, leaving value as
			// default(T).
			return false;
		}

		public ICollection<Document> GetAllDocuments()
		{
			// Retires unused documents before listing, so the returned wrappers cover only the
			// documents that remain.
			DocManager.Instance.RetireUnusedDocuments(true, true);
			return DocManager.Instance.Documents.Select(Document.Wrap).ToList();
		}

		#region ObjectsDeleting

		/// <summary>
		/// Subscribes or unsubscribes through the static ObjectsDeleting forwarder. Handlers can
		/// cancel the deletion.
		/// </summary>
		public void Add_ObjectsDeleting(CancelHandlerShim<SubjectEventArgs<ICollection<IDocObject>>> handler)
		{
			ObjectsDeleting.AddShim(handler);
		}

		public void Remove_ObjectsDeleting(
			CancelHandlerShim<SubjectEventArgs<ICollection<IDocObject>>> handler)
		{
			ObjectsDeleting.RemoveShim(handler);
		}

		private static ObjectsDeletingForwarder ObjectsDeleting => objectsDeletingForwarder ??
				(objectsDeletingForwarder = new ObjectsDeletingForwarder());

		private static ObjectsDeletingForwarder objectsDeletingForwarder;

		/// <summary>
		/// Bridges the helper's Deleting event and lets API handlers veto it through a
		/// CancelStatus.
		/// </summary>
		private class ObjectsDeletingForwarder :
			EventForwarder<object, CancelHandlerArgs<SubjectEventArgs<ICollection<IDocObject>>>>
		{
			protected override void AddHandler()
			{
				Commands.Scripting.Helpers.APIHelper.Deleting += ApiHelperOnDeleting;
			}

			/// <summary>
			/// The objects being deleted arrive as the sender, not in the event args. If the sender
			/// is not such a collection, the resulting exception is swallowed and args.Cancel is
			/// left unchanged.
			/// </summary>
			private void ApiHelperOnDeleting(object sender, System.ComponentModel.CancelEventArgs args)
			{
				try
				{
					ICollection<IEvaluation> eCol = sender as ICollection<IEvaluation>;
					CancelStatus ev = new CancelStatus();
					List<IDocObject> objsDeleting = new List<IDocObject>();
					foreach (IEvaluation obj in eCol)
					{
						try
						{
							// Objects that fail to wrap are left out of the list shown to
							// handlers, but they still take part in the deletion.
							IDocObject dObj = DocObjectGeneral.Wrap(obj);
							objsDeleting.Add(dObj);
						}
						catch { }
					}
					ForwardEvent(new CancelHandlerArgs<SubjectEventArgs<ICollection<IDocObject>>>("Deleting", new SubjectEventArgs<ICollection<IDocObject>>(objsDeleting), ev));
					// The cancel decision is copied back only after every handler has run through
					// ForwardEvent.
					args.Cancel = ev.IsCanceled;
				}
				catch { }
			}

			protected override void RemoveHandler()
			{
				Commands.Scripting.Helpers.APIHelper.Deleting -= ApiHelperOnDeleting;
			}
		}
		#endregion

		/// <summary>
		/// Returns null when no add-in has typeName or the add-in is not an AddIn.
		/// </summary>
		public OblaLio.Api.V23.Extensibility.AddIn GetAddInInstance(string typeName)
		{
			return ApplicationManager.Application.GetAddIn(typeName) as OblaLio.Api.V23.Extensibility.AddIn;
		}

		#region FeatureTrackMessage

		public void Add_FeatureTrackMessage(EventHandlerShim<FeatureTrackMessageEventArgs> handler)
		{
			FeatureTrackMessage.AddShim(handler);
		}

		public void Remove_FeatureTrackMessage(EventHandlerShim<FeatureTrackMessageEventArgs> handler)
		{
			FeatureTrackMessage.RemoveShim(handler);
		}

		private static FeatureTrackMessageForwarder FeatureTrackMessage =>
			featureTrackMessageForwarder ?? (featureTrackMessageForwarder = new FeatureTrackMessageForwarder());

		private static FeatureTrackMessageForwarder featureTrackMessageForwarder;

		/// <summary>
		/// Re-raises the helper's FeatureTrackMessage event with the message text and its type
		/// converted by FeatureTrackMessageHelper.ToExternal.
		/// </summary>
		private class FeatureTrackMessageForwarder : EventForwarder<object, EventHandlerArgs<FeatureTrackMessageEventArgs>>
		{
			protected override void AddHandler()
			{
				Commands.Scripting.Helpers.APIHelper.FeatureTrackMessage += HandleEvent;
			}

			protected override void RemoveHandler()
			{
				Commands.Scripting.Helpers.APIHelper.FeatureTrackMessage -= HandleEvent;
			}

			private void HandleEvent(object sender, Commands.Scripting.Helpers.APIHelper.FeatureTrackMessageArgs args)
			{
				ForwardEvent(new EventHandlerArgs<FeatureTrackMessageEventArgs>("Melmedex",
									   new FeatureTrackMessageEventArgs(args.Message, FeatureTrackMessageHelper.ToExternal(args.Type))));
			}
		}
		#endregion
	}
}
