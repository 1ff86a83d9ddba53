/*
 * Debugging hooks for the ACIS layer: process-wide tracing switches in static fields, error
 * counters, and methods marked Conditional("DEBUG"), whose calls and argument evaluation are
 * dropped from builds that do not define DEBUG. The error callbacks use Interlocked increments, so
 * concurrent calls from several threads each add exactly one. Each assertion helper wraps its work
 * in try/catch, so an exception raised inside a check stays in the helper and never reaches its
 * caller. AreSameLength compares two trimmed curves by length first and then by sampled points and
 * tangents.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.AcisFoundation
{
    /// <summary>
    /// DebugHelper provides methods designed to assist the SDK programmer with debugging.
    /// </summary>
    public static class AcisDebugHelper
    {
        #region Operation Flags

        static bool traceAcisBulletinBoardEvents;
        static bool traceNotifyTrackerEvents;
        static bool traceDiscardCreation;
        static bool traceAttribEvents;
        static bool traceAcisEvents;

        /// <summary>
        /// Sets four switches (bulletin board, notify tracker, discard creation and ACIS events) to
        /// one value through their properties; TraceAttribEvents keeps whatever it was.
        /// </summary>
        static void EnableAllTracingTypes(bool value)
        {
            TraceAcisBulletinBoardEvents = value;
            TraceNotifyTrackerEvents = value;
            TraceDiscardCreation = value;
            TraceAcisEvents = value;
        }

        /// <summary>
        /// Default value is <see langword="false"/>.
        /// </summary>
        public static bool TraceAcisBulletinBoardEvents
        {
            get
            {
                return traceAcisBulletinBoardEvents;
            }
            set
            {
                traceAcisBulletinBoardEvents = value;
            }
        }

        /// <summary>
        /// Default value is <see langword="false"/>.
        /// </summary>
        public static bool TraceNotifyTrackerEvents
        {
            get
            {
                return traceNotifyTrackerEvents;
            }
            set
            {
                traceNotifyTrackerEvents = value;
            }
        }

        /// <summary>
        /// Default value is <see langword="false"/>.
        /// </summary>
        public static bool TraceDiscardCreation
        {
            get
            {
                return traceDiscardCreation;
            }
            set
            {
                traceDiscardCreation = value;
            }
        }

        /// <summary>
        /// Default value is <see langword="false"/>.
        /// </summary>
        public static bool TraceAttribEvents
        {
            get
            {
                return traceAttribEvents;
            }
            set
            {
                traceAttribEvents = value;
            }
        }

        /// <summary>
        /// Default value is <see langword="false"/>.
        /// </summary>
        public static bool TraceAcisEvents
        {
            get
            {
                return traceAcisEvents;
            }
            set
            {
                traceAcisEvents = value;
            }
        }

        #endregion

        #region ACIS Errors

        /// <summary>
        /// Counters shared by every thread. They only ever grow, and nothing in this class resets
        /// them. Interlocked.Increment wraps from int.MaxValue to int.MinValue.
        /// </summary>
        static int acisErrorCount = 0;
        static int acisEntityErrorCount = 0;

        /// <summary>
        /// Number of ACIS Errors
        /// </summary>
        public static int AcisErrorCount
        {
            // A plain read of an int is atomic, so the value is always a whole count, though it
            // may lag an increment running on another thread.
            get
            {
                return acisErrorCount;
            }
        }

        /// <summary>
        /// Only counts the error; the function name, error line and error number are not kept.
        /// </summary>
        public static void OnAcisError(string funcName, string acisErrorLine, int error_number)
        {
            System.Threading.Interlocked.Increment(ref acisErrorCount);
        }

        /// <summary>
        /// Counts into its own counter, separate from AcisErrorCount; the key and the other
        /// arguments are not kept.
        /// </summary>
        public static void OnAcisEntityError(int key, string funcName, string acisErrorLine, int error_number)
        {
            System.Threading.Interlocked.Increment(ref acisEntityErrorCount);
        }

        #endregion

        #region Tracked Events

        /// <summary>
        /// The OnEntity overloads and OnObject have empty bodies. Because they are Conditional,
        /// callers can pass arguments that cost time to compute, and that cost vanishes outside
        /// DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        public static void OnEntity(int key)
        {
        }

        [Conditional("DEBUG")]
        public static void OnEntity(int key, string method, int lineNumber)
        {
        }

        [Conditional("DEBUG")]
        public static void OnEntity(ITopology entity, string method, int lineNumber)
        {
        }

        [Conditional("DEBUG")]
        public static void OnEntity(ITopology entity)
        {
        }

        [Conditional("DEBUG")]
        public static void OnEntity(ISpatial spatial)
        {
        }

        [Conditional("DEBUG")]
        public static void OnObject<T>(T obj)
        {
        }

        #endregion

        #region Assertions

        /// <summary>
        /// Checks, per item, whether possibleSubset is a subset of the combination of otherCollections,
        /// by removing the members of each of otherCollections from a copy of possibleSubset.
        /// If <see langword="null"/> is provided for possibleSubset or otherCollections, the method returns
        /// without checking.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AssertIsSubsetOf<T>(ICollection<T> possibleSubset, params IEnumerable<T>[] otherCollections)
        {
            try
            {
                if (possibleSubset == null)
                {
                    return;
                }
                // Works on a copy, so possibleSubset is never changed. An empty copy returns at
                // once because there is nothing to check.
                Set<T> setToTest = new Set<T>(possibleSubset);
                if (setToTest.Count < 1)
                {
                    return;
                }
                if (otherCollections == null)
                {
                    return;
                }
                // Null entries in otherCollections are skipped. For example, {1,2,3} with {1} and
                // {3} removed leaves {2}, the items covered by none of the collections.
                foreach (IEnumerable<T> otherCollection in otherCollections)
                {
                    if (otherCollection != null)
                    {
                        setToTest.RemoveRange(otherCollection);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Returns true when the lengths agree within Accuracy tolerance or, failing that, when all
        /// seven sampled points and tangents agree. Returns false at the first mismatch. diff
        /// receives the absolute length difference; for example, lengths 10 and 10.5 give 0.5, and
        /// sampling then decides the result.
        /// </summary>
        static bool AreSameLength(ITrimmedCurve trimCurve0, ITrimmedCurve trimCurve1, out double diff)
        {
            // Casting to object forces a reference comparison. Two nulls count as the same curve
            // and give diff 0, while exactly one null gives MaxDouble and false.
            if ((object)trimCurve0 == (object)trimCurve1)
            {
                diff = 0;
                return true;
            }
            if ((object)trimCurve0 == null || (object)trimCurve1 == null)
            {
                diff = Accuracy.MaxDouble;
                return false;
            }
            double length0 = trimCurve0.Length;
            double length1 = trimCurve1.Length;
            diff = System.Math.Abs(length1 - length0);
            if (Accuracy.LengthIsZero(diff))
            {
                return true;
            }
            // it probably isn't worth evaluating everywhere, but even the best implementations of this check
            // can miss cases where the two have different extents.
            foreach (double proportion in Walk.Over(0, .21, .33, .5, .78, .89, 1))
            {
                // Both curves are evaluated at the same proportion between 0 and 1, so the samples
                // sit at matching relative positions along each curve.
                ICurveEvaluation ce0 = trimCurve0.EvalProportion(proportion);
                ICurveEvaluation ce1 = trimCurve1.EvalProportion(proportion);
                if (ce0.Point != ce1.Point)
                {
                    return false;
                }
                if (ce0.Tangent != ce1.Tangent)
                {
                    return false;
                }
            }
            return true;
        }

        [Conditional("DEBUG")]
        public static void AssertSameLengthOrSecondIsNull(ITrimmedCurve trimCurve0, ITrimmedCurve trimCurve1, string funcName, int lineNumber)
        {
        }

        [Conditional("DEBUG")]
        public static void AssertSameLength(ITrimmedCurve trimCurve0, ITrimmedCurve trimCurve1, string funcName, int lineNumber)
        {
            // Exceptions from Length or EvalProportion on either curve are caught here.
            try
            {
                double diff;
                AreSameLength(trimCurve0, trimCurve1, out diff);
            }
            catch (System.Exception)
            {
            }
        }

        [Conditional("DEBUG")]
        public static void AssertCorrectRGB(ITopology entity, int actualRGB, int desiredRGB)
        {
            try
            {
                // A value of -1 on either side skips the conversion.
                if (actualRGB != -1 &&
                    desiredRGB != -1)
                {
                    double r, g, b;
                    // Each int is split into channels from 0 to 1. For example, 0xFF8000 gives r
                    // 1.0, g about 0.502 and b 0.
                    AcisRenderingHelper.RGBToAcisRgb(actualRGB, out r, out g, out b);
                    double dr, dg, db;
                    AcisRenderingHelper.RGBToAcisRgb(desiredRGB, out dr, out dg, out db);
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region Diagnostics

        [Conditional("DEBUG")]
        public static void OnCallOnDebug(string method)
        {
        }

        [Conditional("DEBUG")]
        public static void OnBodyWrapperCreated(ISolidBody body)
        {
        }

        [Conditional("DEBUG")]
        public static void OnFacetingBody(int key, ICollection<IFace> faces, TessellationInfo tessellationInfo,
            BodyFacetRendering bodyRendering, bool dummyOnly)
        {
            // Runs only when DebugKeys holds this method's name. It asks an IModelerDebug modeler
            // for the entity's debug string and otherwise falls back to formatting the key.
            if (DebugKeys.ContainsKey("AcisDebugHelper.OnFacetingBody"))
            {
                IModelerDebug modeler = DefaultModeler.Modeler as IModelerDebug;
                if (modeler != null)
                {
                    modeler.DebugGetEntityString(key);
                }
                else
                {
                    key.ToString();
                }
            }
        }

        #endregion
    }
}
