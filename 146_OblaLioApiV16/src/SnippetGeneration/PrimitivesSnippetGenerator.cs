/*
 * Holds four small generators for 3D primitive snippets, each with its own BuildSnippets that
 * assigns Snippets. The block, circle and cylinder scripts embed geometry through
 * ScriptingHelper.GenerateCodeForParameter, which turns a Point3D or Direction into script source.
 * The planar-body script refers to plane and curves, which the user must define.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Geometry;


namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class CreateBlockSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            List<Snippet> snippets = new List<Snippet>();
            // The two corner arguments are the points (-0.01, -0.01, -0.01) and (0.01, 0.01,
            // 0.01), which are mirror images through the origin. Each is converted to script text
            // when the snippet is built.
            snippets.Add(new Snippet("Create Block", @"3D Primitives",
                    @"result = BlockBody.Create(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(-0.01, -0.01, -0.01)) + ", " + ScriptingHelper.GenerateCodeForParameter(new Point3D(0.01, 0.01, 0.01)) + ")",
                    "Creates a solid block"));
            // The list is assigned only after its single entry is added.
            Snippets = snippets;
        }
    }

    /// <exclude />
    public class CreateCircleSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // The script passes the number 0.01 and the Z-axis Direction (0, 0, 1), emitted as
            // script text, to CircularSurface.Create.
            Snippets = new List<Snippet>()
                {
                    new Snippet("Create Circular Surface", @"3D Primitives", 
                                @"result = CircularSurface.Create(0.01, " + ScriptingHelper.GenerateCodeForParameter(new Direction(0, 0, 1)) + ")", 
                                "Creates a circular surface"),
                };
        }
    }


    /// <exclude />
    public class CreateCylinderSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            List<Snippet> snippets = new List<Snippet>();
            // Three points are generated: the origin, (0.01, 0, 0), and (0.01, 0, 0.05). The last
            // two differ only in Z, by 0.05.
            snippets.Add(new Snippet("Create Cylinder", @"3D Primitives",
                    @"result = CylinderBody.Create(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(0, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForParameter(new Point3D(0.01, 0, 0)) + ", " + ScriptingHelper.GenerateCodeForParameter(new Point3D(0.01, 0, 0.05)) + ")",
                    "Creates a solid cylinder"));

            Snippets = snippets;
        }
    }

    /// <exclude />
    public class CreatePlanarBodySnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // The names plane and curves are not assigned anywhere in this script; the user must
            // supply them before running it.
            Snippets = new List<Snippet>()
                {
                    new Snippet("Create Planar Body", @"3D Primitives", "result = PlanarBody.Create(plane, curves)", "Creates a body based on a given surface"),
                };
        }
    }


}
