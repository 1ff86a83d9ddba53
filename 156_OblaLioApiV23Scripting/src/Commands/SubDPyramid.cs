namespace OblaLio.Api.V23.Scripting.Commands
{
    using Commands.CommandResults;
    using OblaLio.Geometry;
    using OblaLio.Api.V23.Scripting.Helpers;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Scripting;
    using OblaLio.UserInterface;
    using System;
    using Point = OblaLio.Api.V23.Geometry.Point;

    /// <summary>
    /// The subDCreatePyramid Named Command.
    /// </summary>
    public class SubDPyramid
    {
        /// <summary>
        /// The constructor is private so the class is only used through its static Create method.
        /// </summary>
        private SubDPyramid()
        {
        }

        /// <summary>
        /// Create subdivision Pyramid by origin point, length X, length Y, length Z
        /// </summary>
        /// <param name="origin">The origin</param>
        /// <param name="xLength">The length X value</param>
        /// <param name="yLength">The length Y value</param>
        /// <param name="zLength">The length Z value</param>
        /// <param name="info">The command information.</param>
        /// <returns>The <see cref="SubDCreatePyramidResult"/> object.</returns>
        [LocalizedParameter("origin", "ScriptOrigin")]
        [LocalizedParameter("xLength", "ScriptXLength")]
        [LocalizedParameter("yLength", "ScriptYLength")]
        [LocalizedParameter("zLength", "ScriptZLength")]
        public static SubDCreatePyramidResult Create(Point origin, double xLength, double yLength, double zLength, ICommandInfo info = null)
        {
            // Each length must be strictly above the length accuracy, so zero, negative or tiny
            // values are rejected before any command runs.
            if (xLength <= Accuracy.LengthAccuracy || yLength <= Accuracy.LengthAccuracy || zLength <= Accuracy.LengthAccuracy)
            {
                throw new ArgumentException("lengths need to be greater than " + Accuracy.LengthAccuracy);
            }

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var initializer = new SubDCreatePyramidCommandInitializer(Point.Unwrap("Origin", origin), xLength, yLength, zLength, info);
            initializer.Execute();

            // Success is judged only by whether the command created or modified something, not by
            // a return value from Execute.
            if ((null != info) && ((info.Created?.Count > 0) || (info.Modified?.Count > 0)))
            {
                // Switches to solid mode only after something was actually made.
                ViewHelper.SetViewMode(InteractionMode.Solid);
                return new SubDCreatePyramidResult(true, info);
            }

            // A failed call returns null info even when the caller supplied one.
            return new SubDCreatePyramidResult(false, null);
        }
    }
}
