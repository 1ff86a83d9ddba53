/*
 * Provides static guards that turn null, node-kind and array-size checks into exceptions: ThrowIf
 * throws when its condition holds and ThrowIfNot when its condition fails. The kind guards take an
 * ITypeEnquiry, such as NodesContainer, and ask it the matching question, so each one accepts null
 * wherever that query does. Each guard either returns or throws and has no other effect.
 */
using System;
using System.Collections.Generic;

namespace DraveVia
{
    /// <summary>
    /// Argument guards that throw RALTARIO exceptions before a native call.
    /// </summary>
    internal class ThrowIf
    {
        /// <summary>
        /// Throws without the object, whereas the kind guards pass the offending object to the
        /// exception.
        /// </summary>
        internal static void Null(Object obj)
        {
            if(obj == null)
            {
                throw new InvalidArgumentRALTARIOException();
            }
        }

        /// <summary>
        /// Throws when obj is non-null and already registered, the opposite of ThrowIfNot.ANode.
        /// The explicit null test is needed because IsNodeOrNull returns true for null.
        /// </summary>
        internal static void ANode(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(obj != null && typeEnquiry.IsNodeOrNull(obj))
            {
                throw new DuplicateNodeRALTARIOException(obj);
            }
        }

        /// <summary>
        /// Checks only the arrays in the list, not their elements: a null array in the list throws,
        /// but null elements inside an array do not. A null list makes foreach throw
        /// NullReferenceException.
        /// </summary>
        internal static void AnyAreNull(System.Array[] array_of_references)
        {
            foreach(var referenceArray in array_of_references)
            {
                if(referenceArray == null)
                {
                    throw new InvalidArgumentRALTARIOException();
                }
            }
        }
    }

    internal class ThrowIfNot
    {
        /// <summary>
        /// Unlike NodeOrNull, this rejects null as well as unregistered objects.
        /// </summary>
        internal static void ANode(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(obj == null || !typeEnquiry.IsNodeOrNull(obj))
            {
                throw new InvalidArgumentRALTARIOException(obj);
            }
        }

        internal static void NodeOrNull(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(!typeEnquiry.IsNodeOrNull(obj))
            {
                throw new InvalidArgumentRALTARIOException(obj);
            }
        }

        /// <summary>
        /// Each kind guard from here on lets null through, because the matching query returns true
        /// for null, and it passes the rejected argument to the exception.
        /// </summary>
        internal static void GeometryParameterOrNull(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(!typeEnquiry.IsGeometryOrParameterOrNull(obj))
            {
                throw new InvalidArgumentRALTARIOException(obj);
            }
        }

        internal static void ParameterVariableOrNull(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(!typeEnquiry.IsParameterOrVariableOrNull(obj))
            {
                throw new InvalidArgumentRALTARIOException(obj);
            }
        }

        internal static void DimensionRadiusOrNull(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(!typeEnquiry.IsDimensionOrRadiusOrNull(obj))
            {
                throw new InvalidArgumentRALTARIOException(obj);
            }
        }

        internal static void DimensionRadiusEquationOrNull(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(!typeEnquiry.IsDimensionOrRadiusOrEquationOrNull(obj))
            {
                throw new InvalidArgumentRALTARIOException(obj);
            }
        }

        internal static void GeometryOrNull(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(!typeEnquiry.IsGeometryOrNull(obj))
            {
                throw new InvalidArgumentRALTARIOException(obj);
            }
        }

        internal static void DimensionOrNull(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(!typeEnquiry.IsDimensionOrNull(obj))
            {
                throw new InvalidArgumentRALTARIOException(obj);
            }
        }

        internal static void RadiusOrNull(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(!typeEnquiry.IsRadiusOrNull(obj))
            {
                throw new InvalidArgumentRALTARIOException(obj);
            }
        }

        internal static void ParameterOrNull(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(!typeEnquiry.IsParameterOrNull(obj))
            {
                throw new InvalidArgumentRALTARIOException(obj);
            }
        }

        internal static void VariableOrNull(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(!typeEnquiry.IsVariableOrNull(obj))
            {
                throw new InvalidArgumentRALTARIOException(obj);
            }
        }

        internal static void EquationOrNull(Object obj, ITypeEnquiry typeEnquiry)
        {
            if(!typeEnquiry.IsEquationOrNull(obj))
            {
                throw new InvalidArgumentRALTARIOException(obj);
            }
        }

        /// <summary>
        /// Throws InvalidNodeCombinationRALTARIOException rather than InvalidArgumentRALTARIOException, since
        /// neither argument is wrong on its own.
        /// </summary>
        internal static void IdenticalTypes(Object obj1, Object obj2, ITypeEnquiry typeEnquiry)
        {
            if(!typeEnquiry.TypesAreIdenticalOrNull(obj1, obj2))
            {
                throw new InvalidNodeCombinationRALTARIOException(obj1, obj2);
            }
        }

        /// <summary>
        /// A null array is accepted and null elements inside it pass too; the first element of
        /// another kind throws.
        /// </summary>
        internal static void GeometryOrNullElements(object[] array_g_nodes, ITypeEnquiry typeEnquiry)
        {
            if(array_g_nodes != null)
            {
                foreach(var g_node in array_g_nodes)
                {
                    ThrowIfNot.GeometryOrNull(g_node, typeEnquiry);
                }
            }
        }

        /// <summary>
        /// Null arrays in the sequence are skipped rather than rejected. For example, with
        /// expected_length 3, arrays of length 3 and null pass, while one of length 2 throws
        /// InvalidArraySize. A null sequence makes foreach throw NullReferenceException.
        /// </summary>
        internal static void NullAndLengthsDiffer(int expected_length, IEnumerable<Array> array_of_references)
        {
            foreach(var referenceArray in array_of_references)
            {
                if(referenceArray != null && referenceArray.Length != expected_length)
                {
                    throw new InvalidArraySizeRALTARIOException(referenceArray, expected_length);
                }
            }
        }
    }
}
