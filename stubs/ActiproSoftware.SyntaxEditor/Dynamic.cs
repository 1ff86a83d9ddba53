// Stand-in for the Windows Forms syntax editor's languages: a language with lexical states whose pattern groups
// name the words that make tokens of a key (the rest of the text is split into identifiers, numbers and symbols),
// and the dynamic outlining language with its outlining hook.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;

namespace ActiproSoftware.SyntaxEditor
{
    public class LexicalPattern
    {
        public LexicalPattern(string pattern)
        {
            Pattern = pattern;
        }

        public string Pattern { get; }
    }

    public class LexicalPatternGroup : IEnumerable
    {
        private readonly List<LexicalPattern> _patterns = new List<LexicalPattern>();

        public LexicalPatternGroup(string tokenKey)
        {
            TokenKey = tokenKey;
        }

        public string TokenKey { get; }
        public void Add(LexicalPattern pattern) => _patterns.Add(pattern);
        public void Clear() => _patterns.Clear();
        public bool Matches(string word) => _patterns.Any(p => p.Pattern == word);
        public IEnumerator GetEnumerator() => _patterns.GetEnumerator();
    }

    public class LexicalPatternGroupCollection : IEnumerable
    {
        private readonly List<LexicalPatternGroup> _groups = new List<LexicalPatternGroup>();

        public LexicalPatternGroup this[string tokenKey] => _groups.FirstOrDefault(g => g.TokenKey == tokenKey);
        public void Add(LexicalPatternGroup group) => _groups.Add(group);
        public IEnumerator GetEnumerator() => _groups.GetEnumerator();
    }

    public class LexicalState
    {
        public LexicalState(string key)
        {
            Key = key;
        }

        public string Key { get; }
        public LexicalPatternGroupCollection LexicalPatternGroups { get; } = new LexicalPatternGroupCollection();
    }

    public class LexicalStateCollection : IEnumerable
    {
        private readonly List<LexicalState> _states = new List<LexicalState>();

        public LexicalState this[string key] => _states.FirstOrDefault(s => s.Key == key);
        public void Add(LexicalState state) => _states.Add(state);
        public IEnumerator GetEnumerator() => _states.GetEnumerator();
    }

    public class SyntaxLanguage
    {
        public bool IsUpdating { get; set; }
        public LexicalStateCollection LexicalStates { get; } = new LexicalStateCollection();

        /// <summary>Words of a pattern group take the group's key; other runs are identifiers, numbers, whitespace or symbols.</summary>
        internal IEnumerable<IToken> Tokenize(string text)
        {
            var groups = LexicalStates.Cast<LexicalState>().SelectMany(s => s.LexicalPatternGroups.Cast<LexicalPatternGroup>()).ToList();
            var i = 0;
            while (i < text.Length)
            {
                var start = i;
                string key;
                if (char.IsLetter(text[i]) || text[i] == '_')
                {
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++;
                    var word = text.Substring(start, i - start);
                    key = groups.FirstOrDefault(g => g.Matches(word))?.TokenKey ?? "IdentifierToken";
                }
                else if (char.IsDigit(text[i])) { while (i < text.Length && char.IsLetterOrDigit(text[i])) i++; key = "NumberToken"; }
                else if (char.IsWhiteSpace(text[i])) { while (i < text.Length && char.IsWhiteSpace(text[i])) i++; key = "WhitespaceToken"; }
                else { i++; key = "OperatorToken"; }
                yield return new Token(key, start, i, text.Substring(start, i - start), null);
            }
        }
    }
}

namespace ActiproSoftware.SyntaxEditor.Addons.Dynamic
{
    public enum OutliningNodeAction
    {
        None,
        Start,
        End
    }

    public class DynamicLexicalState : LexicalState
    {
        public DynamicLexicalState(string key) : base(key) { }
    }

    /// <summary>The tokens of a document in order.</summary>
    public class TokenStream
    {
        private readonly IList<IToken> _tokens;
        private int _position;

        public TokenStream(IEnumerable<IToken> tokens)
        {
            _tokens = tokens.ToList();
        }

        public bool IsDocumentEnd => _position >= _tokens.Count;
        public IToken Peek() => IsDocumentEnd ? null : _tokens[_position];
        public IToken Read() => IsDocumentEnd ? null : _tokens[_position++];
    }

    public class DynamicOutliningSyntaxLanguage : SyntaxLanguage
    {
        /// <summary>Whether a token starts or ends an outlining node; by default none does.</summary>
        public virtual void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction)
        {
            tokenAction = OutliningNodeAction.None;
        }
    }
}
