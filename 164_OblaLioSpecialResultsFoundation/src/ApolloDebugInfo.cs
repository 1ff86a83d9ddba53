/*
 * Writes diagnostic text about solution definitions, solution items, locations, monitors and
 * boundary conditions, mostly to Trace and in one case into a caller's StringBuilder.
 * DebugDumpApolloSolutionInfo walks every solution, then its items and their locations, then its
 * monitors' calculators, and hands each location or calculation domain to the two private
 * formatters. DebugCountSolutionItemsAndBcs checks boundary conditions found under a root part
 * against the solution items and reports whether they disagree.
 * TestGetTopologyReferencesFromRhLocations passes every solution item location to a
 * caller-supplied function. The class keeps no state, so the methods can be called in any order.
 */
#nullable enable

using ApolloAdapter;
using ApolloSolutionDefinitionManaged;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace OblaLio.SpecialResultsFoundation
{
    public static class ApolloDebugInfo
    {
        /// <summary>
        /// Formats one location on a two-tab indented line. When a location matches more than one
        /// of the wrapper types, each later match replaces the text built so far, so at most one
        /// line is written for the non-remote part of a location.
        /// </summary>
        private static void WriteLocationLine(LocationBase location)
        {
            var global = location as GlobalLocationWrapper;
            var part = location as PartLocationWrapper;
            var surface = location as SurfaceLocationWrapper;
            var point = location as PointLocationWrapper;
            var remote = location as RemoteSourceLocationWrapper;
            // Stays empty for a remote-only or unrecognised location, so the check at the end
            // writes nothing for it.
            var output = string.Empty;
            if (global != null)
            {
                output = $"\t\t{global}";
            }

            if (part != null)
            {
                output = $"\t\t{part}: Part ID: {part.PartId}";
            }

            if (surface != null)
            {
                output = $"\t\t{surface}: Part ID: {surface.PartId}, Surface ID: {surface.SurfaceId}";
            }

            if (point != null)
            {
                output = $"\t\t{point}: ({point.X}, {point.Y}, {point.Z})";
            }

            // A remote location writes its header at once and then recurses into its source and
            // each target. Each of them gets its own line at the same two-tab indent, not nested
            // deeper.
            if (remote != null)
            {
                Trace.WriteLine($"\t\t{remote}: ");
                WriteLocationLine(remote.Source);
                foreach (var target in remote.Targets)
                {
                    WriteLocationLine(target);
                }
            }

            if (!String.IsNullOrEmpty(output))
            {
                Trace.WriteLine(output);
            }
        }

        /// <summary>
        /// Writes the domain's ToString text and then checks each domain interface separately. A
        /// domain that implements several of them gets every matching section.
        /// </summary>
        private static void WriteDomainInfo(IApolloCalculatorDomain domain)
        {
            Trace.WriteLine($"\t\tDomain Type: {domain}");
            if (domain is IApolloPointDomain pointDomain)
            {
                Trace.WriteLine($"\t\t\tLocation: ({pointDomain.Point.X}, {pointDomain.Point.Y}, {pointDomain.Point.Z})");
            }

            if (domain is IApolloPolylineDomain polylineDomain)
            {
                // Points are counted during the same pass that prints them, and the total is
                // written after the last point.
                var count = 0;
                foreach (var point in polylineDomain.GetPoints())
                {
                    Trace.WriteLine($"\t\t\tPoint: ({point.X}, {point.Y}, {point.Z})");
                    count++;
                }
                Trace.WriteLine($"\t\t\tPolyline Point Count: {count}");
            }

            if (domain is IApolloPlaneDomain planeDomain)
            {
                Trace.WriteLine($"\t\t\tOrigin: ({planeDomain.Point.X}, {planeDomain.Point.Y}, {planeDomain.Point.Z})");
                Trace.WriteLine($"\t\t\tNormal: ({planeDomain.Normal.X}, {planeDomain.Normal.Y}, {planeDomain.Normal.Z})");
            }

            // Surface and part entries use the same two-tab indent as WriteLocationLine, not the
            // three-tab indent of the point, polyline and plane fields.
            if (domain is IApolloSurfaceDomain surfaceDomain)
            {
                foreach (var surface in surfaceDomain.GetSurfaceLocations())
                {
                    Trace.WriteLine($"\t\t{surface}: Part ID: {surface.PartId}, Surface ID: {surface.SurfaceId}");
                }
            }

            if (domain is IApolloPartDomain partDomain)
            {
                foreach (var part in partDomain.GetPartLocations())
                {
                    Trace.WriteLine($"\t\t{part}: Part ID: {part.PartId}");
                }
            }
        }
        /// <summary>
        /// For each solution, writes its header, then every item with its locations, then every
        /// monitor's calculator with its value and data-calculator details. The whole dump is
        /// framed by asterisk lines.
        /// </summary>
        public static void DebugDumpApolloSolutionInfo()
        {
            Trace.WriteLine("******************************************");
            Trace.WriteLine("");

            foreach (SolutionWrapper solution in ApolloSolutionDefinitionContextHelper.GetAllSolutions())
            {
                Trace.WriteLine($"Solution: {solution.Name}, ID: {ApolloSolutionHelper.GetSolutionId(solution)}, {solution.SolutionType}, {solution.SolutionBehavior}");

                foreach (SolutionItemWrapper solutionItem in ApolloSolutionDefinitionContextHelper.GetSolutionItems(solution))
                {
                    Trace.WriteLine($"\tSolution Item: {solutionItem.Name}, ID: {NominalBoundaryConditionHelper.GetSolutionItemId(solutionItem)}, {solutionItem.ItemType}, {solutionItem.Creator}");
                    foreach (LocationBase location in ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(solutionItem, solution))
                    {
                        WriteLocationLine(location);
                    }
                }

                // The short separator is written once per solution, just before the first monitor.
                // A solution with no monitors gets none.
                var isFirstCalcLine = true;
                var monitors = ApolloMonitor.GetAllMonitors(solution);
                foreach (var monitor in monitors)
                {
                    var calculator = monitor.Calculator;

                    if (isFirstCalcLine)
                    {
                        Trace.WriteLine($"**************");
                        isFirstCalcLine = false;
                    }

                    // A calculator whose Value() throws leaves this null. It is then printed as
                    // "No Value" and the dump goes on with the next monitor.
                    float? value = null;
                    try
                    {
                        value = calculator.Value();
                    }
                    catch {}

                    Trace.WriteLine($"\tCalculator: {calculator.Name}, ID: {calculator.Id}, {monitor.CalcDisplayType}, Value = {(value.HasValue ? value.Value.ToString() : "No Value")}");
                    Trace.WriteLine($"\t\tType: {calculator.GetType().ToString()}");
                    // Only data calculators print result settings and their calculation domain.
                    // Other calculators stop after the type line.
                    if (calculator is IApolloDataCalculator dataCalc)
                    {
                        Trace.WriteLine($"\t\tResult: {dataCalc.ResultType}");
                        Trace.WriteLine($"\t\tComponent: {dataCalc.Component}");
                        Trace.WriteLine($"\t\tDiscrete Operator: {dataCalc.DiscreteOperator}");
                        Trace.WriteLine($"\t\tStat Operator: {dataCalc.StatisticalOperator}");
                        Trace.WriteLine($"\t\tIntegrant: {dataCalc.Integrant}");
                        Trace.WriteLine($"\t\tDirection: {dataCalc.Direction}");
                        Trace.WriteLine("");

                        var domain = dataCalc.GetCalculationDomain();

                        // Difference calculators have a second domain. The "Domain 1" and "Domain
                        // 2" labels are written only for them, so a plain data calculator shows
                        // one unlabelled domain.
                        var diffCalc = dataCalc as IApolloDiffCalculator;
                        if (diffCalc != null)
                        {
                            Trace.WriteLine($"\t\tDomain 1:");
                        }
                        if (domain != null)
                        {
                            WriteDomainInfo(domain);
                        }
                        else
                        {
                            Trace.WriteLine("\t\tDomain is null"); 
                        }

                        if (diffCalc != null)
                        {
                            Trace.WriteLine("");
                            Trace.WriteLine($"\t\tDomain 2:");
                        }
                        if (diffCalc != null)
                        {
                            var domain2 = diffCalc.GetCalculationDomain2();
                            if (domain2 != null)
                            {
                                WriteDomainInfo(domain2);
                            }
                            else
                            {
                                Trace.WriteLine("\t\tomain 2 is null");
                            }
                        }

                        Trace.WriteLine("");
                    }
                }

                Trace.WriteLine("");
            }

            Trace.WriteLine("******************************************");
        }

        /// <summary>
        /// Returns true when boundary conditions and solution items disagree. Solution items are
        /// counted across all solutions, leaving out material assignments, and are compared with
        /// the non-null boundary conditions found under rootPart. It also returns true if any
        /// condition lacks a Solution or a SolutionItem. Example: 3 conditions, 3 items, all linked
        /// gives false; 3 conditions and 2 items gives true.
        /// </summary>
        public static bool DebugCountSolutionItemsAndBcs(IPart rootPart)
        {
            var solutionItems =  new List<Tuple<SolutionWrapper, SolutionItemWrapper>>();
            foreach (var solution in ApolloSolutionDefinitionContextHelper.GetAllSolutions())
            {
                foreach (var solutionItem in ApolloSolutionDefinitionContextHelper.GetSolutionItems(solution))
                {
                    if (!(solutionItem is MaterialAssignmentWrapper))
                    {
                        solutionItems.Add(new Tuple<SolutionWrapper, SolutionItemWrapper>(solution, solutionItem));
                    }
                }
            }

            // Null results of the walk are dropped before counting, so they affect neither the
            // count nor the checks below.
            var bcs = rootPart.WalkChildren<INominalBoundaryCondition>()
                .Where(b => b != null).ToList();

            Trace.WriteLine($"bcs.Count = {bcs.Count}, solutionItems.Count = {solutionItems.Count}");

            // The sets make a condition that appears more than once in the walk be reported only
            // once for each missing link.
            var missingSolutionBcs = new HashSet<INominalBoundaryCondition>();
            var missingSolutionItemBcs = new HashSet<INominalBoundaryCondition>();
            foreach (var bc in bcs)
            {
                if (bc.Solution == null && (!missingSolutionBcs.Contains(bc)))
                {
                    missingSolutionBcs.Add(bc);
                    Trace.WriteLine($"BC Missing Solution: {bc.Type} ({bc.IsDefaultBc}), Id = {bc.GetMaster().Definition.Id}");
                }
                if (bc.SolutionItem == null && !missingSolutionItemBcs.Contains(bc))
                {
                    missingSolutionItemBcs.Add(bc);
                    Trace.WriteLine($"BC Missing Solution Item: {bc.Type} ({bc.IsDefaultBc}), Id = {bc.GetMaster().Definition.Id}");
                }
            }

            // Only the counts are compared, not which condition belongs to which item, so equal
            // counts with every link set gives false.
            return (bcs.Count != solutionItems.Count ||
                    missingSolutionBcs.Any() ||
                    missingSolutionItemBcs.Any());
        }

        /// <summary>
        /// Appends a text report for each condition: its type and value, type-specific extras,
        /// nominal locations, and, when available, solution item locations. The separator is
        /// appended only after a solution item block, so conditions that skip that block are not
        /// separated by it.
        /// </summary>
        public static void GetDebugBcDebugInfo(ICollection<INominalBoundaryCondition> nomBcs, string separator, StringBuilder sb)
        {
            foreach (var bc in nomBcs)
            {
                sb.AppendLine($"BC Type: {bc.Type}");
                // The checks run in order: no-value first, then vector. Rotational velocity is
                // printed as a vector even when IsVectorBC is false. Everything else is printed as
                // a scalar.
                if (bc.IsNoValueBC)
                {
                    sb.AppendLine("No Value");
                }
                else if (bc.IsVectorBC || bc.Type == BoundaryConditionType.RotationalVelocity)
                {
                    sb.AppendLine($"Vector Value: {bc.VectorValue}");
                }
                else
                {
                    sb.AppendLine($"Value: {bc.Value}");
                }

                // The origin or ambient temperature is written only when the type matches and the
                // object also implements the matching interface.
                if (bc.Type == BoundaryConditionType.RotationalVelocity)
                {
                    if (bc is IRotationalVelocityCondition rotationalVelocity)
                    {
                        sb.AppendLine($"Rotational Velocity Origin: {rotationalVelocity.Origin}");
                    }
                }

                if (bc.Type == BoundaryConditionType.FullConvection)
                {
                    if (bc is IFullConvectionCondition fullConvection)
                    {
                        sb.AppendLine($"Full Convection Ambient Temperature: {fullConvection.FullConvectionTemperature}");
                    }
                }

                sb.AppendLine();
                // Nominal locations are pairs printed as "First - Second". The count header is
                // written before the first entry, so an empty collection writes no header.
                ICollection<Pair<uint, uint>> nomLocations = bc.Definition.Locations;
                var nomCount = 1;
                foreach (Pair<uint, uint> location in nomLocations)
                {
                    if (nomCount == 1)
                    {
                        sb.AppendLine($"{nomLocations.Count} BC Locations:");
                    }

                    // Post-increment numbers the entries from 1: "Location 1", "Location 2", and
                    // so on.
                    sb.AppendLine($"Location {nomCount++}: {location.First} - {location.Second}");
                }

                sb.AppendLine();

                // Solution item locations are read only while special results are active and the
                // condition has both a Solution and a SolutionItem.
                if (GraphicsSceneContext.SpecialResultsActive && bc.Solution != null && bc.SolutionItem != null)
                {
                    var locations = ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(
                        bc.SolutionItem.GetInternalType<SolutionItemWrapper>(),
                        bc.Solution.GetInternalType<SolutionWrapper>());

                    var count = 1;
                    var isFirstLocation = true;
                    // Each solution item location builds its own origin, frame, part list and face
                    // list from scratch.
                    foreach (var location in locations)
                    {
                        Point3D? bcOrigin = null;
                        IFrame? bcFrame = null;
                        var parts = new List<uint>();
                        var faces = new List<Tuple<uint, uint>>();

                        var part = location as PartLocationWrapper;
                        var surface = location as SurfaceLocationWrapper;

                        // The origin is assigned in this order: the remote force origin, then the
                        // support origin (which also sets the frame), then the remote location's
                        // source. A later assignment replaces an earlier one.
                        var force = bc as IRemoteForceCondition;
                        if (force != null)
                        {
                            bcOrigin = force.Origin;
                        }

                        var support = bc as ISupportCondition;
                        if (support != null)
                        {
                            bcFrame = support.Frame;
                            bcOrigin = support.Origin;
                            var type = support.SupportType.ToString();
                        }
                        
                        // For a remote location, the origin becomes the source's coordinates.
                        // Targets that are part locations add their part ID, and targets that are
                        // surface locations add a part–surface pair. Other target types add
                        // nothing.
                        var remote = location as RemoteSourceLocationWrapper;
                        if (remote != null)
                        {
                            var source = remote.Source;
                            bcOrigin = new Point3D(source.X, source.Y, source.Z);
                            foreach (LocationBase target in remote.Targets)
                            {
                                (target as PartLocationWrapper).IfObject(x => parts.Add(x.PartId));
                                (target as SurfaceLocationWrapper).IfObject(x => faces.Add(new Tuple<uint, uint>(x.PartId, x.SurfaceId)));
                            }
                        }

                        if (part != null)
                        {
                            parts.Add(part.PartId);
                        }

                        if (surface != null)
                        {
                            faces.Add(new Tuple<uint, uint>(surface.PartId, surface.SurfaceId));
                        }

                        // The header is written only for the first location.
                        if (isFirstLocation)
                        {
                            // Count() walks the location sequence again to print the total. The
                            // header is written once for each condition.
                            sb.AppendLine($"{locations.Count()} Solution Item Locations:");
                            isFirstLocation = false;
                        }

                        if (bcOrigin != null)
                        {
                            sb.AppendLine($"Origin: {bcOrigin}");
                            sb.AppendLine();
                        }

                        if (bcFrame != null)
                        {
                            sb.AppendLine($"Frame: {bcFrame}");
                            sb.AppendLine();
                        }

                        sb.AppendLine("Part Locations");
                        // The counter is reset so that the part list and the face list are each
                        // numbered from 1.
                        count = 1;
                        foreach (var p in parts)
                        {
                            sb.AppendLine($"{count++}: {p}");
                        }

                        sb.AppendLine("\r\n*************************");
                        sb.AppendLine("Face Locations");
                        count = 1;
                        foreach (Tuple<uint, uint> face in faces)
                        {
                            sb.AppendLine($"{count++}: {face.Item1} - {face.Item2}");
                        }
                    }

                    sb.AppendLine();
                    sb.AppendLine(separator);
                }
            }
        }

        /// <summary>
        /// Walks every solution and its items and writes a summary line for each item. Each
        /// location is converted with ApolloLocationFactory and passed to testFunc along with the
        /// document, root part and solution ID. The returned evaluations are enumerated with an
        /// empty body, which runs testFunc's work even if it yields lazily.
        /// </summary>
        public static void TestGetTopologyReferencesFromRhLocations(IDocument document, IPart rootPart,
            Func<IDocument, IPart, uint?, IApolloLocation, bool, IEnumerable<IEvaluation>> testFunc,
            Action<uint?> setEncBodyId)
        {
            var isFirstSolutionLine = true;
            foreach (var solution in ApolloSolutionDefinitionContextHelper.GetAllSolutions())
            {
                // The dashed line is written only before the first solution. After that, each
                // solution ends with its own dashed line, so there is exactly one line between
                // solutions.
                if (isFirstSolutionLine)
                {
                    Trace.WriteLine("----------------------");
                    isFirstSolutionLine = false;
                }

                var solutionId = ApolloSolutionHelper.GetSolutionId(solution);
                Trace.WriteLine($"Solution: {solutionId}, {solution.SolutionType}, {solution.SolutionBehavior}");
                Trace.WriteLine("----------------------");

                // The callback receives this solution's ID before any testFunc call for that
                // solution's items.
                setEncBodyId(solutionId);

                foreach (var bc in ApolloSolutionDefinitionContextHelper.GetSolutionItems(solution))
                {
                    var materialAssignment = bc as MaterialAssignmentWrapper;
                    var rot = bc as RotationalVelocityWrapper;
                    var full = bc as FullConvectionWrapper;
                    var value = string.Empty;
                    // The value is chosen in this order: material name, vector value, scalar
                    // value, rotational angular velocity, film coefficient. If none applies it
                    // stays empty. The factory is called a second time when the vector attempt
                    // fails.
                    if (materialAssignment != null && materialAssignment.MaterialIdentifier is XmlMaterialLibraryIdentifier materialNameId)
                    {
                        value = materialNameId.MaterialName;
                    }
                    else if (ApolloSolutionItemFactory.Create(bc).TryGetVectorSolutionItemValue(out Vector vector))
                    {
                        value = vector.ToString();
                    }
                    else if (ApolloSolutionItemFactory.Create(bc).TryGetScalarSolutionItemValue(out double scalar))
                    {
                        value = scalar.ToString();
                    }
                    else if (rot != null)
                    {
                        // Angular velocity components 0–2 are read in radians per second and
                        // printed as a Vector.
                        value = new Vector(rot.AngularVelocity[0].RadiansPerSecond,
                                                rot.AngularVelocity[1].RadiansPerSecond,
                                                rot.AngularVelocity[2].RadiansPerSecond).ToString();

                        var vectorOrigin = new Point3D(rot.Origin[0],
                                                rot.Origin[1],
                                                rot.Origin[2]).ToString();
                    }
                    else if (full != null)
                    {
                        value = full.FilmCoefficient.ToString();
                        full.Temperature.ToString();
                    }

                    Trace.WriteLine($"Solution Item: {NominalBoundaryConditionHelper.GetSolutionItemId(bc)}, {bc.ItemType}, {bc.Creator}, {bc.Name}, {value}");
                    // The same solution's ID is looked up again for each location's testFunc call,
                    // and the last argument is always true.
                    foreach (var location in ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(bc, solution).Select(l => ApolloLocationFactory.Create(l)))
                    {
                        foreach (IEvaluation eval in testFunc(document, rootPart, ApolloSolutionHelper.GetSolutionId(solution), location, true))
                        {
                        }
                    }

                    Trace.WriteLine("");
                }
                Trace.WriteLine("----------------------");
            }
        }
    }
}
