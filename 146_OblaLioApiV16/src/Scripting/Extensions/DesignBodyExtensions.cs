namespace OblaLio.Api.V16.Scripting.Extensions
{
    /// <summary>
    /// Useful IDesignBody extensions.
    /// </summary>
    public static class DesignBodyExtensions
    {
        /// <summary>
        /// Sets the name.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="name">The name.</param>
        public static void SetName(this IDesignBody body, string name)
        {
            // Renames the master body, which every occurrence of it shares.
            body.Master.Name = name;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <returns>The name.</returns>
        public static string GetName(this IDesignBody body)
        {
            return body.Master.Name;
        }

        /// <summary>
        /// Gets the mid surface of a design Body.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <returns>The mid surface aspect.</returns>
        public static MidSurfaceAspect GetMidSurfaceAspect(this IDesignBody body)
        {
            // Read from Master, so it describes the shared body definition.
            return body.Master.MidSurface;
        }
    }
}
