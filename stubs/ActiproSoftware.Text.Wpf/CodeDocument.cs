// Stand-in for the syntax editor suite's code document and syntax language: a document with a language whose
// services (providers, taggers, project) are registered by type, tags from the language's taggers and tokens.
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;

namespace ActiproSoftware.Text
{
    public interface ISyntaxLanguage
    {
        string Key { get; }
        void RegisterService<T>(T service) where T : class;
        void RegisterService(object service);
        void UnregisterService<T>() where T : class;
        T GetService<T>() where T : class;
        IEnumerable<T> GetServices<T>() where T : class;
    }

    public interface ICodeDocument : ITextDocument
    {
        ISyntaxLanguage Language { get; set; }
        IParseData ParseData { get; set; }
        ITagAggregator<T> CreateTagAggregator<T>() where T : ITag;
    }
}

namespace ActiproSoftware.Text.Implementation
{
    /// <summary>A language's services, each kept under the type it was registered as.</summary>
    public class SyntaxLanguage : ISyntaxLanguage
    {
        private readonly List<KeyValuePair<Type, object>> _services = new List<KeyValuePair<Type, object>>();

        public SyntaxLanguage(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public void RegisterService<T>(T service) where T : class
        {
            _services.RemoveAll(p => p.Key == typeof(T));
            if (service != null) _services.Add(new KeyValuePair<Type, object>(typeof(T), service));
        }

        public void RegisterService(object service)
        {
            if (service == null) return;
            _services.RemoveAll(p => p.Key == service.GetType());
            _services.Add(new KeyValuePair<Type, object>(service.GetType(), service));
        }

        /// <summary>Drops what was registered as T and every service that is a T.</summary>
        public void UnregisterService<T>() where T : class =>
            _services.RemoveAll(p => p.Key == typeof(T) || p.Value is T);

        public T GetService<T>() where T : class =>
            (_services.FirstOrDefault(p => p.Key == typeof(T)).Value as T) ?? GetServices<T>().FirstOrDefault();

        public IEnumerable<T> GetServices<T>() where T : class => _services.Select(p => p.Value).OfType<T>().ToList();
    }

    /// <summary>A document of code in a language.</summary>
    public class CodeDocument : TextDocument, ICodeDocument
    {
        private ISyntaxLanguage _language;

        public ISyntaxLanguage Language
        {
            get => _language;
            set
            {
                if (ReferenceEquals(_language, value)) return;
                _language = value;
                OnLanguageChanged();
            }
        }

        public IParseData ParseData { get; set; }

        protected virtual void OnLanguageChanged() { }

        public ITagAggregator<T> CreateTagAggregator<T>() where T : ITag => new TagAggregator<T>(this);

        /// <summary>The taggers of the language's tagger providers, plus the token tagger.</summary>
        internal IEnumerable<ITagger<T>> GetTaggers<T>() where T : ITag
        {
            if (typeof(T).IsAssignableFrom(typeof(ITokenTag)))
                yield return (ITagger<T>)(object)new TokenTagger(this);
            if (Language == null) yield break;
            foreach (var provider in Language.GetServices<ICodeDocumentTaggerProvider>())
                if (provider.GetTagger<T>(this) is ITagger<T> tagger)
                    yield return tagger;
        }
    }
}
