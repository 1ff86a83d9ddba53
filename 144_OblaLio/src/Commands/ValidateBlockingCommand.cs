using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Validates a blocking against the counts a script expects: its free, swept and mapped
    /// volumes (checked when any of the three is above 0), its block edges shared by one, two or
    /// more block faces and its block faces shared by one, two or more volumes (each checked when
    /// 0 or above; -1 is not checked), the node and element counts of its block mesh (as
    /// ValidateMeshCommand checks them) and its least element quality (at least the quality less
    /// the tolerance of it; a quality of 0 or less is not checked). A blocking that differs
    /// fails the command with a message naming each difference. Nothing in the document changes.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public class ValidateBlockingCommand : WindowCommand, ICommand
    {
        private readonly IBlocking blocking;
        private readonly int numberFree;
        private readonly int numberSwept;
        private readonly int numberMapped;
        private readonly int numberSingleEdges;
        private readonly int numberDoubleEdges;
        private readonly int numberMultipleEdges;
        private readonly int numberSingleFaces;
        private readonly int numberDoubleFaces;
        private readonly int numberMultipleFaces;
        private readonly int numberNodes;
        private readonly int numberElements;
        private readonly double quality;
        private readonly double tolerance;

        public ValidateBlockingCommand(IInteractionWindow window, IBlocking blocking, int numberFree, int numberSwept, int numberMapped,
            int numberSingleEdges, int numberDoubleEdges, int numberMultipleEdges, int numberSingleFaces, int numberDoubleFaces, int numberMultipleFaces,
            int numberNodes, int numberElements, double quality, double tolerance)
            : base(window)
        {
            Argument.IsNotNull("blocking", blocking);
            this.blocking = blocking;
            this.numberFree = numberFree;
            this.numberSwept = numberSwept;
            this.numberMapped = numberMapped;
            this.numberSingleEdges = numberSingleEdges;
            this.numberDoubleEdges = numberDoubleEdges;
            this.numberMultipleEdges = numberMultipleEdges;
            this.numberSingleFaces = numberSingleFaces;
            this.numberDoubleFaces = numberDoubleFaces;
            this.numberMultipleFaces = numberMultipleFaces;
            this.numberNodes = numberNodes;
            this.numberElements = numberElements;
            this.quality = quality;
            this.tolerance = tolerance;
        }

        public string Name
        {
            get { return "Validate Blocking"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (blocking.IsDeleted)
                throw CommandException.Create(Name);

            var differences = new List<string>();
            if (numberFree > 0 || numberSwept > 0 || numberMapped > 0)
            {
                int mapped = 0, swept = 0, free = 0;
                BlockingHelper.CountBlockingVolumeTypes(blocking, ref mapped, ref swept, ref free);
                CheckExact(differences, "free blocks", numberFree, free);
                CheckExact(differences, "swept blocks", numberSwept, swept);
                CheckExact(differences, "mapped blocks", numberMapped, mapped);
            }

            ICollection<IBlockEdge> edges = blocking.BlockEdges;
            CheckExact(differences, "single edges", numberSingleEdges, edges.Count(e => e.BlockFaces.Count <= 1));
            CheckExact(differences, "double edges", numberDoubleEdges, edges.Count(e => e.BlockFaces.Count == 2));
            CheckExact(differences, "multiple edges", numberMultipleEdges, edges.Count(e => e.BlockFaces.Count > 2));
            ICollection<IBlockFace> faces = blocking.BlockFaces;
            CheckExact(differences, "single faces", numberSingleFaces, faces.Count(f => f.BlockVolumes.Count <= 1));
            CheckExact(differences, "double faces", numberDoubleFaces, faces.Count(f => f.BlockVolumes.Count == 2));
            CheckExact(differences, "multiple faces", numberMultipleFaces, faces.Count(f => f.BlockVolumes.Count > 2));

            IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
            int nodes = 0, elements = 0;
            if (hexaBlocking != null)
            {
                nodes = hexaBlocking.GetNumMeshNodes();
                elements = hexaBlocking.GetNumElements();
            }
            ValidateMeshCommand.CheckCount(differences, "nodes", numberNodes, nodes, tolerance);
            ValidateMeshCommand.CheckCount(differences, "elements", numberElements, elements, tolerance);
            if (quality > 0)
            {
                double minQuality = hexaBlocking != null ? hexaBlocking.GetMinElementQuality() : 0;
                if (minQuality < quality * (1 - Math.Abs(tolerance)))
                    differences.Add(string.Format(CultureInfo.InvariantCulture, "quality expected {0}, found {1}", quality, minQuality));
            }

            if (differences.Count > 0)
                throw CommandException.Create(Name + ": " + string.Join("; ", differences), blocking);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>Adds a difference when the count is expected (0 or above) and not the one found.</summary>
        private static void CheckExact(ICollection<string> differences, string what, int expected, int actual)
        {
            if (expected >= 0 && expected != actual)
                differences.Add(string.Format(CultureInfo.InvariantCulture, "{0} expected {1}, found {2}", what, expected, actual));
        }
    }
}
