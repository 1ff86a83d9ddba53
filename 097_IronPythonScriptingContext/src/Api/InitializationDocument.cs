namespace IronPythonScriptingContext.Api
{
	using System;

	using ScriptFoundation.Document;

    using global::ScriptingContext.Api;

    // This document type is used to initialize the interpreter, but should not
    // be used for almost anything else. It doesn't provide a valid version or
    // some of the other methods and properties which would normally be
    // expected.
	internal class InitializationDocument : IDocument
	{
		// Fields

		private readonly IApiVersion _version;

		// Construction

		public InitializationDocument(string text, string path,
			IApiVersion version)
		{
			_version = version;
			Text = text;
			Path = path;
			// Every DocVersion compares equal to every other version, so version comparisons never
			// show this document as changed.
			Version = new DocVersion();
		}

		private class DocVersion : IDocumentVersion
		{
			public int CompareTo(IDocumentVersion other)
			{
				return 0;
			}
		}

		// Properties

		public IDocumentAst DocumentAst { get; set; }

		public string Path { get; }

		public string Text { get; }

		public IDocumentVersion Version { get; }

		// Methods

		public bool Equals(IDocument other)
		{
			// Equality depends only on the API version: two initialization documents with
			// different text or path still count as equal, and any other document type is never
			// equal.
			var doc = other as InitializationDocument;
			if(doc == null)
			{
				return false;
			}

			return Equals(doc._version, _version);
		}
	}
}
