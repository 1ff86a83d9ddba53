using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Defines properties and methods for 
    /// Analysis Mesh Face Controls in the OblaLio API.
    /// </summary>
    /// <remarks>
    /// <list type="bullet">
    ///  <item>
    ///   <description>
    ///   Due to limitations in the OblaLio document history hierarchy, there is
    ///   no way to restore non-history flexible parameters
    ///   sensifically on undo/redo as
    ///   if they were history parameters. We do not want to make
    ///   these full history parameters since we don't want the history
    ///   tree to be cluttered with them. <br></br><br></br>
    ///   On undo/redo, undo/redo
    ///   may change the meshing parameters used, but <b>not</b>
    ///   the set of AnalysisMeshFaceControls in the document itself.
    ///   </description>   
    ///  </item>
    /// </list>
    /// </remarks>
    public class AnalysisMeshFaceControl : ObjectWithFlexibleParameters<AnalysisMeshFaceControlParameterType>, IAnalysisMeshFaceControl, BriveVik.MeshModeler.IMelmedexMeshFaceControlParameters
    {
        /// <summary>
        /// Holds the up-to-date tracking for cached data; CheckUpdate hands this control to it so
        /// the state can bring the control current before dependent update states are applied.
        /// </summary>
        CachedDataState cachedDataState;

        /// <summary>
        /// Creates the evaluation of the given definition in the given context.
        /// </summary>
        protected internal AnalysisMeshFaceControl(IEvalContext context, IAnalysisMeshFaceControlDef def) : base(context, def) { }

        /// <summary>
        /// Creates an occurrence of this control for the given instance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) => new AnalysisMeshFaceControlOcc((ITransformInstance)instance, this);

        /// <summary>
        /// Records the update state of this control and of its faces.
        /// </summary>
        public void RecordUpdateState(IUpdateState state) { 
          // The base state is recorded first, then each face's state, so the control counts as out
          // of date whenever any of its faces changes, not only when its own parameters do.
          base.RecordUpdateState(state);

            // An empty face list adds nothing beyond the base state.
            foreach (var face in Faces)
            {
              state.AddState(face.UpdateState);
            }
        }


        /// <summary>
        /// Gets a moniker for this object in the given context.
        /// </summary>
        public IMoniker<IAnalysisMeshFaceControl> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IAnalysisMeshFaceControl>(sourceContext);

        /// <summary>
        /// Gets a moniker for this object in the parent's context.
        /// </summary>
        public IMoniker<IAnalysisMeshFaceControl> Moniker => GetMoniker<IAnalysisMeshFaceControl>(Context);

        /// <summary>
        /// Gets the definition.
        /// </summary>
        public new IAnalysisMeshFaceControlDef Definition => (IAnalysisMeshFaceControlDef)base.Definition;

        /// <summary>
        /// Gets the parent.
        /// </summary>
        public new IPart Parent
        {
            get => base.Parent;
            set => base.Parent = value;
        }


        /// <summary>
        /// Make sure we are up-to-date before applying a UpdateState that depends on us.
        /// </summary>
        protected void CheckUpdate()
        {
          // Delegates to the cached state with this control as the subject; callers rely on this
          // running before they use any update state that depends on the control.
          cachedDataState.CheckUpdate(this);
        }


        /// <summary>
        /// Update.
        /// </summary>
        public new void Update() {
          // Calls the base update only; the member is declared new so the public Update on this
          // type reaches the base logic through this class's signature.
          base.Update();
        }

        /// <summary>
        /// Gets/Sets the ElementSize.
        /// ElementSize size
        /// </summary>
        public double? ElementSize {
          get => this.GetLengthValue(AnalysisMeshFaceControlParameterType.ElementSize);
          set => this.SetLengthValue(AnalysisMeshFaceControlParameterType.ElementSize, value);
        }

        /// <summary>
        /// Gets/Sets the Behavior.
        /// Behavior of the sizing face control
        /// </summary>
        public BriveVik.MeshModeler.AnalysisSizeControlBehavior Behavior {
          get {
            // Behavior is stored as an integer parameter and cast to the enum below; a value
            // outside the enum's named members is still returned as is.
            var param = this.GetIntegerValue(AnalysisMeshFaceControlParameterType.Behavior);
            // Unlike the nullable properties, Behavior has no null form, so a control whose
            // parameter map lacks Behavior throws here instead of returning a default.
            if (!param.HasValue) {
              throw new ArgumentException(String.Format("Parameter {0} does not exist.", AnalysisMeshFaceControlParameterType.Behavior));
            }
            return (BriveVik.MeshModeler.AnalysisSizeControlBehavior)param.Value;
          }
          set => this.SetIntegerValue(AnalysisMeshFaceControlParameterType.Behavior, (int)value);
        }

        /// <summary>
        /// Gets/Sets the DefeatureSize.
        /// DefeatureSize size
        /// </summary>
        public double? DefeatureSize {
          get => this.GetLengthValue(AnalysisMeshFaceControlParameterType.DefeatureSize);
          set => this.SetLengthValue(AnalysisMeshFaceControlParameterType.DefeatureSize, value);
        }

        /// <summary>
        /// Gets/Sets the GrowthRate.
        /// Growth rate. Default (null): Software default (1.2) if GrowthHeight is getting set to default as well, otherwise -1.0. -1.0: Start from GrowthHeight directly.
        /// </summary>
        public double? GrowthRate {
          get => this.TryGetDoubleValue(AnalysisMeshFaceControlParameterType.GrowthRate);
          set => this.SetDoubleValue(AnalysisMeshFaceControlParameterType.GrowthRate, value);
        }

        /// <summary>
        /// Gets/Sets the GrowthHeight.
        /// Length of the first growth layer. Default (null): software default (-1, Software Default), -1: Software default rounded, otherwise value needs to be >= 0.
        /// </summary>
        public double? GrowthHeight {
          get => this.GetLengthValue(AnalysisMeshFaceControlParameterType.GrowthHeight);
          set => this.SetLengthValue(AnalysisMeshFaceControlParameterType.GrowthHeight, value);
        }

        /// <summary>
        /// Gets/Sets the SizeFunction, not nullable.
        /// Specification for the size function type. Default: Uniform.
        /// </summary>
        public SizeFunctionType? SizeFunction {
          get => (SizeFunctionType?)this.GetIntegerValue(AnalysisMeshFaceControlParameterType.SizeFunction);
          // The cast to int on a null value throws InvalidOperationException, so although the
          // property type is nullable, assigning null fails rather than clearing the parameter.
          set => this.SetIntegerValue(AnalysisMeshFaceControlParameterType.SizeFunction, (int)value);
        }

        /// <summary>
        /// Gets/Sets the CurvatureMinimumSize.
        /// Minimum size below which a surface element will not be refined based on the CurvatureNormalAngle parameter through a curvature based element sizing. Default (null): Software default (the unit length scale * 0.002746464376). Must be >= 0.
        /// </summary>
        public double? CurvatureMinimumSize {
          get => this.GetLengthValue(AnalysisMeshFaceControlParameterType.CurvatureMinimumSize);
          set => this.SetLengthValue(AnalysisMeshFaceControlParameterType.CurvatureMinimumSize, value);
        }

        /// <summary>
        /// Gets/Sets the CurvatureNormalAngle.
        /// A surface element is refined through a curvature based element sizing until the angle between its element normal with the normal of the face it belongs to is less or equal than this parameter value. Default (null): Software default. Must be positive.
        /// </summary>
        public double? CurvatureNormalAngle {
          // The angle is read and written through the angle accessors, the kind the create
          // command stores.
          get => this.TryGetAngleValue(AnalysisMeshFaceControlParameterType.CurvatureNormalAngle);
          set => this.SetAngleValue(AnalysisMeshFaceControlParameterType.CurvatureNormalAngle, value);
        }

        /// <summary>
        /// Gets/Sets the ProximityMinimumSize.
        /// Minimum size below which a surface element will not be refined based on the NumCellsAcrossGaps parameter through a proximity based element sizing. Default (null): Software default (the unit length scale * 0.002746464376), -1: Software default rounded, otherwise positive value.
        /// </summary>
        public double? ProximityMinimumSize {
          get => this.GetLengthValue(AnalysisMeshFaceControlParameterType.ProximityMinimumSize);
          set => this.SetLengthValue(AnalysisMeshFaceControlParameterType.ProximityMinimumSize, value);
        }

        /// <summary>
        /// Gets/Sets the NumCellsAcrossGaps.
        /// Number of mesh cells across gaps. Default (null): Software default (3). Must be a value > 0.
        /// </summary>
        public int? NumCellsAcrossGaps {
          get => this.GetIntegerValue(AnalysisMeshFaceControlParameterType.NumCellsAcrossGaps);
          set => this.SetIntegerValue(AnalysisMeshFaceControlParameterType.NumCellsAcrossGaps, value);
        }

        /// <summary>
        /// Gets/Sets the ProximityDirection, not nullable.
        /// Gap detection for the proximity based element sizing. BoundingBox:  IMelmedexSizeControlParameters.ProximitySelectability choosing ProximitySelectabilityType.BoundingBox is used, Edge: IMelmedexSizeControlParameters.ProximitySelectability choosing ProximitySelectabilityType.Edge is used. Default: BoundingBox.
        /// </summary>
        public ProximityDirectionType? ProximityDirection {
          get => (ProximityDirectionType?)this.GetIntegerValue(AnalysisMeshFaceControlParameterType.ProximityDirection);
          // As with SizeFunction, assigning null throws on the int cast; only enum values can be
          // stored.
          set => this.SetIntegerValue(AnalysisMeshFaceControlParameterType.ProximityDirection, (int)value);
        }

        /// <summary>
        /// Gets/Sets the ProximitySizeFunctionSource, not nullable.
        /// Specifies the source for the proximity size function. Manual: The minimum size provided in IMelmedexSizeControlParameters.ProximityMinimumSize is used to refine the full mesh faces in proximity. Faces: The minimum size of the boundaries of the mesh face which is currently being refined for proximity effects is taken to refine the full mesh faces in proximity. Default: Manual.
        /// </summary>
        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSource {
          get => (ProximitySizeFunctionSourcesType?)this.GetIntegerValue(AnalysisMeshFaceControlParameterType.ProximitySizeFunctionSource);
          // Assigning null throws on the int cast, so this parameter cannot be cleared through the
          // setter.
          set => this.SetIntegerValue(AnalysisMeshFaceControlParameterType.ProximitySizeFunctionSource, (int)value);
        }


        /// <summary>
        /// Creates a face control on the given faces with the given parameters.
        /// </summary>
        public static IAnalysisMeshFaceControl Create(IPart parent, ICollection<INominalFace> nomFaces, IDictionary<AnalysisMeshFaceControlParameterType, IFlexibleParameterValue> parameterMap = null) {
          // Only the parent is checked; a null face collection fails later inside GetMasters.
          Argument.IsNotNull("parent", parent);
          // Parts and faces are reduced to their masters so the definition is always built in the
          // master context, even when the caller passes occurrences of a copied part.
          var parentMaster = parent.GetMaster();
          var nomFacesMaster = nomFaces.GetMasters();
          // Default to the empty map if there are no incoming parameters
          if (parameterMap == null) {
            parameterMap = new Dictionary<AnalysisMeshFaceControlParameterType, IFlexibleParameterValue>();
          }
          // The definition stores face monikers, not face objects, and is evaluated in the master
          // part's context.
          var result = new AnalysisMeshFaceControlDef(parentMaster.Definition, nomFacesMaster.GetMonikers(), parameterMap).GetEvaluation(parentMaster.Context);
          // The evaluation lives on the master, so it is mapped back to the occurrence that
          // matches the parent the caller passed in.
          return parent.GetEquivalentOccurrence<IAnalysisMeshFaceControl>(result);
        }


        /// <summary>
        /// Creates a face control on the given faces with the parameters of another control.
        /// </summary>
        public static IAnalysisMeshFaceControl Create(IPart parent, ICollection<INominalFace> nomFaces, IAnalysisMeshFaceControl other) {
          Argument.IsNotNull("parent", parent);
          var parentMaster = parent.GetMaster();
          var nomFacesMaster = nomFaces.GetMasters();
          // Reads the other control's parameter map through its definition, so parameter values
          // are copied even when the other control belongs to a different part; its faces are not
          // copied.
          var otherParameterMap = ((IObjectWithFlexibleParametersDef<AnalysisMeshFaceControlParameterType>)other.Definition).ParameterMap;
          IDictionary<AnalysisMeshFaceControlParameterType,IFlexibleParameterValue> parameterMap = new Dictionary<AnalysisMeshFaceControlParameterType,IFlexibleParameterValue>();
          // Entries are copied into a new dictionary so later changes to either control's map do
          // not reach the other; the value objects themselves are shared, not cloned.
          foreach(var kvp in otherParameterMap) {
            parameterMap[(AnalysisMeshFaceControlParameterType)kvp.Key] = kvp.Value;
          }
          var result = new AnalysisMeshFaceControlDef(parentMaster.Definition, nomFacesMaster.GetMonikers(), parameterMap).GetEvaluation(parentMaster.Context);
          return parent.GetEquivalentOccurrence<IAnalysisMeshFaceControl>(result);
        }


        /// <summary>
        /// Gets the face control that holds the given face, or null if there is none.
        /// </summary>
        public static IAnalysisMeshFaceControl GetControl(INominalFace nomFace)
        {
          // Null and deleted faces give null rather than an exception.
          if (nomFace == null || nomFace.IsDeleted)
            return null;
          var nomFaceMaster = nomFace.GetMaster();
          // The search runs over the master part's controls, because controls are only created on
          // masters.
          var parentMaster = nomFaceMaster.GetParent<IPart>();
          var meshControlsMaster = parentMaster.GetChildren<IAnalysisMeshFaceControl>();
          foreach (var control in meshControlsMaster)
          {
            // Returns the first control holding the face; if several controls share a face, which
            // one is found depends on child order.
            if (control.Faces.Contains(nomFaceMaster))
              return nomFace.GetEquivalentOccurrence(control);
          }
          return null;
        }

        /// <summary>
        /// Gets the list of applicable mesh face control nominal faces.
        /// </summary>
        public ICollection<INominalFace> Faces {
            get { 
                 // Monikers that no longer resolve in this context are left out, so the collection
                 // can be smaller than the stored moniker set.
                 return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations<INominalFace>(this.Context, this.Definition.Faces));
            }
        }

      
        /// <summary>
        /// Removes the given faces from this control.
        /// </summary>
        public void RemoveFaces(ICollection<INominalFace> nomFaces) {
            // Faces are mapped to masters because the definition stores master monikers; faces
            // that are not in the control are ignored by RemoveRange.
            var nomFacesMaster = nomFaces.GetMasters();
            this.Definition.RemoveFaces(nomFacesMaster.GetMonikers());
          
        }

        /// <summary>
        /// Returns whether a parameter is defined and not null.
        /// </summary>
        public bool IsParameterDefined(AnalysisMeshFaceControlParameterType paramType)
        {
            return this.Definition.IsParameterDefined(paramType);
        }
    }

    /// <summary>
    /// Defines properties and methods for occurrences of
    /// Analysis Mesh Face Controls in the OblaLio API.
    /// </summary>
    public class AnalysisMeshFaceControlOcc : ObjectWithFlexibleParametersOcc<AnalysisMeshFaceControlParameterType>, BriveVik.MeshModeler.IMelmedexMeshFaceControlParameters, IAnalysisMeshFaceControlOcc
    {
        /// <summary>
        /// Creates an occurrence of the given control for the given instance.
        /// </summary>
        public AnalysisMeshFaceControlOcc(ITransformInstance instance, IAnalysisMeshFaceControl original) : base(instance, original) { }
        /// <summary>
        /// Gets the original object.
        /// </summary>
        public new IAnalysisMeshFaceControl Original => (IAnalysisMeshFaceControl)base.Original;
        /// <summary>
        /// Gets the master object.
        /// </summary>
        public new IAnalysisMeshFaceControl Master => (IAnalysisMeshFaceControl)base.Master;

        /// <summary>
        /// Gets a moniker for this object in the given context.
        /// </summary>
        public IMoniker<IAnalysisMeshFaceControl> GetTargetMoniker(IEvalContext sourceContext)  => GetMoniker<IAnalysisMeshFaceControl>(sourceContext);

        /// <summary>
        /// Gets a moniker for this object in the parent's context.
        /// </summary>
        public IMoniker<IAnalysisMeshFaceControl> Moniker => GetMoniker<IAnalysisMeshFaceControl>(Context);

        /// <summary>
        /// Gets the definition.
        /// </summary>
        public new IAnalysisMeshFaceControlDef Definition => (IAnalysisMeshFaceControlDef)base.Definition;

        /// <summary>
        /// Gets the parent.
        /// </summary>
        public new IPart Parent { get => base.Parent; set => throw Occurrence.ErrorNotSupported; }

        /// <summary>
        /// Creates an occurrence of this occurrence for the given instance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) => new AnalysisMeshFaceControlOcc((ITransformInstance)instance, this);

        /// <summary>
        /// Gets the list of applicable mesh face control nominal faces.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            // Faces come from the original control and are mapped into this instance, so a copy
            // always reflects the original's face set.
            get { return GetOccurrences<INominalFace>(Original.Faces); }
        }

        /// <summary>
        /// Removes the given faces from the original control.
        /// </summary>
        public void RemoveFaces(ICollection<INominalFace> nomFaces) {
            // A copy has no face set of its own, so removing faces here changes the original and
            // every other copy of it.
            Original.RemoveFaces(nomFaces);
            
        }

        /// <summary>
        /// Returns whether a parameter is defined and not null.
        /// </summary>
        public bool IsParameterDefined(AnalysisMeshFaceControlParameterType paramType)
        {
            // Parameter state belongs to the original, so every copy reports the same answer.
            return Original.IsParameterDefined(paramType);
        }

        /// <summary>
        /// Gets/Sets the ElementSize.
        /// ElementSize size
        /// </summary>
        public double? ElementSize {
          get => this.Original.ElementSize;
          // All parameter setters forward to the original, so a change made through one copy
          // applies to the original and to every other copy.
          set => this.Original.ElementSize = value;
        }

        /// <summary>
        /// Gets/Sets the Behavior.
        /// Behavior of the sizing face control
        /// </summary>
        public BriveVik.MeshModeler.AnalysisSizeControlBehavior Behavior {
          get => this.Original.Behavior;
          // Reading Behavior through a copy throws whenever the original has no Behavior
          // parameter.
          set => this.Original.Behavior = value;
        }

        /// <summary>
        /// Gets/Sets the DefeatureSize.
        /// DefeatureSize size
        /// </summary>
        public double? DefeatureSize {
          get => this.Original.DefeatureSize;
          set => this.Original.DefeatureSize = value;
        }

        /// <summary>
        /// Gets/Sets the GrowthRate.
        /// Growth rate. Default (null): Software default (1.2) if GrowthHeight is getting set to default as well, otherwise -1.0. -1.0: Start from GrowthHeight directly.
        /// </summary>
        public double? GrowthRate {
          get => this.Original.GrowthRate;
          set => this.Original.GrowthRate = value;
        }

        /// <summary>
        /// Gets/Sets the GrowthHeight.
        /// Length of the first growth layer. Default (null): software default (-1, Software Default), -1: Software default rounded, otherwise value needs to be >= 0.
        /// </summary>
        public double? GrowthHeight {
          get => this.Original.GrowthHeight;
          set => this.Original.GrowthHeight = value;
        }

        /// <summary>
        /// Gets/Sets the SizeFunction, not nullable.
        /// Specification for the size function type. Default: Uniform.
        /// </summary>
        public SizeFunctionType? SizeFunction {
          get => this.Original.SizeFunction;
          set => this.Original.SizeFunction = value;
        }

        /// <summary>
        /// Gets/Sets the CurvatureMinimumSize.
        /// Minimum size below which a surface element will not be refined based on the CurvatureNormalAngle parameter through a curvature based element sizing. Default (null): Software default (the unit length scale * 0.002746464376). Must be >= 0.
        /// </summary>
        public double? CurvatureMinimumSize {
          get => this.Original.CurvatureMinimumSize;
          set => this.Original.CurvatureMinimumSize = value;
        }

        /// <summary>
        /// Gets/Sets the CurvatureNormalAngle.
        /// A surface element is refined through a curvature based element sizing until the angle between its element normal with the normal of the face it belongs to is less or equal than this parameter value. Default (null): Software default. Must be positive.
        /// </summary>
        public double? CurvatureNormalAngle {
          get => this.Original.CurvatureNormalAngle;
          set => this.Original.CurvatureNormalAngle = value;
        }

        /// <summary>
        /// Gets/Sets the ProximityMinimumSize.
        /// Minimum size below which a surface element will not be refined based on the NumCellsAcrossGaps parameter through a proximity based element sizing. Default (null): Software default (the unit length scale * 0.002746464376), -1: Software default rounded, otherwise positive value.
        /// </summary>
        public double? ProximityMinimumSize {
          get => this.Original.ProximityMinimumSize;
          set => this.Original.ProximityMinimumSize = value;
        }

        /// <summary>
        /// Gets/Sets the NumCellsAcrossGaps.
        /// Number of mesh cells across gaps. Default (null): Software default (3). Must be a value > 0.
        /// </summary>
        public int? NumCellsAcrossGaps {
          get => this.Original.NumCellsAcrossGaps;
          set => this.Original.NumCellsAcrossGaps = value;
        }

        /// <summary>
        /// Gets/Sets the ProximityDirection, not nullable.
        /// Gap detection for the proximity based element sizing. BoundingBox:  IMelmedexSizeControlParameters.ProximitySelectability choosing ProximitySelectabilityType.BoundingBox is used, Edge: IMelmedexSizeControlParameters.ProximitySelectability choosing ProximitySelectabilityType.Edge is used. Default: BoundingBox.
        /// </summary>
        public ProximityDirectionType? ProximityDirection {
          get => this.Original.ProximityDirection;
          set => this.Original.ProximityDirection = value;
        }

        /// <summary>
        /// Gets/Sets the ProximitySizeFunctionSource, not nullable.
        /// Specifies the source for the proximity size function. Manual: The minimum size provided in IMelmedexSizeControlParameters.ProximityMinimumSize is used to refine the full mesh faces in proximity. Faces: The minimum size of the boundaries of the mesh face which is currently being refined for proximity effects is taken to refine the full mesh faces in proximity. Default: Manual.
        /// </summary>
        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSource {
          get => this.Original.ProximitySizeFunctionSource;
          set => this.Original.ProximitySizeFunctionSource = value;
        }
    }

    /// <summary>
    /// Defines parameters for the Analysis Mesh Face Control in the OblaLio API.
    /// </summary>
    [Serializable]
    public class AnalysisMeshFaceControlDef : ObjectWithFlexibleParametersDef<AnalysisMeshFaceControlParameterType>, IAnalysisMeshFaceControlDef
    {
        Set<IMoniker<INominalFace>> faces;
        internal AnalysisMeshFaceControlDef(IPartDef parent, ICollection<IMoniker<INominalFace>> faces, IDictionary<AnalysisMeshFaceControlParameterType, IFlexibleParameterValue> parameterMap) : base(parent, parameterMap)
        {

            // The faces are copied into a new set, so later changes to the caller's collection do
            // not alter the definition, and duplicate monikers collapse into one.
            this.faces = new Set<IMoniker<INominalFace>>(faces);
        }
        
        // clone
        // ------------------------------------------------
        protected AnalysisMeshFaceControlDef(AnalysisMeshFaceControlDef other) : base(other)
        {

            // The clone gets its own face set so removing faces from one definition does not
            // affect the other.
            faces = new Set<IMoniker<INominalFace>>(other.faces);
        }

        // override behavior
        // ------------------------------------------------
        /// <summary>
        /// Gets the evaluation of this definition in the given context.
        /// </summary>
        public new IAnalysisMeshFaceControl GetEvaluation(IEvalContext context) { return (IAnalysisMeshFaceControl)base.GetEvaluation(context); }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context) => new AnalysisMeshFaceControl(context, this);
        /// <summary>
        /// Clone.
        /// Makes a deep, independent copy of the object.
        /// </summary>
        public sealed override IDefinition Clone() => new AnalysisMeshFaceControlDef(this);

        /// <summary>
        /// Uses the standard update worker without a post-update step; the key and the worker
        /// factory below must refer to the same worker type.
        /// </summary>
        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey =
            DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        /// <summary>
        /// CreateDefinitionUpdateWorker.
        /// Called by framework, do not call directly.
        /// </summary>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker() => DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        /// <summary>
        /// UpdateWorkerKey.
        /// </summary>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey => definitionUpdateWorkerKey;

        /// <summary>
        /// Update.
        /// </summary>
        public override bool Update()
        {
          // A control left without faces, for example after RemoveFaces took them all, fails its
          // update before the base update runs.
          if (this.Faces == null || !this.Faces.Any())
            return false;
          var document = Document;
          // The document context is fetched before the base update, and later resolution of faces
          // takes place in it.
          IEvalContext evalContext = DocManager.Instance.GetContext(document);
          if (!base.Update()) {
            return false;
          }
          // The update fails only when none of the faces resolve; if at least one face still
          // exists the control stays valid, even when others were deleted.
          if(faces.Select(faceMoniker => faceMoniker.Resolve(evalContext)).All(nomFace=>nomFace==null)) {
            return false;
          }
          return true;
        }

        // serialization
        // ------------------------------------------------
        protected internal AnalysisMeshFaceControlDef(IDeserializationProxy proxy) : base(proxy) { }

        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Faces are written as an array; SetObjectData rebuilds the set from that array on
            // load.
            info.AddValue("faces", faces.ToArray());
            // Marks the stream with the version-one data type so loading goes through the
            // AnalysisMeshFaceControlDef_v1 path.
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.AnalysisMeshFaceControlDef_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.AnalysisMeshFaceControlDef_v1 data)
        {
            // A new set is built rather than reused, because a definition created through the
            // deserialization proxy never ran the constructor that makes the set.
            this.faces = new Set<IMoniker<INominalFace>>();
            for (int i = 0; i < data.faces.Length; i++)
                this.faces.Add(data.faces[i]);

        }

        /// <summary>
        /// Gets the Faces.
        /// </summary>
        public ICollection<IMoniker<INominalFace>> Faces { get { return faces; } }

        /// <summary>
        /// Removes the given faces from this definition.
        /// </summary>
        public void RemoveFaces(ICollection<IMoniker<INominalFace>> nomFaces) {
            // Backup is taken before the change so the previous face set can be restored; it must
            // come before RemoveRange.
            Backup();
            faces.RemoveRange(nomFaces);
          
        }


        /// <summary>
        /// Returns whether a parameter is defined and not null.
        /// </summary>
        public bool IsParameterDefined(AnalysisMeshFaceControlParameterType paramType)
        {
            // A key that is present but maps to null counts as undefined, matching the nullable
            // getters that return null for it.
            return ParameterMap.ContainsKey(paramType) && ParameterMap[paramType] != null;
        }
    }

    
}
