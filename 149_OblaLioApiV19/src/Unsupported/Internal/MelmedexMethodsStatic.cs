/*
 * Exposes a mixed set of internal operations to the scripting API: geometric containment checks,
 * body and document lookups, new-document unit defaults, per-body render quality, script
 * recording, and document open, export and insert under a temporary configuration file. Many
 * methods unwrap API wrappers into internal objects, call an internal service, and wrap the result
 * back, often passing a delegate to RemoteObject or ScriptHelper. Events are relayed through
 * lazily created static forwarders that subscribe to APIHelper or the script record manager and
 * republish API event args. The two post-update sets are instance state shared by
 * RegisterCustomObjectPostUpdate, ProcessPostUpdate and IsCustomObjectPostUpdating. The open,
 * export and insert methods share a lock file beside the configuration file.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using OblaLio.Commands.Scripting.Helpers;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using OblaLio.Scripting;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using Path = System.IO.Path;
using Point = OblaLio.Api.V19.Geometry.Point;
using ITrimmedCurve = OblaLio.Api.V19.Geometry.ITrimmedCurve;
using TrimmedCurve = OblaLio.Api.V19.Geometry.TrimmedCurve;

namespace OblaLio.Api.V19.Unsupported.Internal
{
    using OblaLio.Api.V19.Modeler;

    /// <summary>
    /// Instance methods share the two post-update sets declared at the end, while the event
    /// forwarders sit in static fields and are shared by every instance.
    /// </summary>
    internal class MelmedexMethodsStatic : RemoteStatic
    {
        #region Checks
        /// <summary>
        /// Both Contained and Enclosing give true, so the method doesn't tell which body holds the
        /// other; Coincident and any other collision type give false. Shapes that don't implement
        /// IHasCollisionData make GetCollision throw NotSupportedException.
        /// </summary>
        public bool IsBodyContained(DesignBody desBodyA, DesignBody desBodyB)
        {
            CollisionType collisionType = GetCollision(desBodyA.Shape, desBodyB.Shape);

            return collisionType == CollisionType.Contained || collisionType == CollisionType.Enclosing;
        }

        /// <summary>
        /// Same test for the interface form; both overloads go through the static GetCollision
        /// helpers below.
        /// </summary>
        public bool IsBodyContained(IDesignBody desBodyA, IDesignBody desBodyB)
        {
            CollisionType collisionType = GetCollision(desBodyA.Shape, desBodyB.Shape);

            return collisionType == CollisionType.Contained || collisionType == CollisionType.Enclosing;
        }

        /// <summary>
        /// Both shapes must carry collision data; if either cast yields null, NotSupportedException
        /// is thrown instead of producing a result. Otherwise the transformed data of each shape
        /// goes to the overload below.
        /// </summary>
        private static CollisionType GetCollision(ITrimmedSpace spaceA, ITrimmedSpace spaceB)
        {
            var a = spaceA as IHasCollisionData;
            var b = spaceB as IHasCollisionData;
            if (a == null || b == null)
                throw new NotSupportedException("GetCollision is not supported for this combination of objects.");
            return GetCollision(a.TransformedData, b.TransformedData);
        }

        /// <summary>
        /// Data that compares equal with == returns Coincident without asking the modeler.
        /// Otherwise the first body's data is cast to IBodyWithFacesInternal, which throws
        /// InvalidCastException if it doesn't implement that interface, and the collision type is
        /// computed against the second body with both transforms applied.
        /// </summary>
        private static CollisionType GetCollision(TransformedData<ISolidBody> spaceA, TransformedData<ISolidBody> spaceB)
        {
            if (spaceA == spaceB)
                return CollisionType.Coincident;
            return ((IBodyWithFacesInternal) spaceA.Data).GetCollisionType(spaceB.Data, spaceA.Transform,
                spaceB.Transform);
        }
        #endregion

        /// <summary>
        /// The returned ID is the value of the unwrapped body's Key; "body" is the argument name
        /// passed to Unwrap.
        /// </summary>
        public int GetBodyID(Body body)
        {
            return Body.Unwrap("body", body).Key.Value;
        }

        public void SetSystemName(string systemName)
        {
            InteractionWindow.ActiveWindow.MelmedexSystemName = systemName;
        }

        /// <summary>
        /// vertices are copied into an array sized by vertices.Count, so the unwrapped sequence
        /// must not yield more points than that count. polygons and edges are copied to int arrays
        /// and passed, with null as the fourth argument, to construct a MelmedexMeshProxy.
        /// </summary>
        public void SetMeshForBody(DesignBody desBody, IList<Point> vertices, IList<int> polygons, IList<int> edges)
        {
            DesignBody.Unwrap("desBody", desBody);

            Point3D[] nominalVertices = new Point3D[vertices.Count];
            int counter = 0;
            foreach (Point3D p in Point.Unwrap("vertices", vertices))
            {
                nominalVertices[counter++] = p;
            }
            new MelmedexMeshProxy(nominalVertices, CollectionHelper.ToArray<int>(polygons), CollectionHelper.ToArray<int>(edges), null);
        }

        /// <summary>
        /// The unwrapped design body must be an INominalBody whose Form is an IBodyForm, or a cast
        /// throws InvalidCastException. The API matrix is unwrapped to the internal matrix and
        /// passed with cutoffTol unchanged to the default modeler.
        /// </summary>
        public void RepairBodyVerticesInXYPlane(DesignBody desBody, global::OblaLio.Api.V19.Geometry.Matrix transform, double cutoffTol)
        {
            INominalBody body = (INominalBody)DesignBody.Unwrap("desBody", desBody);
            OblaLio.Geometry.Matrix desmatrix = global::OblaLio.Api.V19.Geometry.Matrix.Unwrap("transform", transform);
            DefaultModeler.Modeler.RepairBodyVerticesInXYPlane(((IBodyForm)body.Form).Body, desmatrix, cutoffTol);
        }

        public void CloseAllScriptWindows()
        {
            ApplicationHelper.Instance.IMainForm.CloseAllScriptWindows();
        }

        /// <summary>
        /// With no application context the null-conditional call does nothing and the filter is
        /// dropped.
        /// </summary>
        public void EnableFileDragDropPresSelection(string filter)
        {
            var appContext = UserInterface.Session.ApplicationContext;
            appContext?.SetDragDropFilePreSelection(filter);
        }

        /// <summary>
        /// The return value and the out string come unchanged from the application's
        /// TryGetInvariantString.
        /// </summary>
        public bool TryGetInvariantCommandName(string commandName, out string invariantCommandName)
        {
            return ApplicationManager.Application.TryGetInvariantString(commandName, out invariantCommandName);
        }

        #region Units
        /// <summary>
        /// The delegate is passed to RemoteObject.Result with read access and UseThread.Any. The
        /// metric set comes from the default units when they are metric, otherwise from the
        /// alternate units, whose IsMetric isn't checked. Example: default units in inches with
        /// alternate units in millimetres return the millimetre length type with the alternate's
        /// mass and angular units.
        /// </summary>
        public MetricUnits GetNewDocumentMetricUnits()
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                (GetValue<MetricUnits>)delegate
                {
                    IUnits newDocumentUnits = OblaLio.UserSettings.Default.DefaultUnits;
                    if (!newDocumentUnits.IsMetric)
                        newDocumentUnits = OblaLio.UserSettings.Default.DefaultAlternateUnits;
                    return new MetricUnits(newDocumentUnits.LengthProperties.Type,
                        newDocumentUnits.MassType,
                        newDocumentUnits.AngularUnits);
                });
        }

        /// <summary>
        /// Both arguments are null-checked on the caller's thread before the task is queued for the
        /// main thread with write access.
        /// </summary>
        public void SetNewDocumentMetricUnits(Units sourceUnits, MetricUnits metricUnits)
        {
            Argument.ObjectIsNotNull("sourceUnits", sourceUnits);
            Argument.ObjectIsNotNull("metricUnits", metricUnits);

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(delegate
            {
                IObjectUnits objectUnits = Units.Unwrap("sourceUnits", sourceUnits);
                // Both the default and the alternate units are taken through CreateLocalCopy and
                // both are passed to UserSetUnitsCommand.Execute at the end, so the set that isn't
                // edited is handed over as read.
                Numeric.Units localNewDocumentUnits =
                    OblaLio.UserSettings.Default.DefaultUnits.CreateLocalCopy();
                Numeric.Units localNewDocumentAlternateUnits =
                    OblaLio.UserSettings.Default.DefaultAlternateUnits.CreateLocalCopy();

                // Metric values go to whichever set is metric: the default set when it is metric,
                // otherwise the alternate set, matching the choice made in
                // GetNewDocumentMetricUnits.
                if (localNewDocumentUnits.IsMetric)
                {
                    localNewDocumentUnits.LengthProperties.Type = metricUnits.LengthType;
                    // The symbol is recomputed from the new length type so type and symbol stay in
                    // step.
                    localNewDocumentUnits.LengthProperties.Symbol =
                        LengthProperties.GetSymbol(metricUnits.LengthType);
                    localNewDocumentUnits.MassType = metricUnits.MassType;
                    localNewDocumentUnits.AngularUnits = metricUnits.AngularUnits;
                    // Only AngleUnit.Degrees selects the Degrees factor; any other angle value
                    // selects Radians.
                    localNewDocumentUnits.AngleFactor = (metricUnits.Angle == AngleUnit.Degrees)
                        ? AngleFactor.Degrees
                        : AngleFactor.Radians;
                }
                else
                {
                    localNewDocumentAlternateUnits.LengthProperties.Type = metricUnits.LengthType;
                    localNewDocumentAlternateUnits.LengthProperties.Symbol =
                        LengthProperties.GetSymbol(metricUnits.LengthType);
                    localNewDocumentAlternateUnits.MassType = metricUnits.MassType;
                    localNewDocumentAlternateUnits.AngularUnits = metricUnits.AngularUnits;
                    localNewDocumentAlternateUnits.AngleFactor = (metricUnits.Angle == AngleUnit.Degrees)
                        ? AngleFactor.Degrees
                        : AngleFactor.Radians;
                }

                UserSetUnitsCommand.Execute(objectUnits, localNewDocumentUnits, localNewDocumentAlternateUnits, true,
                    false, null);
            }));
        }

        /// <summary>
        /// Mirror of the metric getter: when the default units are metric the imperial set is read
        /// from the alternate units, otherwise from the default units.
        /// </summary>
        public ImperialUnits GetNewDocumentImperialUnits()
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                (GetValue<ImperialUnits>)delegate
                {
                    IUnits newDocumentUnits = OblaLio.UserSettings.Default.DefaultUnits;
                    if (newDocumentUnits.IsMetric)
                        newDocumentUnits = OblaLio.UserSettings.Default.DefaultAlternateUnits;
                    return new ImperialUnits(newDocumentUnits.LengthProperties.Type,
                        newDocumentUnits.MassType,
                        newDocumentUnits.AngularUnits);
                });
        }

        /// <summary>
        /// Arguments are checked before the main-thread task is queued, as in the metric setter.
        /// </summary>
        public void SetNewDocumentImperialUnits(Units sourceUnits, ImperialUnits imperialUnits)
        {
            Argument.ObjectIsNotNull("sourceUnits", sourceUnits);
            Argument.ObjectIsNotNull("imperialUnits", imperialUnits);

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(delegate
            {
                IObjectUnits objectUnits = Units.Unwrap("sourceUnits", sourceUnits);
                Numeric.Units localNewDocumentUnits =
                    OblaLio.UserSettings.Default.DefaultUnits.CreateLocalCopy();
                Numeric.Units localNewDocumentAlternateUnits =
                    OblaLio.UserSettings.Default.DefaultAlternateUnits.CreateLocalCopy();

                // When the default set is metric, imperial values go to the alternate set;
                // otherwise the default set is imperial and is edited directly. Example: default
                // millimetres with alternate inches and a request for feet changes only the
                // alternate set to feet.
                if (localNewDocumentUnits.IsMetric)
                {
                    localNewDocumentAlternateUnits.LengthProperties.Type = imperialUnits.LengthType;
                    localNewDocumentAlternateUnits.LengthProperties.Symbol =
                        LengthProperties.GetSymbol(imperialUnits.LengthType);
                    localNewDocumentAlternateUnits.MassType = imperialUnits.MassType;
                    localNewDocumentAlternateUnits.AngularUnits = imperialUnits.AngularUnits;
                    localNewDocumentAlternateUnits.AngleFactor = (imperialUnits.Angle == AngleUnit.Degrees)
                        ? AngleFactor.Degrees
                        : AngleFactor.Radians;
                }
                else
                {
                    localNewDocumentUnits.LengthProperties.Type = imperialUnits.LengthType;
                    localNewDocumentUnits.LengthProperties.Symbol =
                        LengthProperties.GetSymbol(imperialUnits.LengthType);
                    localNewDocumentUnits.MassType = imperialUnits.MassType;
                    localNewDocumentUnits.AngularUnits = imperialUnits.AngularUnits;
                    localNewDocumentUnits.AngleFactor = (imperialUnits.Angle == AngleUnit.Degrees)
                        ? AngleFactor.Degrees
                        : AngleFactor.Radians;
                }

                UserSetUnitsCommand.Execute(objectUnits, localNewDocumentUnits, localNewDocumentAlternateUnits, true,
                    false, null);
            }));
        }

        /// <summary>
        /// Only the default units decide the answer; the alternate units aren't consulted.
        /// </summary>
        public UnitsSystemType GetNewDocumentUnitsSystem()
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                (GetValue<UnitsSystemType>)delegate
                {
                    return (OblaLio.UserSettings.Default.DefaultUnits.IsMetric
                        ? UnitsSystemType.Metric
                        : UnitsSystemType.Imperial);
                });
        }

        /// <summary>
        /// Switching the system swaps the roles of the two sets rather than editing either of them.
        /// </summary>
        public void SetNewDocumentUnitsSystem(Units sourceUnits, UnitsSystemType unitsSystem)
        {
            Argument.ObjectIsNotNull("sourceUnits", sourceUnits);

            // Returns early when the requested system already matches the default, so no command
            // runs; this check makes its own Result call before anything is queued.
            if (unitsSystem == GetNewDocumentUnitsSystem())
                return;

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(delegate
            {
                IObjectUnits objectUnits = Units.Unwrap("sourceUnits", sourceUnits);
                Numeric.Units localNewDocumentUnits =
                    OblaLio.UserSettings.Default.DefaultUnits.CreateLocalCopy();
                Numeric.Units localNewDocumentAlternateUnits =
                    OblaLio.UserSettings.Default.DefaultAlternateUnits.CreateLocalCopy();

                // The copies are passed in swapped order, alternate as the new default and default
                // as the new alternate. Example: default millimetres with alternate inches and a
                // request for Imperial makes inches the default and millimetres the alternate.
                UserSetUnitsCommand.Execute(objectUnits, localNewDocumentAlternateUnits, localNewDocumentUnits, true,
                    false, null);
            }));
        }
        #endregion

        /// <summary>
        /// The file-name check runs on the main thread with write access and its boolean is
        /// returned to the caller.
        /// </summary>
        public bool DoesFileRequiresPartManagerImportDueToSpecialChars(string path)
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                (GetValue<bool>)delegate
                {
                    return FileName.DoesFileRequiresPartManagerImport(path);
                });
        }

        /// <summary>
        /// Wraps the update state of the unwrapped document object in a new TotalUpdateState.
        /// </summary>
        public TotalUpdateState GetTotalUpdateState(IDocObject docObject)
        {
            return new TotalUpdateState(DocObjectGeneral.Unwrap("docObject", docObject).UpdateState);
        }

        #region Rendering
        /// <summary>
        /// Builds a new RenderQuality from the user settings on each read; nothing is cached.
        /// </summary>
        public RenderQuality RenderQuality
        {
            get
            {
                return new RenderQuality(OblaLio.UserSettings.Default);
            }
        }

        /// <summary>
        /// Reads the tessellation quality and custom tessellation settings from the body's display;
        /// a body without a display throws InvalidOperationException.
        /// </summary>
        public RenderQuality GetRenderQuality(DesignBody desBody)
        {
            IBodyDisplay body = GraphicsSceneContext.GetBodyDisplay(DesignBody.Unwrap("desBody", desBody));
            if (body == null)
                throw new InvalidOperationException("Unable to get faceting information for body");

            int quality = body.TessellationQuality;
            CustomTessQuality customTessQuality = body.CustomTessQuality;

            return new RenderQuality(quality, customTessQuality);
        }

        /// <summary>
        /// The custom tolerances live in TessellationInfo rather than on the body, so they are set
        /// only around the faceting call and then put back.
        /// </summary>
        public void SetRenderQuality(DesignBody desBody, RenderQuality renderQuality)
        {
            IBodyDisplay body = GraphicsSceneContext.GetBodyDisplay(DesignBody.Unwrap("desBody", desBody));
            if (body == null)
                throw new InvalidOperationException("Unable to get faceting information for body");

            double? saveSurfTolerance = null;
            double? saveNormalTolerance = null;
            double? saveMaxEdgeLength = null;

            // For custom quality, the current surface deviation, normal deviation and maximum edge
            // length are saved before the requested values replace them.
            if (renderQuality.IsCustom)
            {
                saveSurfTolerance = TessellationInfo.CustomSurfaceDeviation;
                saveNormalTolerance = TessellationInfo.CustomNormalDeviation;
                saveMaxEdgeLength = TessellationInfo.CustomMaxEdgeLength;

                TessellationInfo.CustomSurfaceDeviation = (double)renderQuality.CustomSurfaceTolerance;
                TessellationInfo.CustomNormalDeviation = (double)renderQuality.CustomNormalTolerance;
                TessellationInfo.CustomMaxEdgeLength = (double)renderQuality.CustomMaxEdgeLength;
            }

            // Tessellate and build face points
            body.BuildBodyFaceting(true, renderQuality.Quality, 0, null);

            // Restores the three saved values; the casts from double? succeed because the values
            // were saved in the matching branch above.
            if (renderQuality.IsCustom)
            {
                TessellationInfo.CustomSurfaceDeviation = (double)saveSurfTolerance;
                TessellationInfo.CustomNormalDeviation = (double)saveNormalTolerance;
                TessellationInfo.CustomMaxEdgeLength = (double)saveMaxEdgeLength;
            }
        }

        /// <summary>
        /// If obj already fits T it is returned cast; otherwise the same-named type is looked up
        /// for this assembly's API version and the value is converted through its internal object.
        /// obj must not be null, since GetType is called on it first.
        /// </summary>
        public bool TryConvertAPI<T>(object obj, out T value)
        {
            Type objectType = obj.GetType();
            if (typeof(T).IsAssignableFrom(objectType))
            {
                value = (T)obj;
                return true;
            }

            value = default(T);

            // Every V followed by digits in the full name becomes V plus this assembly's major
            // version. Example: with major version 19, a type named OblaLio.Api.V18.Geometry.Point
            // maps to OblaLio.Api.V19.Geometry.Point.
            var newTypeName = Regex.Replace(objectType.FullName, @"V\d+", "V" + this.GetType().Assembly.GetName().Version.Major);
            // GetType with false returns null instead of throwing when the mapped name isn't in
            // this assembly, and the next line turns that into false.
            Type returnType = this.GetType().Assembly.GetType(newTypeName, false);

            if (returnType == null) return false;

            object unwrapObj = null;
            // Each static non-public method named Unwrap on the source type is tried with the
            // arguments ("auto", obj); overloads whose parameters don't fit throw and are skipped
            // by the empty catch, and the first non-null result wins.
            foreach (var mi in objectType.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
            {
                if (mi.Name != "Unwrap")
                    continue;
                try
                {
                    unwrapObj = mi.Invoke(null, new object[] { "auto", obj});
                    if (unwrapObj != null) break;
                }
                catch { }
            }
            // No Unwrap overload gave a non-null internal object, so conversion stops with false.
            if (unwrapObj == null) return false;

            // The internal object is passed to each static non-public Wrap on the target type; the
            // first non-null result cast to T returns true, and an invocation or cast failure
            // moves on to the next overload.
            foreach (var mi in returnType.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
            {
                if (mi.Name != "Wrap")
                    continue;
                try
                {
                    value = (T)mi.Invoke(null, new object[] { unwrapObj });
                    if (value != null) return true;
                }
                catch { }
            }
            return false;
        }
        #endregion

        #region Journaling

        /// <summary>
        /// Recording is turned on for the active scripting environment, with metadata allowed only
        /// when withMetaData is true.
        /// </summary>
        public void StartScriptRecord(bool withMetaData)
        {
            UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled = true;
            UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData = withMetaData;
        }

        /// <summary>
        /// Recording is turned off and CanUseMetaData is set back to true, so the environment
        /// allows metadata again once recording ends.
        /// </summary>
        public void EndScriptRecord()
        {
            UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled = false;
            UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData = true;
        }

        /// <summary>
        /// The handler is added through a forwarder whose backing field is static, so all instances
        /// share one subscription point.
        /// </summary>
        public void Add_ScriptGenerated(EventHandlerShim<ScriptGeneratedEventArgs> handler)
        {
            ScriptGenerated.AddShim(handler);
        }

        public void Remove_ScriptGenerated(EventHandlerShim<ScriptGeneratedEventArgs> handler)
        {
            ScriptGenerated.RemoveShim(handler);
        }

        private static ScriptGeneratedForwarder scriptGeneratedForwarder;

        /// <summary>
        /// Created on first use by the null-coalescing check and reused afterwards.
        /// </summary>
        private static ScriptGeneratedForwarder ScriptGenerated =>
            scriptGeneratedForwarder ?? (scriptGeneratedForwarder = new ScriptGeneratedForwarder());

        /// <summary>
        /// AddHandler subscribes HandleEvent to the current session's script record manager and
        /// RemoveHandler unsubscribes the same method, which delegate removal needs in order to
        /// match. Each generated script string is republished inside ScriptGeneratedEventArgs.
        /// </summary>
        private class ScriptGeneratedForwarder : EventForwarder<object, EventHandlerArgs<ScriptGeneratedEventArgs>>
        {
            protected override void AddHandler()
            {
                UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.ScriptGenerated += HandleEvent;
            }
            protected override void RemoveHandler()
            {
                UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.ScriptGenerated -= HandleEvent;
            }

            private void HandleEvent(object sender, string script)
            {
                // Every forwarded script event uses the name "Melmedex".
                ForwardEvent(new EventHandlerArgs<ScriptGeneratedEventArgs>("Melmedex", new ScriptGeneratedEventArgs(script)));
            }
        }

        /// <summary>
        /// table is passed by reference to the script file manager, so the caller sees whatever
        /// array it leaves there. The evaluations list starts empty, the chained evaluations it
        /// reports are discarded, and the resulting internal part is wrapped for the API.
        /// </summary>
        public IPart AssociativeImport(IPart part, string fileName, ref byte[] table)
        {
            IList<IEvaluation> chainedEvaluations;
            return PartGeneral.Wrap(UserInterface.Session.Current.ScriptingContext.ScriptFileManager.AssociativeImport(PartGeneral.Unwrap("part", part), fileName, ref table, new List<IEvaluation>(), out chainedEvaluations));
        }
        #region Dee Script Generated
        /// <summary>
        /// Subscribes the handler through the shared static deleted-objects forwarder.
        /// </summary>
        public void Add_ObjectsDeleted(EventHandlerShim<SubjectEventArgs<ICollection<IDocObject>>> handler)
        {
            ObjectsDeleted.AddShim(handler);
        }

        public void Remove_ObjectsDeleted(EventHandlerShim<SubjectEventArgs<ICollection<IDocObject>>> handler)
        {
            ObjectsDeleted.RemoveShim(handler);
        }

        private static ObjectsDeletedForwarder objectsDeletedForwarder;

        private static ObjectsDeletedForwarder ObjectsDeleted =>
            objectsDeletedForwarder ?? (objectsDeletedForwarder = new ObjectsDeletedForwarder());

        /// <summary>
        /// Subscribes to APIHelper.Deleted and republishes each deletion under the name "Deleted",
        /// converting the internal evaluation collection into API document objects with
        /// DocObjectGeneral.Wrap.
        /// </summary>
        private class ObjectsDeletedForwarder : EventForwarder<object, EventHandlerArgs<SubjectEventArgs<ICollection<IDocObject>>>>
        {
            protected override void AddHandler()
            {
                APIHelper.Deleted += ApiHelperOnDeleted;
            }

            private void ApiHelperOnDeleted(object sender, global::OblaLio.SubjectEventArgs<ICollection<global::OblaLio.IEvaluation>> e)
            {
                ForwardEvent(new EventHandlerArgs<SubjectEventArgs<ICollection<IDocObject>>>("Deleted",
                    new SubjectEventArgs<ICollection<IDocObject>>(DocObjectGeneral.Wrap(e.Subject))));
            }

            protected override void RemoveHandler()
            {
                APIHelper.Deleted -= ApiHelperOnDeleted;
            }
        }
        #endregion
        #region Document

        /// <summary>
        /// Adds a manual entry to the script record only while recording is live.
        /// </summary>
        public void RecordScript(string script, string comment)
        {
            // The conditions short-circuit in order, so ActiveEnvironment is read only after
            // HasEnvironment is true; a call made while a script is running records nothing.
            if (!UserInterface.Session.Current.ScriptingContext.HasEnvironment
                || !UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled
                || ScriptHelper.IsScriptRunning)
                return;
            // The comment text becomes the entry's Name and the script text its Script.
            var scripter = new ManualScripter
            {
                Script = script,
                Name = comment
            };
            UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.Add(scripter);
        }
        #endregion
        #region Doc
        /// <summary>
        /// The replacement is always registered on the document; the scripting context also gets
        /// it, by object ID, only when both monikers are BasicMoniker.
        /// </summary>
        public void AddReplacement<T>(Document document, Moniker<T> original, Moniker<T> replacement) where T : class, IDocObject
        {
            IDocument doc = Document.Unwrap("doc", document);
            IMoniker orig = Moniker<T>.Unwrap("orig", original);
            IMoniker repl = Moniker<T>.Unwrap("replacement", replacement);

            if (orig is BasicMoniker origBasicMoniker && repl is BasicMoniker replBasicMoniker)
            {
                // Moniker IDs are translated to document object IDs, so the scripting context is
                // keyed by object IDs rather than moniker IDs.
                var scOrigId = doc.GetObjectId(origBasicMoniker.Id);
                var scReplacementId = doc.GetObjectId(replBasicMoniker.Id);
                UserInterface.Session.Current.ScriptingContext.AddReplacement(scOrigId, scReplacementId);
            }
            doc.AddReplacement(orig, repl);
        }

        public Guid GetDocumentId(Document doc)
        {
            return Document.Unwrap("doc", doc).Id;
        }

        /// <summary>
        /// RuntimeKey is cast to int for the API; GetDocument(int) compares against the same key.
        /// </summary>
        public int GetDocumentRuntimeId(Document doc)
        {
            return (int) Document.Unwrap("doc", doc).RuntimeKey;
        }

        /// <summary>
        /// Returns the first open document whose Id matches, or null when none does.
        /// </summary>
        public Document GetDocument(Guid id)
        {
            var foundDoc = DocManager.Instance.Documents.FirstOrDefault(d => d.Id == id);
            if (foundDoc != null)
                return Document.Wrap(foundDoc);
            return null;
        }

        /// <summary>
        /// Same search keyed by runtime key; null when no document matches.
        /// </summary>
        public Document GetDocument(int runtimeId)
        {
            var foundDoc = DocManager.Instance.Documents.FirstOrDefault(d => d.RuntimeKey == runtimeId);
            if (foundDoc != null)
                return Document.Wrap(foundDoc);
            return null;
        }
        #endregion

        /// <summary>
        /// Wraps the patch sheet built from the unwrapped curves, with null for PatchHelper's first
        /// two arguments.
        /// </summary>
        public global::OblaLio.Api.V19.Modeler.Body CreatePatchSheet(ICollection<ITrimmedCurve> curves)
        {
            return global::OblaLio.Api.V19.Modeler.Body.Wrap(PatchHelper.CreatePatchSheet(null, null,
                TrimmedCurve.Unwrap("c", curves)));
        }
        #region EdgeCopy
        /// <summary>
        /// On the main thread, offsets the unwrapped edge loops on the given face by distance with
        /// OffsetCurveGapType.None and returns the new curves wrapped as trimmed curves.
        /// </summary>
        public ICollection<ITrimmedCurve> OffsetLoops(ICollection<Edge> edges, double distance, Face face)
        {
            return ScriptHelper.ExecuteAllOnMainThread(delegate
            {
                    return TrimmedCurve.Wrap(DefaultModeler.Modeler.OffsetLoops(Edge.Unwrap("f", edges), distance,
                        OffsetCurveGapType.None, global::OblaLio.Api.V19.Modeler.Face.Unwrap("f", face)));
                });
        }

        /// <summary>
        /// Works on a copy of the face, so the given face's own body isn't extended; the result is
        /// the extended copied edges as curve segments, or null when the extension fails.
        /// </summary>
        public ICollection<ITrimmedCurve> CopyEdge(Face face, ICollection<Edge> edges, double distance)
        {
            return ScriptHelper.ExecuteAllOnMainThread(delegate
                {
                    // The transaction and the attribute-merge modifier over the face's edges
                    // enclose the whole copy-and-extend step and are disposed before the result
                    // returns.
                    using (new Transaction())
                    using (new MergeAttributeModifier<IEdge>(global::OblaLio.Api.V19.Modeler.Face.Unwrap("f", face).Edges))
                    {
                        IDictionary<Edge, Edge> edgeMap;
                        Body faceBody = face.Body;
                        // CopyFaces also fills edgeMap from the original edges to their
                        // counterparts on the copy.
                        ISolidBody faceCopy =
                            global::OblaLio.Api.V19.Modeler.Body.Unwrap("b",
                                faceBody.CopyFaces(new List<Face>() { face }, out _, out edgeMap));

                        EdgeModificationTracker edgeTracker = new EdgeModificationTracker();
                        // Each requested edge is mapped to its copy before extending, because
                        // Extend acts on the copied body; an edge that doesn't border the given
                        // face has no entry in edgeMap and the lookup fails.
                        List<Edge> edgeList = (from Edge e in edges select edgeMap[e]).ToList();

                        // A false result from Extend makes the method return null rather than
                        // partial curves.
                        if (!((IBodyWithFacesInternal)faceCopy).Extend(Edge.Unwrap("e", edgeList), distance, null, edgeTracker))
                            return null;

                        // Segments take each copied edge's geometry and bounds as they stand after
                        // the extension.
                        return (from e in edgeList select CurveSegment.Create(e.Geometry, e.Bounds)).ToList<ITrimmedCurve>();
                    }
                }
            );
        }
        #endregion

        /// <summary>
        /// Retries until the FileStream constructor succeeds, sleeping 50 ms after each
        /// IOException; there is no timeout, and exceptions other than IOException propagate.
        /// Opened with FileShare.None, the returned stream holds the file exclusively until it is
        /// disposed.
        /// </summary>
        private FileStream WaitForFile(string fullPath, FileMode mode, FileAccess access, FileShare share)
        {
            while (true)
            {
                FileStream fileStream = null;
                try
                {
                    fileStream = new FileStream(fullPath, mode, access, share);
                    return fileStream;
                }
                catch (IOException)
                {
                    //the file is unavailable because it is:
                    //still being written to
                    //or being processed by another thread
                    //or does not exist (has already been processed)
                    fileStream?.Dispose();
                    Thread.Sleep(50);
                }
            }
        }

        #region ScDoc

        /// <summary>
        /// Opens a document while a supplied configuration file is in effect, using a lock file
        /// beside the application's configuration file so callers swap the configuration one at a
        /// time.
        /// </summary>
        public void OpenDocument(string filePath, string configFilePath)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(
                    delegate
                    {
                        var tempFilePath = UserInterface.Session.ApplicationContext.ConfigurationFilePath;
                        // Holding the lock file open exclusively keeps another caller of these
                        // methods from swapping the configuration at the same time.
                        using (var fsLock = WaitForFile(UserInterface.Session.ApplicationContext.ConfigurationFilePath + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                        {
                            // The current configuration is saved as the .ScriptBackup copy before
                            // the supplied file overwrites it; both copies overwrite existing
                            // files.
                            File.Copy(tempFilePath, tempFilePath + ".ScriptBackup", true);
                            File.Copy(configFilePath, tempFilePath, true);

                            try
                            {
                                // The reset loads settings from the supplied configuration, which
                                // has to happen before the file is restored.
                                SettingsAPIHelper.Reset(UserInterface.Session.ApplicationContext.IsHeadless);
                                // Put the original file back while still holding the lock, so the next
                                // caller backs up the original configuration.
                                File.Copy(tempFilePath + ".ScriptBackup", tempFilePath, true);
                                // The lock is released before the document opens, so other callers
                                // aren't blocked for the length of the open.
                                fsLock.Close();
                                fsLock.Dispose();
                                UserInterface.Session.Current.ScriptingContext.ScriptFileManager.OpenSCDocDocument(filePath, null);
                            }
                            finally
                            {
                                // Runs whether or not the open succeeded: retakes the lock, copies
                                // the backup over the configuration again and resets, so the
                                // session ends on the original settings.
                                using (var fs = WaitForFile(UserInterface.Session.ApplicationContext.ConfigurationFilePath + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                                {
                                    File.Copy(tempFilePath + ".ScriptBackup", tempFilePath, true);
                                    SettingsAPIHelper.Reset(UserInterface.Session.ApplicationContext.IsHeadless);
                                    fs.Close();
                                    fs.Dispose();
                                }
                            }
                        }
                    });
            }
            catch (ArgumentException)
            {
                // An ArgumentException is rethrown unchanged.
                throw;
            }
            catch (Exception e)
            {
                // Another exception whose inner exception is an ArgumentException surfaces as that
                // inner ArgumentException; deeper nesting isn't unwrapped and other exceptions are
                // rethrown as caught.
                if (e.InnerException is ArgumentException)
                    throw e.InnerException;
                throw;
            }
        }

        /// <summary>
        /// Same configuration swap and lock handling as OpenDocument, with saving the active
        /// window's document as the step done under the supplied settings.
        /// </summary>
        public void ExportDocument(string filePath, string configFilePath)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(
                    delegate
                    {
                        var tempFilePath = UserInterface.Session.ApplicationContext.ConfigurationFilePath;
                        using (var fsLock = WaitForFile(UserInterface.Session.ApplicationContext.ConfigurationFilePath + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                        {
                            File.Copy(tempFilePath, tempFilePath + ".ScriptBackup", true);
                            File.Copy(configFilePath, tempFilePath, true);

                            try
                            {
                                // Settings from the supplied configuration are loaded before the
                                // save, and the original file is put back before the lock is
                                // released.
                                SettingsAPIHelper.Reset(UserInterface.Session.ApplicationContext.IsHeadless);
                                // Put the original file back while still holding the lock, so the next
                                // caller backs up the original configuration.
                                File.Copy(tempFilePath + ".ScriptBackup", tempFilePath, true);
                                fsLock.Close();
                                fsLock.Dispose();
                                Window.ActiveWindow.Document.Save();
                            }
                            finally
                            {
                                // Restores and reloads the original configuration under the lock
                                // even if the save threw.
                                using (var fs = WaitForFile(UserInterface.Session.ApplicationContext.ConfigurationFilePath + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                                {
                                    File.Copy(tempFilePath + ".ScriptBackup", tempFilePath, true);
                                    SettingsAPIHelper.Reset(UserInterface.Session.ApplicationContext.IsHeadless);
                                    fs.Close();
                                    fs.Dispose();
                                }
                            }
                        }
                    });
            }
            catch (ArgumentException)
            {
                // ArgumentException handling matches OpenDocument.
                throw;
            }
            catch (Exception e)
            {
                if (e.InnerException is ArgumentException)
                    throw e.InnerException;
                throw;
            }
        }

        #endregion //ScDoc

        /// <summary>
        /// Reports whether the progress tracker singleton is running.
        /// </summary>
        public bool IsProgressTrackerEnabled => OblaLio.ProgressTracker.Instance.IsRunning;

        /// <summary>
        /// True only while ProcessPostUpdate is running and the wrapper's PostUpdate has already
        /// started, including during its own call.
        /// </summary>
        public bool IsCustomObjectPostUpdating(ICustomWrapperPostUpdate wrapper)
        {
            if (_postUpdating == null)
                return false;
            return _postUpdating.Contains(wrapper);
        }

        /// <summary>
        /// With no scripting context the null-conditional call is skipped, and Document.Unwrap
        /// isn't evaluated either.
        /// </summary>
        public void AttachWorkbenchToDocument(Document doc)
        {
            UserInterface.Session.Current.ScriptingContext?.AttachWorkbenchDocument(Document.Unwrap("doc", doc));
        }

        /// <summary>
        /// With no scripting context nothing happens and the document isn't unwrapped.
        /// </summary>
        public void DeAttachWorkbenchToDocument(Document doc)
        {
            UserInterface.Session.Current.ScriptingContext?.AttachWorkbenchDocument(Document.Unwrap("doc", doc));
        }

        /// <summary>
        /// The unwrapped command is stored on the scripting context as its UpdateParameterCommand,
        /// replacing any earlier one.
        /// </summary>
        public void LogUpdateParameterCommand(Command command)
        {
            UICommand cmd = Command.Unwrap("c", command);
            UserInterface.Session.Current.ScriptingContext.UpdateParameterCommand = cmd;
        }

        /// <summary>
        /// With no scripting context the result is true.
        /// </summary>
        public bool FeatureTrackRunToEnd(Document doc)
        {
            return UserInterface.Session.Current.ScriptingContext?.RunToEnd(Document.Unwrap("doc", doc)) ?? true;
        }

        /// <summary>
        /// Registrations made while an update comes from undo or redo are ignored.
        /// </summary>
        public void RegisterCustomObjectPostUpdate(CustomWrapper wrapper)
        {
            if (UserInterface.Session.Current.UpdateFromUndoRedo)
                return;

            ICustomWrapperPostUpdate postUpdateWrapper = wrapper as ICustomWrapperPostUpdate;
            // Wrappers that don't implement ICustomWrapperPostUpdate are rejected with
            // ArgumentException.
            if (postUpdateWrapper == null)
                throw new ArgumentException("Wrapper must implement the ICustomWrapperPostUpdate interface to register for post update.");
            // Only the first registration of a batch creates the set and schedules
            // ProcessPostUpdate for when the command completes; later ones just join the set.
            if (_postUpdateSet == null)
            {
                _postUpdateSet = new HashSet<ICustomWrapperPostUpdate>();
                UserInterface.Session.Current.WhenCommandCompleted(ProcessPostUpdate);
            }
            // The set drops duplicates, so a wrapper registered twice in one batch gets PostUpdate
            // once. Example: registering A, B, A before the command ends runs A and B once each.
            _postUpdateSet.Add(postUpdateWrapper);
        }

        /// <summary>
        /// Runs every registered wrapper's PostUpdate inside one "Custom Update" command.
        /// </summary>
        private void ProcessPostUpdate()
        {
            UserInterface.Session.Current.StartCommand("Custom Update", false, false, false);
            try
            {
                _postUpdating = new HashSet<ICustomWrapperPostUpdate>();
                foreach (var val in _postUpdateSet)
                {
                    // Each wrapper is added to _postUpdating before its PostUpdate runs, which is
                    // what IsCustomObjectPostUpdating reports.
                    _postUpdating.Add(val);
                    val.PostUpdate();
                }
            }
            finally
            {
                // The finally ends the command and clears both sets even when a PostUpdate throws
                // and the remaining wrappers are skipped; the next registration then starts a new
                // batch and schedules again.
                UserInterface.Session.Current.EndCommand(true);
                _postUpdating = null;
                _postUpdateSet = null;
            }
        }

        /// <summary>
        /// Runs the split on the main thread with the unwrapped target, tool bodies and tool
        /// planes, and returns its boolean; the last argument is null.
        /// </summary>
        public bool SplitOpenBodies(Body targetBody, ICollection<Body> toolBodies, ICollection<global::OblaLio.Api.V19.Geometry.Plane> toolPlanes, bool extendIntersections)
        {
            return ScriptHelper.ExecuteScriptOnMainThread(delegate
            {
                return
                    SplitOpenTarget.Split(Body.Unwrap("b", targetBody), Body.Unwrap("t", toolBodies),
                        global::OblaLio.Api.V19.Geometry.Plane.Unwrap("p", toolPlanes), extendIntersections, null);
            });
        }
        #region Insert

        public void InsertDocument(string filePath, string configFilePath)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(
                    delegate
                    {
                        var tempFilePath = UserInterface.Session.ApplicationContext.ConfigurationFilePath;
                        using (var fsLock = WaitForFile(UserInterface.Session.ApplicationContext.ConfigurationFilePath + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                        {
                            File.Copy(tempFilePath, tempFilePath + ".ScriptBackup", true);
                            File.Copy(configFilePath, tempFilePath, true);

                            try
                            {
                                SettingsAPIHelper.Reset(UserInterface.Session.ApplicationContext.IsHeadless);
                                // Put the original file back while still holding the lock, so the next
                                // caller backs up the original configuration.
                                File.Copy(tempFilePath + ".ScriptBackup", tempFilePath, true);
                                fsLock.Close();
                                fsLock.Dispose();

                                // Path.GetExtension includes the dot and case is ignored. Example:
                                // "Model.DEF" goes to InsertSCDocDocument as a one-item list,
                                // while "part.step" goes to InsertComponent.
                                if (String.Compare(Path.GetExtension(filePath), ".def", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    UserInterface.Session.Current.ScriptingContext.ScriptFileManager.InsertSCDocDocument(
                                        ListHelper.List<string>(filePath), null);
                                }
                                else
                                {
                                    ApplicationManager.Application.InsertComponent(null, filePath, false);
                                }
                            }
                            finally
                            {
                                // Under the lock again, the original configuration is restored and
                                // reloaded whether or not the insert succeeded.
                                using (var fs = WaitForFile(UserInterface.Session.ApplicationContext.ConfigurationFilePath + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                                {
                                    File.Copy(tempFilePath + ".ScriptBackup", tempFilePath, true);
                                    SettingsAPIHelper.Reset(UserInterface.Session.ApplicationContext.IsHeadless);
                                    fs.Close();
                                    fs.Dispose();
                                }
                            }
                        }
                    });
            }
            catch (ArgumentException)
            {
                // ArgumentException handling matches OpenDocument.
                throw;
            }
            catch (Exception e)
            {
                if (e.InnerException is ArgumentException)
                    throw e.InnerException;
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Unused documents are retired before the snapshot, and the returned list is a new List
        /// built from the document collection at that moment.
        /// </summary>
        public ICollection<Document> GetAllDocuments()
        {
            DocManager.Instance.RetireUnusedDocuments(true, true);
            return DocManager.Instance.Documents.Select(Document.Wrap).ToList();
        }
        #endregion
        #region Feature Tracker Události
        /// <summary>
        /// Cancelable deletion notification, subscribed through the shared static forwarder.
        /// </summary>
        public void Add_ObjectsDeleting(CancelHandlerShim<SubjectEventArgs<ICollection<IDocObject>>> handler)
        {
            ObjectsDeleting.AddShim(handler);
        }

        public void Remove_ObjectsDeleting(CancelHandlerShim<SubjectEventArgs<ICollection<IDocObject>>> handler)
        {
            ObjectsDeleting.RemoveShim(handler);
        }

        private static ObjectsDeletingForwarder objectsDeletingForwarder;

        private static ObjectsDeletingForwarder ObjectsDeleting =>
            objectsDeletingForwarder ?? (objectsDeletingForwarder = new ObjectsDeletingForwarder());

        private class ObjectsDeletingForwarder :
            EventForwarder<object, CancelHandlerArgs<SubjectEventArgs<ICollection<IDocObject>>>>
        {
            protected override void AddHandler()
            {
                APIHelper.Deleting += ApiHelperOnDeleting;
            }

            /// <summary>
            /// The sender is read as the collection being deleted; if it isn't an
            /// ICollection&lt;IEvaluation&gt;, null is passed to Wrap.
            /// </summary>
            private void ApiHelperOnDeleting(object sender, CancelEventArgs args)
            {
                var deletedItems = sender as ICollection<IEvaluation>;
                // A fresh CancelStatus collects any cancellation from the forwarded handlers, and
                // its result is assigned to args.Cancel, so a subscriber can stop the deletion.
                CancelStatus cancelStatus = new CancelStatus();
                ForwardEvent(new CancelHandlerArgs<SubjectEventArgs<ICollection<IDocObject>>>("Deleting",
                    new SubjectEventArgs<ICollection<IDocObject>>(DocObjectGeneral.Wrap(deletedItems)), cancelStatus));
                args.Cancel = cancelStatus.IsCanceled;
            }

            protected override void RemoveHandler()
            {
                APIHelper.Deleting -= ApiHelperOnDeleting;
            }
        }

        /// <summary>
        /// Subscribes through the shared static forwarder for completed feature-track commands.
        /// </summary>
        public void Add_FeatureTrackCommandComplete(EventHandlerShim<FeatureTrackCommandCompleteEventArgs> handler)
        {
            FeatureTrackCommandComplete.AddShim(handler);
        }

        public void Remove_FeatureTrackCommandComplete(EventHandlerShim<FeatureTrackCommandCompleteEventArgs> handler)
        {
            FeatureTrackCommandComplete.RemoveShim(handler);
        }

        private static FeatureTrackCommandFinishedForwarder featureTrackCommandComplete;

        private static FeatureTrackCommandFinishedForwarder FeatureTrackCommandComplete =>
            featureTrackCommandComplete ?? (featureTrackCommandComplete = new FeatureTrackCommandFinishedForwarder());

        private class FeatureTrackCommandFinishedForwarder :
            EventForwarder<object, EventHandlerArgs<FeatureTrackCommandCompleteEventArgs>>
        {
            protected override void AddHandler()
            {
                APIHelper.FeatureTrackStateCommandComplete += ApiHelperOnFeatureTrackChanging;
            }

            /// <summary>
            /// The incoming arguments aren't read; each completion is forwarded under the name
            /// "Melmedex" with empty event args.
            /// </summary>
            private void ApiHelperOnFeatureTrackChanging(Object sender, APIHelper.FeatureTrackCommandCompleteArgs args)
            {
                ForwardEvent(new EventHandlerArgs<FeatureTrackCommandCompleteEventArgs>("Melmedex",
                    new FeatureTrackCommandCompleteEventArgs()));
            }
            protected override void RemoveHandler()
            {
                APIHelper.FeatureTrackStateCommandComplete -= ApiHelperOnFeatureTrackChanging;
            }
        }

        /// <summary>
        /// Subscribes through the shared static forwarder for feature-track messages.
        /// </summary>
        public void Add_FeatureTrackMessage(EventHandlerShim<FeatureTrackMessageEventArgs> handler)
        {
            FeatureTrackMessage.AddShim(handler);
        }

        public void Remove_FeatureTrackMessage(EventHandlerShim<FeatureTrackMessageEventArgs> handler)
        {
            FeatureTrackMessage.RemoveShim(handler);
        }

        private static FeatureTrackMessageForwarder featureTrackMessageForwarder;

        private static FeatureTrackMessageForwarder FeatureTrackMessage =>
            featureTrackMessageForwarder ?? (featureTrackMessageForwarder = new FeatureTrackMessageForwarder());

        private class FeatureTrackMessageForwarder :
            EventForwarder<object, EventHandlerArgs<FeatureTrackMessageEventArgs>>
        {
            protected override void AddHandler()
            {
                APIHelper.FeatureTrackMessage += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                APIHelper.FeatureTrackMessage -= HandleEvent;
            }

            /// <summary>
            /// The message text is passed through and its type converted by
            /// FeatureTrackMessageHelper.ToExternal.
            /// </summary>
            private void HandleEvent(object sender, APIHelper.FeatureTrackMessageArgs args)
            {
                ForwardEvent(new EventHandlerArgs<FeatureTrackMessageEventArgs>("Melmedex",
                    new FeatureTrackMessageEventArgs(args.Message,
                        FeatureTrackMessageHelper.ToExternal(args.Type))));
            }
        }
        #endregion
        #region Fields
        /// <summary>
        /// Wrappers awaiting PostUpdate in the current batch; null when no batch is pending.
        /// </summary>
        private ISet<ICustomWrapperPostUpdate> _postUpdateSet;
        /// <summary>
        /// Wrappers whose PostUpdate has started in the running batch; null outside
        /// ProcessPostUpdate.
        /// </summary>
        private ISet<ICustomWrapperPostUpdate> _postUpdating;
        #endregion
    }
}
