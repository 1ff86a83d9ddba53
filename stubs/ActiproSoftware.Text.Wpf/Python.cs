// Stand-in for the syntax editor suite's Python language: the language with its project (search paths), the
// reflection model of modules/types/functions, resolver results and code contexts. The stand-in holds no Python
// analysis engine: resolving a context yields no results; a context knows whether it sits in a comment or string.
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Languages.Python.Reflection;
using ActiproSoftware.Text.Languages.Python.Reflection.Implementation;
using ActiproSoftware.Text.Languages.Python.Resolution;
using ActiproSoftware.Text.Parsing;

namespace ActiproSoftware.Text.Languages.Python
{
    public enum PythonVersion
    {
        Version2,
        Version3
    }

    public enum PythonContextKind
    {
        None,
        AutoCompletion,
        Identifier,
        Member,
        Import
    }

    public enum PythonContextLocations
    {
        Code,
        Comment,
        LiteralString
    }

    public interface IPythonContext
    {
        TextSnapshotOffset SnapshotOffset { get; }
        PythonContextKind Kind { get; }
        PythonContextLocations Location { get; }
        IAstNode TargetExpression { get; }
        IResolverContext Resolve();
    }
}

namespace ActiproSoftware.Text.Languages.Python.Implementation
{
    using ActiproSoftware.Text.Languages.Python;

    /// <summary>The Python language: registers its project of search paths.</summary>
    public class PythonSyntaxLanguage : SyntaxLanguage
    {
        public PythonSyntaxLanguage() : this(PythonVersion.Version3) { }

        public PythonSyntaxLanguage(PythonVersion version) : base("Python")
        {
            Version = version;
            RegisterService<IProject>(new Project(version));
        }

        public PythonVersion Version { get; }
    }

    /// <summary>Registers the language's classification types with a registry.</summary>
    public class PythonClassificationTypeProvider
    {
        public static readonly string[] Keys = { "Comment", "Delimiter", "Identifier", "Keyword", "Number", "Operator", "String" };

        public IEnumerable<IClassificationType> ClassificationTypes => Keys.Select(k => (IClassificationType)new ClassificationType(k));

        /// <summary>Registers each classification type with the highlighting style registry, with a default style.</summary>
        public IEnumerable<IClassificationType> RegisterAll()
        {
            var types = ClassificationTypes.ToList();
            foreach (var type in types) Registered?.Invoke(type);
            return types;
        }

        internal static Action<IClassificationType> Registered { get; set; }
    }

    /// <summary>Makes code contexts at snapshot offsets.</summary>
    public class PythonContextFactory
    {
        public IPythonContext CreateContext(TextSnapshotOffset snapshotOffset) => CreateContext(snapshotOffset, PythonContextKind.None);

        public IPythonContext CreateContext(TextSnapshotOffset snapshotOffset, PythonContextKind kind)
        {
            if (snapshotOffset.IsDeleted) return null;
            var location = PythonContextLocations.Code;
            var reader = snapshotOffset.Snapshot.GetReader(Math.Max(0, snapshotOffset.Offset - 1));
            var token = reader.Token;
            if (token != null && token.EndOffset >= snapshotOffset.Offset)
            {
                if (token.Key == "Comment") location = PythonContextLocations.Comment;
                else if (token.Key == "String" && token.EndOffset > snapshotOffset.Offset) location = PythonContextLocations.LiteralString;
                if (kind == PythonContextKind.None && token.Key == "Identifier") kind = PythonContextKind.Identifier;
            }
            return new PythonContext(snapshotOffset, kind, location);
        }

        private sealed class PythonContext : IPythonContext
        {
            internal PythonContext(TextSnapshotOffset snapshotOffset, PythonContextKind kind, PythonContextLocations location)
            {
                SnapshotOffset = snapshotOffset;
                Kind = kind;
                Location = location;
            }

            public TextSnapshotOffset SnapshotOffset { get; }
            public PythonContextKind Kind { get; }
            public PythonContextLocations Location { get; }
            public IAstNode TargetExpression => null;
            public IResolverContext Resolve() => new ResolverContext();
        }

        private sealed class ResolverContext : IResolverContext
        {
            public IEnumerable<IResolverResult> Results { get; } = new List<IResolverResult>();
        }
    }
}

namespace ActiproSoftware.Text.Languages.Python.Ast.Implementation
{
    public class Statement : AstNodeBase { }

    public class Expression : AstNodeBase { }

    public class InvocationExpression : Expression
    {
        public IList<Expression> Arguments { get; } = new List<Expression>();
    }
}

namespace ActiproSoftware.Text.Languages.Python.SyntaxTree
{
    internal static class NamespaceMarker { }
}

namespace ActiproSoftware.Text.Languages.Python.Reflection
{
    public interface IProject
    {
        PythonVersion Version { get; }
        ICollection<string> SearchPaths { get; }
    }

    public interface IPackageRepository
    {
        string Path { get; }
    }

    public interface IDefinition
    {
        string Name { get; }
        string Docstring { get; }
    }

    public interface IModuleDefinition : IDefinition
    {
        string Path { get; }
        IEnumerable<IFunctionDefinition> Functions { get; }
        IEnumerable<ITypeDefinition> Types { get; }
        IEnumerable<IVariableDefinition> Variables { get; }
    }

    public interface IPackageDefinition : IDefinition
    {
        string Path { get; }
    }

    public interface ITypeDefinition : IDefinition
    {
        IEnumerable<ITypeDefinition> BaseTypes { get; }
        IEnumerable<IFieldDefinition> Fields { get; }
        IEnumerable<IFunctionDefinition> Methods { get; }
        IEnumerable<ITypeDefinition> NestedTypes { get; }
    }

    public interface IFunctionDefinition : IDefinition
    {
        bool IsStaticMethod { get; }
        IEnumerable<IParameterDefinition> Parameters { get; }
        ITypeDefinition ReturnType { get; }
    }

    public interface IFieldDefinition : IDefinition
    {
        bool IsStatic { get; }
        ITypeDefinition Type { get; }
    }

    public interface IVariableDefinition : IDefinition
    {
        ITypeDefinition Type { get; }
    }

    public interface IParameterDefinition : IDefinition
    {
        bool IsDictionary { get; }
        bool IsOptional { get; }
        bool IsTuple { get; }
        ITypeDefinition Type { get; }
    }
}

namespace ActiproSoftware.Text.Languages.Python.Reflection.Implementation
{
    using ActiproSoftware.Text.Languages.Python;

    public class Project : IProject
    {
        public Project(PythonVersion version)
        {
            Version = version;
        }

        public PythonVersion Version { get; }
        public ICollection<string> SearchPaths { get; } = new List<string>();
    }

    /// <summary>Keeps reflection data of packages in a folder.</summary>
    public class FileBasedPackageRepository : IPackageRepository
    {
        public FileBasedPackageRepository(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public static class AmbientPackageRepositoryProvider
    {
        public static IPackageRepository Repository { get; set; }
    }
}

namespace ActiproSoftware.Text.Languages.Python.Resolution
{
    public interface IResolverContext
    {
        IEnumerable<IResolverResult> Results { get; }
    }

    public interface IResolverResult
    {
        string Name { get; }
    }

    public interface IFieldResolverResult : IResolverResult
    {
        IFieldDefinition Field { get; }
    }

    public interface IFunctionResolverResult : IResolverResult
    {
        IFunctionDefinition Function { get; }
    }

    public interface IParameterResolverResult : IResolverResult
    {
        IParameterDefinition Parameter { get; }
    }

    public interface ITypeResolverResult : IResolverResult
    {
        ITypeDefinition Type { get; }
    }

    public interface IVariableResolverResult : IResolverResult
    {
        IVariableDefinition Variable { get; }
    }

    public interface IModuleResolverResult : IResolverResult
    {
        IModuleDefinition Module { get; }
    }

    public interface IPackageResolverResult : IResolverResult
    {
        IPackageDefinition Package { get; }
    }
}
