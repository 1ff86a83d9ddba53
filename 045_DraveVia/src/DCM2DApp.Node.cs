/*
 * Declares the node-kind questions that the ThrowIf and ThrowIfNot guards ask. NodeTypes answers
 * them from its table and NodesContainer passes them to NodeTypes; there each one returns true for
 * null.
 */
namespace DraveVia
{
    internal interface ITypeEnquiry
    {
        bool IsNodeOrNull(object obj);

        bool IsGeometryOrNull(object obj);
        bool IsDimensionOrNull(object obj);
        bool IsRadiusOrNull(object obj);
        bool IsParameterOrNull(object obj);
        bool IsVariableOrNull(object obj);
        bool IsEquationOrNull(object obj);

        bool IsGeometryOrParameterOrNull(object obj);
        bool IsParameterOrVariableOrNull(object obj);
        bool IsDimensionOrRadiusOrNull(object obj);
        bool IsDimensionOrRadiusOrEquationOrNull(object obj);

        bool TypesAreIdenticalOrNull(object obj1, object obj2);
    }
}
