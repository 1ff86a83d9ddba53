namespace OblaLio
{

/// <summary>
/// A component nominal face provides the definition of a nominal face
/// in a component in an assembly.
/// </summary>
public interface INominalFaceDef : IDefinition, System.ICloneable
{
    #region Methods
    /// <summary>
    /// Gets the evaluation for the specified context.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns></returns>
    INominalFace GetEvaluation(IEvalContext context);
    #endregion
    
    #region Properties

    /// <summary>
    /// Gets or sets the parent.
    /// </summary>
    /// <value>The parent.</value>
    INominalBodyDef Parent { get; set; }

    /// <summary>
    /// Gets the area.
    /// </summary>
    /// <value>The area.</value>
    double Area { get; }

    #endregion
}

/// <summary>
/// A component nominal face provides the definition of a nominal face
/// in a component in an assembly.
/// </summary>
public interface INominalFaceOcc : INominalFace, IHasParentColorOverride, IHasColor, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IClip, IDesignFace, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, Geometry.IBoundedSpatial, Geometry.IBounded, Geometry.ISpatial, Geometry.IHasExtremePoints, IHasMoniker<IDesignFace>, IHasMoniker<INominalFace>, IOccurrence<INominalFace>, IOccurrence, IHasMoniker<IOccurrence>, IDesignFaceOcc, IOccurrence<IDesignFace>, IGeometricOcc, IOccurrence<IGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>, IBoundedGeometricOcc, IOccurrence<IBoundedGeometric>, ITransformOcc
{
    #region Properties
    /// <summary>
    /// Gets the original evaluation that this evaluation occurs.
    /// </summary>
    /// <value>The original.</value>
    INominalFace Original { get; }

    /// <summary>
    /// Gets the master evaluation for the occurrence chain.
    /// This will have the same runtime type and Definition as this evaluation, but with an identity Transform.
    /// </summary>
    /// <value>The master.</value>
    new INominalFace Master { get; }
    #endregion
    #region Events
    #endregion
}

/// <summary>
/// Defines a NominalForm.
/// </summary>
public interface INominalForm : IEvaluatedForm, IBodyForm
{
    #region Methods
    /// <summary>
    /// Gets the corresponding DesignFace for the specified ModelerFace.
    /// </summary>
    /// <param name="modelerFace"></param>
    /// <returns>The corresponding NominalFace or null</returns>
    INominalFace GetDesignFace(Modeler.IFace modelerFace);

    /// <summary>
    /// Gets the corresponding DesignEdge for the specified ModelerEdge.
    /// </summary>
    /// <param name="modelerEdge"></param>
    /// <returns>The corresponding NominalEdge or null</returns>
    INominalEdge GetDesignEdge(Modeler.IEdge modelerEdge);
    #endregion
}

/// <summary>
/// Defines a nominal hole.
/// </summary>
public interface INominalHole : ICompositeFaceObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, Geometry.IHasAxis, Geometry.IHasOrigin, Geometry.IHasDirection, IHasMoniker<INominalHole>, IHasIndirectParentBody
{
    #region Methods
    /// <summary>
    /// Gets a moniker to this object in terms of the specified evaluation context.
    /// </summary>
    /// <param name="sourceContext">The source context.</param>
    /// <returns></returns>
    IMoniker<INominalHole> GetTargetMoniker(IEvalContext sourceContext);
    #endregion
    #region Properties

    /// <summary>
    /// Gets a moniker for this definition.
    /// </summary>
    /// <value>The moniker.</value>
    IMoniker<INominalHole> Moniker { get; }

    /// <summary>
    /// Gets the object's Definition.
    /// </summary>
    /// <value>The definition.</value>
    INominalHoleDef Definition { get; }

    /// <summary>
    /// Gets or sets the parent.
    /// </summary>
    /// <value>The parent.</value>
    IPart Parent { get; set; }

    /// <summary>
    /// Gets or sets the alternate reference frame. If null, the reference face will be used.
    /// </summary>
    /// <value>The alternate reference frame.</value>
    Geometry.IFrame AlternateReferenceFrame { get; set; }

    /// <summary>
    /// Gets or sets the reference face.
    /// </summary>
    /// <value>The reference face.</value>
    INominalFace ReferenceFace { get; set; }

    /// <summary>
    /// Gets the point (applied to the reference frame or face).
    /// </summary>
    /// <value>The point.</value>
    Geometry.Point3D Point { get; }

    /// <summary>
    /// Gets or sets the UV on the reference face.
    /// </summary>
    /// <value>The UV.</value>
    Geometry.ParamUV UV { get; set; }

    /// <summary>
    /// Gets the faces referenced by the hole.
    /// </summary>
    /// <value>The faces.</value>
    System.Collections.Generic.ICollection<INominalFace> Faces { get; }

    /// <summary>
    /// Gets the name of the hole series.
    /// </summary>
    /// <value>The name of the series.</value>
    string SeriesName { get; }

    /// <summary>
    /// Gets the name of the fastener.
    /// </summary>
    /// <value>The name of the fastener.</value>
    string FastenerName { get; }

    /// <summary>
    /// Gets how holes fit in assembly
    /// </summary>
    HoleFit? HoleFit { get; }

    /// <summary>
    /// Gets the hole diameter.
    /// </summary>
    /// <value>The hole diameter.</value>
    double HoleDiameter { get; }

    /// <summary>
    /// Gets the size of the tap drill.
    /// </summary>
    /// <value>The size of the tap drill.</value>
    string DrillSize { get; }

    /// <summary>
    /// Gets the hole depth.
    /// </summary>
    /// <value>The hole depth.</value>
    double? HoleDepth { get; }

    /// <summary>
    /// Gets the counterbore depth.
    /// </summary>
    /// <value>The counterbore depth.</value>
    double? CounterboreDepth { get; }

    /// <summary>
    /// Gets the counterbore diameter.
    /// </summary>
    /// <value>The counterbore diameter.</value>
    double? CounterboreDiameter { get; }

    /// <summary>
    /// Gets the countersink angle.
    /// </summary>
    /// <value>The countersink angle.</value>
    double? CountersinkAngle { get; }

    /// <summary>
    /// Gets the countersink diameter.
    /// </summary>
    /// <value>The countersink diameter.</value>
    double? CountersinkDiameter { get; }

    /// <summary>
    /// Gets the drill point angle.
    /// </summary>
    /// <value>The drill point angle.</value>
    double? DrillPointAngle { get; }

    /// <summary>
    /// Gets the hole's depth measurement type.
    /// </summary>
    /// <value>The type of the depth measurement type.</value>
    HoleDepthMeasurementType? DepthMeasurement { get; }

    /// <summary>
    /// Gets the tap depth.
    /// </summary>
    /// <value>The tap depth.</value>
    double? TapDepth { get; }

    /// <summary> Gets or sets a value indicating whether the thread is cosmetic. </summary>
    bool CosmeticThread { get; set; }
    #endregion
}

/// <summary>
/// Represents the definition of an NominalHole.
/// </summary>
public interface INominalHoleDef : IDefinition, System.ICloneable
{
    #region Methods

    /// <summary>
    /// Gets the evaluation for the specified context.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns></returns>
    INominalHole GetEvaluation(IEvalContext context);

    #endregion
    #region Properties

    /// <summary>
    /// Gets or sets the alternate reference frame. If null, the reference face will be used.
    /// </summary>
    /// <value>The alternate reference frame.</value>
    Geometry.IFrame AlternateReferenceFrame { get; set; }

    /// <summary>
    /// Gets or sets the reference face.
    /// </summary>
    /// <value>The reference face.</value>
    IMoniker<INominalFace> ReferenceFace { get; set; }

    /// <summary>
    /// Gets or sets the point (applied to the reference frame or face).
    /// </summary>
    /// <value>The point.</value>
    Geometry.Point3D Point { get; set; }

    /// <summary>
    /// Gets or sets the UV on the reference face.
    /// </summary>
    /// <value>The UV.</value>
    Geometry.ParamUV UV { get; set; }

    /// <summary>
    /// Gets the faces referenced by the hole.
    /// </summary>
    /// <value>The faces.</value>
    System.Collections.Generic.ICollection<IMoniker<INominalFace>> Faces { get; }

    /// <summary>
    /// Gets the hole diameter.
    /// </summary>
    /// <value>The hole diameter.</value>
    double HoleDiameter { get; }

    /// <summary>
    /// Gets or sets the size of the tap drill.
    /// </summary>
    /// <value>The size of the tap drill.</value>
    string DrillSize { get; set; }

    /// <summary>
    /// Gets the name of the hole series.
    /// </summary>
    /// <value>The name of the series.</value>
    string SeriesName { get; }

    /// <summary>
    /// Gets the name of the fastener.
    /// </summary>
    /// <value>The name of the fastener.</value>
    string FastenerName { get; }

    /// <summary>
    /// Gets how holes fit in assembly
    /// </summary>
    HoleFit? HoleFit { get; }

    /// <summary>
    /// Gets the hole depth.
    /// </summary>
    /// <value>The hole depth.</value>
    double? HoleDepth { get; }

    /// <summary>
    /// Gets the counterbore depth.
    /// </summary>
    /// <value>The counterbore depth.</value>
    double? CounterboreDepth { get; }

    /// <summary>
    /// Gets the counterbore diameter.
    /// </summary>
    /// <value>The counterbore diameter.</value>
    double? CounterboreDiameter { get; }

    /// <summary>
    /// Gets the countersink angle.
    /// </summary>
    /// <value>The countersink angle.</value>
    double? CountersinkAngle { get; }

    /// <summary>
    /// Gets the countersink diameter.
    /// </summary>
    /// <value>The countersink diameter.</value>
    double? CountersinkDiameter { get; }

    /// <summary>
    /// Gets the drill point angle.
    /// </summary>
    /// <value>The drill point angle.</value>
    double? DrillPointAngle { get; }

    /// <summary>
    /// Gets the hole's depth measurement type.
    /// </summary>
    /// <value>The type of the depth measurement type.</value>
    HoleDepthMeasurementType? DepthMeasurement { get; }

    /// <summary>
    /// Gets the tap depth.
    /// </summary>
    /// <value>The tap depth.</value>
    double? TapDepth { get; }

    /// <summary> Gets or sets a value indicating whether the thread is cosmetic. </summary>
    bool CosmeticThread { get; set; }
    #endregion
}

/// <summary>
/// Defines an NominalHole occurrence.
/// </summary>
public interface INominalHoleOcc : INominalHole, ICompositeFaceObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, Geometry.IHasAxis, Geometry.IHasOrigin, Geometry.IHasDirection, IHasMoniker<INominalHole>, IHasIndirectParentBody, IOccurrence<INominalHole>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
{
    #region Properties
    /// <summary>
    /// Gets the original evaluation that this evaluation occurs.
    /// </summary>
    /// <value>The original.</value>
    INominalHole Original { get; }

    /// <summary>
    /// Gets the master evaluation for the occurrence chain.
    /// This will have the same runtime type and Definition as this evaluation, but with an identity Transform.
    /// </summary>
    /// <value>The master.</value>
    new INominalHole Master { get; }
    #endregion
    #region Events
    #endregion
}

/// <summary>
/// Defines a part sketch curve group.
/// </summary>
public interface INominalSketchCurveGroup
{
    /// <summary>
    /// Gets the group curves.
    /// </summary>
    /// <value>The group curves.</value>
    System.Collections.Generic.ICollection<IEvaluation> GroupCurves { get; }
}

/// <summary>
/// Interface that defines a nominal thread body.
/// </summary>
public interface INominalThread : INominalBody, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFillStyle, IHasMaterial, IHasMasterColor, ISkipClip, IClip, IHasSuppressState, IDesignBody, IHasMoniker<IDesignBody>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, Geometry.IBoundedSpatial, Geometry.IBounded, Geometry.ISpatial, Geometry.IHasExtremePoints, IHasMoniker<INominalBody>, Geometry.ITransformable, Geometry.IScalable, IHasModificationLock, IHasMoniker<INominalThread>, IVersionedEvaluation, IHasLinkedVisibility
{
    #region Methods
    /// <summary>
    /// Gets a moniker to this object in terms of the specified evaluation context.
    /// </summary>
    /// <param name="sourceContext">The source context.</param>
    /// <returns></returns>
    IMoniker<INominalThread> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// Attempts to find the outer diameter of the thread according to the definition geometry and using the given hint if the size choice doesn't have an explicit diameter.
    /// Will return false if the size choice has neither an explicit diameter or a derivable diameter from the current definition geometry.
    /// </summary>
    /// <param name="diameter">The diameter.</param>
    /// <returns></returns>
    bool TryGetOuterDiameter(out double diameter);
    /// <summary>
    /// Attempts to find the inner diameter of the thread according to the definition geometry and using the given hint if the size choice doesn't have an explicit diameter.
    /// Will return false if the size choice has neither an explicit diameter or a derivable diameter from the current definition geometry.
    /// </summary>
    /// <param name="diameter">The diameter.</param>
    /// <returns></returns>
    bool TryGetInnerDiameter(out double diameter);
    #endregion
    #region Properties

    /// <summary>
    /// Gets a moniker for this definition.
    /// </summary>
    /// <value>The moniker.</value>
    IMoniker<INominalThread> Moniker { get; }

    /// <summary>
    /// Gets the object's Definition.
    /// </summary>
    /// <value>The definition.</value>
    INominalThreadDef Definition { get; }

    /// <summary>
    /// Gets or sets the parent.
    /// </summary>
    /// <value>The parent.</value>
    IPart Parent { get; set; }

    /// <summary>
    /// Gets the type of the thread.
    /// </summary>
    /// <value>The type of the thread.</value>
    NominalThreadType ThreadType { get; }

    /// <summary>
    /// Gets the effective type of the thread.
    /// </summary>
    /// <value>The effective type of the thread.</value>
    NominalThreadType EffectiveThreadType { get; }

    /// <summary>
    /// Gets a value indicating whether this thread is blind.
    /// </summary>
    /// <value><c>true</c> if this instance is blind such as the inner diameter of a blind hole; otherwise, <c>false</c>.</value>
    bool IsBlind { get; }

    /// <summary>
    /// Gets a value indicating whether this thread is for a cylindrical surface on the inside (core or negative) of material such as a bolt, or on the outside (peak or positive) of material such as a nut.
    /// </summary>
    /// <value><c>true</c> if this instance is inner (has negative offset); otherwise, <c>false</c>.</value>
    bool IsInner { get; }

    /// <summary>
    /// Gets a value indicating whether this thread has been assigned a depth satisfactory for its EffectiveThreadType.
    /// True if ThreadType is NominalThreadType.IsThrough, NominalThreadType.IsInnerBlind or if EffectiveThreadType is NominalThreadType.IsInnerThrough or NominalThreadType.IsOuter and Depth is non null.  Otherwise false.
    /// </summary>
    /// <value><c>true</c> if this instance is satisfied; otherwise, <c>false</c>.</value>
    bool IsSatisfied { get; }

    /// <summary>
    /// Gets or sets the thread depth.
    /// </summary>
    /// <value>The depth.</value>
    double? Depth { get; set; }

    /// <summary>
    /// Gets or sets the size choice.
    /// </summary>
    /// <value>The size choice.</value>
    INominalThreadSizeChoice SizeChoice { get; set; }

    /// <summary>
    /// Gets the size choice of a particular type.
    /// </summary>
    /// <typeparam name="TNominalThreadSizeChoice">The type of the nominal thread size choice.</typeparam>
    /// <returns>INominalThreadSizeChoice.</returns>
    TNominalThreadSizeChoice GetSizeChoice<TNominalThreadSizeChoice>() where TNominalThreadSizeChoice : class, INominalThreadSizeChoice;

    /// <summary>
    /// Gets the signed offset value that offsets the thread radii from the seed face(s) inside or outside to create the thread faces.
    /// </summary>
    /// <value>The effective offset.</value>
    double EffectiveOffset { get; }

    /// <summary>
    /// Gets the thread termination start point for depth computations.
    /// </summary>
    /// <value>The start point for depth.</value>
    Geometry.Point3D? StartPointForDepth { get; }

    /// <summary>
    /// Gets the last seed threaded edge found during a threadability query for this thread 
    /// </summary>
    /// <value>The last seed threaded edge</value>
    INominalEdge LastSeedThreadedEdge { get; }

    /// <summary>
    /// Gets the last seed threaded face found during a threadability query for this thread 
    /// </summary>
    /// <value>The last seed threaded face</value>
    INominalFace LastSeedThreadedFace { get; }

    /// <summary>
    /// Walk the faces of the entire original body that is being threaded.
    /// </summary>
    /// <value>The walk threaded faces.</value>
    System.Collections.Generic.IEnumerable<INominalFace> WalkThreadedFaces { get; }

    /// <summary>
    /// Gets the thread depth type.
    /// </summary>
    /// <value>The type of the depth.</value>
    NominalThreadDepthType DepthType { get; }

    /// <summary>
    /// Gets the body that is being threaded.
    /// </summary>
    /// <value>The body.</value>
    INominalBody ThreadedBody { get; }

    /// <summary>
    /// Attempts to get the thread type for a specified design face.
    /// </summary>
    /// <param name="desFace">The specified design face.</param>
    /// <param name="faceType">The thread type for the face.</param>
    /// <returns>True if the type is found, or false.</returns>
    bool TryGetFaceType(IDesignFace desFace, out NominalThreadFaceType faceType);

    /// <summary>
    /// Attempts to get the thread type for a specified design edge.
    /// </summary>
    /// <param name="desEdge">The specified design edge.</param>
    /// <param name="edgeType">The thread type for the edge.</param>
    /// <returns>True if the type is found, or false.</returns>
    bool TryGetEdgeType(IDesignEdge desEdge, out NominalThreadEdgeType edgeType);

    /// <summary>
    /// Gets the specified face, or null if not present.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    INominalFace DemandFace(NominalThreadFaceIndex index);

    /// <summary>
    /// Gets the specified curve, or null if not present.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    INominalEdge DemandEdge(NominalThreadEdgeIndex index);

    /// <summary>
    /// Gets the master for the instance or its first occurrence.
    /// </summary>
    /// <returns>The master thread.</returns>
    INominalThreadMaster GetMaster();

    /// <summary>
    /// Gets the master for the instance or its first occurrence.
    /// </summary>
    /// <param name="trans">The occurrence tranform to the original thread.</param>
    /// <returns>The master thread.</returns>
    INominalThreadMaster GetMaster(out Geometry.Matrix trans);

    /// <summary>
    /// Gets the collection of geometry candidates for finding a thread.
    /// </summary>
    /// <value>The thread geometry candidates.</value>
    System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<IGeometric, bool?>> ThreadGeometryCandidates { get; }
    #endregion
}

/// <summary>
/// Interface that defines a nominal thread body definition.
/// </summary>
public interface INominalThreadDef : INominalBodyDef, IHasLayerDef, IDefinition, System.ICloneable, IHasMasterColorDef, IHasFillStyleDef, IHasVisibilityDef, IHasMaterialDef, IDesignBodyDef, IHasModificationLock, IDefinitionWithPostUpdate, IDefinitionWithUpdate, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>, IVersionedDefinition
{
    #region Methods
    /// <summary>
    /// Gets the evaluation.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns>INominalThread.</returns>
    INominalThread GetEvaluation(IEvalContext context);
    #endregion
    #region Properties

    /// <summary>
    /// Gets the effective type of the thread.
    /// </summary>
    /// <value>The effective type of the thread.</value>
    NominalThreadType EffectiveThreadType { get; }

    /// <summary>
    /// Gets or sets the size choice.
    /// </summary>
    /// <value>The size choice.</value>
    INominalThreadSizeChoice SizeChoice { get; set; }

    /// <summary>
    /// Gets the signed offset from the nominal body seed faces inside or outside to create the thread faces.
    /// </summary>
    /// <value>The effective offset.</value>
    double EffectiveOffset { get; }

    /// <summary>
    /// Gets the thread termination start point for depth computations.
    /// </summary>
    /// <value>The start point for depth.</value>
    Geometry.Point3D? StartPointForDepth { get; }

    /// <summary>
    /// Gets or sets the thread depth.
    /// </summary>
    /// <value>The depth.</value>
    double? Depth { get; set; }

    /// <summary>
    /// Gets a value indicating whether this thread has been assigned a depth satisfactory for its EffectiveThreadType.
    /// True if ThreadType is NominalThreadType.IsThrough, NominalThreadType.IsInnerBlind or if EffectiveThreadType is NominalThreadType.IsInnerThrough or NominalThreadType.IsOuter and Depth is non null.  Otherwise false.
    /// </summary>
    /// <value><c>true</c> if this instance is satisfied; otherwise, <c>false</c>.</value>
    bool IsSatisfied { get; }

    /// <summary>
    /// Gets the face indices.
    /// </summary>
    /// <value>The face indices.</value>
    OblaLio.Collections.IAssociation<IMoniker<IEvaluation>, NominalThreadFaceIndex> FaceIndices { get; }

    /// <summary>
    /// Gets the edge indices.
    /// </summary>
    /// <value>The edge indices.</value>
    OblaLio.Collections.IAssociation<IMoniker<IEvaluation>, NominalThreadEdgeIndex> EdgeIndices { get; }

    /// <summary>
    /// Gets the outer shell body.
    /// </summary>
    /// <value>The outer shell body.</value>
    Modeler.ISolidBody OuterShellBody { get; }

    /// <summary>
    /// Demands the outer shell body.
    /// </summary>
    /// <returns>ISolidBody.</returns>
    Modeler.ISolidBody DemandOuterShellBody();

    /// <summary>
    /// Gets the collection of geometry candidates for finding a thread.
    /// </summary>
    /// <value>The thread geometry candidates.</value>
    System.Collections.Generic.IList<ThreadReferenceGeometry> ThreadGeometryCandidates { get; }

    /// <summary>
    /// Adds the thread geometry candidate.
    /// </summary>
    /// <param name="candidate">The candidate.</param>
    void AddThreadGeometryCandidate(ThreadReferenceGeometry candidate);

    /// <summary>
    /// Gets the last seed threaded edge found during a threadability query for this thread 
    /// </summary>
    /// <value>The last seed threaded edge</value>
    IMoniker<INominalEdge> LastSeedThreadedEdge { get; }

    /// <summary>
    /// Gets the last seed threaded face found during a threadability query for this thread 
    /// </summary>
    /// <value>The last seed threaded face</value>
    IMoniker<INominalFace> LastSeedThreadedFace { get; }

    /// <summary>
    /// Gets the threaded faces.
    /// </summary>
    /// <value>The threaded faces.</value>
    System.Collections.Generic.IDictionary<IMoniker<INominalFace>, Geometry.BoxUV> ThreadedFaces { get; }
    #endregion
}

/// <summary>
/// Interface for a nominal thread Master.
/// </summary>
public interface INominalThreadMaster : INominalThread, INominalBody, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFillStyle, IHasMaterial, IHasMasterColor, ISkipClip, IClip, IHasSuppressState, IDesignBody, IHasMoniker<IDesignBody>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, Geometry.IBoundedSpatial, Geometry.IBounded, Geometry.ISpatial, Geometry.IHasExtremePoints, IHasMoniker<INominalBody>, Geometry.ITransformable, Geometry.IScalable, IHasModificationLock, IHasMoniker<INominalThread>, IVersionedEvaluation, IHasLinkedVisibility, INominalBodyMaster
{
    #region Methods

    /// <summary>
    /// Gets the display curves for an external or inner face.
    /// </summary>
    /// <param name="viewTransform">The view transform.</param>
    /// <param name="std">The standard.</param>
    /// <param name="includeOuter">if set to <c>true</c> [include outer].</param>
    /// <returns>System.Collections.Generic.ICollection&lt;NominalThreadEdgeDisplay&gt;.</returns>
    System.Collections.Generic.ICollection<NominalThreadEdgeDisplay> GetDisplayCurves(Geometry.Matrix viewTransform, ThreadDisplayStandard std, bool includeOuter);

    /// <summary>
    /// Gets the display curve bodies for an external or inner face as magenta sheet bodies with and without partitions but not including redundant extensions away from the shaft ends.
    /// </summary>
    /// <param name="viewTransform">The view transform.</param>
    /// <param name="std">The std.</param>
    /// <param name="includeOuter">if set to <c>true</c> [include outer].</param>
    /// <returns>System.Collections.Generic.IEnumerable&lt;IDesignBody&gt;.</returns>
    System.Collections.Generic.ICollection<NominalThreadEdgeDisplayBody> GetDisplayCurveBodies(Geometry.Matrix viewTransform, ThreadDisplayStandard std, bool includeOuter);

    /// <summary>
    /// Gets the display curve bodies for external or inner faces as magenta sheet bodies with axial trim at the specified partition and without redundant extensions away from the shaft ends.
    /// </summary>
    /// <param name="viewTransform">The view transform.</param>
    /// <param name="std">The standard.</param>
    /// <param name="includeOuter">if set to <c>true</c> [include outer].</param>
    /// <param name="partition">The partition.</param>
    /// <returns>System.Collections.Generic.ICollection&lt;NominalThreadEdgeDisplayBody&gt;.</returns>
    System.Collections.Generic.ICollection<NominalThreadEdgeDisplayBody> GetDisplayCurveBodies(Geometry.Matrix viewTransform, ThreadDisplayStandard std, bool includeOuter, Modeler.Partition partition);

    /// <summary>
    /// Determines if the edge is an arc at the given rendering and, if so, replaces the given rendering with a
    /// truncated arc for drawing in the oblalio view.  Arcs with small sweeps drawing the thread at low resolution
    /// can result in rectangles being drawn from the origin incorrectly due to the chordal approximation, so these arcs
    /// are split into two smaller arcs each and, if those arcs are still small, the sweep is trunctated by a specified fraction.
    /// </summary>
    /// <param name="edge">The edge for this rendering.</param>
    /// <param name="viewMatrix">The current view to world matrix.</param>
    /// <param name="occTransform">The thread occurrence transform.</param>
    /// <param name="rendering">The (chordal) rendering to test.</param>
    /// <param name="replacementRendering">The collection of chordal re-renderings of this edge shortened toward the origin fraction to avoid occasional rogue triangles being drawn to the origin in OblaLio view.</param>
    /// <returns>True if the rendering was included in the replacement.</returns>
    bool CutIsoArcFromRendering(Modeler.IEdge edge, Geometry.Matrix viewMatrix, Geometry.Matrix occTransform, System.Collections.Generic.KeyValuePair<Geometry.Point3D[], Geometry.ITrimmedCurve> rendering, out System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<Geometry.Point3D[], Geometry.ITrimmedCurve>> replacementRendering);

    /// <summary>
    /// Updats the thread geometry and sets suppression.
    /// </summary>
    /// <param name="abortOnError">if set to <c>true</c> [abort on error].</param>
    void UpdateGeometry(bool abortOnError);

    /// <summary>
    /// Applies the thread to reference geometry based body.
    /// </summary>
    /// <param name="transaction">The transaction.</param>
    /// <param name="std">The standard.</param>
    /// <param name="edgeTypeDict">The edge type dictionary.</param>
    /// <returns>System.IDisposable.</returns>
    System.IDisposable ApplyThreadToReferenceNominalBody(ModelerTransaction transaction, ThreadDisplayStandard std, System.Collections.Generic.IDictionary<Modeler.IEdge, NominalThreadEdgeType> edgeTypeDict);
    #endregion
    #region Properties

    /// <summary>
    /// Gets the threaded faces.
    /// </summary>
    /// <value>The threaded faces.</value>
    System.Collections.Generic.IDictionary<INominalFace, Geometry.BoxUV> ThreadedFaces { get; }
    #endregion
}

/// <summary>
/// Interface for a NominalThreadOcc.
/// </summary>
public interface INominalThreadOcc : INominalThread, INominalBody, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFillStyle, IHasMaterial, IHasMasterColor, ISkipClip, IClip, IHasSuppressState, IDesignBody, IHasMoniker<IDesignBody>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, Geometry.IBoundedSpatial, Geometry.IBounded, Geometry.ISpatial, Geometry.IHasExtremePoints, IHasMoniker<INominalBody>, Geometry.ITransformable, Geometry.IScalable, IHasModificationLock, IHasMoniker<INominalThread>, IVersionedEvaluation, IHasLinkedVisibility, IOccurrence<INominalThread>, IOccurrence, IHasMoniker<IOccurrence>, INominalBodyOcc, IOccurrence<INominalBody>, IDesignBodyOcc, IOccurrence<IDesignBody>, IOccurrence<IHasLayer>, ITransformOcc
{
    #region Properties
    /// <summary>
    /// Gets the original evaluation that this evaluation occurs.
    /// </summary>
    /// <value>The original.</value>
    INominalThread Original { get; }

    /// <summary>
    /// Gets the master evaluation for the occurrence chain.
    /// This will have the same runtime type and Definition as this evaluation, but with an identity Transform.
    /// </summary>
    /// <value>The master.</value>
    new INominalThread Master { get; }
    #endregion
    #region Events
    #endregion
}

/// <summary>
/// Interface for a NominalThreadSizeChoice.  Get an instance from standard tables using the static NominalThread.TryFindNominalThreadSizeChoice(...) method.
/// </summary>
[OblaLio.Xml.Serialization.XmlFallback(typeof(NominalThreadUnknownSizeChoice))]
public interface INominalThreadSizeChoice : System.IEquatable<INominalThreadSizeChoice>, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
{
    #region Properties
    /// <summary>
    /// Gets the thread type of this size choice.
    /// </summary>
    /// <value>The thread type.</value>
    NominalThreadType Type { get; }
    #endregion
    #region Methods
    /// <summary>
    /// Attempts to calculate a signed offset suitable for the thread and dimension on the threaded nominal face.
    /// </summary>
    /// <param name="threadedNomFace">The threaded nominal face.</param>
    /// <param name="outwardAxis">The outward oriented axis determines the sign of the offset.</param>
    /// <param name="pointOnNomFace">A point on the nominal face used to calculate offset from a hole size.</param>
    /// <param name="xDir">The zero degrees of rotation direction around the axis.</param>
    /// <param name="isInner">True if this must fit to be inside a hole (with negative offset) or outside a shaft (with positive offset).  False if it must fit inside a shaft or outside a hole.</param>
    /// <param name="oldFallbackData">The old fall back data.</param>
    /// <param name="signedOffset">Output signed offset that fits the nominal thread size to the radius of the cylindrical face for the specified point.  Offset is positive for a shaft and negative for an internal hole, regardless of inner as specified.</param>
    /// <param name="newFallbackData">The fallback data to store on the nominal thread's definition with a call to SetXmlUnknownData after all operations using the data have completed.</param>
    /// <returns>True if the size choice was able to calculate a valid offset with the supplied context, false otherwise.</returns>
    bool TryCalculateSignedOffset(INominalFace threadedNomFace, Geometry.ILine outwardAxis, Geometry.Point3D pointOnNomFace, Geometry.Direction xDir, bool isInner, INominalThreadSizeChoiceFallbackData oldFallbackData, out double signedOffset, out INominalThreadSizeChoiceFallbackData newFallbackData);

    /// <summary>
    /// Returns true if this size choice has changed since the last fallback data instance as determined by a call to either Equals or GetHashCode on INominalThreadSizeChoiceFallbackData instances.
    /// </summary>
    /// <param name="lastFallbackData">The last fallback data.</param>
    /// <returns>True if this size choice's fallback data differs from that last stored on the definition.</returns>
    bool HasChanged(INominalThreadSizeChoiceFallbackData lastFallbackData);

    /// <summary>
    /// Determines whether this is a valid size choice for a given threadedfacendim and threaded face.  Allows thread builder to determine a size choice from simple .StandardSizeNominalThreadSizeChoice match and available thread (face) geometry.
    /// </summary>
    /// <param name="threadedNomFace">The seed NominalFace.</param>
    /// <param name="threadAxis">The seed axis.</param>
    /// <param name="isInner">The isInner flag.</param>
    /// <returns> True if valid for seed face.</returns>
    bool IsValidForThreadedFace(INominalFace threadedNomFace, Geometry.ILine threadAxis, bool isInner);

    /// <summary>
    /// Determines whether this is a valid size choice for a given threadedfacendim and threaded face.  Allows thread builder to determine a size choice from simple .StandardSizeNominalThreadSizeChoice match and available thread (face) geometry.
    /// </summary>
    /// <param name="threadedFaceRadius">The seed radius.</param>
    /// <param name="isInner">The isInner flag.</param>
    /// <returns> True if valid for seed face.</returns>
    bool IsValidForThreadedFaceRadius(double threadedFaceRadius, bool isInner);
    #endregion
}

/// <summary>
/// Provides the options for fallback data for INominalThreadSizeChoice that fails to match validity or when the definition later updates.
/// </summary>
[OblaLio.Xml.Serialization.XmlFallback(typeof(UnknownNominalThreadSizeChoiceFallbackData))]
public interface INominalThreadSizeChoiceFallbackData : OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
{
    #region Methods

    /// <summary>
    /// Determines whether the specified <see cref="INominalThreadSizeChoiceFallbackData">INominalThreadSizeChoiceFallbackData</see> is equal to the current <see cref="INominalThreadSizeChoiceFallbackData"/>.
    /// </summary>
    /// <param name="other">The <see cref="INominalThreadSizeChoiceFallbackData">INominalThreadSizeChoiceFallbackData</see> to compare with the current <see cref="INominalThreadSizeChoiceFallbackData">INominalThreadSizeChoiceFallbackData</see>.</param>
    /// <returns>
    /// true if the specified <see cref="INominalThreadSizeChoiceFallbackData">INominalThreadSizeChoiceFallbackData</see> is equal to the current <see cref="INominalThreadSizeChoiceFallbackData">INominalThreadSizeChoiceFallbackData</see>; otherwise, false.
    /// </returns>
    bool Equals(INominalThreadSizeChoiceFallbackData other);
    #endregion
}

/// <summary>
/// INominalThreadTable stores thread evaluations for a nominal body, accessible by occurrences of a part providing a list of threads defined for the part.
/// Also supports VolumeBody thread invalidation when new INominalBodies are created by a material tool or boolean splitting.
/// Also to be serialized with the INominalSketch container instance (which it may reference) when the part is reloaded in a configurable container.
/// </summary>
public interface INominalThreadTable : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INominalThreadTable>
{
    #region Methods
    /// <summary>
    /// Gets the body threads.
    /// </summary>
    /// <param name="nomBody">The nom body.</param>
    /// <returns>System.Collections.Generic.ICollection&lt;INominalThread&gt;.</returns>
    System.Collections.Generic.ICollection<INominalThread> GetBodyThreads(INominalBody nomBody);

    /// <summary>
    /// Gets a moniker to this object in terms of the specified evaluation context.
    /// </summary>
    /// <param name="sourceContext">The source context.</param>
    /// <returns></returns>
    IMoniker<INominalThreadTable> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// Determines whether the specified nominal body is threaded.
    /// </summary>
    /// <param name="nomBody">The nominal body.</param>
    /// <returns><c>true</c> if [is nominal body threaded] [the specified nominal body]; otherwise, <c>false</c>.</returns>
    bool IsNominalBodyThreaded(INominalBody nomBody);
    #endregion
    #region Properties

    /// <summary>
    /// Gets a moniker for this definition.
    /// </summary>
    /// <value>The moniker.</value>
    IMoniker<INominalThreadTable> Moniker { get; }

    /// <summary>
    /// Gets the parent.  Will be either INominalSketch or IPart.
    /// </summary>
    /// <value>The parent.</value>
    IPart Parent { get; }

    /// <summary>
    /// Gets a value indicating whether [has threaded bodies].
    /// </summary>
    /// <value><c>true</c> if [has threaded bodies]; otherwise, <c>false</c>.</value>
    bool HasThreadedBodies { get; }
    #endregion
}

/// <summary>
/// Interface for a NominalThreadTableOcc.
/// </summary>
public interface INominalThreadTableOcc : INominalThreadTable, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INominalThreadTable>, IOccurrence<INominalThreadTable>, IOccurrence, IHasMoniker<IOccurrence>
{
    #region Properties
    /// <summary>
    /// Gets the original evaluation that this evaluation occurs.
    /// </summary>
    /// <value>The original.</value>
    INominalThreadTable Original { get; }

    /// <summary>
    /// Gets the master evaluation for the occurrence chain.
    /// This will have the same runtime type and Definition as this evaluation, but with an identity Transform.
    /// </summary>
    /// <value>The master.</value>
    new INominalThreadTable Master { get; }

    #endregion
}

/// <summary>
/// INominalVolumeBodyInfo describes the mapping between VolumeBodies and Original Nominal Material Bodies
/// </summary>
public interface INominalVolumeBodyInfo : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
{
    #region Methods
    /// <summary>
    /// Gets the volume evals for original eval.
    /// </summary>
    /// <param name="originalNomEval">The original nom eval.</param>
    /// <returns>System.Collections.Generic.ICollection&lt;IEvaluation&gt;.</returns>
    System.Collections.Generic.ICollection<IEvaluation> GetVolumeEvalsForOriginalEval(IEvaluation originalNomEval);

    /// <summary>
    /// Determines whether the specified body bs a source body.
    /// </summary>
    /// <param name="nomBody">The nom body.</param>
    /// <returns><c>true</c> if [is source body] [the specified nom body]; otherwise, <c>false</c>.</returns>
    bool IsSourceBody(INominalBody nomBody);
    #endregion
}

/// <summary>
/// Provides the base implementation for the object with FlexibleParameters definition.
/// </summary>
/// <typeparam name="TEnum">May be any struct, but intended to encapsulate an enum type.</typeparam>
public interface IObjectWithFlexibleParametersDef<TEnum> : IDefinition, System.ICloneable where TEnum : struct
{
    #region Methods

    /// <summary>
    /// Gets the evaluation for the specified context.
    /// </summary>
    /// <param name="context">The context for the evaluation.</param>
    /// <returns>IObjectWithFlexibleParameters&lt;TEnum&gt;.</returns>
    IObjectWithFlexibleParameters<TEnum> GetEvaluation(IEvalContext context);

    #endregion

    #region Properties
    /// <summary>
    /// Gets a copy of the expanded parameter map.  Users must clone and call SetParameter to change.
    /// </summary>
    /// <value>The expanded parameter map</value>
    System.Collections.Generic.IDictionary<ExtensibleEnum<TEnum>, IFlexibleParameterValue> ParameterMap { get; }
    #endregion

    #region Methods

    /// <summary>
    /// Adds or removes the input parameter from this definition's parameters.  If value is null, removes the input param from this definition.
    /// </summary>
    void SetParameterValue(TEnum paramType, IFlexibleParameterValue value);

    /// <summary>
    /// Replaces the parameters with the specified list in this definition.
    /// </summary>
    void ReplaceParameters(FlexibleParameterList<TEnum> parameters);

    /// <summary>
    /// Removes the input parameter from this definition's parameters.
    /// </summary>
    void RemoveParameter(TEnum paramType);

    /// <summary>
    /// Attempts to get a value of the input type from this definition's parameters. Returns false and null if not found.
    /// </summary>
    bool TryGetParameterValue(TEnum paramType, out IFlexibleParameterValue value);

    #endregion
}

/// <summary>
/// Provides the base implementation for the object with FlexibleParameters occurrence.
/// </summary>
/// <typeparam name="TEnum">May be any struct, but intended to encapsulate an enum type.</typeparam>
public interface IObjectWithFlexibleParametersOcc<TEnum> : IObjectWithFlexibleParameters<TEnum>, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectWithFlexibleParameters<TEnum>>, IOccurrence<IObjectWithFlexibleParameters<TEnum>>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation> where TEnum : struct
{
    #region Properties
    /// <summary>
    /// Gets the original evaluation that this evaluation occurs.
    /// </summary>
    /// <value>The original.</value>
    IObjectWithFlexibleParameters<TEnum> Original { get; }

    /// <summary>
    /// Gets the master evaluation for the occurrence chain.
    /// This will have the same runtime type and Definition as this evaluation, but with an identity Transform.
    /// </summary>
    /// <value>The master.</value>
    new IObjectWithFlexibleParameters<TEnum> Master { get; }
    #endregion
    #region Events
    #endregion
}

/// <summary>
/// Provides the base implementation for the object with FlexibleParameters instance.
/// </summary>
/// <typeparam name="TEnum">May be any struct, but intended to encapsulate an enum type.</typeparam>
public interface IObjectWithFlexibleParameters<TEnum> : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectWithFlexibleParameters<TEnum>> where TEnum : struct
{
    #region Properties
    /// <summary>
    /// Gets a copy of the definition's expanded parameter map.  Clone and set this copy to a new parameter value to change.
    /// </summary>
    FlexibleParameterList<TEnum> Parameters { get; }

    /// <summary>
    /// Gets a moniker for this definition.
    /// </summary>
    /// <value>The moniker.</value>
    IMoniker<IObjectWithFlexibleParameters<TEnum>> Moniker { get; }

    /// <summary>
    /// Gets the object's Definition.
    /// </summary>
    /// <value>The definition.</value>
    IObjectWithFlexibleParametersDef<TEnum> Definition { get; }

    /// <summary>
    /// Gets or sets the Parent component or body.
    /// </summary>
    /// <value>The parent.</value>
    IPart Parent { get; set; }
    #endregion

    #region Methods

    /// <summary>
    /// Attempts to get input parameter from this object's parameters.
    /// </summary>
    bool TryGetParameter(TEnum paramType, out IFlexibleParameterValue value);

    /// <summary>
    /// Adds or removes the input parameter from this object's parameters.
    /// </summary>
    void SetParameter(TEnum paramType, IFlexibleParameterValue value);

    /// <summary>
    /// Replaces the parameters with the specified list.
    /// </summary>
    void ReplaceParameters(FlexibleParameterList<TEnum> parameters);

    /// <summary>
    /// Removes the input parameter from this object's parameters.
    /// </summary>
    void RemoveParameter(TEnum paramType);

    /// <summary>
    /// Gets a moniker to this object in terms of the specified evaluation context.
    /// </summary>
    /// <param name="sourceContext">The source context.</param>
    /// <returns></returns>
    IMoniker<IObjectWithFlexibleParameters<TEnum>> GetTargetMoniker(IEvalContext sourceContext);
    #endregion
}

/// <summary>
/// Adds support to IBlends family for tolerance blends chained by offset, intent to allow a blended feature chained to an offsetted blend
/// to get the appropriately offsetted Radius.
/// <seealso cref="ITolBlendChain"/>
/// <seealso cref="IConstraintsBlend"/>
/// </summary>
public interface IOffsetBlends<TBlends> where TBlends : class
{
    #region Properties
    /// <summary>
    /// Chains the implementing blend by offset relationship. For a tol blend, an offset parent can be specified to indicate that
    /// the blend is offset from the parent by a fixed amount, and will compute its resulting radius accordingly.
    /// </summary>
    /// <value>Indicates whether the blend is chained by offset relationship</value>
    bool IsOffsetChain { get; set; }

    /// <summary>
    /// Indicates whether this blend is an offset child of another blend.
    /// </summary>
    bool IsOffsetChild { get; }

    /// <summary>
    /// Indicates whether this blend is the offset parent of a or several child blend(s) in an offset chain.
    /// </summary>
    bool IsOffsetParent { get; }

    /// <summary>
    /// The offset child of this blend, if any.
    /// </summary>
    TBlends OffsetChild { get; }

    /// <summary>
    /// Indicates whether this blend is a baseline blend of a baseline chain, which also involves propagating
    /// any modifications to the child blend(s) in the baseline chain.
    /// </summary>
    bool IsBaseLineChain { get; }
    #endregion
    #region Methods

    /// <summary>
    /// Stores the up offset relation of the child blend to this blend for persistence across container saves
    /// </summary>
    void StoreUpOffsetRelation();

    /// <summary>
    /// Gets the thickness of the blend if it is offset, based on whether this blend is offset parent of a child blend or
    /// offset child of a parent blend.
    /// </summary>
    /// <param name="evaluation">The evaluation of the blend face.</param>
    /// <param name="thickness">The thickness of the blend the object is, based on whether the blend is offset from another,
    /// or another blend is offset from an ancestor of the entity blend.</param>
    /// <returns>Boolean value, true indicates that the implementing object is either offset parent of a child blend or
    /// offset child of a parent blend</returns>
    bool GetThickness(IEvaluation evaluation, out double thickness);
    #endregion
}

/// <summary>
/// Represents an offset relationship between two faces.
/// </summary>
public interface IOffsetRelationship : IFaceRelationship, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IFaceRelationship>, IHasIndirectParentBody, IHasMoniker<IOffsetRelationship>
{
    #region Methods
    /// <summary>
    /// Gets a moniker to this object in terms of the specified evaluation context.
    /// </summary>
    /// <param name="sourceContext">The source context.</param>
    /// <returns></returns>
    IMoniker<IOffsetRelationship> GetTargetMoniker(IEvalContext sourceContext);
    #endregion
    #region Properties

    /// <summary>
    /// Gets a moniker for this definition.
    /// </summary>
    /// <value>The moniker.</value>
    IMoniker<IOffsetRelationship> Moniker { get; }

    /// <summary>
    /// Gets the object's Definition.
    /// </summary>
    /// <value>The definition.</value>
    IOffsetRelationshipDef Definition { get; }

    /// <summary>
    /// Gets or sets the offset value. This must always be positive.
    /// </summary>
    /// <value>The offset.</value>
    double Offset { get; set; }

    /// <summary>
    /// Gets a value indicating if the offset should be in a reverse
    /// direction, i.e. the offset should be in the direction of the
    /// face normal or against it.
    /// </summary>
    /// <value><c>true</c> if this instance is reversed; otherwise, <c>false</c>.</value>
    bool IsReversed { get; }

    /// <summary>
    /// Gets or sets a value determining where the offset is created from.
    /// </summary>
    /// <value>The baseline.</value>
    OffsetRelationshipBaseline Baseline { get; set; }

    /// <summary>
    /// Gets or sets the baseline face.
    /// </summary>
    /// <value>The baseline face.</value>
    INominalFace BaselineFace { get; set; }

    /// <summary>
    /// Gets or sets a value determining whether the offset relationship is between two points or between plane faces.
    /// </summary>
    /// <value>The type of the component relationship.</value>
    OffsetRelationshipType Type { get; set; }
    #endregion
}

/// <summary>
/// Represents the definition of an offset relationship.
/// </summary>
public interface IOffsetRelationshipDef : IDefinition, System.ICloneable, IFaceRelationshipDef
{
    #region Methods

    /// <summary>
    /// Gets the evaluation for the specified context.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns></returns>
    IOffsetRelationship GetEvaluation(IEvalContext context);

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the offset value. This must always be positive.
    /// </summary>
    /// <value>The offset.</value>
    double Offset { get; set; }

    /// <summary>
    /// Gets a value indicating if the offset should be in a reverse
    /// direction, i.e. the offset should be in the direction of the
    /// face normal or against it.
    /// </summary>
    /// <value><c>true</c> if this instance is reversed; otherwise, <c>false</c>.</value>
    bool IsReversed { get; }

    /// <summary>
    /// Gets or sets a value determining where the offset is created from.
    /// </summary>
    /// <value>The baseline.</value>
    OffsetRelationshipBaseline Baseline { get; set; }

    /// <summary>
    /// Gets or sets a value determining whether the offset relationship is between two points or between plane faces.
    /// </summary>
    /// <value>The type of the component relationship.</value>
    OffsetRelationshipType Type { get; set; }

    #endregion
}

/// <summary>
/// A part is used as the definition of a component in an
/// assembly. Parts allow homogenous re-use of
/// bodies, keeping geometry small, while still allowing each occurrence of
/// a part an optional placement transform.
/// </summary>
public interface IPart : IComponentPattern, IPatternBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IPatternContainer, IHasLightWeightOccurrenceVisibility, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, IHasMoniker<IPart>, IEvalSpace, IHasMoniker<IEvalSpace>, IHasMaterial, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings> , IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IConfigurable
{
    #region Methods

    /// <summary>
    /// Sets the face color override.
    /// </summary>
    /// <param name="nomFace">The nom face.</param>
    /// <param name="color">The color.</param>
    void AddFaceColorOverride(INominalFace nomFace, System.Drawing.Color color);

    /// <summary>
    /// Determines whether a face color override has been applied to the specified nominal face.
    /// </summary>
    /// <param name="nomFace">The nom face.</param>
    /// <returns><c>true</c> if the specified nom face has face color override; otherwise, <c>false</c>.</returns>
    bool HasFaceColorOverride(INominalFace nomFace);

    /// <summary>
    /// Clears the face color override.
    /// </summary>
    /// <param name="nomFace">The nom face.</param>
    void RemoveFaceColorOverride(INominalFace nomFace);

    /// <summary>
    /// Sets a color material for the specified evaluation.
    /// </summary>
    /// <param name="eval">The evaluation.</param>
    /// <param name="material">The material.</param>
    void AddColorMaterial(IEvaluation eval, IColorMaterial material);

    /// <summary>
    /// Determines whether a color material override has been applied to the specified evaluation.
    /// </summary>
    /// <param name="eval">The evaluation.</param>
    /// <returns><c>true</c> if the specified evaluation has color material override; otherwise, <c>false</c>.</returns>
    bool HasColorMaterial(IEvaluation eval);

    /// <summary>
    /// Clears the color material override for the specified evaluation.
    /// </summary>
    /// <param name="eval">The eval.</param>
    void RemoveColorMaterial(IEvaluation eval);

    /// <summary>
    /// Gets a moniker to this object in terms of the specified evaluation context.
    /// </summary>
    /// <param name="sourceContext">The source context.</param>
    /// <returns></returns>
    IMoniker<IPart> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// Walks the children of the specified type.
    /// </summary>
    /// <typeparam name="TChild">The type of the children.</typeparam>
    /// <param name="rootPart">The root part.</param>
    /// <returns>The children.</returns>
    System.Collections.Generic.IEnumerable<TChild> WalkChildren<TChild>(IPart rootPart = null) where TChild : class, IEvaluation;

    /// <summary>
    /// Gets the mating dependencies of the specified component.
    /// </summary>
    /// <param name="component">The component.</param>
    /// <param name="option">The filter option.</param>
    /// <param name="bothWays">if set to <c>true</c> [both ways].</param>
    /// <returns>The mating dependencies.</returns>
    System.Collections.Generic.IList<MatingDependency> GetMatingDependencies(IComponent component, MatingDependencyFilter option, bool bothWays);

    /// <summary>
    /// Gets the face relationships of the specified type for a nominal face.
    /// </summary>
    /// <typeparam name="TFaceRelationship">The type of the face relationship.</typeparam>
    /// <param name="nomFace">The nom face.</param>
    /// <returns>The face relationships.</returns>
    System.Collections.Generic.ICollection<TFaceRelationship> GetFaceRelationships<TFaceRelationship>(INominalFace nomFace) where TFaceRelationship : class, IFaceRelationship;

    /// <summary>
    /// Gets the face group of the specified type for a nominal face.
    /// </summary>
    /// <typeparam name="TFaceGroup">The type of the face group.</typeparam>
    /// <param name="nomFace">The nom face.</param>
    /// <returns>The face group.</returns>
    TFaceGroup GetFaceGroup<TFaceGroup>(INominalFace nomFace) where TFaceGroup : class, IFaceGroup;

    /// <summary>
    /// Gets the composite face relationship of the specified type for a nominal face.
    /// </summary>
    /// <typeparam name="TCompositeFaceRelationship">The type of the composite face relationship.</typeparam>
    /// <param name="nomFace">The nom face.</param>
    /// <returns>The composite face relationship.</returns>
    TCompositeFaceRelationship GetCompositeFaceRelationship<TCompositeFaceRelationship>(INominalFace nomFace) where TCompositeFaceRelationship : class, ICompositeFaceRelationship;

    /// <summary>
    /// Gets the composite edge relationship of the specified type for a nominal edge.
    /// </summary>
    /// <typeparam name="TCompositeEdgeRelationship">The type of the composite edge relationship.</typeparam>
    /// <param name="nomEdge">The nom edge.</param>
    /// <returns>The composite edge relationship.</returns>
    TCompositeEdgeRelationship GetCompositeEdgeRelationship<TCompositeEdgeRelationship>(INominalEdge nomEdge) where TCompositeEdgeRelationship : class, ICompositeEdgeRelationship;

    /// <summary>
    /// Determines whether this part is concealed inside the specified containing assembly.
    /// </summary>
    /// <param name="containingAssembly">The containing assembly.</param>
    /// <returns><c>true</c> if this part is concealed inside the assembly; otherwise, <c>false</c>.</returns>
    bool IsConcealedInside(IPart containingAssembly);

    #endregion
    #region Properties

    /// <summary>
    /// Gets or sets the default edge treatment.
    /// </summary>
    /// <value>The default edge treatment.</value>
    IDefaultEdgeTreatment DefaultEdgeTreatment { get; set; }

    /// <summary>
    /// Gets the edge treatment table.
    /// </summary>
    /// <value>The edge treatment table.</value>
    System.Collections.Generic.IDictionary<INominalEdge, IEdgeTreatment> EdgeTreatmentTable { get; }

    /// <summary>
    /// Gets the face treatment table.
    /// </summary>
    /// <value>The face treatment table.</value>
    System.Collections.Generic.IDictionary<INominalFace, IFaceTreatment> FaceTreatmentTable { get; }

    /// <summary>
    /// Gets a dictionary keyed to nominal faces that return a collection attributes.
    /// </summary>
    /// <value>The face attributes dictionary.</value>
    OblaLio.Collections.IMultiValueDictionary<INominalFace, IEvaluation> FaceAttributes { get; }

    /// <summary>
    /// Gets a dictionary keyed to nominal edges that return a collection attributes.
    /// </summary>
    /// <value>The edge attributes dictionary.</value>
    OblaLio.Collections.IMultiValueDictionary<INominalEdge, IEvaluation> EdgeAttributes { get; }

    /// <summary>
    /// Gets the thread table.
    /// </summary>
    /// <value>The thread table.</value>
    INominalThreadTable ThreadTable { get; }

    /// <summary>
    /// Gets the constant world system [root coordinate system].
    /// </summary>
    /// <value>The world origin.</value>
    ICoordinateSystem WorldOrigin { get; }

    /// <summary>
    /// Determines whether the part has a mirror relationship.  Such a Part may not also have Planar or Local relationships.
    /// </summary>
    /// <value><c>true</c> if this instance has mirror relationships; otherwise, <c>false</c>.</value>
    bool HasMirrorRelationships { get; }

    /// <summary>
    /// Determines whether the part has a local mirror relationship.  Such a Part may not have Planar or full Mirror relationships, but may have a SymmetricP1AssemblyRelationship.
    /// </summary>
    /// <value><c>true</c> if this instance has other relationships; otherwise, <c>false</c>.</value>
    bool HasLocalMirrorRelationships { get; }

    /// <summary>
    /// Gets a moniker for this definition.
    /// </summary>
    /// <value>The moniker.</value>
    IMoniker<IPart> Moniker { get; }

    /// <summary>
    /// Gets the object's Definition.
    /// </summary>
    /// <value>The definition.</value>
    IPartDef Definition { get; }

    /// <summary>
    /// Gets or sets the parent design.
    /// </summary>
    /// <value>The parent.</value>
    IDesign Parent { get; set; }

    /// <summary>
    /// Gets the components.
    /// </summary>
    /// <value>The components.</value>
    System.Collections.Generic.IList<IComponent> Components { get; }

    /// <summary>
    /// Gets the mating conditions.
    /// </summary>
    /// <value>The mating conditions.</value>
    System.Collections.Generic.IList<IMatingCondition> MatingConditions { get; }

    /// <summary>
    /// Gets the bodies.
    /// </summary>
    /// <value>The bodies.</value>
    System.Collections.Generic.IList<INominalBody> Bodies { get; }

    /// <summary>
    /// Walks all bodies.
    /// </summary>
    /// <value>All bodies.</value>
    System.Collections.Generic.IEnumerable<INominalBody> WalkAllBodies { get; }

    /// <summary>
    /// Walks the bodies that are not concealed.
    /// </summary>
    /// <value>The unconcealed bodies.</value>
    System.Collections.Generic.IEnumerable<INominalBody> WalkUnConcealedBodies { get; }

    /// <summary>
    /// Walks the parts that are not concealed.
    /// </summary>
    /// <value>The unconcealed parts.</value>
    System.Collections.Generic.IEnumerable<IPart> WalkUnConcealedParts { get; }

    /// <summary>
    /// Gets the datums.
    /// </summary>
    /// <value>The datums.</value>
    System.Collections.Generic.IList<IDatum> Datums { get; }

    /// <summary>
    /// Walks the datums.
    /// </summary>
    /// <value>The datums.</value>
    System.Collections.Generic.IEnumerable<IDatum> WalkDatums { get; }

    /// <summary>
    /// Walks the parts.
    /// </summary>
    /// <value>The parts.</value>
    System.Collections.Generic.IEnumerable<IPart> WalkParts { get; }

    /// <summary>
    /// Walks the part masters.
    /// </summary>
    /// <value>The part masters.</value>
    System.Collections.Generic.IEnumerable<IPart> WalkPartMasters { get; }

    /// <summary>
    /// Gets the bills of materials.
    /// </summary>
    /// <value>The bills of materials.</value>
    System.Collections.Generic.IList<IBillOfMaterials> BillsOfMaterials { get; }

    /// <summary>
    /// Gets the reference images.
    /// </summary>
    /// <value>The reference images.</value>
    System.Collections.Generic.IList<IRefImage> RefImages { get; }

    /// <summary>
    /// Gets the spot welds.
    /// </summary>
    /// <value>The spot welds.</value>
    System.Collections.Generic.IList<ISpotWeld> SpotWelds { get; }

    /// <summary>
    /// Gets the welds.
    /// </summary>
    /// <value>The welds.</value>
    System.Collections.Generic.IList<IWeldObject> Welds { get; }

    /// <summary>
    /// Gets the design bodies.
    /// </summary>
    /// <value>The design bodies.</value>
    System.Collections.Generic.IList<IDesignBody> DesignBodies { get; }

    /// <summary>
    /// Gets the meshes.
    /// </summary>
    /// <value>The meshes.</value>
    System.Collections.Generic.IList<IMesh> Meshes { get; }

    /// <summary>
    /// Walks all meshes.
    /// </summary>
    /// <value>All meshes.</value>
    System.Collections.Generic.IEnumerable<IMesh> WalkAllMeshes { get; }

    /// <summary>
    /// Gets or sets the part type.
    /// </summary>
    /// <value>The part type.</value>
    PartType Type { get; set; }

    /// <summary>
    /// Gets or sets the share topology type.
    /// </summary>
    /// <value>The share topology type.</value>
    ShareTopologyType ShareTopology { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the part uses legacy share topology.
    /// </summary>
    /// <value><c>true</c> if legacy share topology is used; otherwise, <c>false</c>.</value>
    bool HasLegacyShareTopology { get; set; }

    /// <summary>
    /// Gets or sets the configurable root.
    /// </summary>
    /// <value>The configurable root.</value>
    IConfigurable ConfigurableRoot { get; set; }
    #endregion
}

/// <summary>
/// Extends the component interface for evaluations derived from definition parts.
/// </summary>
public interface IPartComponent : IComponent, ITransformInstance, IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, Geometry.IBounded, IHasMoniker<IPartComponent>, IHasName
{
    #region Methods
    /// <summary>Gets a moniker to this object in terms of the specified evaluation context.</summary>
    /// <param name="sourceContext">The source context.</param>
    IMoniker<IPartComponent> GetTargetMoniker(IEvalContext sourceContext);

    #endregion
    #region Properties

    /// <summary>
    /// Gets a moniker for this definition.
    /// </summary>
    /// <value>The moniker.</value>
    IMoniker<IPartComponent> Moniker { get; }

    /// <summary>
    /// Gets the object's Definition.
    /// </summary>
    /// <value>The definition.</value>
    IPartComponentDef Definition { get; }

    /// <summary>
    /// Gets or sets the parent.
    /// </summary>
    /// <value>The parent.</value>
    IPart Parent { get; set; }
    #endregion
}

/// <summary>
/// Extends the component interface for definitions derived from definition parts.
/// </summary>
public interface IPartComponentDef : IComponentDef, ITransformInstanceDef, IInstanceDef, IDefinition, System.ICloneable, IUsageCountUser
{
    #region Methods

    /// <summary>
    /// Gets the evaluation for the specified context.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns></returns>
    IPartComponent GetEvaluation(IEvalContext context);

    #endregion
}

/// <summary>
/// Defines the occurrenceed interface for an IPartComponent.
/// </summary>
public interface IPartComponentOcc : IPartComponent, IComponent, ITransformInstance, IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, Geometry.IBounded, IHasMoniker<IPartComponent>, IHasName, IOccurrence<IPartComponent>, IOccurrence, IHasMoniker<IOccurrence>, IComponentOcc, IOccurrence<IComponent>, ITransformInstanceOcc, IOccurrence<ITransformInstance>, IInstanceOcc, IOccurrence<IInstance>, ITransformOcc
{
    #region Properties
    /// <summary>
    /// Gets the original evaluation that this evaluation occurs.
    /// </summary>
    /// <value>The original.</value>
    IPartComponent Original { get; }
    /// <summary>
    /// Gets the master evaluation for the occurrence chain.
    /// This will have the same runtime type and Definition as this evaluation, but with an identity Transform.
    /// </summary>
    /// <value>The master.</value>
    new IPartComponent Master { get; }
    #endregion
    #region Events
    #endregion
}

/// <summary>
/// Definition that corresponds to a part used in an assembly.
/// </summary>
public interface IPartDef : IDefinition, System.ICloneable, IUsageCounted, IUsageCountUser, IEvalSpaceDef, IHasMaterialDef, IAssemblyConfigurations
{
    #region Methods

    /// <summary>
    /// Gets the evaluation for the specified context.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns></returns>
    IPart GetEvaluation(IEvalContext context);
    #endregion
    #region Properties

    /// <summary>
    /// Gets the pattern base.
    /// </summary>
    /// <value>The pattern base.</value>
    PatternBase PatternBase { get; set; }

    /// <summary>
    /// Gets or sets the moniker to the default edge treatment.
    /// </summary>
    /// <value>The default edge treatment.</value>
    IMoniker<IDefaultEdgeTreatment> DefaultEdgeTreatment { get; set; }

    /// <summary>
    /// Gets a value indicating whether this instance is root part.
    /// </summary>
    /// <value><c>true</c> if this instance is root part; otherwise, <c>false</c>.</value>
    bool IsRootPart { get; }

    /// <summary>
    /// Gets or sets the part type.
    /// </summary>
    /// <value>The part type.</value>
    PartType Type { get; set; }

    /// <summary>
    /// Gets or sets the share topology type.
    /// </summary>
    /// <value>The share topology type.</value>
    ShareTopologyType ShareTopology { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the part uses legacy share topology.
    /// </summary>
    /// <value><c>true</c> if legacy share topology is used; otherwise, <c>false</c>.</value>
    bool HasLegacyShareTopology { get; set; }
    #endregion
}

/// <summary>
/// Interface for Part instances.
/// </summary>
public interface IPartOcc : IOccurrence<IComponentPattern>, IOccurrence, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOccurrence>, IOccurrence<IPatternContainer>, IPatternBaseOcc, IPatternBase, IOccurrence<IPatternBase>, IEvaluationOcc, IOccurrence<IEvaluation>, IPart, IComponentPattern, IPatternContainer, IHasLightWeightOccurrenceVisibility, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, IHasMoniker<IPart>, IEvalSpace, IHasMoniker<IEvalSpace>, IHasMaterial, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings> , IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IConfigurable, IOccurrence<IPart>, IOccurrence<IHasVisibility>, ITransformOcc, IEvalSpaceOcc, IOccurrence<IEvalSpace>
{
    #region Properties
    /// <summary>
    /// Gets the original evaluation that this evaluation occurs.
    /// </summary>
    /// <value>The original.</value>
    IPart Original { get; }
    /// <summary>
    /// Gets the master evaluation for the occurrence chain.
    /// This will have the same runtime type and Definition as this evaluation, but with an identity Transform.
    /// </summary>
    /// <value>The master.</value>
    new IPart Master { get; }
    #endregion
    #region Events
    #endregion
}

/// <summary>
/// Provides access to a part.
/// </summary>
public interface IPartProvider : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
{
    #region Methods
    /// <summary>
    /// Tries to get part specified provider.
    /// </summary>
    /// <param name="part">The part.</param>
    /// <returns>System.Boolean.</returns>
    bool TryGetPart(out IPart part);
    #endregion
}

/// <summary>
/// Represents a pattern of components.
/// </summary>
public interface IPattern : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IPattern>, IHasVisibility, IPatternBase
{
    #region Methods

    /// <summary>
    /// Gets a moniker to this object in terms of the specified evaluation context.
    /// </summary>
    /// <param name="sourceContext">The source context.</param>
    /// <returns></returns>
    IMoniker<IPattern> GetTargetMoniker(IEvalContext sourceContext);
    #endregion
    #region Properties

    /// <summary>
    /// Gets a moniker for this definition.
    /// </summary>
    /// <value>The moniker.</value>
    IMoniker<IPattern> Moniker { get; }

    /// <summary>
    /// Gets the object's Definition.
    /// </summary>
    /// <value>The definition.</value>
    IPatternDef Definition { get; }

    /// <summary>
    /// Gets the parent part that owns this pattern.
    /// </summary>
    /// <value>The parent.</value>
    IPart Parent { get; set; }

    /// <summary>
    /// Gets the collection of all the members in the pattern.
    /// </summary>
    /// <value>The members.</value>
    System.Collections.Generic.IList<IPatternMember> Members { get; }

    #endregion
}

/// <summary>
/// Interface for the base of patterns which allows a common access
/// to its members and transforms.
/// </summary>
public interface IPatternBase : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
{
    #region Methods
    /// <summary>
    /// Tries to get the common point specified ignore common faces.
    /// </summary>
    /// <param name="ignoreCommonFaces">if set to <c>true</c> [ignore common faces].</param>
    /// <param name="origin">The origin.</param>
    /// <returns>System.Int32.</returns>
    int TryGetPatternOrigin(bool ignoreCommonFaces, out Geometry.Point3D origin);
    #endregion
    #region Properties

    /// <summary>
    /// Gets or sets the pattern base.
    /// </summary>
    /// <value>The pattern base.</value>
    PatternBase PatternBase {get; set;}

    /// <summary>
    /// Gets the members.
    /// </summary>
    /// <value>The members.</value>
    System.Collections.Generic.IList<IPatternMemberBase> Members { get; }

    /// <summary>
    /// Gets the transforms for each member of the pattern.
    /// </summary>
    /// <value>The transforms.</value>
    System.Collections.Generic.IList<Geometry.Matrix> Transforms { get; }
    #endregion
}

/// <summary>
/// Interface for pattern base occurrence.
/// </summary>
public interface IPatternBaseOcc : IPatternBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IOccurrence<IPatternBase>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
{
    #region Properties
    /// <summary>
    /// Gets the original evaluation that this evaluation occurs.
    /// </summary>
    /// <value>The original.</value>
    IPatternBase Original { get; }
    /// <summary>
    /// Gets the master evaluation for the occurrence chain.
    /// This will have the same runtime type and Definition as this evaluation, but with an identity Transform.
    /// </summary>
    /// <value>The master.</value>
    new IPatternBase Master { get; }
    #endregion
    #region Events
    #endregion
}

/// <summary>
/// Interface for a container of patterns.
/// </summary>
public interface IPatternContainer : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
{
    #region Properties
    /// <summary>
    /// Gets the patterns.
    /// </summary>
    /// <value>The patterns.</value>
    System.Collections.Generic.ICollection<IPatternBase> Patterns { get; }
    #endregion
}

/// <summary>
/// Contains data about how the pattern is driven.
/// </summary>
public interface IPatternDatumFeature : IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility
{
    #region Methods

    /// <summary>
    /// Tries to get simulated datum specified axis.
    /// </summary>
    /// <param name="axis">The axis.</param>
    /// <returns>System.Boolean.</returns>
    bool TryGetSimulatedDatum(out Geometry.ILine axis);
    #endregion
    #region Properties

    /// <summary>
    /// Gets the definition for this object.
    /// </summary>
    /// <value>The definition.</value>
    IPatternDatumFeatureDef Definition { get; }
    #endregion
}

/// <summary>
/// Definition for a Pattern Datum Feature.
/// </summary>
public interface IPatternDatumFeatureDef : IDatumFeatureDef, IVersionedDefinition, IDefinition, System.ICloneable, IHasLayerDef, IHasVisibilityDef
{
    #region Methods

    /// <summary>
    /// Gets the evaluation.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns>IPatternDatumFeature.</returns>
    IPatternDatumFeature GetEvaluation(IEvalContext context);
    #endregion
}

/// <summary>
/// Definition for an IPattern.
/// </summary>
public interface IPatternDef : IDefinition, System.ICloneable
{
    /// <summary>
    /// Gets the evaluation for the specified context.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <returns></returns>
    IPattern GetEvaluation(IEvalContext context);

    /// <summary>
    /// Gets the pattern base.
    /// </summary>
    /// <value>The pattern base.</value>
    PatternBase PatternBase { get; set; }
}

}
