using System;
namespace OblaLio.Modeler
{
    /// <summary>
    /// Provides the reference implementation of the IModelerFileSaveOptions interface.
    /// </summary>
    public class ModelerFileSaveOptions : IModelerFileSaveOptions
    {
        /// <summary>
        /// Indicates whether the file is saved in ASCII or binary format.
        /// </summary>
        public bool Binary { get; set; }

        /// <summary>
        /// Indicates the modeler kernel version parameters.
        /// </summary>
        public IModelerVersion ModelerVersion { get; set; }

        /// <summary>
        /// Initializes members with default values.
        /// </summary>
        public ModelerFileSaveOptions(bool binary)
        {
            this.Binary = binary;
            // Captures the running kernel version at construction, so a later change to the
            // default modeler does not affect this instance.
            this.ModelerVersion = DefaultModeler.Modeler.Version;
        }

        /// <summary>
        /// Initializes members with default values.
        /// </summary>
        public ModelerFileSaveOptions(bool binary, int major, int minor, int point)
        {
            this.Binary = binary;
            // Lets a caller pick an explicit kernel version for the saved file instead of the
            // current one.
            this.ModelerVersion = new ModelerVersion(major, minor, point);
        }
    }
}
