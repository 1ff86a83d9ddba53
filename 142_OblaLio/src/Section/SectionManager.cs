using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using OblaLio.Geometry;

namespace OblaLio.Section
{
    /// <summary>
    /// Hands out the planar sections of master bodies. Sections are cached per master body and
    /// held weakly, so a section lives as long as some caller keeps it; a later demand for the
    /// same body and plane gets the same section back. Compaction drops the entries of collected
    /// sections; while it is suspended, every section demanded is also held strongly, so the
    /// sections of one pass are computed once for the whole pass.
    /// </summary>
    public static class SectionManager
    {
        private static readonly object sync = new object();
        private static readonly ConditionalWeakTable<INominalBodyMaster, List<WeakReference<PlanarSection>>> sectionsByBody =
            new ConditionalWeakTable<INominalBodyMaster, List<WeakReference<PlanarSection>>>();
        private static readonly List<PlanarSection> heldWhileSuspended = new List<PlanarSection>();
        private static int suspendCount;

        /// <summary>
        /// The section of the body's master by the plane, the plane matched up to its frame.
        /// </summary>
        public static PlanarSection DemandPlanarSection(INominalBody body, IPlane plane)
        {
            return DemandPlanarSection(body, plane, false);
        }

        /// <summary>
        /// The section of the body's master by the plane. An occurrence's plane is carried into
        /// master space. With exactPlane a cached section is reused only when its plane has the
        /// same origin and axes (hatching is laid out on them); otherwise a plane in the same place
        /// facing the same way will do. Returns null without a body or a plane.
        /// </summary>
        public static PlanarSection DemandPlanarSection(INominalBody body, IPlane plane, bool exactPlane)
        {
            if (body == null || plane == null)
                return null;

            Matrix transFromMaster;
            INominalBodyMaster master = body.GetMaster(out transFromMaster);
            if (master == null)
                return null;
            IPlane masterPlane = transFromMaster.IsIdentity ? plane : plane.CreateTransformedCopy(transFromMaster.Inverse);

            lock (sync)
            {
                List<WeakReference<PlanarSection>> sections = sectionsByBody.GetOrCreateValue(master);
                PlanarSection result = null;
                foreach (WeakReference<PlanarSection> reference in sections)
                {
                    PlanarSection candidate = reference.Target;
                    if (candidate != null && candidate.MatchesPlane(masterPlane, exactPlane))
                    {
                        result = candidate;
                        break;
                    }
                }

                if (result == null)
                {
                    result = new PlanarSection(master, masterPlane);
                    sections.Add(new WeakReference<PlanarSection>(result));
                }

                if (suspendCount > 0)
                    heldWhileSuspended.Add(result);
                else
                    Compact(sections);
                return result;
            }
        }

        /// <summary>
        /// Suspends compaction until the returned object is disposed; suspensions nest.
        /// </summary>
        public static IDisposable SuspendCompaction()
        {
            lock (sync)
            {
                suspendCount++;
            }
            return new CompactionSuspension();
        }

        private static void ResumeCompaction()
        {
            lock (sync)
            {
                // The sections held for the pass are let go only when the outermost suspension
                // ends.
                if (--suspendCount == 0)
                    heldWhileSuspended.Clear();
            }
        }

        private static void Compact(List<WeakReference<PlanarSection>> sections)
        {
            sections.RemoveAll(reference => reference.Target == null);
        }

        private sealed class CompactionSuspension : IDisposable
        {
            private bool disposed;

            public void Dispose()
            {
                if (disposed)
                    return;
                disposed = true;
                ResumeCompaction();
            }
        }
    }
}
