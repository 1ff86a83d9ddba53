/*
 * Builds fixed lists of insertable script snippets for a set of scripting commands. Each
 * BuildSnippets method makes Snippet objects from four strings: a name, a group path, the script
 * text and a description. It then stores the finished list in Snippets. Script text is put
 * together by string concatenation: sample lengths, angles, points and directions are turned into
 * script source by ScriptingHelper, and a multi-statement snippet joins its statements with
 * newline characters. No class here declares Snippets, so every method assigns the same static
 * member inherited from SnippetGenerator, and the order in which callers run these methods and
 * read that member matters.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V16;
using OblaLio.Api.Scripting;
using OblaLio.Geometry;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

	#region SnippetGenerators
	/// <summary>
	/// Offers one snippet that creates a rectangular surface from two equal sample lengths.
	/// </summary>
	public class CreateRectangleSnippetGenerator : SnippetGenerator
	{
		/// <summary>
		/// The list is filled locally and assigned only at the end, so Snippets is never left
		/// holding a partly built list. If X stands for whatever GenerateCodeForLength(0.01)
		/// returns, the inserted text reads result = RectangularSurface.Create(X, X).
		/// </summary>
		public static void BuildSnippets()
		{
			List<Snippet> snippets = new List<Snippet>();

			// Snippet 1
			snippets.Add(new Snippet("Create Rectangular Surface", "3D Primitives",
				"result = RectangularSurface.Create(" + ScriptingHelper.GenerateCodeForLength(0.01) + ", " + ScriptingHelper.GenerateCodeForLength(0.01) + ")"
				, "Creates a rectangular surface"));

			// Snippets is reached unqualified from a static method and is not declared in this
			// class, so it is the static member inherited from SnippetGenerator, shared with every
			// other generator here. A caller should read it before running the next generator's
			// BuildSnippets unless that member's own code keeps earlier lists.
			Snippets = snippets;
		}
	}
    /// <summary>
    /// Offers one extrusion snippet whose text refers to a variable named profile that the snippet
    /// never defines, so the user's script must supply it before the line runs.
    /// </summary>
    public class CreateSolidBodySnippetGenerator : SnippetGenerator
	{
		public static void BuildSnippets()
		{
			// The collection initializer builds the whole list before the assignment, which has
			// the same effect as the build-then-assign pattern used in the other classes.
			Snippets = new List<Snippet>()
			{
				new Snippet("Create Solid Body", "3D Primitives",
					"result = ExtrudeProfile.Execute(profile, " + ScriptingHelper.GenerateCodeForLength(0.01) +")"
					, "Creates a solid body"),
			};
		}
	}
	/// <summary>
	/// Offers one sphere snippet whose two point arguments are sample values rendered to script
	/// source by GenerateCodeForParameter.
	/// </summary>
	public class CreateSphereSnippetGenerator : SnippetGenerator
	{
		public static void BuildSnippets()
		{
			// The Point3D values (0, 0, 0) and (0, 0, 0.01) are used only to produce text, and the
			// resulting script gets their rendered form, not the objects themselves.
			List<Snippet> snippets = new List<Snippet>();

			// Snippet 1
			snippets.Add(new Snippet("Create Sphere", "3D Primitives",
				"result = SphereBody.Create(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(0, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForParameter(new Point3D(0, 0, 0.01)) +")"
				, "Creates a sphere"));

			Snippets = snippets;
		}
	}
    /// <summary>
    /// The script text here is a constant with no ScriptingHelper call, and surface and region are
    /// names the user's script has to define.
    /// </summary>
    public class CreateSurfaceBodySnippetGenerator : SnippetGenerator
	{
		public static void BuildSnippets()
		{
			Snippets = new List<Snippet>()
			{
				new Snippet("Create Surface Body", "3D Primitives",
					"result = SurfaceBody.Create(surface, region)"
					, "Creates a body based on a given surface"),
			};
		}
	}
	/// <summary>
	/// Offers one round snippet, with a sample length of 0.001 passed through
	/// GenerateCodeForLength.
	/// </summary>
	public class ConstantRoundSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            // The group path is a verbatim string, so its backslash is a literal character of the
            // path and not an escape sequence.
            Snippets = new List<Snippet>
            {
                new Snippet("Round", @"Pull Tools\Constant Radius Round",
                    "result = ConstantRound.Execute(selection, " + ScriptingHelper.GenerateCodeForLength(0.001) + ")"
                    , "Applies a constant radius round to edges or faces"),
            };
        }
    }
    /// <summary>
    /// Offers two extrude-edge snippets, one minimal and one listing every option, and both end in
    /// the same Execute call.
    /// </summary>
    public class ExtrudeEdgesSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            // In both snippets the options object is created on the first line, because the
            // Execute line that follows passes it as its last argument. The "\n" between the
            // pieces puts each statement on its own line of the inserted text.
            List<Snippet> snippets = new List<Snippet>();

            // Snippet 1
            snippets.Add(new Snippet("Extrude Edges", @"Pull Tools\Extrude Edges",
                "options = ExtrudeEdgeOptions()" + "\n" +
                "result = ExtrudeEdges.Execute(selection, " + ScriptingHelper.GenerateCodeForParameter(new Point3D(0, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForLength(0.001) +", options)"
                , "Extrudes Edge(s) along a direction a specified distance"));

			// Snippet 2
			snippets.Add(new Snippet("Extrude Edges, all options", @"Pull Tools\Extrude Edges",
                "options = ExtrudeEdgeOptions()" + "\n" +
                "options.PullSymmetric = False" + "\n" +
                "options.Copy = False" + "\n" +
                "options.ExtrudeType = ExtrudeType.Add" + "\n" +
                "result = ExtrudeEdges.Execute(selection, " + ScriptingHelper.GenerateCodeForParameter(new Point3D(0, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForLength(0.001) +", options)"
                , "Extrudes Edge(s) along a direction a specified distance"));
            Snippets = snippets;
        }
    }

    /// <summary>
    /// Offers one offset-edge snippet made of a single Execute line with a sample length.
    /// </summary>
    public class OffsetEdgesSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            Snippets = new List<Snippet>
            {
                new Snippet("Offset Edges", @"Pull Tools\Offset Edges",
                    "result = OffsetEdges.Execute(selection, " + ScriptingHelper.GenerateCodeForLength(0.001) + ")"
                    , "Offsets Edge(s) a specified distance"),
            };
        }

    }

    /// <summary>
    /// Offers a minimal move-imprinted-edges snippet and a full-option one. Both Direction
    /// arguments receive the same sample value (1, 0, 0), followed by a sample length and the
    /// options object.
    /// </summary>
    public class MoveImprintEdgesSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            List<Snippet> snippets = new List<Snippet>();

            // Snippet 1
            snippets.Add(new Snippet("Move Imprinted Edges", @"Pull Tools\Move Imprinted Edges",
                "options = MoveImprintEdgeOptions()" + "\n" +
                "result = MoveImprintEdges.Execute(selection, " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForLength(0.001) + ", options)"
                , "Moves imprinted Edge(s) a specified distance in a specified direction"));

			// Snippet 2
			snippets.Add(new Snippet("Move Imprinted Edges, all options", @"Pull Tools\Move Imprinted Edges",
                "options = MoveImprintEdgeOptions()" + "\n" +
                "options.PullSymmetric = False" + "\n" +
                "options.Copy = False" + "\n" +
                "options.ExtrudeType = ExtrudeType.Add" + "\n" +
                "result = MoveImprintEdges.Execute(selection, " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForLength(0.001) +", options)"
                , "Moves imprinted Edge(s) a specified distance in a specified direction"));
            Snippets = snippets;
        }

    }

    /// <summary>
    /// Offers two extrude-face snippets that take a sample direction and length. The full variant
    /// sets five options before the Execute call.
    /// </summary>
    public class ExtrudeFacesSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            List<Snippet> snippets = new List<Snippet>();

            // Snippet 1
            snippets.Add(new Snippet("Extrude Faces", @"Pull Tools\Extrude Faces",
                "options = ExtrudeFaceOptions()" + "\n" +
                "result = ExtrudeFaces.Execute(selection, " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForLength(0.001) + ", options)"
                , "Extrudes a face along a direction a specified distance"));
			
			// Snippet 2
			snippets.Add(new Snippet("Extrude Faces, all options", @"Pull Tools\Extrude Faces",
                "options = ExtrudeFaceOptions()" + "\n" +
                "options.ExtrudeType = ExtrudeType.Add" + "\n" +
                "options.KeepMirror = False" + "\n" +
                "options.PullSymmetric = False" + "\n" +
                "options.Copy = False" + "\n" +
                "options.OffsetMode = OffsetMode.IgnoreRelationships" + "\n" +
                "result = ExtrudeFaces.Execute(selection, " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForLength(0.001) + ", options)"
                , "Extrudes a face along a direction a specified distance"));

            Snippets = snippets;
        }

    }

    /// <summary>
    /// Offers two offset-face snippets with a direction and a length. The full variant sets
    /// OffsetMode, Copy and ExtrudeType first.
    /// </summary>
    public class OffsetFacesSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            List<Snippet> snippets = new List<Snippet>();
            // Snippet 1
            snippets.Add(new Snippet("Offset Faces", @"Pull Tools\Offset Faces",
                "options = OffsetFaceOptions()" + "\n" +
                "result = OffsetFaces.Execute(selection, " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForLength(0.001) +",options)"
                , "Offsets a face along a direction a specified distance"));

            // Snippet 2
            snippets.Add(new Snippet("Offset Faces, all options", @"Pull Tools\Offset Faces",
                "options = OffsetFaceOptions()" + "\n" +
                "options.OffsetMode = OffsetMode.IgnoreRelationships" + "\n" +
                "options.Copy = False" + "\n" +
                "options.ExtrudeType = ExtrudeType.Add" + "\n" +
                "result = OffsetFaces.Execute(selection, " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForLength(0.001) + ", options)"
                , "Offsets a face along a direction a specified distance"));

            Snippets = snippets;
        }
    }
    /// <summary>
    /// Offers two thicken-face snippets that share one Execute line. The full variant assigns five
    /// option members before that call.
    /// </summary>
    public class ThickenFacesSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            List<Snippet> snippets = new List<Snippet>();

            snippets.Add(new Snippet("Thicken Faces", @"Pull Tools\Thicken Faces",
                "options = ThickenFaceOptions()" + "\n" +
                "result = ThickenFaces.Execute(selection, " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForLength(0.001) + ", options)"
                , "Thickens a face along a direction a specified distance"));

			// Snippet 2
			snippets.Add(new Snippet("Thicken Faces, all options", @"Pull Tools\Thicken Faces",
                "options = ThickenFaceOptions()" + "\n" +
                "options.ExtrudeType = ExtrudeType.Add" + "\n" +
                "options.KeepMirror = False" + "\n" +
                "options.PullSymmetric = False" + "\n" +
                "options.selectDirection = False" + "\n" +
                "options.OffsetMode = OffsetMode.IgnoreRelationships" + "\n" +
                "result = ThickenFaces.Execute(selection, " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForLength(0.001) + ", options)"
                , "Thickens a face along a direction a specified distance"));

            Snippets = snippets;
        }

    }
    /// <summary>
    /// Offers two revolve-face snippets that take a second input named secondarySelection. They use
    /// GenerateCodeForAngle(90.0) for the amount rather than a length, so the value is rendered as
    /// an angle.
    /// </summary>
    public class RevolveFacesSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            // Both snippets are built inline in one initializer. The second adds five option
            // assignments between creating the options object and calling Execute.
            Snippets = new List<Snippet>
            {
                new Snippet("Revolve Faces", @"Pull Tools\Revolve Faces",
                    "options = RevolveFaceOptions()" + "\n" +
                    "result = RevolveFaces.Execute(selection, secondarySelection, " + ScriptingHelper.GenerateCodeForAngle(90.0) + ", options)"
                    , "Revolves a face along a direction a specified angle"),
                new Snippet("Revolve Faces, all options", @"Pull Tools\Revolve Faces",
                    "options = RevolveFaceOptions()" + "\n" +
                    "options.ExtrudeType = ExtrudeType.Add" + "\n" +
                    "options.KeepMirror = False" + "\n" +
					"options.PullSymmetric = False" + "\n" +
                    "options.Copy = False" + "\n" +
					"options.OffsetMode = OffsetMode.IgnoreRelationships" + "\n" +
                    "result = RevolveFaces.Execute(selection, secondarySelection, " + ScriptingHelper.GenerateCodeForAngle(90.0) + ", options)"
                    , "Revolves a face along a direction a a specified angle")
            };
        }
    }
    public class RotateFacesScriptGenerator { }

	/// <summary>
	/// Offers two datum-line snippets. The first renders a sample point and direction into the
	/// call. The second reads the active selection when the inserted script runs, not when the
	/// snippet is built.
	/// </summary>
	public class CreateLineSnippetGenerator : SnippetGenerator
	{
		public static void BuildSnippets()
		{
			Snippets = new List<Snippet>()
			{
				new Snippet("Create Line from Point and Normal", @"Reference Geometry//Line",
					"result = DatumLineCreator.Create(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(0, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForParameter(new Direction(1, 0, 0)) + ")"
					, "Creates a datum line from point and direction"),
				new Snippet("Create Line from Selection", @"Reference Geometry//Line",
					"line = DatumLineCreator.CreateLineFromSelection(Selection.GetActive())" + "\n" +
					"result = DatumLineCreator.Create(Selection.GetActive())"
					, "Creates a datum line from point and direction"),
			};
		}
	}
	/// <summary>
	/// Offers one origin snippet built in two statements: a Frame is created first from the sample
	/// point (0.01, 0.01, 0) and direction (0, 1, 1), and then passed to DatumOriginCreator.Create.
	/// The frame line has to come first because the second line uses its variable.
	/// </summary>
	public class CreateOriginSnippetGenerator : SnippetGenerator
	{
		public static void BuildSnippets()
		{
			List<Snippet> snippets = new List<Snippet>();

			// Snippet 1
			snippets.Add(new Snippet("Create Origin", @"Reference Geometry//Origin",
				"frame = Frame.Create(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(0.01, 0.01, 0)) + ", "+ ScriptingHelper.GenerateCodeForParameter(new Direction(0, 1, 1)) + ")" + "\n" + 
				"result = DatumOriginCreator.Create(frame)"
				, "Creates an origin from a frame"));

			Snippets = snippets;
		}
	}
	/// <summary>
	/// Offers two datum-plane snippets, one from a rendered point and normal and one from the
	/// active selection.
	/// </summary>
	public class CreatePlaneSnippetGenerator : SnippetGenerator
	{
		public static void BuildSnippets()
		{
			List<Snippet> snippets = new List<Snippet>();

			// Snippet 1
			snippets.Add(new Snippet("Create Plane from Point and Normal", @"Reference Geometry//Plane",
				"result = DatumPlaneCreator.Create(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(0, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForParameter(new Direction(0, 0, 1)) + ")"
				, "Creates a DatumPlane from point and direction"));

			// The selection-based snippet first stores the created plane in a variable named plane
			// and then passes that variable to Create, so the two lines depend on each other in
			// that order.
			snippets.Add(new Snippet("Create Plane from Selection", @"Reference Geometry//Plane",
				"plane = DatumPlaneCreator.CreatePlaneFromSelection(Selection.GetActive())" + "\n" +
				"result = DatumPlaneCreator.Create(plane)"
				, "Creates a DatumPlane from selection."));

			Snippets = snippets;
		}
	}
	/// <summary>
	/// Offers two datum-point snippets. The second writes two literal zeros straight into the
	/// script text instead of going through ScriptingHelper.
	/// </summary>
	public class CreatePointSnippetGenerator : SnippetGenerator
	{
		public static void BuildSnippets()
		{
			Snippets = new List<Snippet>
			{
				new Snippet("Create Point", @"Reference Geometry//Point",
					"result = DatumPointCreator.Create(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(0, 0, 0)) + ")"
					, "Creates a datum point"),
					new Snippet("Create Point from Selection and Parametric Values", @"Reference Geometry//Point",
					"result = DatumPointCreator.Create(Selection.GetActive(), 0, 0)"
					, "Creates a datum point"),
			};
		}
	}
	/// <summary>
	/// Offers three ways to repair curve gaps: one call that finds and fixes, one that fixes
	/// whatever is actively selected, and a multi-step command object.
	/// </summary>
	public class FixCurveGapsSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            // The multi-step text calls FindProblemAreas, then ExcludeProblemArea, then Fix, in
            // that order, because excluding presumes the areas were found first. That text also
            // ends with a trailing newline.
            Snippets = new List<Snippet>
            {
                new Snippet("Find and Fix", @"Repair Tools\Curve Gaps",
                    "result = FixCurveGaps.FindAndFix()",
                    "Finds and fixes curve gaps"),
                new Snippet("Fix", @"Repair Tools\Curve Gaps",
                    "result = FixCurveGaps.FixSpecific(Selection.GetActive())",
                    "Fixes curve gaps given as input"),
                new Snippet("Fix Object", @"Repair Tools\Curve Gaps",
                    "command = FixCurveGaps()" + "\n" +
					"problemAreas = command.FindProblemAreas()" + "\n" +
					"command.ExcludeProblemArea(problem area)" + "\n" +
					"result = command.Fix()" + "\n",
                    "Uses a multi-step fix object to find and fix curve gaps"),
            };
        }
    }

    /// <summary>
    /// Follows the same three-snippet pattern as the curve-gap generator, applied to duplicate
    /// curves.
    /// </summary>
    public class FixDuplicateCurvesSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            Snippets = new List<Snippet>
            {
                new Snippet("Find and Fix", @"Repair Tools\Duplicate Curves",
                    "result = FixDuplicateCurves.FindAndFix()",
                    "Finds and fixes duplicate curves"),
                new Snippet("Fix", @"Repair Tools\Duplicate Curves",
                    "result = FixDuplicateCurves.FixSpecific(Selection.GetActive())",
                    "Fixes duplicate curve given as input"),
                new Snippet("Fix Object", @"Repair Tools\Duplicate Curves",
                    "command = FixDuplicateCurves()" + "\n" +
					"problemAreas = command.FindProblemAreas()" + "\n" +
					"command.ExcludeProblemArea(problem area)" + "\n" +
					"result = command.Fix()" + "\n",
                    "Uses a multi-step fix object to find and remove duplicate curves"),
            };
        }
    }
    /// <summary>
    /// Offers three duplicate-face snippets. The first two share the name and group path and differ
    /// only in whether the active selection is passed to FindAndFix. The command object is
    /// constructed from a name, selectionOfBodies, that the user's script must define.
    /// </summary>
    public class DuplicateFacesSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            Snippets = new List<Snippet>
            {
                new Snippet("Find and Fix", @"Repair Tools\Duplicate Faces",
                    "result = FixDuplicateFaces.FindAndFix()",
                    "Finds and fixes duplicate faces in the visible bodies"),
                new Snippet("Find and Fix", @"Repair Tools\Duplicate Faces",
                    "result = FixDuplicateFaces.FindAndFix(Selection.GetActive())",
                    "Finds and fixes duplicate faces in a list of bodies"),
                new Snippet("Fix Object", @"Repair Tools\Duplicate Faces",
                    "command = FixDuplicateFaces(selectionOfBodies)" + "\n" +
					"problemAreas = command.FindProblemAreas()" + "\n" +
					"command.ExcludeProblemArea(problem area)" + "\n" +
					"result = command.Fix()" + "\n",
                    "Uses a multi-step fix object to find and fix duplicate faces"),
            };
        }
    }
    /// <summary>
    /// Offers four face-gap snippets: find-and-fix over all visible bodies or over the active
    /// selection, a direct Fix over selectionOfEdges, and the multi-step command object.
    /// </summary>
    public class FixGapsSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            Snippets = new List<Snippet>
            {
                new Snippet("Find and Fix", @"Repair Tools\Face Gaps",
                    "result = FixGaps.FindAndFix()",
                    "Finds and fixes face gaps in all visible bodies"),
                new Snippet("Find and Fix", @"Repair Tools\Face Gaps",
                    "result = FixGaps.FindAndFix(Selection.GetActive())",
                    "Finds and fixes face gaps in a list of bodies"),
                new Snippet("Fix", @"Repair Tools\Face Gaps",
                    "result = FixGaps.Fix(selectionOfEdges)",
                    "Fixes face gaps given as input"),
                new Snippet("Fix Object", @"Repair Tools\Face Gaps",
                    "command = FixGaps()" + "\n" +
					"problemAreas = command.FindProblemAreas()" + "\n" +
					"command.ExcludeProblemArea(problem area)" + "\n" +
					"result = command.Fix()" + "\n",
                    "Uses a multi-step fix object to find and fix face gaps"),
            };
        }
    }
    /// <summary>
    /// Offers three interference snippets in the same find-and-fix, fix-selection and
    /// command-object pattern. The command text passes an identifier named problemArea to
    /// ExcludeProblemArea.
    /// </summary>
    public class InterferenceSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            Snippets = new List<Snippet>
            {
                new Snippet("Find and Fix", @"Repair Tools\Interference",
                    "result = FixInterference.FindAndFix()",
                    "Finds and fixes interferences in all bodies"),
                new Snippet("Fix", @"Repair Tools\Interference",
                    "result = FixInterference.FixSpecific(Selection.GetActive())",
                    "Fixes interferences given as input"),
                new Snippet("Fix Object", @"Repair Tools\Interference",
                    "command = FixInterference()" + "\n" +
					"problemAreas = command.FindProblemAreas()" + "\n" +
					"command.ExcludeProblemArea(problemArea)" + "\n" +
					"result = command.Fix()" + "\n",
                    "Uses a multi-step fix object to find and fix interferences"),
            };
        }
    }
    /// <summary>
    /// Offers three extra-edge snippets. Unlike the curve and interference command objects, this
    /// one is constructed with selectionOfBodies, which the user's script has to define before the
    /// step-by-step calls run.
    /// </summary>
    public class ExtraEdgesSnippetGenerator : SnippetGenerator
    {
        public static void BuildSnippets()
        {
            Snippets = new List<Snippet>
            {
                new Snippet("Find and Fix", @"Repair Tools\Extra Edges",
                    "result = FixExtraEdges.FindAndFix()",
                    "Finds and fixes extra edges"),
                new Snippet("Fix", @"Repair Tools\Extra Edges",
                    "result = FixExtraEdges.FixSpecific(Selection.GetActive())",
                    "Fixes extra edges given as input"),
                new Snippet("Fix Object", @"Repair Tools\Extra Edges",
                    "command = FixExtraEdges(selectionOfBodies)" + "\n" +
					"problemAreas = command.FindProblemAreas()" + "\n" +
					"command.ExcludeProblemArea(problemArea)" + "\n" +
					"result = command.Fix()" + "\n",
                    "Uses a multi-step fix object to find and fix extra edges"),
            };
        }
    }
	#endregion
}
