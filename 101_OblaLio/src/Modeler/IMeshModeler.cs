using System;
namespace OblaLio.Modeler
{
    /// <summary>
    /// Controls the lifetime of the mesh engine. Meshes can only be used between Start and Stop,
    /// and again after a Restart.
    /// </summary>
    public interface IMeshModeler
    {
        /// <summary>
        /// Starts the open GEOM modeler kernel enabling use of meshes
        /// </summary>
        bool Start(ModelerStartArguments startArgs);

        /// <summary>
        /// Shuts down the OpenGEOM kernel.  It is no longer possible to expect OpenGEOM to return
        /// valid model information
        /// </summary>
        void Stop();
        
        /// <summary>
        /// Restarts the the OpenGEOM kernel.  This call will free all previous memory.
        /// </summary>
        bool Restart();

        /// <summary>
        /// Instructs the OpenGEOM kernel to set a fatal error flag. OpenGEOM will error out all
        /// references to the module and no other use calls can be made to OpenGEOM until the
        /// Restart call is made.
        /// </summary>
        void SignalAbort();

        /// <summary>
        /// Indicates that the OpenGEOM kernel is in a fatal error state. It must be restarted by a call to restart
        /// </summary>
        Boolean FatalError { get; set; }
        /// <summary>
        /// Turns the engine's journaling on or off.
        /// </summary>
        Boolean Journaling { get; set; }

        /// <summary>
        /// Any model is only usable while the engine is running and free of a fatal error.
        /// </summary>
        IMeshModel CreateModel();
    }
}
