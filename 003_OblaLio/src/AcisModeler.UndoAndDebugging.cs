using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;
using AcisBodyWrapper = OblaLio.Modeler.Acis.Body;

public partial class AcisModeler
{
    /// <summary>
    /// Each call returns a new loft modeler.
    /// </summary>
    public virtual ILoftModeler CreateLoftModeler()
    {
        return new LoftModelerKernel();
    }

    /// <summary>
    /// Sews the given sheet bodies into the first one and returns the bodies that remain.
    /// </summary>
    public virtual void StitchBodies(ICollection<ISolidBody> sheetbodies, out ICollection<ISolidBody> resultbodies, double tolerance, ITracker tracker)
    {
        resultbodies = null;
        ISolidBody firstBody = null;
        var otherBodies = new List<ISolidBody>();
        // The first body enumerated becomes the sew target and the rest are sewn into it.
        // sheetbodies must hold at least one body, or firstBody stays null for the call below.
        foreach (var body in sheetbodies)
        {
            if (firstBody == null)
                firstBody = body;
            else
                otherBodies.Add(body);
        }

        ((ISolidBodyInternal)firstBody).Sew(otherBodies, tolerance, false, tracker, null);

        // Only bodies not deleted after Sew are returned. The first body comes first, then the
        // others in input order.
        resultbodies = new List<ISolidBody>();
        if (!firstBody.IsDeleted)
            resultbodies.Add(firstBody);

        foreach (var body in sheetbodies)
        {
            // Reference comparison, so repeats of the first body in the input are not added twice.
            if (body == firstBody)
                continue;
            if (!body.IsDeleted)
                resultbodies.Add(body);
        }
    }

    /// <summary>
    /// Does nothing; resultbodies is left as the caller passed it.
    /// </summary>
    public virtual void GetBodiesTessellation(ICollection<Tuple<ISolidBody, TessellationInfo, ICollection<KeyValuePair<IFace, TessellationInfo>>>> tessInfo, ref ICollection<IBodyRendering> resultbodies)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool ArePointsOnFace(IFace face, ICollection<Point3D> facePoints, double tol)
    {
        // Stops at the first point that fails. An empty point collection returns true.
        foreach (Point3D point in facePoints)
        {
            if (!Module1.sxh(face, point, tol))
                return false;
        }
        return true;
    }

    #region Geometry
    public virtual void OptimizeVertexPrecision(ICollection<IVertex> vertices, ITracker tracker)
    {
        throw new NotImplementedException("Not implemented for ACIS.");
    }

    public virtual void FindMiniumRadiusOfCurvature(IFace iface,
        ICollection<Pair<double, SurfaceEvaluation>> results)
    {
        // Defaults useSurfaceDomain to false.
        FindMiniumRadiusOfCurvature(iface, results, false);
    }
    public virtual void FindMiniumRadiusOfCurvature(IFace iface,
        ICollection<Pair<double, SurfaceEvaluation>> results,
        bool useSurfaceDomain)
    {
        throw new NotImplementedException("AcisModeler::FindMiniumRadiusOfCurvature" + " Not implemented for ACIS.");
    }


    /// <summary>
    /// Offsets body faces by amount specified for faces.
    /// </summary>
    public virtual bool OffsetBodyFaces(ISolidBody body, ICollection<KeyValuePair<IFace, double>> faceData, OffsetBodyFacesOptions opts, out OffsetErrorInfo errorInfo, ITracker tracker)
    {

        throw new NotImplementedException("AcisModeler::OffsetBodyFaces" + " Not implemented for ACIS.");
    }

    /// <summary>
    /// Stitch a collection of edges bodies together.
    /// </summary>
    /// <param name="bodyToTrackerMap">The bodies and their trackers.</param>
    /// <param name="stitchTol">The stitch tolerance.</param>
    /// <param name="progressTracker">The progress tracker / status bar.</param>
    /// <returns>true if one body result returned</returns>
    public virtual bool MakeEdgesConformalByStitching(IDictionary<ISolidBody, ITracker> bodyToTrackerMap, double stitchTol, IProgressTrackerTask progressTracker)
    {
        return FPQWrapper.MakeBodyEdgesConformal(bodyToTrackerMap, stitchTol);
    }

    /// <summary>
    /// Stop current ACIS modeler operation.
    /// </summary>
    public virtual void SignalAbort()
    {
        //interrupts are inconsistently enabled in acis, so its simpler to
        //just swallow them for now by setting this to 'true'.  We had problems
        //with characterizer and ACIS4 continuously calling into SignalAbort
        //after it was called once, so we have to enable this setting at the
        //risk of the modeler crashing.

        if (IncubatorOptions.ACISForceAbort)
        {
            if (Module1.abzb())
            {
                // FLUSH_INTERRUPTS
                Module1.abxx();
            }
        }
        else
        {
            // SPAinterrupt_data::iset
            Module1.abxw();

            // The managed progress flag is set only on this branch. With ACISForceAbort on,
            // ACISWrapperProgress is not marked from here.
            ACISWrapperProgress.SetInterrupted(true);
        }
    }

    /// <summary>
    /// Determine if the modeler has been aborted.
    /// </summary>
    /// <returns>
    /// true, if the modeler has been aborted, else false.
    /// </returns>
    public virtual bool IsAborted()
    {
        // Reads native state only; the managed flag set in SignalAbort is not consulted.
        return Module1.abxv();
    }

    /// <summary>
    /// Create a new transaction, and starts it. 
    /// </summary>
    /// <returns>Transaction</returns>
    public virtual unsafe ITransaction CreateTransaction()
    {
        Module1.get_default_stream(0);
        // A new undo mark is made only when a current mark exists. m_currentMark is read after
        // that call, so the transaction gets whichever mark is current by then.
        if (!m_currentMark.IsEmpty)
            this.CreateUndoMark();

        return new AcisTransaction(m_currentMark);
    }

    /// <summary>
    /// The current active undo mark.
    /// </summary>
    public virtual IUndoMark CurrentUndoMark
    {
        get { return this.m_currentMark; }
    }

    /// <summary>
    /// Gets the undo marks, or the root mark if undo marks are not enabled.
    /// 
    /// WARNING: Not fully implemented. Write ACIS customer specific code if needed.
    /// </summary>
    public virtual IList<IUndoMark> UndoMarks
    {
        // Undo mark queries return fixed values: null for the lists and marks, false for the
        // checks. Callers must accept null.
        get { return null; }
    }

    public virtual bool AnyChangesAfterRootMark
    {
        get { return false; }
    }

    public virtual IUndoMark RootMark
    {
        get { return null; }
    }

    public virtual bool DoesContainUndoMark(IUndoMark mark)
    {
        return false;
    }

    /// <summary>
    /// State ids of new marks count up from 1, so a later mark has a larger id (CompareOrderOfMark).
    /// </summary>
    private int m_nextStateId = 1;

    /// <summary>
    /// Target of the marks made from now on (set through ActiveTarget).
    /// </summary>
    private int m_activeTarget;

    /// <summary>
    /// Makes a mark on the default history stream of the kernel for the active target, and makes it current.
    /// </summary>
    public virtual unsafe IUndoMark CreateUndoMark()
    {
        AcisUndoMark mark = new AcisUndoMark(m_activeTarget, Module1.get_default_stream(0), m_nextStateId++);
        undoMarkMap[mark.StateId()] = mark;
        m_currentMark = mark;
        return mark;
    }

    /// <summary>
    /// Makes the given mark current. The kernel stand-in keeps no states, so there is no kernel state to restore.
    /// </summary>
    public virtual void GotoMark(IUndoMark mark)
    {
        m_currentMark = (AcisUndoMark)mark;
    }

    /// <summary>
    /// Rolls the changes made since the current mark back, staying on that mark.
    /// </summary>
    public virtual bool Recover()
    {
        if (m_currentMark == null)
            return false;
        GotoMark(m_currentMark);
        return true;
    }

    public virtual void DeleteMarkAndOlder(IUndoMark mark)
    {
        AcisUndoMark acisMark = (AcisUndoMark)mark;
        foreach (AcisUndoMark older in new List<AcisUndoMark>(undoMarkMap.Values))
        {
            if (older.Target == acisMark.Target && older.StateId() <= acisMark.StateId())
            {
                older.deleted = true;
                undoMarkMap.Remove(older.StateId());
            }
        }
    }

    /// <summary>
    /// Deletes the marks of the target; the current mark goes too only when forced.
    /// </summary>
    public virtual void DeleteAllMarks(int target, bool force)
    {
        foreach (AcisUndoMark mark in new List<AcisUndoMark>(undoMarkMap.Values))
        {
            if (mark.Target == target && (force || mark != m_currentMark))
            {
                mark.deleted = true;
                undoMarkMap.Remove(mark.StateId());
            }
        }
    }

    /// <summary>
    /// Marks of one target are ordered by their state ids; marks of other targets, or of another modeler, are not ordered.
    /// </summary>
    public virtual int? CompareOrderOfMark(IUndoMark mark1, IUndoMark mark2)
    {
        AcisUndoMark first = mark1 as AcisUndoMark;
        AcisUndoMark second = mark2 as AcisUndoMark;
        if (first == null || second == null || first.Target != second.Target)
            return null;
        return first.StateId().CompareTo(second.StateId());
    }

    /// <summary>
    /// The mark made next after fromMark on its target, or null when there is none.
    /// </summary>
    public virtual IUndoMark RedoMark(IUndoMark fromMark)
    {
        AcisUndoMark from = (AcisUndoMark)fromMark;
        AcisUndoMark next = null;
        foreach (AcisUndoMark mark in undoMarkMap.Values)
        {
            if (mark.Target == from.Target && mark.StateId() > from.StateId() && (next == null || mark.StateId() < next.StateId()))
                next = mark;
        }
        return next;
    }
    #endregion

    #region Debugging

    /// <summary>
    /// Debugging, returns a report of memory use.
    /// </summary>
    /// <returns>
    /// A string reporting memory use.
    /// </returns>
    public virtual string DebugGetMemoryUseReport()
    {
        // An empty prefix means the report stands alone.
        return DebugGetMemoryUseReport(string.Empty);
    }

    /// <summary>
    /// Debugging, returns a report of memory use: the kernel's allocations through the program's allocator, and the
    /// modeler curves and surfaces made and still alive. Each line starts with the prefix.
    /// </summary>
    public virtual string DebugGetMemoryUseReport(string prefix)
    {
        System.Text.StringBuilder report = new System.Text.StringBuilder();
        report.AppendLine(prefix + "Modeler allocations: " + OblaLioMallocCallCount + ", frees: " + OblaLioFreeCallCount + ", active: " + OblaLioMallocActiveCount);
        report.AppendLine(prefix + "Modeler curves allocated: " + nAllocatedModelerCurves + ", active: " + nActiveModelerCurves);
        report.AppendLine(prefix + "Modeler surfaces allocated: " + nAllocatedModelerSurfaces + ", active: " + nActiveModelerSurfaces);
        return report.ToString();
    }

    /// <summary>
    /// Debugging, writes a report of memory use.
    /// </summary>
    /// <param name="prefix">
    /// A prefix, in case the report is combined with a previous report.
    /// </param>
    public virtual void DebugWriteMemoryUseReport(string prefix)
    {
        DebugOrTrace.WriteLine(DebugGetMemoryUseReport(prefix));
    }

    public virtual void DebugWriteMemoryUseReport()
    {
        DebugOrTrace.WriteLine(DebugGetMemoryUseReport());
    }

    public virtual unsafe void DebugDummyFacetBody(ISolidBody body,
        OblaLio.Geometry.TessellationInfo tessellationInfo = null)
    {
        // Get the body
        if (body != null && !body.IsDeleted)
        {
            // The cast throws InvalidCastException if body is not an AcisBodyWrapper.
            BODY* acisBody = ((AcisBodyWrapper)body).GetAcisBody();
            if (acisBody != null)
            {
                Module1.DummyFacetBody(acisBody, null, tessellationInfo);
            }
        }
    }

    /// <summary>
    /// Get status info on the current Modeler.  Could be memory stress information, etc.
    /// </summary>
    public virtual IModelerReport GetStatus()
    {
        throw new NotImplementedException("AcisModeler::GetStatus" + " Not implemented for ACIS.");
    }

    /// <summary>
    /// Debugging, the number of active ACIS allocations. Ideally adds up to 0, after
    /// OblaLio.Api.V2.DocumentSaveOptions.LazyLoadingMode.NoLazyLoading is set, 
    /// all lazy loaded parts are unloaded, and no addins are activated.
    /// </summary>
    public virtual long DebugActiveAllocationCount
    {
        // Malloc call count minus free call count.
        get { return OblaLioMallocActiveCount; }
    }

    /// <summary>
    /// Debugging, keeps track of the total number of modeler curves allocated,
    /// </summary>
    /// <returns>
    /// Total number of modeler curves allocated.
    /// </returns>
    public virtual long TotalModelerCurvesAllocated
    {
        get { return nAllocatedModelerCurves; }
    }

    /// <summary>
    /// Debugging, keeps track of the number of active modeler curves,
    /// </summary>
    /// <returns>
    /// Number of active modeler curves.
    /// </returns>
    public virtual long ActiveModelerCurvesAllocated
    {
        get { return nActiveModelerCurves; }
    }

    /// <summary>
    /// Debugging, keeps track of the total number of modeler surfaces allocated,
    /// </summary>
    /// <returns>
    /// Total number of modeler surfacess allocated.
    /// </returns>
    public virtual long TotalModelerSurfacesAllocated
    {
        get { return nAllocatedModelerSurfaces; }
    }

    /// <summary>
    /// Debugging, keeps track of the number of active modeler surfaces,
    /// </summary>
    /// <returns>
    /// Number of active modeler surfaces.
    /// </returns>
    public virtual long ActiveModelerSurfacesAllocated
    {
        get { return nActiveModelerSurfaces; }
    }

    /// <summary>
    /// Debugging, returns a string count of active modeler curves and surfaces.
    /// </summary>
    public virtual string ModelerCurveAndSurfaceCount
    {
        get
        {
            return string.Format
            ("Total curves allocated: {0}, Active curves allocated: {1}; " +
             "Total surfaces allocated: {2}, Active surfaces allocated: {3}",
             nAllocatedModelerCurves, nActiveModelerCurves,
             nAllocatedModelerSurfaces, nActiveModelerSurfaces);
        }
    }

    /// <summary>
    /// Generic Debug entrypoint in which all the details of the entity associated
    /// with the given key is returned.
    /// </summary>
    /// <param name="key">the key</param>
    /// <param name="extended">whether to return extended details or not</param>
    /// <returns>single string detailing entity</returns>
    public virtual unsafe string DebugGetEntityString(int key, bool extended)
    {
        return GetEntityString(Module1.ykt(key), extended);
    }

    /// <summary>
    /// Generic Debug entrypoint in which all the details of the entity associated
    /// with the given key is returned.
    /// </summary>
    /// <param name="key">the key</param>
    /// <returns>single string detailing entity</returns>
    public virtual unsafe string DebugGetEntityString(int key)
    {
        // Non-extended form of the overload above.
        return GetEntityString(Module1.ykt(key), false);
    }

    /// <summary>
    /// These instance properties read static fields, so every AcisModeler reports the same values.
    /// </summary>
    public virtual bool CheckArguments { get { return m_CheckArguments; } set { m_CheckArguments = value; } }
    public virtual bool CheckContinuity { get { return m_CheckContinuity; } set { m_CheckContinuity = value; } }
    public virtual bool CheckSelfIntersection { get { return m_CheckSelfIntersection; } set { m_CheckSelfIntersection = value; } }
    public virtual int ModelerInternalChecksLevel { get { return m_ModelerInternalChecksLevel; } set { m_ModelerInternalChecksLevel = value; } }
    public virtual bool AllowNonManifoldVertex { get { return GetAllowNonManifoldVertex(); } set { SetAllowNonManifoldVertex(value); } }
    public virtual bool AllowNonManifoldEdge { get { return GetAllowNonManifoldEdge(); } set { SetAllowNonManifoldEdge(value); } }
    public virtual bool ReturnTightBoundingBoxes { get { return GetReturnTightBoundingBoxes(); } set { SetReturnTightBoundingBoxes(value); } }
    public virtual bool AllowInterrupts { get { return GetAllowInterrupts(); } set { SetAllowInterrupts(value); } }
    public virtual bool JournalCalls { get { return GetJournalCalls(); } set { SetJournalCalls(value); } }

    public virtual Point3D[] GetFitCubicBezierCurvesPoints(IEnumerable<Point3D> polyLine, int count, double fitTol, bool periodic)
    {
        return SplineFactory.GetFitCubicBezierCurvesPoints(polyLine, count, fitTol, periodic);
    }
    public virtual IModelerSurface surfaceEvalfromEB_create2(IExpressionBundle equation, double minX, double maxX, double minY, double maxY)
    {
        // Always returns null.
        return null;
    }

    public virtual bool SolidMeshGap(ISolidBody body, IFacetBody facetBody, ref double gap)
    {
        throw new NotImplementedException("AcisModeler::IFacetModeler_SolidMeshGap" + " Not implemented for ACIS.");
    }

    public virtual bool WarpMeshGaps(ISolidBody bodyO, ISolidBody bodyW, IFacetBody facetBodyO, IFacetBody facetBodyW, double fitTol, ref double gap0, ref double gap1)
    {
        throw new NotImplementedException("AcisModeler::IFacetModeler_WarpMeshGaps" + " Not implemented for ACIS.");
    }


    public virtual bool IsSelfIntersecting(ITopology iTopo)
    {
        throw new NotImplementedException("AcisModeler::IsSelfIntersecting" + " Not implemented for ACIS.");
    }

    public virtual void FindBoltHoles(ISolidBody body, double cutoffRadiusMax, double fitError, ICollection<ICollection<IFace>> holes)
    {
        throw new NotImplementedException("AcisModeler::FindBoltHoles" + " Not implemented for ACIS.");
    }

    public virtual void FindBoltHoles(ISolidBody body, double cutoffRadiusMax, double fitError, ICollection<KeyValuePair<ICollection<IFace>, bool>> holes)
    {
        throw new NotImplementedException("AcisModeler::FindBoltHoles" + " Not implemented for ACIS.");
    }

    public virtual void FindLogos(IDictionary<IFace, IFaceInfo> facesAndTess, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError, ICollection<ICollection<IFace>> logos)
    {
        throw new NotImplementedException("AcisModeler::FindLogos" + " Not implemented for ACIS.");
    }

    public virtual void FindLogos(ICollection<IFace> faces, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError, ICollection<ICollection<IFace>> logos)
    {
        throw new NotImplementedException("AcisModeler::FindLogos" + " Not implemented for ACIS.");
    }

    public virtual void FindLogos(ISolidBody body, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError, ICollection<ICollection<IFace>> holes)
    {
        throw new NotImplementedException("AcisModeler::FindLogos" + " Not implemented for ACIS.");
    }

    public virtual void FindHelixes(ICollection<IEdge> inTheseEdges, double minRadius, double maxRadius, double radiusErrorTol, ICollection<IHelixRecognizeResult> helices)
    {
        throw new NotImplementedException("AcisModeler::FindHelixes" + " Not implemented for ACIS.");
    }

    public virtual void FindHelixes(ICollection<IEdge> inTheseEdges, double minRadius, double maxRadius, double radiusErrorTol, ICollection<Triple<IModelerHelixCurve, ICollection<IEdge>, double>> helixes)
    {
        throw new NotImplementedException("AcisModeler::FindHelixes" + " Not implemented for ACIS.");
    }

    public virtual void FindHelixes(ICollection<IEdge> inTheseEdges, double minRadius, double maxRadius, double radiusErrorTol, ICollection<Pair<IModelerHelixCurve, ICollection<IEdge>>> helixes)
    {
        throw new NotImplementedException("AcisModeler::FindHelixes" + " Not implemented for ACIS.");
    }
    #endregion
}
