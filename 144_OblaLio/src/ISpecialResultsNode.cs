/*
 * Special-results node that gives its evaluation, its label and a string validator.
 */
using System;


namespace OblaLio
{
    public interface ISpecialResultsNode
    {
        IEvaluation Evaluation { get; }
        Func<string, string> GetValidator();
        string GetLabel();
    }
}
