using System.Linq;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;


namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Methods for generating shrinkwraps from bodies.
    /// </summary>
    public class Shrinkwrap
    {
        private Shrinkwrap()
        {
        }

        /// <summary>
        /// Performs a shrinkwrap operation.
        /// </summary>
        /// <param name="bodies">The bodies to perform the operation on.</param>
        /// <param name="options">The options for the operation.</param>
        /// <returns>An object containing the results of the command.</returns>
        public static CommandResult Create(ISelection bodies, ShrinkwrapOptions options = null)
        {
            // The single-selection overload passes an empty face selection, so no faces take part
            // in the shrinkwrap.
            return Create(bodies, new Selection.Selection(), options);
        }

        /// <summary>
        /// Performs a shrinkwrap operation.
        /// </summary>
        /// <param name="bodies">The bodies to perform the operation on.</param>
        /// <param name="faces">Relevant faces to the operation.</param>
        /// <param name="options">The options for the operation.</param>
        /// <returns>An object containing the results of the command.</returns>
        public static CommandResult Create(ISelection bodies, ISelection faces, ShrinkwrapOptions options=null)
        {
            // Null options fall back to the defaults of ShrinkwrapOptions.
            if (options == null)
                options = new ShrinkwrapOptions();

            var window = InteractionWindow.ActiveWindow;
            var bodiesPointCollection = (from eval in bodies.GetEvaluations()
                                         select new SelectionPoint(eval))
                                         .ToList();
            // A null face selection is treated as an empty list, so the command never receives
            // null.
            var evalsPointCollection = faces != null ?
                (from eval in faces.GetEvaluations()
                 select new SelectionPoint(eval))
                 .ToList() :
                (new SelectionPoint[0]).ToList();
            var minSize = options.MinSize;
            var maxSize = options.MaxSize;
            // When no angle tolerance is given, a fixed default is used. The HasValue flag is
            // passed separately below, so the command can tell a default from a value the caller
            // supplied.
            var angleTolerance = (options.AngleTolerance.HasValue) ? options.AngleTolerance.GetValueOrDefault() : 0.766044443118978;
            var keepOriginal = options.KeepOriginal;
            // -1 is passed when no secondary size is given.
            var secondarySize = (options.SecondarySize.HasValue) ? options.SecondarySize.GetValueOrDefault() : -1;

            var command = new MeshShrinkwrapCommandInitializer(window,
                                                          bodiesPointCollection,
                                                          evalsPointCollection,
                                                          minSize, maxSize,
                                                          options.AngleTolerance.HasValue,
                                                          angleTolerance,
                                                          keepOriginal,
                                                          secondarySize);

            var result = command.Execute();

            // The result pairs the command outcome with the meshes the command produced.
            return new ShrinkwrapResult(result, command.ResultMeshes);
        }
    }
}
