/*
 * Runs a method from an assembly loaded at run time on a background thread and reports progress
 * through a state property. StartExecute queues Apply with the delegate's BeginInvoke. Apply loads
 * the assembly by path, creates an instance of the named type, calls the named method and stores
 * its result. UponReturn then moves the state to Completed on success. The subclass sets the path,
 * type, method and arguments in its constructor.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;

namespace RemoteTask
{
    delegate bool GrpcDelegate();

    public enum RemoteTaskStateEnum
    {
        Uninitialized = 0,
        Processing = 1,
        Completed = 2,
        Error = 3
    }

    public class RemoteTaskAsyncBase
    {
        RemoteTaskStateEnum _remoteTaskState;

        protected string dllString;
        protected string typeString;
        protected string methodNameString;
        protected object[] parameters;

        protected object returnValue;
        protected bool success;

        public RemoteTaskStateEnum RemoteTaskState
        {
            get { return _remoteTaskState; }
            protected set
            {
                if (_remoteTaskState != value)
                {
                    _remoteTaskState = value;
                    // Fires only on a real change, on the thread doing the set, which is a
                    // background thread for Apply and UponReturn.
                    StateChanged?.Invoke(this, new EventArgs());
                }
            }
        }
        
        public event EventHandler StateChanged;

        protected string _label = "RemoteTaskBase";
        public string Label {
            get { return _label; }
        }

        public bool StartExecute()
        {
            GrpcDelegate d = Apply;
            d.BeginInvoke(UponReturn, null);
            // Returns true once the call is queued, so the outcome is known only through
            // StateChanged or RemoteTaskState.
            return true;
        }

        bool Apply()
        {
            try
            {
                RemoteTaskState = RemoteTaskStateEnum.Processing;

                Type type = Assembly.LoadFrom(dllString).GetType(typeString);
                MethodInfo method = type.GetMethod(methodNameString);
                object s = Activator.CreateInstance(type);
                // The whole parameters array is passed as one argument, so the target method
                // receives it as a single object[] parameter.
                returnValue = method.Invoke(s, new object[] { parameters });
                success = true;
            }
            catch (Exception ex)
            {
                // Any failure in loading, lookup, construction or the call lands here; the
                // exception is traced, the result is cleared and the Error state is reported.
                System.Diagnostics.Trace.WriteLine(ex);
                returnValue = null;
                RemoteTaskState = RemoteTaskStateEnum.Error;
                success = false;
            }
            return success;
        }

        void UponReturn(IAsyncResult ar)
        {
            AsyncResult result = (AsyncResult)ar;
            GrpcDelegate del = (GrpcDelegate)result.AsyncDelegate;

            // Error was already set inside Apply, so only the success case is handled here.
            del.EndInvoke(ar);
            if (success)
            {
                RemoteTaskState = RemoteTaskStateEnum.Completed;
            }
        }
    }

    public class RemoteTaskWrapMesh : RemoteTaskAsyncBase
    {
        public RemoteTaskWrapMesh(double[] points, int[] triangles, int[] edges, Tuple<int, int, int>[] content)
        {
            _label = "Wrap Mesh";
            dllString = @"C:\src\Dev\OblaLio\Grpc\FMClient.net\bin\Debug\FMClient.net.dll";
            typeString = @"FMClient_net.RemoteTasks";
            methodNameString = @"WrapConnectedMesh";
            parameters = new object[]{points, triangles, edges, content};
        }

        /// <summary>
        /// Null before completion and after a failure.
        /// </summary>
        public object GetInfo => returnValue;
    }
}
