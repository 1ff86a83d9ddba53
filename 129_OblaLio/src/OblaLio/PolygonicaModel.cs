using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Exception = System.Exception;
namespace OblaLio
{
    //
    // Overview:
    //     Provides access to Polygonica model.
    //
    //
    // Remarks:
    //     IMeshModel interface represents a mesh model for a specific modeler. Mesh bodies
    //     and mesh selections are stored in this model. In Polygonica, a new model object
    //     is created by modeler and passed to host application. Host application can then
    //     use this model object to perform different geometry operations and create new
    //     bodies in model.
    internal partial class PolygonicaModel : IMeshModel
    {
        //
        //
        // Summary:
        //     Environment.
        private IMeshModeler m_modeler;

        /// <summary>
        /// Native environment handle. ReportLastError reads the last error code and message from
        /// it.
        /// </summary>
        private ulong m_pEnv;

        //
        // Summary:
        //     Flag to check whether we need selections now or not.
        //
        //
        // Remarks:
        //     For better performance.
        private bool m_withSelections;

        //
        // Summary:
        //     Unique number for mesh bodies which is incremented with every operation.
        private ulong m_TID0;

        //
        // Overview:
        //     Creates a model of the given modeler with its own engine environment; selections
        //     are on until DisableSelections.
        public unsafe PolygonicaModel(IMeshModeler modeler)
        {
            m_modeler = modeler;
            m_withSelections = true;
            ulong env = 0uL;
            // An environment the engine cannot create leaves m_pEnv at zero.
            Module1.PFEnvironmentCreate(null, &env);
            m_pEnv = env;
        }

        //
        // Overview:
        //     Destroys the model's engine environment. The handle is cleared first, so a second
        //     call (Dispose after the finalizer path, or the other way round) finds zero and does
        //     nothing.
        private void ReleaseEnvironment()
        {
            ulong env = m_pEnv;
            if (env != 0)
            {
                m_pEnv = 0uL;
                Module1.PFEnvironmentDestroy(env);
            }
        }
        //
        // Overview:
        //     Expected to be protected in the destructor of a pure virtual base class, this
        //     method should release unmanaged resources stored in instance fields of the derived
        //     class, and if disposing is true, also releases managed resources held by the derived
        //     class.
        //
        //
        // Parameters:
        //   disposing:
        //     true for voluntary disposal, false for forced disposal. In the latter case you
        //     should not access any managed references because the managed object
        //     to which they referred may already have been reclaimed by the garbage collector.
        //     Avoid executing any code that depends on the proper state of the app model;
        //     the owning process is likely in the process of being shut down.
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged();
                return;
            }
            // Both disposal paths end in ReleaseEnvironment.
            ReleaseEnvironment();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        //
        // Overview:
        //     Indicates that the mesh body has completed its construction.
        //
        // Parameters:
        //   solid:
        //     The mesh body whose construction is complete.
        public virtual void CompleteSolid(IMeshBody solid)
        {
            // The solid takes the model's current id, and the model keeps the solid's old one. For
            // example, model 7 and solid 3 become solid 7 and model 3. This only happens while
            // selections are enabled.
            if (m_withSelections)
            {
                ulong TID0tmp = ((PolyBody)solid).m_tid0;
                ((PolyBody)solid).m_tid0 = m_TID0;
                m_TID0 = TID0tmp;
            }
        }

        private void ReleaseManaged()
        {
            ReleaseEnvironment();
        }

        //
        // Overview:
        //     A new body of the model's environment; with selections on it takes the model's next
        //     id, which its selections carry.
        private PolyBody NewBody(ulong solid)
        {
            PolyBody body = new PolyBody(solid);
            body.m_pEnv = m_pEnv;
            if (m_withSelections)
            {
                body.m_tid0 = ++m_TID0;
            }
            return body;
        }

        //
        // Overview:
        //     Begins a body that is built triangle by triangle (IMeshBody.AddTriangle, EndTriangles).
        public virtual unsafe IMeshBody CreateSolid()
        {
            ulong solid = 0uL;
            Module1.PFSolidCreateBegin(m_pEnv, default(PTSolidCreateType), null, &solid);
            return NewBody(solid);
        }

        public virtual IMeshBody CreateSolidFromIndexMesh(int[] indices, float[] verts)
        {
            return CreateSolidFromIndexMesh(indices, verts, null);
        }

        //
        // Overview:
        //     A body of the indexed triangles (three vertex indices a facet, three floats a vertex):
        //     each facet is one face of one loop of three vertices. selection, when given, lists the
        //     facets to mark (the region that the operations with useSelection work on).
        public virtual unsafe IMeshBody CreateSolidFromIndexMesh(int[] indices, float[] verts, int[] selection)
        {
            uint faceCount = (uint)(indices.Length / 3);
            uint[] loopsPerFace = new uint[faceCount];
            uint[] verticesPerLoop = new uint[faceCount];
            for (int i = 0; i < faceCount; i++)
            {
                loopsPerFace[i] = 1u;
                verticesPerLoop[i] = 3u;
            }
            uint[] vertexIndices = new uint[faceCount * 3];
            for (int i = 0; i < vertexIndices.Length; i++)
            {
                vertexIndices[i] = (uint)indices[i];
            }
            double[] points = new double[verts.Length];
            for (int i = 0; i < verts.Length; i++)
            {
                points[i] = verts[i];
            }
            ulong solid = 0uL;
            fixed (uint* loops = loopsPerFace)
            fixed (uint* perLoop = verticesPerLoop)
            fixed (uint* vertices = vertexIndices)
            fixed (double* p = points)
            {
                Module1.PFSolidCreateFromMesh(m_pEnv, faceCount, loops, perLoop, vertices, p, null, &solid);
            }
            PolyBody body = NewBody(solid);
            if (selection != null)
            {
                body.MarkFaces(selection);
            }
            return body;
        }

        //
        // Overview:
        //     Writes the bodies to one STL file (ascii or binary), in the dictionary's order. The
        //     names the dictionary gives are not written: the engine's STL writer names no solid.
        public virtual unsafe IMeshModelerError WriteStl(string fileName, IDictionary<IMeshBody, string> meshBodies, [MarshalAs(UnmanagedType.U1)] bool ascii, IProgressTrackerTask progressTracker)
        {
            IntPtr name = Marshal.StringToHGlobalUni(fileName);
            ulong stream = 0uL;
            uint status;
            try
            {
                status = Module1.PFStreamFileOpen(name.ToPointer(), default(PTFileType), null, &stream);
            }
            finally
            {
                Marshal.FreeHGlobal(name);
            }
            if (status != 0)
            {
                return new MeshModelerError(MeshModelerErrorType.Unknown);
            }
            ProgressTrackerWrapper tracker;
            Module1.InitProgressTracker(&tracker, progressTracker);
            try
            {
                PTSolidDataFormat format = ascii ? PTSolidDataFormat.StlAscii : PTSolidDataFormat.StlBinary;
                foreach (IMeshBody meshBody in meshBodies.Keys)
                {
                    status = Module1.PFSolidWrite(((PolyBody)meshBody).m_ptSolid, format, stream, null);
                    if (status != 0)
                    {
                        MeshModelerError error = new MeshModelerError(PolygonicaModel.GetPolygonicaInterrupted() ? MeshModelerErrorType.Interrupt : MeshModelerErrorType.Unknown);
                        PolygonicaModel.SetPolygonicaInterrupted(false);
                        error.AddLocation(meshBody, null);
                        return error;
                    }
                }
                return new MeshModelerError(MeshModelerErrorType.None);
            }
            finally
            {
                Module1.ReleaseProgressTracker(&tracker);
                Module1.PFStreamClose(stream);
            }
        }

        //
        // Overview:
        //     Registers the source points against the target points: both sets go into point clouds
        //     of the model's environment and the engine registers the source cloud onto the target
        //     one. The transform stays as given unless the engine reports the registration in it.
        public virtual unsafe IMeshModelerError RegisterPtsAgainstPts(Point3D[] targetMatch, Point3D[] srcMatch, Point3D[] targetPts, Direction[] targetNormals, Point3D[] srcPts, Direction[] srcNormals, ref Matrix transform)
        {
            ulong env = m_pEnv;
            ulong target = 0uL;
            ulong source = 0uL;
            try
            {
                if (Module1.PFPointCloudCreate(env, null, &target) != 0 || Module1.PFPointCloudCreate(env, null, &source) != 0)
                {
                    return new MeshModelerError(MeshModelerErrorType.Unknown);
                }
                if (!Module1.FillPointCloud(&target, &env, targetPts) || !Module1.FillPointCloud(&source, &env, srcPts))
                {
                    return new MeshModelerError(MeshModelerErrorType.Unknown);
                }
                if (Module1.PFPointCloudRegister(source, target, null) != 0)
                {
                    return new MeshModelerError(PolygonicaModel.GetPolygonicaInterrupted() ? MeshModelerErrorType.Interrupt : MeshModelerErrorType.Unknown);
                }
                return new MeshModelerError(MeshModelerErrorType.None);
            }
            finally
            {
                if (source != 0)
                {
                    Module1.PFPointCloudDestroy(source);
                }
                if (target != 0)
                {
                    Module1.PFPointCloudDestroy(target);
                }
            }
        }

        //
        // Overview:
        //     This must be called from each thread before using this modeler.
        //
        // Remarks:
        //     Note that RegisterThread and UnregisterThread are currently not safe to call
        //     on threads that have any other Polygonica objects alive. Additionally, RegisterThread
        //     must be called before calling any other Polygonica functions on that thread.
        //     The safest thing would be to treat these methods as reserved for future use.
        public virtual void RegisterThread()
        {
            Module1.PFThreadRegister();
        }

        // Overview:
        //     This method is used to inform the modeler that the current thread is no longer
        //     in use. It is necessary that the thread has been previously registered by this
        //     modeler using the OblaLio.Modeler.IMeshModel.RegisterThread method.
        public virtual void UnregisterThread()
        {
            Module1.PFThreadUnregister();
        }

        //
        // Overview:
        //     Creates a mesh selection corresponding to the given body.
        //
        // Parameters:
        //   meshBody:
        //     The body that the new selection will select.
        //
        // Returns:
        //     The newly created selection object which must be explicitly disposed of by the
        //     client, or null if selections are disabled.
        public virtual IMeshSelection CreateSelection(IMeshBody meshBody)
        {
            // Callers have to handle null here once selections are disabled.
            if (m_withSelections == false)
            {
                return null;
            }
            return new PolyBodySelection(meshBody, null);
        }

        //
        // Overview:
        //     Creates a mesh selection based on existing selection.
        //
        // Parameters:
        //   meshBody:
        //     Body of which it is necessary to create a selection.
        //
        //   selection:
        //     Array containing the selected items.
        //
        // Returns:
        //     The newly created selection object which must be explicitly disposed of by the
        //     client, or null if selections are disabled.
        public virtual IMeshSelection CreateSelection(IMeshBody meshBody, int[] selection)
        {
            if (m_withSelections == false)
            {
                return null;
            }
            return new PolyBodySelection(meshBody, selection);
        }

        //
        // Overview:
        //     Disable selections.
        //
        //
        // Remarks:
        //     Can be used to accelerate the modeler.
        public virtual void DisableSelections()
        {
            // From now on, both CreateSelection overloads return null and CompleteSolid leaves ids
            // alone.
            m_withSelections = false;
        }

        //
        // Overview:
        //     Provides access to the modeler environment.
        //
        // Value:
        //     Modeler environment.
        public ulong GetEnvironment()
        {
            return m_pEnv;
        }
        //
        // Overview:
        //     Provides reporting about the last unhandled error in the modeler.
        public unsafe void ReportLastError()
        {
            // Property 259 holds the error code and 260 the message pointer. Both go unchanged to
            // the engine's report routine.
            uint t = Module1.PFEntityGetNat32Property(m_pEnv, 259u);
            sbyte* encodingErrorMessage = (sbyte*)(void*)Module1.PFEntityGetPointerProperty(m_pEnv, 260u);
            Module1.PFReportStdError(t, encodingErrorMessage);
        }

        //
        // Overview:
        //     Checks whether the running operation was asked to abort.
        //
        //
        // Remarks:
        //     Returns true if Modeler should abort operation, this function should be called
        //     in critical loops to keep interface responsive to user input (critical for UI).
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsAborted()
        {
            // The flag is read and cleared under the same lock SignalAbort uses, so a signal
            // cannot be lost between the test and the reset.
            Monitor.Enter(m_lockModel);
            int result;
            bool result2 = false;
            try
            {
                if (m_WasInterrupted || Module1.PFUserIsInterruptRequested() != 0)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
                result2 = (byte)result != 0;
                // A signal is consumed by the first call that sees it. The next call returns false
                // unless the engine itself still reports an interrupt request.
                m_WasInterrupted = false;
            }
            finally
            {
                Monitor.Exit(m_lockModel);
            }
            return result2;
        }

        //
        // Overview:
        //     Sets a variable showing whether the Polygonica operation was interrupted.
        public static void SetPolygonicaInterrupted([MarshalAs(UnmanagedType.U1)] bool interrupted)
        {
            int result;
            if (!interrupted)
            {
                result = 0;
            }
            else
            {
                // 16 marks interrupted, and GetPolygonicaInterrupted tests for exactly that value.
                // m_ptStatus is per thread, so other threads do not see this.
                result = 16;
            }
            m_ptStatus = (uint)result;
        }

        //
        // Overview:
        //     Gets a variable showing whether the Polygonica operation was interrupted.
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetPolygonicaInterrupted()
        {
            return m_ptStatus == 16;
        }

        //
        // Overview:
        //     Explicitly signals a thread to abort. To be called from another thread.
        public static void SignalAbort()
        {
            // Called from another thread. The flag is static and shared by all models, and the
            // first thread to call IsAborted consumes it.
            Monitor.Enter(m_lockModel);
            try
            {
                m_WasInterrupted = true;
            }
            finally
            {
                Monitor.Exit(m_lockModel);
            }
        }




        //
        // Overview:
        //     Sets a progress tracker to track progress of a long running operation.
        //
        //
        // Remarks:
        //     Progress tracker can be used by only one operation.
        public static void SetProgressTracker(IProgressTrackerTask progressTracker)
        {
            // The tracker is per thread. ReportProgress on any other thread sees null and does
            // nothing.
            m_progressTracker = progressTracker;
        }

        //
        // Overview:
        //     Gets a progress tracker to track progress of a long running operation.
        //
        //
        // Remarks:
        //     Progress tracker can be used by only one operation.
        public static IProgressTrackerTask GetProgressTracker()
        {
            return m_progressTracker;
        }

        //
        // Overview:
        //     Reports progress to a progress tracker.
        //
        public static void ReportProgress(double percent)
        {
            if (m_progressTracker != null)
            {
                // Multiplying and dividing by 100 cancels out, so this only truncates toward zero.
                // For example, 42.9 gives 42 and -0.5 gives 0.
                int nbDone = (int)(percent * (double)100 / (double)100);
                m_progressTracker.Step(nbDone);
            }
        }

        //
        // Overview:
        //     ~PolygonicaModel destructor.
        ~PolygonicaModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Shared by all threads and models. It is only read or written while holding m_lockModel.
        /// </summary>
        private static bool m_WasInterrupted = false;

        private static object m_lockModel = new object();

        /// <summary>
        /// Each thread has its own value. The initializer runs once, so every other thread starts
        /// at the default 0, which here is the same value.
        /// </summary>
        [ThreadStatic]
        private static uint m_ptStatus = 0u;

        [ThreadStatic]
        private static IProgressTrackerTask m_progressTracker = null;
    }
}
