/*
 * Turns power-selection scripter objects, which hold seed items, search info and a relation or
 * comparison kind, into script text that calls PowerSelection.Edges or PowerSelection.Faces. Most
 * generators follow the same path. They render the search options through
 * PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript and render the seeds, a length or a
 * radius through ScriptingHelper. They then interpolate these into one call string, where each
 * later argument starts on a new tab-indented line. The face relation generator delegates fillet,
 * round-chain and surface-hole relations by building a FilletFaceScripter or HoleFaceScripter and
 * passing it to the round or surface-hole generator in this file. Several relation kinds return
 * null instead of a script, and enum values without a case throw ArgumentOutOfRangeException, so
 * callers must handle both outcomes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.PowerSelection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Scripting;
using OblaLio.Inference;
using OblaLio.UserInterface;


namespace OblaLio.Api.V16.ScriptGeneration
{
    using ScriptGeneration;
    using OblaLio.Api.Scripting;

    /// <summary>
    /// Builds a ByLengthSameFace call from the seed edges and the scripter's Face, always with an
    /// Equal size comparison, so it has no branches and never returns null.
    /// </summary>
    public class PowerSelectionSameFaceEdgeRelationScriptGenerator : ScriptGenerator<SameFaceEdgeRelationScripter>
    {
        public override string GenerateScript(SameFaceEdgeRelationScripter initializer)
        {
            // The helper flag is true here, as in the other calls in this file that carry seed
            // items alongside their search options.
            var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
            var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
            // The face is rendered through the same GenerateSelection helper as the seeds and
            // becomes the second argument of the call.
            var faceScript = ScriptingHelper.GenerateSelection(initializer.Face.List());
            // Interpolating an enum value writes its name, so the last argument reads
            // SearchCriteria.SizeComparison.Equal. Each "\n\t" puts the next argument on its own
            // indented line of the emitted script.
            return $"PowerSelection.Edges.ByLengthSameFace({seedItemsScript}, \n\t{faceScript}, \n\t{searchSwitch}, \n\tSearchCriteria.SizeComparison.{SearchCriteria.SizeComparison.Equal})";
        }
    }

    /// <summary>
    /// Maps each EdgeInferredRelation.RelationType to one PowerSelection.Edges call. Each case
    /// renders only the pieces its call needs, so cases differ in whether seeds, search options or
    /// a size comparison appear.
    /// </summary>
    public class PowerSelectionEdgeRelationScriptGenerator : ScriptGenerator<EdgeRelationScripter>
    {
        public override string GenerateScript(EdgeRelationScripter initializer)
        {
            // Relation kinds that have no edge script return null. Any value with no case here
            // reaches the default branch and throws.
            switch (initializer.RelationType)
            {
                // Surface loops are searched from the options alone. No seeds are rendered, and
                // the helper receives false to match a call that carries none.
                case EdgeInferredRelation.RelationType.DefiningSurface:
                    {
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, false);
                        return $"PowerSelection.Edges.BySurfaceLoops({searchSwitch})";
                    }

                case EdgeInferredRelation.RelationType.SameLength:
                    {
                        // ByLength compares each candidate edge's length with the seeds, fixed to
                        // Equal. For example, a 10 mm seed edge yields a script that picks other
                        // edges of equal length.
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                        var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                        return $"PowerSelection.Edges.ByLength({seedItemsScript}, \n\t{searchSwitch}, \n\tSearchCriteria.SizeComparison.{SearchCriteria.SizeComparison.Equal})";
                    }

                case EdgeInferredRelation.RelationType.SameLengthSameFace:
                    return null;

                case EdgeInferredRelation.RelationType.SameLengthSameFaceConnectedEdges:
                    return null;

                case EdgeInferredRelation.RelationType.SameLengthAndDirection:
                    {
                        // This case has the same shape as SameLength but emits
                        // ByLengthAndDirection, so direction also takes part in the match.
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                        var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                        return $"PowerSelection.Edges.ByLengthAndDirection({seedItemsScript}, \n\t{searchSwitch}, \n\tSearchCriteria.SizeComparison.{SearchCriteria.SizeComparison.Equal})";
                    }
                
                case EdgeInferredRelation.RelationType.SameLengthAndDirectionSameFace:
                    return null;

                case EdgeInferredRelation.RelationType.MatchingConnectingFaces:
                    {
                        // The search options are rendered before the empty check. With no seeds
                        // that text is discarded, and null is returned instead of a call with an
                        // empty selection.
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

                        if (!initializer.SeedItems.Any())
                            return null;

                        // The selection info is read only from the first seed and reused for all
                        // of them. Each seed becomes a SelectionPoint with ClickType.Up and the
                        // first seed's ray, pixel size and hit radius. Example: three seed edges
                        // yield three points that differ only in their item and share one ray.
                        var info = SelectionInfoHelper.GetSelectionInfo(initializer.SeedItems.First());
                        var items = initializer.SeedItems.Select(i=>(ISelectionPoint)new SelectionPoint(i, new SelectionInfo(ClickType.Up, info.Ray, info.PixelSize, info.HitRadius))).ToList();
                        // Here GenerateSelection receives the rebuilt ISelectionPoint list, not
                        // the raw seed items as in the other cases.
                        var seedItemsScript = ScriptingHelper.GenerateSelection(items);
                        return $"PowerSelection.Edges.ByLengthMatchingConnectingFaces({seedItemsScript}, \n\t{searchSwitch})";
                    }

                case EdgeInferredRelation.RelationType.SurfaceHole:
                    {
                        // The edge hole search compares hole radius with the seeds' radius, always
                        // using Equal.
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                        var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                        return $"PowerSelection.Edges.BySurfaceHoleRadius({seedItemsScript}, \n\t{searchSwitch}, \n\tSearchCriteria.SizeComparison.{SearchCriteria.SizeComparison.Equal})";
                    }
                case EdgeInferredRelation.RelationType.MeshControl:
                {
                    // Only a null seed collection takes the second branch. An empty but non-null
                    // collection still goes through the helpers and yields a two-argument call.
                    if (initializer.SeedItems != null)
                    {
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                        var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                        return $"PowerSelection.Edges.WithMeshControl({seedItemsScript}, \n\t{searchSwitch})";
                    }
                    else
                    {
                        // Without seeds, the call receives the fixed text PowerSelectOptions(True)
                        // as its only argument, and the search info is never rendered.
                        var seedItemsScript = "PowerSelectOptions(True)";
                        return $"PowerSelection.Edges.WithMeshControl({seedItemsScript})";
                    }
                }
                case EdgeInferredRelation.RelationType.BoundingLoop:
                    return null;

                case EdgeInferredRelation.RelationType.MeshInflation:
                    return null;

                default:
                    // Reached only for enum values with no case above, so adding a relation type
                    // without a case here makes script generation throw for it.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// Emits a ByAreaRange face search. The search is either seed-based or built from explicit Min
    /// and Max bounds, depending on FromSeed.
    /// </summary>
    public class PowerSelectionFaceAreaRangeScriptGenerator : ScriptGenerator<FaceAreaRangeScripter>
    {
        public override string GenerateScript(FaceAreaRangeScripter initializer)
        {
            // FromSeed is passed straight through as the helper flag, so the rendered options
            // agree with whichever form of the call is emitted below.
            var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, initializer.FromSeed);
            if (initializer.FromSeed)
            {
                var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                return $"PowerSelection.Faces.ByAreaRange({seedItemsScript}, \n\t{searchSwitch})";
            }

            // Without seeds, Min and Max are each rendered through GenerateCodeForLength2 and
            // placed before the options. SeedItems are still handed to the search helper above.
            return $"PowerSelection.Faces.ByAreaRange({ScriptingHelper.GenerateCodeForLength2(initializer.Min)}, {ScriptingHelper.GenerateCodeForLength2(initializer.Max)}, \n\t{searchSwitch})";
        }


    }

    /// <summary>
    /// Emits a WithMeshControlSize face search. The first argument is either the seeds or a radius,
    /// followed by the options and the scripter's comparison.
    /// </summary>
    public class PowerSelectionFaceMeshSizeControlScriptGenerator : ScriptGenerator<MeshFaceControlElementSizeScripter>
    {
        public override string GenerateScript(MeshFaceControlElementSizeScripter initializer)
        {
            var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, initializer.FromSeed);

            if (initializer.FromSeed)
            {
                 var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                 // The comparison passes through SearchCriteriaHelper.GetExternal before it is
                 // written after SearchCriteria.SizeComparison., so the script names whatever
                 // GetExternal returns and not the scripter's own enum value.
                 return $"PowerSelection.Faces.WithMeshControlSize({seedItemsScript}, \n\t{searchSwitch}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(initializer.Comparison)})";
             
            }
            // When FromSeed is false, Radius, rendered through GenerateCodeForLength, takes the
            // place of the seed selection, while the options and comparison keep the same
            // positions.
            return $"PowerSelection.Faces.WithMeshControlSize({ScriptingHelper.GenerateCodeForLength(initializer.Radius)}, \n\t{searchSwitch}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(initializer.Comparison)})";

        }
    }
    
    /// <summary>
    /// Emits a BySurfaceHoleRadius face search. The face relation generator also uses it for its
    /// SurfaceHole case.
    /// </summary>
    public class PowerSelectionSurfaceHoleScriptGenerator : ScriptGenerator<HoleFaceScripter>
    {
        public override string GenerateScript(HoleFaceScripter scripter)
        {
            var comparison = scripter.Comparison;

            // Unlike the neighbouring generators, this one renders the search options inside each
            // branch. The flag is set to true when seeds are emitted and false when a radius is
            // emitted.
            if (scripter.FromSeed)
            {
                var seedItemsScript = ScriptingHelper.GenerateSelection(scripter.SeedItems);
                var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(scripter.SearchInfo, scripter.SeedItems, true);
                return $"PowerSelection.Faces.BySurfaceHoleRadius({seedItemsScript}, \n\t{searchSwitch}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(comparison)})";
            }

            {
                // Reached only when FromSeed is false. The block gives this searchSwitch its own
                // scope so the name can be reused.
                var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(scripter.SearchInfo, scripter.SeedItems, false);
                return $"PowerSelection.Faces.BySurfaceHoleRadius({ScriptingHelper.GenerateCodeForLength(scripter.Radius)}, \n\t{searchSwitch}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(comparison)})";
            }
        }
    }

    /// <summary>
    /// Emits round (fillet) face searches. The comparison chooses between a radius match, a
    /// variable-round search and a round chain, and Filter supplies the round type.
    /// </summary>
    public class PowerSelectionRoundScriptGenerator : ScriptGenerator<FilletFaceScripter>
    {
        public override string GenerateScript(FilletFaceScripter scripter)
        {
            // The flag is false for Variable even when FromSeed is set, which matches the Variable
            // call below because that call carries no seeds.
            var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(scripter.SearchInfo, scripter.SeedItems, scripter.FromSeed && scripter.Comparison != FilletFaceRelation.FilletComparison.Variable); 

            // Computed before the switch for every comparison. It holds the seed selection when
            // FromSeed is set, otherwise Radius as length code. The Variable case ignores it.
            var seedItemsScript = scripter.FromSeed ? ScriptingHelper.GenerateSelection(scripter.SeedItems) 
                : ScriptingHelper.GenerateCodeForLength(scripter.Radius);

            switch (scripter.Comparison)
            {
            // Equal and NotEqual share one ByRoundRadius call. The comparison and Filter each go
            // through GetExternal. For example, NotEqual yields a SizeComparison argument named by
            // GetExternal's result for NotEqual.
            case FilletFaceRelation.FilletComparison.Equal:
            case FilletFaceRelation.FilletComparison.NotEqual:
                return $"PowerSelection.Faces.ByRoundRadius({seedItemsScript}, \n\t{searchSwitch}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(scripter.Comparison)}, \n\tSearchCriteria.RoundType.{SearchCriteriaHelper.GetExternal(scripter.Filter)})";

            case FilletFaceRelation.FilletComparison.Variable:
                // This call uses only the options and the round type, so any radius or seeds in
                // the scripter have no effect on it.
                return $"PowerSelection.Faces.ByVariableRound({searchSwitch}, \n\tSearchCriteria.RoundType.{SearchCriteriaHelper.GetExternal(scripter.Filter)})";

            case FilletFaceRelation.FilletComparison.RoundNext:
                // The round chain receives only the first argument, seeds or radius. Search
                // options and filter are left out even though they were already rendered above.
                return $"PowerSelection.Faces.ByRoundChain({seedItemsScript})";

            default:
                // Any FilletComparison without a case throws, including when the FaceRelation
                // generator delegates here.
                throw new ArgumentOutOfRangeException();
            }
        }

    }

    /// <summary>
    /// Maps each FaceInferredRelation.RelationType to a PowerSelection.Faces call, either directly
    /// or by delegating to the round or surface-hole generator. Some cases change the initializer's
    /// search info before rendering it.
    /// </summary>
    public class PowerSelectionFaceRelationScriptGenerator : ScriptGenerator<FaceRelationScripter>
    {
        public override string GenerateScript(FaceRelationScripter initializer)
        {
            switch (initializer.RelationType)
            {
                // When other bodies are listed, SearchAllBodies is set on the initializer's search
                // info before the helper reads it. The change stays on the initializer after this
                // call returns. The same step precedes the other coaxial, curvature, coincident
                // and equal-diameter cases.
                case FaceInferredRelation.RelationType.CylindricalInternal:
                    if (initializer.SearchInfo.OtherBodies.Count > 0)
                        initializer.SearchInfo.SearchAllBodies = true;
                    {
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                        var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                        return $"PowerSelection.Faces.CoaxialHole({seedItemsScript}, \n\t{searchSwitch})";
                    }
                    

                case FaceInferredRelation.RelationType.CylindricalExternal:
                    if (initializer.SearchInfo.OtherBodies.Count > 0)
                        initializer.SearchInfo.SearchAllBodies = true;
                    {
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                        var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                        return $"PowerSelection.Faces.CoaxialProtrusion({seedItemsScript}, \n\t{searchSwitch})";
                    }
                    
                case FaceInferredRelation.RelationType.Cylindrical:
                    if (initializer.SearchInfo.OtherBodies.Count > 0)
                        initializer.SearchInfo.SearchAllBodies = true;
                    {
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                        var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                        return $"PowerSelection.Faces.CoaxialCylinder({seedItemsScript}, \n\t{searchSwitch})";
                    }
                    
                // Coaxial, Protrusions and Depressions emit only the seed selection, with no
                // search options and no change to the search info.
                case FaceInferredRelation.RelationType.Coaxial:
                    return $"PowerSelection.Faces.Coaxial({ScriptingHelper.GenerateSelection(initializer.SeedItems)})";

                case FaceInferredRelation.RelationType.Protrusion:
                    return $"PowerSelection.Faces.Protrusions({ScriptingHelper.GenerateSelection(initializer.SeedItems)})";

                case FaceInferredRelation.RelationType.Depression:
                    return $"PowerSelection.Faces.Depressions({ScriptingHelper.GenerateSelection(initializer.SeedItems)})";

                // Internal uses the helper's two-argument form and emits no seeds, so the
                // InnerFaces call depends on the search options alone.
                case FaceInferredRelation.RelationType.Internal:
                    {
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems);
                        return $"PowerSelection.Faces.InnerFaces({searchSwitch})";
                    }

                case FaceInferredRelation.RelationType.External:
                    return null;

                // Same-curvature faces are emitted as ByEqualRadiusFillet, after the same
                // other-bodies step as the coaxial cases.
                case FaceInferredRelation.RelationType.CurvatureSetSame:
                    if (initializer.SearchInfo.OtherBodies.Count > 0)
                        initializer.SearchInfo.SearchAllBodies = true;
                    {
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                        var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);

                        return $"PowerSelection.Faces.ByEqualRadiusFillet({seedItemsScript}, \n\t{searchSwitch})";
                    }
                    
                // Constant-normal fillets are re-expressed as a FilletFaceScripter with Equal
                // comparison and SameDirection filter, which shares this search info and these
                // seeds. FromSeed is not set here, so the round generator follows whatever the
                // constructor leaves in it.
                case FaceInferredRelation.RelationType.FilletConstantNormal:
                {
                    var scripter = new FilletFaceScripter(FilletFaceRelation.FilletComparison.Equal, FilletFaceRelation.FilletFilter.SameDirection, initializer.SearchInfo)
                    {
                        SeedItems = initializer.SeedItems
                    };

                    return new PowerSelectionRoundScriptGenerator().GenerateScript(scripter);
                }

                case FaceInferredRelation.RelationType.FilletVariableNormal:
                {
                    // With the Variable comparison, the round generator emits ByVariableRound, so
                    // the seeds copied here do not appear in the resulting script.
                    var scripter = new FilletFaceScripter(FilletFaceRelation.FilletComparison.Variable, FilletFaceRelation.FilletFilter.SameDirection, initializer.SearchInfo)
                    {
                        SeedItems = initializer.SeedItems
                    };

                    return new PowerSelectionRoundScriptGenerator().GenerateScript(scripter);
                }
                
                case FaceInferredRelation.RelationType.RoundChain:
                {
                    // RoundNext makes the round generator emit ByRoundChain with only its
                    // seed-or-radius argument.
                    var scripter = new FilletFaceScripter(FilletFaceRelation.FilletComparison.RoundNext, FilletFaceRelation.FilletFilter.SameDirection, initializer.SearchInfo)
                    {
                        SeedItems = initializer.SeedItems
                    };

                    return new PowerSelectionRoundScriptGenerator().GenerateScript(scripter);

                }

                case FaceInferredRelation.RelationType.ThinAdjacent:
                    {
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                        var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                        // Chamfer-like thin adjacent faces use SmallerOrEqual, whereas SameArea
                        // below fixes the comparison to Equal.
                        return $"PowerSelection.Faces.ByChamferLength({seedItemsScript}, \n\t{searchSwitch}, \n\tSearchCriteria.SizeComparison.{SearchCriteria.SizeComparison.SmallerOrEqual})";
                    }

                case FaceInferredRelation.RelationType.ThinAdjacentParallelOffset:
                    // The two thin-adjacent variants emit only the seed selection and pass no
                    // search options.
                    return $"PowerSelection.Faces.ThinAdjacent({ScriptingHelper.GenerateSelection(initializer.SeedItems)})";

                case FaceInferredRelation.RelationType.ThinAdjacentSameOffset:
                    return $"PowerSelection.Faces.ThinAdjacentSameOffset({ScriptingHelper.GenerateSelection(initializer.SeedItems)})";

                case FaceInferredRelation.RelationType.Tangent:
                    return null;

                case FaceInferredRelation.RelationType.Coincident:
                    if (initializer.SearchInfo.OtherBodies.Count > 0)
                        initializer.SearchInfo.SearchAllBodies = true;
                    {
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                        var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                        return $"PowerSelection.Faces.Coincident({seedItemsScript}, \n\t{searchSwitch})";
                    }

                case FaceInferredRelation.RelationType.PatternMemberCoaxial:
                    // The coaxial variant appends a literal False second argument. PatternMember
                    // below emits the same call without it.
                    return $"PowerSelection.Faces.PatternMember({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, False)";


                case FaceInferredRelation.RelationType.PatternMember:
                    return $"PowerSelection.Faces.PatternMember({ScriptingHelper.GenerateSelection(initializer.SeedItems)})";

                case FaceInferredRelation.RelationType.BranchInParent:
                    return null; 

                case FaceInferredRelation.RelationType.CylindricalSameDiameter:
                {
                    // Equal-diameter cylinders apply the other-bodies step inside their own block,
                    // then emit ByEqualRadiusCylinder with seeds and options.
                    if (initializer.SearchInfo.OtherBodies.Count > 0)
                        initializer.SearchInfo.SearchAllBodies = true;

                    var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                    var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);

                    return $"PowerSelection.Faces.ByEqualRadiusCylinder({seedItemsScript}, \n\t{searchSwitch})";
                }
                
                case FaceInferredRelation.RelationType.CylindricalSameDiameterExternal:
                {
                    // This is the protrusion form of the equal-diameter search, with identical
                    // setup and the call ByEqualRadiusProtrusion.
                    if (initializer.SearchInfo.OtherBodies.Count > 0)
                        initializer.SearchInfo.SearchAllBodies = true;

                    var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                    var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);

                    return $"PowerSelection.Faces.ByEqualRadiusProtrusion({seedItemsScript}, \n\t{searchSwitch})";
                }
                
                case FaceInferredRelation.RelationType.SameArea:
                {
                    var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                    var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);

                    // ByArea matches the seed faces' area, and the comparison is fixed to Equal.
                    return $"PowerSelection.Faces.ByArea({seedItemsScript}, \n\t{searchSwitch}, \n\tSearchCriteria.SizeComparison.{SearchCriteria.SizeComparison.Equal})";
                }
                
                case FaceInferredRelation.RelationType.SurfaceHole:
                {
                    // Surface holes delegate to PowerSelectionSurfaceHoleScriptGenerator with
                    // HoleComparison.Equal. FromSeed is again left as the HoleFaceScripter
                    // constructor sets it, which decides between the seed and radius forms.
                    var scripter = new HoleFaceScripter(HoleFaceRelation.HoleComparison.Equal, initializer.SearchInfo)
                    {
                        SeedItems = initializer.SeedItems
                    };

                    return new PowerSelectionSurfaceHoleScriptGenerator().GenerateScript(scripter);
                }
            
                case FaceInferredRelation.RelationType.DefiningSurface:
                    return null;

                case FaceInferredRelation.RelationType.SameColor:
                {
                    var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                    var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);

                    // Color matching emits ByColor with seeds and the rendered options.
                    return $"PowerSelection.Faces.ByColor({seedItemsScript}, \n\t{searchSwitch})";
                }

                case FaceInferredRelation.RelationType.CylindricalSameRadiusAxis:
                    return null;

                case FaceInferredRelation.RelationType.MeshControl:
                    // This follows the same two forms as the edge MeshControl case. Only null
                    // seeds produce the fixed PowerSelectOptions(True) argument, and an empty
                    // collection still takes the seed form.
                    if (initializer.SeedItems != null)
                    {
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                        var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                        return $"PowerSelection.Faces.WithMeshControl({seedItemsScript}, \n\t{searchSwitch})";
                    }
                    else
                    {
                        var searchSwitch = "PowerSelectOptions(True)";
                        return $"PowerSelection.Faces.WithMeshControl({searchSwitch})";
                    }
                case FaceInferredRelation.RelationType.Mold:
                    return null;

                case FaceInferredRelation.RelationType.Symmetric:
                    return null;

                case FaceInferredRelation.RelationType.MeshInflation:
                    // Mesh inflation repeats the MeshControl pattern with WithMeshInflation.
                    // Non-null seeds give seeds plus options, and null seeds give the fixed option
                    // text.
                    if (initializer.SeedItems != null)
                    {
                        var searchSwitch = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);
                        var seedItemsScript = ScriptingHelper.GenerateSelection(initializer.SeedItems);
                        return $"PowerSelection.Faces.WithMeshInflation({seedItemsScript}, \n\t{searchSwitch})";
                    }
                    else
                    {
                        var searchSwitch = "PowerSelectOptions(True)";
                        return $"PowerSelection.Faces.WithMeshInflation({searchSwitch})";
                    }

                default:
                    // Any RelationType value without a case throws, so a new relation kind needs a
                    // case here before scripts can be generated for it.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// Emits only a selection expression, with no PowerSelection call, from whichever of the
    /// scripter's two inputs has items.
    /// </summary>
    public class InsertActiveSelection :ScriptGenerator<InsertSelectionScripter>
    {
        public override string GenerateScript(InsertSelectionScripter scripter)
        {
            // SelectionEvals is used whenever it has items. SelectionPoints is checked only when
            // it has none, and if both are null or empty the method returns null. Mode is passed
            // to GenerateSelection in both branches.
            if (scripter.SelectionEvals != null && scripter.SelectionEvals.Count > 0)
            {
               return  ScriptingHelper.GenerateSelection(scripter.SelectionEvals,scripter.Mode);
            }

            if (scripter.SelectionPoints != null && scripter.SelectionPoints.Count > 0)
            {
                // ToList passes GenerateSelection a list built from the points.
                return ScriptingHelper.GenerateSelection(scripter.SelectionPoints.ToList(), scripter.Mode);
            }
            return null;
        }
    }
}
