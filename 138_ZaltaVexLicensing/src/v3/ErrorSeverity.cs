/*
 * Serializable severity levels from Low 1 to High 3; NotSet is 0 and Derived is -1.
 */
namespace ZaltaVex.Licensing.v3
{
    using System;

    [Serializable]
    internal enum ErrorSeverity
    {
        Derived = -1,
        High = 3,
        Low = 1,
        Normal = 2,
        NotSet = 0
    }
}
