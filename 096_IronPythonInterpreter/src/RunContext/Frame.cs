/*
 * Holds one execution point as read-only values set once in the constructor: the document (which
 * may be null), the file name, the line number and the syntax node being run.
 */
using ScriptFoundation.Document;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonInterpreter.RunContext
{
   public class Frame : IFrame
   {
      public Frame(IDocument document,
         int lineNumber, INode statement,
         string fileName)
      {
         Document = document;
         LineNumber = lineNumber;
         Statement = statement;
         FileName = fileName;
      }

      public IDocument Document { get; }

      public string FileName { get; }

      public int LineNumber { get; }

      public INode Statement { get; }
   }
}
