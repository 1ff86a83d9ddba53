/*
 * Reads IDF text through one shared cursor, the Line property, which every method consumes from
 * the front. ReadALine fetches the next non-empty physical line. GetNonBlank strips comments, tabs
 * and outer blanks and refills Line when it runs dry, while GetOpen and GetEnd consume parentheses
 * and move Level up and down. Value readers such as GetKeywordValue, GetString, TryGetToken and
 * the pair and triple readers are built on those primitives, and ReadFile hands each section-start
 * line to a section method that reads up to its own end marker or closing parenthesis. Line,
 * Level, startComment, the LastString repeat guard and the per-line token counter carry across all
 * calls, so methods must run in input order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using OblaLio.Collections;

namespace Idf.Reader
{
  public partial class Section
  {
    /// <summary>
    /// Accepted in place of a quote mark. IsStartDelimited, GetString, ProcessStrings and
    /// ProcessList treat it as both the opening and the closing delimiter of a value.
    /// </summary>
    private const char weirdDelimiterChar = '�';
    /// <summary>
    /// Receives the points of the most recent section handled by OtherOutlineSection; each such
    /// section replaces the previous list.
    /// </summary>
    private IList<PointStruct> otherOutlinePointList;
    private bool startComment;
    /// <summary>
    /// Backs Level, the parenthesis depth, which GetOpen raises and GetEnd lowers. The constructor
    /// starts it at -1 and IDF_HeaderSection sets it to 0.
    /// </summary>
    private int m_level;
    /// <summary>
    /// Backs Separator. IsSeparator sets it when it consumed a leading comma, and StartEntity
    /// clears it.
    /// </summary>
    private bool m_separator;
    /// <summary>
    /// Backs Line, the unconsumed rest of the current line. Methods shorten it as they read, and
    /// null means the input has ended.
    /// </summary>
    private string m_currentLine;
    /// <summary>
    /// The line as it was read, kept unchanged so that errors can quote it after Line has been
    /// consumed.
    /// </summary>
    private string m_initialCurrentLine;
    /// <summary>
    /// Together with the count below, backs GetNonBlank's guard against working on the same text
    /// over and over without progress.
    /// </summary>
    private string m_lastString;
    public int m_lastStringCount;
    /// <summary>
    /// Counts TryGetToken calls since the last SetInitialLine; this is the token number reported in
    /// reader exceptions.
    /// </summary>
    private int m_nextTokenIndex;
    /// <summary>
    /// The owning reader. It supplies the text reader, the line counter and the end-of-file flag,
    /// and it holds the header and the lists this class fills.
    /// </summary>
    private IdfReader m_reader;

    // structural node
    bool GetEntityCounts(Header header)
    {

      // StartEntity strips the Entity_Count keyword and records the depth before the block's own
      // parenthesis, so the loop below runs until that block closes again. Each entry must begin
      // with one of entityCountKeyWords; an unknown entry or a missing value makes the whole
      // header read fail.
      int level = this.StartEntity(IdfV40_KeyWords.Entity_Count);
      header.EntityCounts = new List<EntityCount>();
      do
      {
        // Opens the block on the first pass. On later passes the entry does not start with '(', so
        // nothing happens and the ignored result is false.
        this.GetOpen();
        if (this.Line == null)
        {
          return false;
        }

        bool gotOne = false;
        for (int i = 0; i < entityCountKeyWords.Length; i++)
        {
          if (this.Line.StartsWith(entityCountKeyWords[i]))
          {
            gotOne = true;
            // For an entry written as KEY (5), GetString opens the inner parenthesis, collects 5
            // and consumes the ')' that directly ends the digits, so Level is back at the block
            // depth afterwards.
            string val = GetKeywordValue(entityCountKeyWords[i], true);
            if (this.Line == null || val == null)
            {
              return false;
            }
            // MakeInt throws InvalidInteger for a value that is not an integer; it does not return
            // false.
            header.EntityCounts.Add(new EntityCount(entityCountKeyWords[i], this.MakeInt(val)));
            // Consumes a further ')' only if one follows the entry. That is how the last entry
            // also closes the Entity_Count block and ends the loop.
            this.GetEnd();
            if (this.Line == null)
            {
              return false;
            }
            // Only the first keyword that prefixes the entry is used.
            break;
          }

        }
        if (gotOne == false)
        {
          return false;
        }
      }
      while (this.Level > level);
      return true;
    } // Defines


    // structural node
    public static string[] entityCountKeyWords = new string[]
    {
      IdfV40_KeyWords.Elec_Part_Defs,
      IdfV40_KeyWords.Mech_Part_Defs,
      IdfV40_KeyWords.Elec_Part_Insts,
      IdfV40_KeyWords.Mech_Part_Insts,
      IdfV40_KeyWords.Board_Part_Defs,
      IdfV40_KeyWords.Board_Part_Insts,
      IdfV40_KeyWords.Board_Assy_Defs,
      IdfV40_KeyWords.Board_Assy_Insts,
      IdfV40_KeyWords.Panel_Part_Defs,
      IdfV40_KeyWords.Panel_Part_Insts,
      IdfV40_KeyWords.Panel_Assy_Defs,
      IdfV40_KeyWords.Panel_Assy_Insts
      
    };

    // structural node
    bool GetCompPart(Header header)
    {

      // Strips only the keyword text, so ProcessList then expects the list's opening parenthesis.
      // The list is replaced, not extended, each time the keyword appears.
      GetKeywordValue(IdfV40_KeyWords.Comp_Part, false);
      header.CompParts = new List<string>();
      return this.ProcessList(compPartKeyWords, header.CompParts);

    } // Defines


    // Interior node
    bool GetNotes(Header header)
    {

      // ProcessStrings takes one whole line per note, so a note cannot span lines and one line
      // cannot hold two notes.
      GetKeywordValue(IdfV40_KeyWords.Notes, false);
      header.Notes = new List<string>();
      return this.ProcessStrings(header.Notes);
    } // Defines

    // interior node
    bool GetBoardAssy(Header header)
    {

      // Entries are checked against boardAssyKeyWords, and only the matched keyword names are
      // stored.
      GetKeywordValue(IdfV40_KeyWords.Board_Assy, false);
      header.BoardAssys = new List<string>();
      return this.ProcessList(boardAssyKeyWords, header.BoardAssys);

    } // Defines

    /// <summary>
    /// Same pattern as GetCompPart, with entries matched against boardPartKeyWords.
    /// </summary>
    bool GetBoardPart(Header header)
    {

      GetKeywordValue(IdfV40_KeyWords.Board_Part, false);
      header.BoardParts = new List<string>();
      return this.ProcessList(boardPartKeyWords, header.BoardParts);

    } // Defines


    /// <summary>
    /// Collects one string per input line inside a parenthesized block. A line that ends with a
    /// comma is followed by another string; a line without one must be followed by ')'. Example:
    /// the lines "First note", then "Second note", then ) give the two strings First note and
    /// Second note.
    /// </summary>
    bool ProcessStrings(IList<string> theList)
    {
      // Depth before the block's '(', so the loop ends when that parenthesis closes.
      int level = this.Level;
      this.GetOpen();

      // A ')' straight away means an empty block; the method returns true and adds nothing.
      if (GetEnd())
      {
        return true;
      }

      do
      {
        // The previous string emptied Line, so the next string starts on a fresh physical line.
        if (this.Line.Length == 0)
        {
          this.ReadALine();
        }
       
        this.GetNonBlank();
        if (this.Line == null)
        {
          return false;
        }

        bool quoted = false;
        // Any of the three accepted opening marks is removed here. The matching closing mark is
        // removed further down, after the trailing comma has been cut.
        if (this.Line[0] == '"' || this.Line[0] == '“' || this.Line[0] == '�')
        {
          this.Line = Line.Substring(1, this.Line.Length - 1);
          quoted = true;
        }

        bool cont = false;
        // A trailing comma means another string follows. It is cut before the closing quote is
        // removed, so "text", ends up as text.
        if (Line[Line.Length - 1] == ',')
        {
          cont = true;
          this.Line = this.Line.Substring(0, this.Line.Length - 1);
        }
        if (quoted)
        {
          if (this.Line[this.Line.Length - 1] == '"' || this.Line[this.Line.Length - 1] == '”' || Line[Line.Length - 1] == '�')
          {
            this.Line = this.Line.Substring(0, this.Line.Length - 1);
          }
        }
        
        if (this.Line == null)
        {
          return false;
        }
        // The whole remaining line is the value, including any inner commas or quotes.
        theList.Add(Line);
        // Emptying Line makes the next pass read a new line and makes GetEnd below look at the
        // following line.
        Line = "";

        if (cont == false)
        {
          // With no continuation comma, the next non-blank text must close the block; anything
          // else fails the read.
          if (this.GetEnd() == false)
          {
            return false;
          }
        }
      }  // more stringsSection
      while (this.Level > level);
      return true;
    }// Defines



    /// <summary>
    /// Reads a parenthesized list whose entries are keywords, possibly quoted, separated by commas.
    /// Only the keyword constant that matched is stored, not the entry text, so ("A","B") with A
    /// and B in the array stores A and B. An entry that matches no keyword is not consumed, so
    /// unless a comma or ')' follows at that point the method returns false.
    /// </summary>
    bool ProcessList(string[] keywords, IList<string> theList)
    {
      int level = this.Level;
      this.GetOpen();

      do
      {
        // Reads on once earlier entries used up the line, so a list may be split over several
        // lines.
        if (this.Line.Length == 0)
        {
          this.ReadALine();
        }
        this.GetNonBlank();
        if (this.Line == null)
        {
          return false;
        }

        bool quoted = false;
        if (this.Line[0] == '"' || this.Line[0] == '“' || this.Line[0] == '�')
        {
          this.Line = Line.Substring(1, this.Line.Length - 1);
          quoted = true;
        }

        if (this.Line == null)
        {
          return false;
        }
        // The first prefix match wins, so a keyword that begins with another one must come earlier
        // in the array.
        for (int i = 0; i < keywords.Length; i++)
        {
          if (this.Line.StartsWith(keywords[i]))
          {
            if (this.Line == null)
            {
              return false;
            }
            theList.Add(keywords[i]);
            // Only the keyword's characters are removed; any other text of the entry stays in
            // Line.
            this.Line = this.Line.Substring(keywords[i].Length, this.Line.Length - keywords[i].Length);
            if (this.Line == null)
            {
              return false;
            }
            if (quoted)
            {
              // The closing mark is removed only when it follows the keyword directly.
              if (this.Line[0] == '"' || this.Line[0] == '”' || Line[0] == '�')
              {
                this.Line = this.Line.Substring(1, this.Line.Length - 1);
              }
            }
            break;
          }
        }

        // A comma means another entry follows; otherwise the list must close at this point.
        if (this.Line.Length > 0 && this.Line[0] == ',')
        {
          this.Line = this.Line.Substring(1, this.Line.Length - 1);
        }
        else
        {
          if (this.GetEnd() == false)
          {
            return false;
          }
        }
      }  // more stringsSection
      while (this.Level > level);
      return true;
    }  // Defines

    #region IDF Definition
    /// <summary>
    /// Parses the parenthesized header block into m_reader.Header. ReadFile has already consumed
    /// the line that named the header, so the opening parenthesis is looked for from the next line
    /// on. Plain attributes become HeaderAttribute entries, and the list keywords go to their own
    /// readers. Any unknown text inside the block ends the read with false.
    /// </summary>
    bool IDF_HeaderSection()
    {
      // Matched by prefix in array order. Entries built with true as the third argument are lists;
      // for the others NeedString decides whether a value is read.
      Section.KeyWord[] rspHeaderKeyWords = new Section.KeyWord[]
      {
             new Section.KeyWord(IdfV40_KeyWords.Version), 
             new Section.KeyWord(IdfV40_KeyWords.Creation_Date_Time),  
             new Section.KeyWord(IdfV40_KeyWords.Owner_Name), 
             new Section.KeyWord(IdfV40_KeyWords.Owner_Phone), 
             new Section.KeyWord(IdfV40_KeyWords.Owner_EMail), 
             new Section.KeyWord(IdfV40_KeyWords.Source_App_Type),  
             new Section.KeyWord(IdfV40_KeyWords.Source_App_Vendor),
             new Section.KeyWord(IdfV40_KeyWords.Source_App_Name), 
             new Section.KeyWord(IdfV40_KeyWords.Source_App_Version), 
             new Section.KeyWord(IdfV40_KeyWords.IDF_Tx_Name), 
             new Section.KeyWord(IdfV40_KeyWords.IDF_Tx_Version), 
             new Section.KeyWord(IdfV40_KeyWords.Entity_Count, false, true), 
             new Section.KeyWord(IdfV40_KeyWords.Comp_Part, true, true), 
             new Section.KeyWord(IdfV40_KeyWords.Board_Part, true, true), 
             new Section.KeyWord(IdfV40_KeyWords.Board_Assy, true, true), 
             new Section.KeyWord(IdfV40_KeyWords.Default_Units), 
             new Section.KeyWord(IdfV40_KeyWords.Min_Res), 
             new Section.KeyWord(IdfV40_KeyWords.Notes, true, true)            
      };
      
      // The header counts as the outermost block, so the loop below ends when Level returns to 0.
      this.Level = 0;
      m_reader.Header = new Header();
      m_reader.Header.HeaderAttributes = new List<HeaderAttribute>();

      this.ReadALine();
      this.GetNonBlank();
      if (Line == null)
      {
        return false;
      }
      if (this.GetOpen() == false)
      {
        return false;
      }

      do  // more header
      {
        this.GetNonBlank();
        if (this.Line == null)
        {
          return false;
        }
        // Skips a comma left between attributes.
        if (this.Line[0] == ',')  
        {
          this.Line = this.Line.Substring(1, this.Line.Length - 1);
          continue;
        }

        bool gotOne = false;
        for (int i = 0; i < rspHeaderKeyWords.Length; i++)
        {
          if (this.Line.StartsWith(rspHeaderKeyWords[i].Keyword))
          {
            gotOne = true;
            if (rspHeaderKeyWords[i].NeedList == false)
            {
              // With NeedString false the keyword is only stripped, and an empty value is stored.
              string val = GetKeywordValue(rspHeaderKeyWords[i].Keyword, rspHeaderKeyWords[i].NeedString);
              m_reader.Header.HeaderAttributes.Add(new HeaderAttribute(rspHeaderKeyWords[i].Keyword, val));
            }
            else
            {
              if (rspHeaderKeyWords[i].Keyword == IdfV40_KeyWords.Entity_Count)
              {
                if(GetEntityCounts(m_reader.Header) == false)
                {
                  return false;
                }
              }
              else if (rspHeaderKeyWords[i].Keyword == IdfV40_KeyWords.Comp_Part)
              {
                if(GetCompPart(m_reader.Header) == false)
                {
                  return false;
                }
              }
              else if (rspHeaderKeyWords[i].Keyword == IdfV40_KeyWords.Board_Part)
              {
                if(GetBoardPart(m_reader.Header)  == false)
                {
                  return false;
                }
              }
              else if (rspHeaderKeyWords[i].Keyword == IdfV40_KeyWords.Board_Assy)
              {
                if(GetBoardAssy(m_reader.Header)  == false)
                {
                  return false;
                }
              }
              else if (rspHeaderKeyWords[i].Keyword == IdfV40_KeyWords.Notes)
              {
                if(GetNotes(m_reader.Header) == false)
                {
                  return false;
                }
              }
            }
            // Closes the attribute if a ')' follows. After the last attribute this also closes the
            // header block and brings Level back to 0.
            this.GetEnd();
            break;
          }  // match

        }
        if (gotOne == false)
        {
          return false;
        }
      }
      while (this.Level > 0);
      // Scale is derived only after the whole block is read, so Default_Units may appear anywhere
      // in the header.
      string st = m_reader.Header.FindAttribute(IdfV40_KeyWords.Default_Units);
      if (st != null)
      {
        m_reader.Header.Scale = this.GetScale(st);
      }
      string vst = m_reader.Header.FindAttribute(IdfV40_KeyWords.Version);
      if (vst != null)
      {
        // A leading lowercase v is dropped, so v4.0 gives 4.0.
        if (vst[0] == 'v')
        {
          vst = vst.Substring(1, vst.Length - 1);
        }
      }
      m_reader.Header.Version = this.MakeDouble(vst);
      return true;
    }// Defines
    #endregion IDF Definition



    /// <summary>
    /// Reads the next physical line into Line and InitialLine, skipping empty lines; a line of
    /// blanks is not empty and is returned. At end of input Line is null and Eof is set. Every line
    /// read resets the token counter and the repeat guard.
    /// </summary>
    private void ReadALine()
    {
      do
      {
        // Counts every physical line, skipped empty ones included, so LineNo in errors matches the
        // file.
        ++m_reader.LineNo;
        this.Line = m_reader.Reader.ReadLine();
        this.SetInitialLine(this.Line);
        if (this.Line == null)
        {
          m_reader.Eof = true;
          return;
        }
        this.RemoveTabs();
        // A new line means new text, so GetNonBlank's repeat count starts over.
        this.LastString = this.Line;
        this.LastStringCount = 0;
      } while (this.Line != null && String.IsNullOrEmpty(this.Line));
    }

    /// <summary>
    /// Read a new line.
    /// </summary>
    /// <param name="endToken">Token indicating end of reading.</param>
    /// <param name="ok">True, if read successfully.</param>
    /// <returns>True, if not at end token.</returns>
    bool ReadALineUntil(string endToken, out bool ok)
    {
      ReadALine();
      // Null and empty give ok false. Because ReadALine skips empty lines, in practice this means
      // the input has ended.
      if (String.IsNullOrEmpty(Line))
      {
        ok = false;
        return false;
      }
      // The whole line must equal the end token, ignoring case; trailing blanks or extra text
      // prevent a match.
      if (String.Compare(Line, endToken, StringComparison.InvariantCultureIgnoreCase) == 0)
      {
        ok = true;
        return false;
      }

      ok = true;
      return true;
    }

    void RemoveComment()
    {
      string beforeComment = "";
      while (true)
      {
        if (String.IsNullOrEmpty(Line))
          return;

        if (!startComment)
        {
          int commentStart = Line.IndexOf("/*");
          if (commentStart > -1)
          {
            beforeComment = Line.Substring(0, commentStart);
            startComment = true;
            Line = Line.Substring(commentStart + 2, Line.Length - 2 - commentStart);
          }
          else
            break;
        }
        else
        {
          int commentEnd = Line.IndexOf("*/");
          if (commentEnd > -1)
          {
            beforeComment += Line.Substring(commentEnd + 2, Line.Length - 2 - commentEnd);
            startComment = false;
            Line = beforeComment;
          }
          else
            Line = null;
        }
      }
    }

    /// <summary>
    /// Trims only space characters. RemoveTabs, which ReadALine and GetNonBlank call, has already
    /// turned tabs into spaces.
    /// </summary>
    void TrimTrailingBlanks()
    {
      if (String.IsNullOrEmpty(this.Line))
      {
        return;
      }
      this.Line = Line.TrimEnd(' ');
    }

    void TrimLeadingBlanks()
    {
      if (String.IsNullOrEmpty(this.Line))
      {
        return;
      }
      this.Line = Line.TrimStart(' ');
    }

    /// <summary>
    /// Each tab becomes one space, so tokens split by tabs are split the same way as tokens split
    /// by spaces.
    /// </summary>
    void RemoveTabs()
    {
      if (String.IsNullOrEmpty(this.Line))
      {
        return;
      }
      this.Line = Line.Replace('\t'.ToString(), " ");
    }

    /// <summary>
    /// Retrieve the next token.
    /// </summary>
    internal string GetToken()
    {
      return GetToken(null);
    }

    /// <summary>
    /// Retrieve the next token.
    /// </summary>
    internal string GetToken(string fieldName)
    {
      // Turns a missing token into an exception: PrematureEndOfFile once the reader has reached
      // end of input, otherwise MissingField, quoting the original line and the token number.
      // fieldName only labels the error.
      string token;
      if (!TryGetToken(out token))
      {
        if (m_reader.Eof)
        {
          throw IdfReaderException.Create(IdfReaderExceptionType.PrematureEndOfFile, m_reader.CurrentFileName,
            m_reader.LineNo, fieldName, CurrentTokenNumber);
        }
        throw IdfReaderException.Create(IdfReaderExceptionType.MissingField, m_reader.CurrentFileName,
          m_reader.LineNo, InitialLine, fieldName, CurrentTokenNumber);
      }
      return token;
    }

    /// <summary>
    /// Each entry pairs an opening mark with the closing marks it accepts; a value opened with the
    /// curly left quote may close with either curly quote.
    /// </summary>
    static readonly Pair<string, char[]>[] delimiters = new Pair<string,char[]>[]{
      new Pair<string,char[]>("\"",new []{'"'}),
      new Pair<string,char[]>("“",new []{'“','”'}),
    };

    /// <summary>
    /// Unquoted tokens are split on spaces only.
    /// </summary>
    static readonly char[] spaceDelimiter = new[]{' '};

    // occasionally get this rather unusual delimiter (a character that does not appear to be rendered)
    static readonly Pair<string, char[]> weirdDelimiter = new Pair<string, char[]>(weirdDelimiterChar.ToString(), new[] {weirdDelimiterChar});

    /// <summary>
    /// Digits that GetString keeps when they are the last character left on a line.
    /// </summary>
    static char[] numbers = new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
    
    /// <summary>
    /// Tells whether line starts with one of the accepted opening marks and returns that mark and
    /// its closing set. The weirdDelimiter pair is checked last and separately.
    /// </summary>
    static bool IsStartDelimited(string line, out string startDelimiter, out char[] endDelimiters)
    {
      foreach(var delim in delimiters)
      {
        if (line.StartsWith(delim.First, StringComparison.InvariantCultureIgnoreCase))
        {
          startDelimiter = delim.First;
          endDelimiters = delim.Second;
          return true;
        }      
      }

      if (!string.IsNullOrEmpty(line) && line[0] == weirdDelimiterChar)
      {
        startDelimiter = weirdDelimiter.First;
        endDelimiters = weirdDelimiter.Second;
        return true;
      }

      startDelimiter = null;
      endDelimiters = null;
      return false;
    }

    /// <summary>
    /// Retrieve the next token.
    /// </summary>
    internal bool TryGetToken(out string token)
    {
      // Counted before any test, so the number in an error is the position of the token that was
      // missing.
      m_nextTokenIndex++;
      TrimLeadingBlanks();
      TrimTrailingBlanks();
      if (string.IsNullOrEmpty(Line))
        return OblaLio.TryGetHelper.Failed<string>(out token);

      int endIndex;
      bool isDelimited;
      string startDelimiter;
      char[] endDelimiters;
      bool found = false;

      // A quoted token may hold blanks and ends at a matching closing mark; text glued right after
      // that mark is appended up to the next blank. Examples: "R 1" 0402 gives R 1 and leaves
      // 0402; "ab"cd ef gives abcd and leaves ef; an unquoted AB CD gives AB.
      if (IsStartDelimited(Line, out startDelimiter, out endDelimiters))
      {
        isDelimited = true;
        int startIndex = startDelimiter.Length;
        endIndex = Line.IndexOfAny(endDelimiters, startIndex);
        // With no closing mark, the rest of the line is the token and Line becomes empty.
        if (endIndex < 0)
          token = Line.Substring(startIndex);
        else
        {
          token = Line.Substring(startIndex, endIndex - startIndex);
          startIndex = endIndex = endIndex + 1;
          // Looks for the blank that ends any text glued to the closing mark.
          endIndex = Line.IndexOfAny(spaceDelimiter, startIndex);
          if (endIndex < 0)
            token += Line.Substring(startIndex);
          else if (endIndex > startIndex)
            token += Line.Substring(startIndex, endIndex - startIndex);

          // An empty quoted token ("") still counts as found, so the method returns true with an
          // empty string.
          if (token != null)
            found = string.IsNullOrEmpty(token);            
        }
      }
      else
      {
        isDelimited = false;
        endIndex = Line.IndexOfAny(spaceDelimiter);
        if (endIndex < 0)
          token = Line;
        else
        {
          token = Line.Substring(0, endIndex);
        }
      }
      // Drops the token and the one blank after it; any further blanks are trimmed on the next
      // call.
      Line = endIndex < 0 ? "" : Line.Substring(endIndex + 1);
      if (found)
        return true;

      return !String.IsNullOrEmpty(token);
    }

    double GetDouble()
    {
      return GetDouble(null);
    }

    /// <summary>
    /// Retrieve the next double.
    /// </summary>
    double GetDouble(string fieldName)
    {
      // Reads a token and then parses it. Both steps throw IdfReaderException, so callers never
      // get a default value.
      string token = GetToken(fieldName);
      return MakeDouble(token, fieldName);
    }

    /// <summary>
    /// Retrieve the next double.
    /// </summary>
    bool TryGetDouble(string token, out double dblVal)
    {
      // Unlike MakeDouble, this parses the given token without reading input and without throwing,
      // and it accepts any NumberStyles form in the invariant culture.
      if (double.TryParse(token, NumberStyles.Any, CultureInfo.InvariantCulture, out dblVal))
        return true;
      
      return false;
    }
    
    /// <summary>
    /// Retrieve the next int.
    /// </summary>
    int GetInt()
    {
      // A missing or non-integer token throws, and no field name is attached to the error.
      string token = GetToken();
      return MakeInt(token);
    }

    /// <summary>
    /// Convert a string to double.
    /// </summary>
    internal double MakeDouble(string theString)
    {
      return MakeDouble(theString, null);
    }

    /// <summary>
    /// Convert a string to double.
    /// </summary>
    internal double MakeDouble(string theString, string fieldName)
    {
      double theVal = 0.0;
      try
      {
        theVal = Convert.ToDouble(theString, CultureInfo.InvariantCulture);
      }
      catch (Exception)
      {
        throw IdfReaderException.Create(IdfReaderExceptionType.InvalidDouble, m_reader.CurrentFileName,
          m_reader.LineNo, InitialLine, fieldName, CurrentTokenNumber);
      }
      return theVal;
    }

    internal double GetDoubleValueEnd(string keyword)
    {
      // Reads the keyword value as a double, then calls GetEnd to consume a ')' that follows, if
      // there is one.
      double d = GetDoubleValue(keyword);
      this.GetEnd();
      return d;
    }

    internal double GetDoubleValue(string keyword)
    {
      // A missing value arrives as an empty string, which MakeDouble rejects with InvalidDouble.
      string theString = GetKeywordValue(keyword, true);
      return MakeDouble(theString);
    }

    /// <summary>
    /// Convert a string to integer.
    /// </summary>
    internal int MakeInt(string theString)
    {
      // Same pattern as MakeDouble for Int32. Null gives 0, and any failure, overflow included,
      // becomes InvalidInteger.
      int theVal = 0;
      try
      {
        theVal = Convert.ToInt32(theString, CultureInfo.InvariantCulture);
      }
      catch (Exception)
      {
        throw IdfReaderException.Create(IdfReaderExceptionType.InvalidInteger, m_reader.CurrentFileName,
          m_reader.LineNo, InitialLine, CurrentTokenNumber);
      }

      return theVal;
    }

    // structural node
    LockType GetLock()
    {

      // The match is exact and case-sensitive: only MCAD and ECAD map to their values, and
      // anything else, an empty value included, gives NONE. GetEnd follows the value.
      string lockType = GetKeywordValue(IdfV40_KeyWords.Lock, true);

      LockType lockVal = LockType.NONE;
      if (lockType == "MCAD")
      {
        lockVal = LockType.MCAD;
      }
      else if (lockType == "ECAD")
      {
        lockVal = LockType.ECAD;
      }
      else
      {
        lockVal = LockType.NONE;
      }
      GetEnd();
      return lockVal;
    }

    /// <summary>
    /// Retrieve a keyword and convert it to an integer.
    /// </summary>
    internal int GetIntValueEnd(string keyword)
    {
      int i = GetIntValue(keyword);
      GetEnd();
      return i;
    }

    /// <summary>
    /// Retrieve a keyword and convert it to an integer.
    /// </summary>
    internal int GetIntValue(string keyword)
    {
      string theString = GetKeywordValue(keyword, true);
      return MakeInt(theString);
    }

    // structural node
    bool getPairString(ref bool end, ref string[] pair)
    {

      // Reads two strings into pair[0] and pair[1], separated by an optional comma; the second
      // value must start on the same line as the first. end reports whether a ')' followed, as
      // seen by GetEnd.
      end = false;
      string theString = "";

      if (GetString(false, out theString) == false)
      {
        return false;
      }
      pair[0] = theString;
      // GetString stops on a comma without consuming it, so the separator is removed here.
      if (Line[0] == ',')
      {
        Line = Line.Substring(1, Line.Length - 1);
      }

      // If the line ends after the first value there is no second one, so the pair fails.
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      if (GetString(false, out theString) == false)
      {
        return false;
      }
      
      pair[1] = theString;
      if (Line.Length > 0 && Line[0] == ',')
      {
        Line = Line.Substring(1, Line.Length - 1);
      }

      if (GetEnd())
      {
        end = true;
      }

      return true;
    } // Defines


    bool getPairDouble(ref bool end, ref double[] pair)
    {

      // Same steps as getPairString, but each value is parsed by MakeDouble, which throws on a
      // non-number rather than returning false.
      end = false;
      string theString = "";
      if (GetString(false, out theString) == false)
      {
        return false;
      }

      pair[0] = MakeDouble(theString);
      if (Line[0] == ',')
      {
        Line = Line.Substring(1, Line.Length - 1);
      }

      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      if (GetString(false, out theString) == false)
      {
        return false;
      }
      
       pair[1] = MakeDouble(theString);
      if (Line.Length > 0 && Line[0] == ',')
      {
        Line = Line.Substring(1, Line.Length - 1);
      }

      if (GetEnd())
      {
        end = true;
      }

      return true;
    } // Defines

    bool GetTripleDouble(ref bool end, ref double[] values)
    {
      // Reads three numbers into values. The opening parenthesis is optional; without it, Line
      // must be empty or start with a comma. The commas after the first and second values are
      // removed, and the next value must follow on the same line. The comma after the third value
      // is left for the caller, and end is set if a ')' follows.
      if (GetOpen() == false)
      {
        if (Line.Length > 0 && Line[0] != ',')
        {
          return false;
        }
      }

      // A line that holds only the comma left after the previous triple is emptied, so the next
      // line is read.
      if (Line.Length == 1 && Line[0] == ',')
      {
        Line = Line.Substring(1, Line.Length - 1);
      }

      if (String.IsNullOrEmpty(Line))
      {
        GetNonBlank();
      }
      for (int i = 0; i < 3; i++)
      {
        string theString = "";
        if (GetString(false, out theString) == false)
        {
          return false;
        }
        // i != 2 leaves the comma after the last value in place.
        if (Line.Length > 0 && Line[0] == ',' && i != 2)
        {
          Line = Line.Substring(1, Line.Length - 1);
          if (String.IsNullOrEmpty(Line))
          {
            return false;
          }
        }
        
        values[i] = this.MakeDouble(theString);
      }
      if (this.GetEnd())
      {
        end = true;
      }
      return true;
    } // Defines

    /// <summary>
    /// Read the string.
    /// </summary>
    /// <param name="open">Open the string.</param>
    /// <param name="stringValue">String result.</param>
    /// <returns></returns>
    bool GetString(bool open, out string stringValue)
    {      
      // Reads one value, quoted with any accepted mark or unquoted, into stringValue. A comma ends
      // the value and is left in Line. An unquoted value also ends at ')', which GetEnd consumes,
      // lowering Level. Example: (MM), with open true gives MM and consumes both the '(' and the
      // '),'.
      stringValue = "";
      if (open)
      {
        if (GetOpen() == false)
        {     
          return false;
        }
      }
      // A ')' straight away is an empty value. It is consumed, Level drops, and the method returns
      // false.
      if (GetEnd())
      {       
        return false;
      }

      bool quoted = false;
      bool quotedA = false;
      bool quotedB = false;
      // Remembers which opening mark was used, so that only its own closing mark ends the value.
      if (Line[0] == '"')
      {
        quoted = true;
      }
      else if (Line[0] == '“')
      {
        quotedA = true;
      }
      else if (Line[0] == '�')
      {
        quotedB = true;
      }
      if (quoted  || quotedA || quotedB) 
      {
        Line = Line.Substring(1, Line.Length - 1);
        // A lone opening mark at the end of a line fails the read.
        if (String.IsNullOrEmpty(Line))
        {
          return false;
        }
      }
      // Two marks back to back give an empty string and true.
      if (Line[0] == '"' && quoted || Line[0] == '“' && quotedA || Line[0] == '�' && quotedB)
      {
        Line = Line.Substring(1, Line.Length - 1);
        return true;
      }
      stringValue = stringValue + Line[0];

      while (true)
      {
        Line = Line.Substring(1, Line.Length - 1);
        if (String.IsNullOrEmpty(Line))
        {
          return false;
        }
        // A comma ends the value even inside quotes and is left in Line for the caller.
        if (Line[0] == ',')
        {          
          return true;
        }

        if (quoted == false && quotedA == false && quotedB == false)
        {
          // GetEnd skips leading blanks first, so blanks inside an unquoted value are dropped: A
          // B) is read as AB.
          if (GetEnd())
          {           
            return true;
          }
        }
        // When one character is left, or at the closing mark, the value ends. A digit is kept and
        // anything else is dropped, so a closing quote at the end of a line goes, while the final
        // digit of an unquoted 12 stays.
        if (Line.Length < 2 || Line[0] == '"' && quoted || Line[0] == '“' && quotedA || Line[0] == '�' && quotedB)
        {
          if (Line.Substring(0, 1).IndexOfAny(numbers) > -1)
          {
            stringValue = stringValue + Line[0];
          }
          Line = Line.Substring(1, Line.Length - 1);
          return true;
        }
        stringValue = stringValue + Line[0];
      }
    } // Defines


    string[] GetSpan()
    {
      // Strips the Span keyword, requires '(' and reads two strings; any failure gives null.
      string[] span = new string[2];
      GetKeywordValue(IdfV40_KeyWords.Span, false);
      if (GetOpen() == false)
      {
        return null;
      }
      bool end = false;
      if (getPairString(ref end, ref span) == false)
      {
        return null;
      }

      return span; 
    } // Defines


    double[] GetXYLoc()
    {
      // If the text after the '(' splits into exactly three non-empty comma-separated parts, the
      // first comma is taken as a decimal comma and replaced by '.'. Example: 1,5,2.0) becomes
      // 1.5,2.0) and gives 1.5 and 2.0. A missing '(' or a failed pair gives null.
      double[] XY_loc = new double[2];
      GetKeywordValue(IdfV40_KeyWords.XY_Loc, false);
      if (GetOpen() == false)
      {
        return null;
      }
      bool terminator = false;
      int temp = Line.IndexOf(',', 0);
      if (Line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length == 3)
      {
        Line = Line.Substring(0, temp) + "." + Line.Substring(temp + 1, Line.Length - temp - 1);
      }
      if (getPairDouble(ref terminator, ref XY_loc) == false)
      {
        return null;
      }

      return XY_loc;
    } // Defines



    IList<Int32> GetIDValueList(string keyword)
    {
      // Reads integer ids, each with an optional leading '#', so a value written (#1,#2,#3) gives
      // [1, 2, 3]. The first value comes through GetString; later ones are cut from Line. Returns
      // null when the value is empty or only blanks.
      string theString = GetKeywordValue(keyword, true);
      if (String.IsNullOrEmpty(theString))
      {
        return null;
      }

      IList<int> idReferenceList = new List<int>();
      bool end = false;
      while (true)
      {
        while (theString[0] == ' ')
        {
          theString = theString.Substring(1, theString.Length - 1);
          if (String.IsNullOrEmpty(theString))
          {
            return null;
          }
        }
        if (theString[0] == '#')
        {
          theString = theString.Substring(1, theString.Length - 1);
        }
        idReferenceList.Add(MakeInt(theString));

        // Trace for (#1,#2,#3): after #1, Line is ,#2,#3). The comma is dropped and #2 is cut at
        // the next comma, leaving ,#3). Then #3 is cut at the ')', which GetEnd consumes on the
        // following pass to end the list.
        if (GetEnd())
        {
          end = true;
        }
        else
        {
          if (Line[0] == ',')
          {
            Line = Line.Substring(1, Line.Length - 1);
          }
          int temp = Line.IndexOf(')');
          // The value ends at the nearer of the next comma and the closing parenthesis.
          int comma = Line.IndexOf(',');
          if (comma != -1 && (temp == -1 || comma < temp))
          {
            temp = comma;
          }
          if (temp != -1)
          {
            theString = Line.Substring(0, temp);
            Line = Line.Substring(temp);
          }
        }

        if (end)
        {
          break;
        }
      }
      return idReferenceList;
    } // Defines


    IList<string> GetStringList(string keyword)
    {
      // Reads a comma-separated list of strings for one keyword; values after the first are read
      // by GetString with no new '('. The list ends when GetEnd finds ')' after a value, and
      // GetEnd is then called once more for whatever follows. An empty first value gives null.
      string theString = GetKeywordValue(keyword, true);
      if (String.IsNullOrEmpty(theString))
      {
        return null;
      }

      IList<string> stringList = new List<string>();
      bool end = false;
      while (true)
      {
        while (theString[0] == ' ')
        {
          theString = theString.Substring(1, theString.Length - 1);
          if (String.IsNullOrEmpty(theString))
          {
            return null;
          }
        }

        stringList.Add(theString);

        if (GetEnd())
        {
          end = true;
        }
        else
        {
          if (Line[0] == ',')
          {
            Line = Line.Substring(1, Line.Length - 1);
          }
          GetString(false, out theString);
        }

        if (end)
        {
          break;
        }
      }
      GetEnd();
      return stringList;
    } // Defines


    int GetIDValue(string keyword)
    {
      // Returns -1 when the value is empty or only blanks; otherwise the integer after an optional
      // '#', so (#7) gives 7. It does not call GetEnd, because an unquoted value already consumed
      // a ')' that ends it directly.
      string theString = GetKeywordValue(keyword, true);
      if (String.IsNullOrEmpty(theString))
      {
        return -1;
      }
      while (theString[0] == ' ')
      {
        theString = theString.Substring(1, theString.Length - 1);
        if (String.IsNullOrEmpty(theString))
        {
          return -1;
        }
      }
      if (theString[0] == '#')
      {
        theString = theString.Substring(1, theString.Length - 1);
      }

      int refId = this.MakeInt(theString);
      return refId;
    } // Defines


    string GetKeywordValueEnd(string keyword, bool getString)
    {
      // For a quoted value the closing ')' is still in Line and is consumed here. For an unquoted
      // value GetString has already consumed it, and this GetEnd looks at the text after it.
      string theString = this.GetKeywordValue(keyword, getString); 
      this.GetEnd();
      return theString;
    }

    string GetKeywordValue(string keyword, bool getString)
    {
      // Cuts keyword.Length characters from the front of Line without checking them, so Line must
      // start with the keyword, as GetKeywordFromList ensures. With getString, GetString reads the
      // value and needs a '(' first, except for the "#" keyword, whose number follows directly as
      // in #12. Returns an empty string, never null, when getString is false.
      string value = "";

      bool needOpen = true;
      if (keyword == "#")
      {
        needOpen = false;
      }
      Line = Line.Substring(keyword.Length, Line.Length - keyword.Length);
      if (getString)
      {
        
        GetString(needOpen, out value);
      }
      return value;
    } // Defines

    private void GetNonBlank()
    {
      // Repeat guard: a fourth entry in a row with Line unchanged throws. A parse loop that
      // consumes nothing, such as one facing text that no keyword and no GetEnd can take,
      // therefore stops with an exception instead of spinning.
      if (this.LastString == this.Line)
      {
        if (++this.LastStringCount > 3)
          throw OblaLio.Error.UnexpectedCaseException("Loop at Line #" + m_reader.LineNo + ": " + this.Line);
      }
      // Strips comments, tabs and outer blanks; while nothing is left, reads the next line, until
      // text remains or input ends with Line null.
      while (true)
      {
        RemoveComment();
        RemoveTabs();
        TrimLeadingBlanks();
        TrimTrailingBlanks();

        if (String.IsNullOrEmpty(Line))
        {
          this.ReadALine();
          if (this.Line == null)
          {
            return;
          }
          continue;
        }
        
        if (this.Line[0] != ' ')
        {
          break;
        }
      } // while
      // Any change of text resets the repeat count.
      if (this.LastString != this.Line)
      {
        this.LastString = this.Line;
        this.LastStringCount = 0;     
      }
    } // Defines

    bool GetStartSection()
    {
      // Checks for end of input before GetOpen, which reads Line[0] without a null check, so the
      // caller gets false instead of an exception.
      GetNonBlank();
      if (this.Line == null)
      {
        return false;
      }
      if (this.GetOpen() == false)
      {
        return false;
      }
      return true;
    }

    int StartEntity(string keyword)
    {
      // Strips the entity keyword and returns Level before the entity's own '(' is consumed;
      // callers loop while Level is above this value, until the matching ')' lowers it again.
      // Example: at depth 2, Pin ( ... ) returns 2, GetOpen raises Level to 3, and the loop ends
      // when the closing ')' brings it back to 2.
      m_separator = false;
      // reads the keyword
      GetKeywordValue(keyword, false);
      return Level;
    } // Defines

    bool GetOpen()
    {
      GetNonBlank();

      // Only a '(' at the very front counts, and it raises the depth by one. If it was the last
      // text on the line, the next non-blank text is fetched so callers see content.
      if (Line[0] == '(')
      {
        Line = Line.Substring(1, Line.Length - 1);
        ++Level;
        if (String.IsNullOrEmpty(Line))
        {
          GetNonBlank();
        }
        return true;
      }
      return false;
    }

    bool GetEnd()
    {
      GetNonBlank();
      // Consumes one closing parenthesis, together with a comma or semicolon glued to it, and
      // lowers Level by one. When Line does not start with ')' it returns false and consumes
      // nothing, though GetNonBlank may already have moved on to the next line.
      if (Line.StartsWith("),"))
      {
        Line = Line.Substring(2, Line.Length - 2);
        --Level;
        return true;
      }
      if (Line.StartsWith(");"))
      {
        Line = Line.Substring(2, Line.Length - 2);
        --Level;
        return true;
      }
      if (Line[0] == ')')
      {
        Line = Line.Substring(1, Line.Length - 1);
        --Level;
        return true;
      }
      return false;
    }

    string GetKeywordFromList(string[] keywords)
    {
      // Returns the first array entry that prefixes Line, case-sensitive, or null when none does.
      // Because of the prefix test, an entry that begins with another entry must be listed before
      // it.
      for (int i = 0; i < keywords.Length; i++)
      {
        if (Line.StartsWith(keywords[i]))
        {
          return keywords[i];
        }
      }
      return null;
    }

    string IsSeparator()
    {
      // Returns null only at end of input. Otherwise it strips one leading comma, setting
      // Separator so that callers skip the rest of that pass, and returns what remains of Line.
      this.Separator = false;
      this.GetNonBlank();

      if (Line == null)
      {
        return null;
      }

      if (Line[0] == ',')
      {
        Line = Line.Substring(1, Line.Length - 1);
        this.Separator = true;
        return Line;
      }
      return Line;
    }

    /// <summary>
    /// The keyword arrays below are matched by GetKeywordFromList, one per block parser; order
    /// matters because the first prefix match wins.
    /// </summary>
    private string[] annosKeyWords = new string[]
    {
      IdfV40_KeyWords.Annotation
    };

    private string[] annotationKeyWords = new string[]
    {
      IdfV40_KeyWords.Level,
      IdfV40_KeyWords.Entities,
    };

    private string[] assemblyListKeyWords = new string[]
    {
      IdfV40_KeyWords.Board_Assembly,
    };

    private string[] boardAssemblyKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Assy_Name,
      IdfV40_KeyWords.Part_Number,
      IdfV40_KeyWords.Units,
      IdfV40_KeyWords.Type,
      IdfV40_KeyWords.Board_Inst,
      IdfV40_KeyWords.Comp_Insts,
      IdfV40_KeyWords.Sublayouts,
    };

    /// <summary>
    /// Used by GetBoardAssy for the header's Board_Assy list.
    /// </summary>
    private string[] boardAssyKeyWords = new string[]
    {
      IdfV40_KeyWords.Board_Assembly,
      IdfV40_KeyWords.Board_Part_Instance,
      IdfV40_KeyWords.Electrical_Part_Instance,
      IdfV40_KeyWords.Mechanical_Part_Instance,
      IdfV40_KeyWords.Sublayout,
    };

    /// <summary>
    /// Fields of a Board_Part block, read by GetBoardPart.
    /// </summary>
    private string[] boardDetailKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Part_Name,
      IdfV40_KeyWords.Units,
      IdfV40_KeyWords.Type,
      IdfV40_KeyWords.Shape,
      IdfV40_KeyWords.Opp_Shape,
      IdfV40_KeyWords.Phy_Layers,
      IdfV40_KeyWords.Features,
      IdfV40_KeyWords.Footprints,
      IdfV40_KeyWords.Material,
      IdfV40_KeyWords.Properties
    };

    private string[] boardInstanceKeyWords = new string[]
    {
      IdfV40_KeyWords.Board_Part_Instance,
    };

    private string[] boardPartInstanceKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Part_Name,
      IdfV40_KeyWords.Refdes,
      IdfV40_KeyWords.XY_Loc,
      IdfV40_KeyWords.Rotation
    };

    /// <summary>
    /// Shared by GetBoardPart for the header's Board_Part list and by Idf_Parts, which has cases
    /// only for the first three entries.
    /// </summary>
    private string[] boardPartKeyWords = new string[]
    {
      IdfV40_KeyWords.Board_Part,
      IdfV40_KeyWords.Electrical_Part,
      IdfV40_KeyWords.Mechanical_Part,
      IdfV40_KeyWords.Circle,
      IdfV40_KeyWords.Extrusion,
      IdfV40_KeyWords.Filled_Area,
      IdfV40_KeyWords.Footprint,
      IdfV40_KeyWords.Graphic,
      IdfV40_KeyWords.Hole,
      IdfV40_KeyWords.Keepout,
      IdfV40_KeyWords.Leader,
      IdfV40_KeyWords.Pad,
      IdfV40_KeyWords.Physical_Layer,
      IdfV40_KeyWords.Polycurve,
      IdfV40_KeyWords.Polyline,
      IdfV40_KeyWords.Trace
    };

    private string[] cavityKeyWords = new string[]
    {
      IdfV40_KeyWords.Surface,
      IdfV40_KeyWords.Depth,
      IdfV40_KeyWords.Outline
    };

    private string[] circleKeyWords = new string[]
    {
      IdfV40_KeyWords.Radius,
      IdfV40_KeyWords.XY_Loc,
    };

    /// <summary>
    /// Polycurve_Area comes before Polycurve; under first-match prefix testing this keeps the
    /// longer keyword reachable if it begins with the shorter.
    /// </summary>
    private string[] compPartKeyWords = new string[]
    {
      IdfV40_KeyWords.Annotation,
      IdfV40_KeyWords.Circle,
      IdfV40_KeyWords.Electrical_Part,
      IdfV40_KeyWords.Leader,
      IdfV40_KeyWords.Pin,
      IdfV40_KeyWords.Polycurve_Area,
      IdfV40_KeyWords.Polycurve,
      IdfV40_KeyWords.Polygon,
      IdfV40_KeyWords.Polyline,
      IdfV40_KeyWords.Text,
    };

    private string[] componentInstanceKeyWords = new string[]
    {
      IdfV40_KeyWords.Electrical_Part_Instance,
      IdfV40_KeyWords.Mechanical_Part_Instance,
    };

    private string[] curveKeyWords = new string[]
    {
      IdfV40_KeyWords.Polyline,
    };

    private string[] cutoutKeyWords = new string[]
    {
      IdfV40_KeyWords.Outline,
    };

    private string[] electricalPartInstanceKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Part_Name,
      IdfV40_KeyWords.Part_Number,
      IdfV40_KeyWords.Refdes,
      IdfV40_KeyWords.XY_Loc,
      IdfV40_KeyWords.Mnt_Offset,
      IdfV40_KeyWords.Side,
      IdfV40_KeyWords.Rotation,
      IdfV40_KeyWords.Footprint,
      IdfV40_KeyWords.In_BOM,
      IdfV40_KeyWords.Layer,
    };

    private string[] electricalPartKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Part_Name,
      IdfV40_KeyWords.Units,
      IdfV40_KeyWords.Type,
      IdfV40_KeyWords.Properties,
      IdfV40_KeyWords.Mnt_Shape,
      IdfV40_KeyWords.Opp_Shape,
      IdfV40_KeyWords.Pins,
      IdfV40_KeyWords.Annos
    };

    private string[] entitiesKeyWords = new string[]
    {
      IdfV40_KeyWords.Pad,
      IdfV40_KeyWords.Outline,
      IdfV40_KeyWords.Polyline,
      IdfV40_KeyWords.Polycurve,
      IdfV40_KeyWords.Text,
      IdfV40_KeyWords.Circle,
      IdfV40_KeyWords.Leader,
      IdfV40_KeyWords.Polygon
    };

    private string[] extrusionKeyWords = new string[]
    {
      IdfV40_KeyWords.Top_Height,
      IdfV40_KeyWords.Bot_Height,
      IdfV40_KeyWords.Outline
    };

    /// <summary>
    /// Fields any feature may carry; GetFeatureBase and GetGraphic both match against this array.
    /// </summary>
    private string[] featureBaseKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Entity,
      IdfV40_KeyWords.EntityID,
      IdfV40_KeyWords.Feature_ID,
      IdfV40_KeyWords.Lock,
      IdfV40_KeyWords.Properties
    };

    private string[] featuresKeyWords = new string[]
    {
      IdfV40_KeyWords.Keepout,
      IdfV40_KeyWords.Keepin,
      IdfV40_KeyWords.Trace,
      IdfV40_KeyWords.Filled_Area,
      IdfV40_KeyWords.Hole,
      IdfV40_KeyWords.Pad,
      IdfV40_KeyWords.Figure,
      IdfV40_KeyWords.Cutout,
      IdfV40_KeyWords.Annotation,
      IdfV40_KeyWords.Graphic,
      IdfV40_KeyWords.Cavity,
    };

    private string[] figureKeyWords = new string[]
    {
      IdfV40_KeyWords.Figure_ID,
      IdfV40_KeyWords.Figure_Name,
      IdfV40_KeyWords.Units,
      IdfV40_KeyWords.XY_Loc,
      IdfV40_KeyWords.Side,
      IdfV40_KeyWords.Rotation,
      IdfV40_KeyWords.Features
    };

    private string[] filledAreaKeyWords = new string[]
    {
      IdfV40_KeyWords.Layer,
      IdfV40_KeyWords.Outline,
      IdfV40_KeyWords.Voids,
      IdfV40_KeyWords.Net_Name
    };

    private string[] footprintKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Assoc_Instance,
      IdfV40_KeyWords.Units,
      IdfV40_KeyWords.Lock,
      IdfV40_KeyWords.XY_Loc,
      IdfV40_KeyWords.Side,
      IdfV40_KeyWords.Rotation,
      IdfV40_KeyWords.Features,
      IdfV40_KeyWords.Properties
    };

    private string[] footprintsKeyWords = new string[]
    {
      IdfV40_KeyWords.Footprint,
    };

    /// <summary>
    /// Fields any geometry entity may carry, read by GetGeometryEntityBase.
    /// </summary>
    private string[] geometryBaseKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Entity,
      IdfV40_KeyWords.EntityID,
      IdfV40_KeyWords.Line_Color,
      IdfV40_KeyWords.Fill_Color,
      IdfV40_KeyWords.Line_Font,
      IdfV40_KeyWords.Properties
    };

    private string[] graphicKeyWords = new string[]
    {
      IdfV40_KeyWords.Type,
      IdfV40_KeyWords.Layer,
      IdfV40_KeyWords.Entities,
    };

    private string[] holeKeyWords = new string[]
    {
      IdfV40_KeyWords.Type,
      IdfV40_KeyWords.Assoc_Pin_ID,
      IdfV40_KeyWords.Side,
      IdfV40_KeyWords.Shape_Type,
      IdfV40_KeyWords.Outline,
      IdfV40_KeyWords.XY_Loc,
      IdfV40_KeyWords.Rotation,
      IdfV40_KeyWords.Span,
      IdfV40_KeyWords.Plated,
      IdfV40_KeyWords.Net_Name
    };

    /// <summary>
    /// GetKeepin stores Layers and Layer in the same Layers list.
    /// </summary>
    private string[] keepinKeyWords = new string[]
    {
      IdfV40_KeyWords.Type,
      IdfV40_KeyWords.Layers,
      IdfV40_KeyWords.Layer,
      IdfV40_KeyWords.Outline
    };

    private string[] keepoutKeyWords = new string[]
    {
      IdfV40_KeyWords.Type,
      IdfV40_KeyWords.Layers,
      IdfV40_KeyWords.Layer,
      IdfV40_KeyWords.Outline
    };

    private string[] leaderKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Arrow_Start,
      IdfV40_KeyWords.Arrow_End,
      IdfV40_KeyWords.Curve,
      IdfV40_KeyWords.Properties
    };

    private string[] mechanicalPartInstanceKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Part_Name,
      IdfV40_KeyWords.Part_Number,
      IdfV40_KeyWords.Refdes,
      IdfV40_KeyWords.XY_Loc,
      IdfV40_KeyWords.Mnt_Offset,
      IdfV40_KeyWords.Side,
      IdfV40_KeyWords.Rotation,
      IdfV40_KeyWords.Footprint,
      IdfV40_KeyWords.In_BOM
    };

    private string[] mechanicalPartKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Part_Name,
      IdfV40_KeyWords.Units,
      IdfV40_KeyWords.Type,
      IdfV40_KeyWords.Properties,
      IdfV40_KeyWords.Mnt_Shape,
      IdfV40_KeyWords.Opp_Shape,
      IdfV40_KeyWords.Pins,
      IdfV40_KeyWords.Annos
    };

    /// <summary>
    /// "#" matches any text that starts with '#', which GetOutline reads as a reference id.
    /// </summary>
    private string[] outlineKeyWords = new string[]
    {
      IdfV40_KeyWords.Polygon,
      IdfV40_KeyWords.Circle,
      IdfV40_KeyWords.Polyline,
      IdfV40_KeyWords.Text,
      IdfV40_KeyWords.Polycurve_Area,
      "#"
    };

    private string[] padKeyWords = new string[]
    {
      IdfV40_KeyWords.Type,
      IdfV40_KeyWords.Assoc_Pin_ID,
      IdfV40_KeyWords.Testpoint,
      IdfV40_KeyWords.XY_Loc,
      IdfV40_KeyWords.Rotation,
      IdfV40_KeyWords.Layer,
      IdfV40_KeyWords.Geometry,
      IdfV40_KeyWords.Net_Name,
    };

    private string[] physicalLayerKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Layer_Name,
      IdfV40_KeyWords.Type,
      IdfV40_KeyWords.Position,
      IdfV40_KeyWords.Thickness,
    };


    private string[] physicalLayersKeyWords = new string[]
    {
      IdfV40_KeyWords.Physical_Layer,
    };

    private string[] pinKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Pin_ID,
      IdfV40_KeyWords.Type,
      IdfV40_KeyWords.XY_Loc,
    };

    private string[] pinsKeyWords = new string[]
    {
      IdfV40_KeyWords.Pin,
    };

    private string[] polycurveAreaKeyWords = new string[]
    {
      IdfV40_KeyWords.Vertices
    };

    private string[] polycurveKeyWords = new string[]
    {
      IdfV40_KeyWords.Width,
      IdfV40_KeyWords.Vertices
    };

    private string[] polygonKeyWords = new string[]
    {
      IdfV40_KeyWords.Width,
      IdfV40_KeyWords.XY_Pts,
    };

    private string[] polylineKeyWords = new string[]
    {
      IdfV40_KeyWords.Width,
      IdfV40_KeyWords.XY_Pts
    };

    /// <summary>
    /// The quoted "Phisical Layer entry matches text that starts with a double quote followed by
    /// those letters; GetProperties reads past such a property.
    /// </summary>
    private string[] propertiesKeyWords = new string[]
    {
      IdfV40_KeyWords.XY_Loc,
      IdfV40_KeyWords.PadStack_Name,
      IdfV40_KeyWords.Part_Number,
      IdfV40_KeyWords.KI_Comp_Height,
      IdfV40_KeyWords.KO_Comp_Height,
      "\"Phisical Layer",
      IdfV40_KeyWords.EL_Power_Nominal,
      IdfV40_KeyWords.EL_Tolerance,
      IdfV40_KeyWords.EL_Capacitance
    };

    private string[] refEntitiesKeyWords = new string[]
    {
      IdfV40_KeyWords.Circle,
      IdfV40_KeyWords.Physical_Layer,
      IdfV40_KeyWords.Polygon,
      IdfV40_KeyWords.Polycurve_Area
    };

    private string[] shapeKeyWords = new string[]
    {
      IdfV40_KeyWords.Extrusion
    };

    private string[] sublayoutKeyWords = new string[]
    {
      IdfV40_KeyWords.EntityID,
      IdfV40_KeyWords.Sublayout_ID,
      IdfV40_KeyWords.Comp_Insts,
      IdfV40_KeyWords.Footprint
    };

    private string[] sublayoutsKeyWords = new string[]
    {
      IdfV40_KeyWords.Sublayout,
    };

    private string[] traceKeyWords = new string[]
    {
      IdfV40_KeyWords.Layer,
      IdfV40_KeyWords.Net_Name,
      IdfV40_KeyWords.Curve
    };

    private string[] textKeyWords = new string[]
    {
      IdfV40_KeyWords.Entity_ID,
      IdfV40_KeyWords.Color,
      IdfV40_KeyWords.Text_String,
      IdfV40_KeyWords.XY_Loc,
      IdfV40_KeyWords.Height,
      IdfV40_KeyWords.Width,
      IdfV40_KeyWords.Rotation,
      IdfV40_KeyWords.Slant,
      IdfV40_KeyWords.Mirror,
      IdfV40_KeyWords.Font
    };

    private string[] voidsKeyWords = new string[]
    {
      IdfV40_KeyWords.Polygon,
      IdfV40_KeyWords.Circle,
      IdfV40_KeyWords.Net_Name
    };

    public Section(IdfReader reader)
    {
      // Level and LastStringCount start at -1. IDF_HeaderSection resets Level to 0 and ReadALine
      // resets the count, so these starting values matter only before the first read.
      m_reader = reader;
      m_level = -1;
      m_separator = false;

      m_lastString = null;
      m_lastStringCount = -1;
    }

    #region Extensions

    // this keeps track of the nested level of the file
    public int Level
    {
      get
      {
        return m_level;
      }
      set
      {
        m_level = value;
      }
    }

    public bool Separator
    {
      get
      {
        return m_separator;
      }
      set
      {
        m_separator = value;
      }
    }

    /// <summary>
    /// This is the content of the last line read from the file with non-informational content removed.
    /// So it is effectively case sensitive a trimmed copy of the line in the file.
    /// </summary>
    public string Line
    {
      get
      {
        return m_currentLine;
      }
      set
      {
        m_currentLine = value;
      }
    }

    public void SetInitialLine(string initialLine)
    {
      // Called for every line read. It resets the token counter, so the token numbers reported in
      // errors count from the start of that line.
      m_initialCurrentLine = initialLine;
      m_nextTokenIndex = 0;
    }

    /// <summary>
    /// This is the content of the last line read from the file.
    /// </summary>
    public string InitialLine
    {
      get
      {
        return m_initialCurrentLine;
      }
    }

    int CurrentTokenNumber
    {
      get
      {
        return m_nextTokenIndex;
      }
    }

    public string LastString
    {
      get
      {
        return m_lastString;
      }
      set
      {
        m_lastString = value;
      }
    }

    public int LastStringCount
    {
      get
      {
        return m_lastStringCount;
      }
      set
      {
        m_lastStringCount = value;
      }
    }
    #endregion Extensions

    #region Data Access Methods
    public void CreateNewBoard()
    {
      // Appends an empty BoardPart, creating the list on first use.
      if (m_reader.BoardPartsList == null)
      {
        m_reader.BoardPartsList = new List<BoardPart>();
      }
      BoardPart board = new BoardPart();
      m_reader.BoardPartsList.Add(board);
    }

    public BoardPart GetBoard(int id)
    {
      return m_reader.GetBoard(id);
    }

    private Outline GetOutline(BoardPart part)
    {
      // Creates whichever of Shape, Extrusion and Outline is missing and keeps those already
      // present, so the result is never null.
      if (part.Shape == null)
      {
        part.Shape = new Shape();
      }
      if (part.Shape.Extrusion == null)
      {
        part.Shape.Extrusion = new Extrusion();
      }
      if (part.Shape.Extrusion.Outline == null)
      {
        part.Shape.Extrusion.Outline = new Outline();
      }
      return part.Shape.Extrusion.Outline;
    }

    private IList<Hole> GetHoleList(BoardPart part)
    {
      // Same lazy creation for the feature lists and the hole list.
      if (part.Features == null)
      {
        part.Features = new FeatureLists();
      }
      if (part.Features.HoleList == null)
      {
        part.Features.HoleList = new List<Hole>();
      }
      return part.Features.HoleList;
    }

    /// <summary>
    /// Read the input file.  Get the values, setup all the data.  First time thru, will have to read two lines
    /// in order to get the file type.
    /// Error if:
    /// values incorrect,
    /// No version 
    /// </summary>
    public bool ReadFile()
    {
      // Reads until the input ends or a section method returns false, and returns that result, so
      // true means the whole input was read. Each line is cleaned, blank lines are skipped, and
      // the first matching section marker picks the handler; lines that match no marker are passed
      // over.
      m_reader.Eof = false;
      bool cont = true;
      // A comment left open by an earlier read must not swallow the start of this one.
      startComment = false;
      while (m_reader.Eof == false && cont)
      {
        ReadALine();
        if (Line == null)
        {
          m_reader.Eof = true;
          continue;
        }
        // Only leading blanks are trimmed here, so the whole-line HEADER comparison below needs a
        // line with no trailing blanks.
        RemoveComment();
        RemoveTabs();
        TrimLeadingBlanks();

        string temp2 = this.Line;
        if (String.IsNullOrEmpty(temp2))
        {
          continue;
        }

        if(m_reader.IdfFileType == IdfReader.FileType.BOARD || m_reader.IdfFileType == IdfReader.FileType.UNKNOWN)
        {
          // This test stands apart from the else-if chain below, which still tests the same
          // captured text temp2 after the header has been read and can replace cont.
          if(Line.Contains(IdfV40_KeyWords.IDF_Header))
          {
            cont = this.IDF_HeaderSection();
          }
          // The IdfV30 markers are compared ignoring case; HEADER must equal the whole line, while
          // the others need only start it.
          if (String.Compare(temp2, IdfV30_KeyWords.HEADER, StringComparison.InvariantCultureIgnoreCase) == 0)
          {
            cont = this.HeaderSection();
          }
          else if (temp2.StartsWith(IdfV30_KeyWords.NOTES, StringComparison.InvariantCultureIgnoreCase))
          {
            cont = this.NotesSection();
          }
          else if (temp2.StartsWith(IdfV30_KeyWords.PLACEMENT, StringComparison.InvariantCultureIgnoreCase))
          {
            cont = this.PlacementSection();
          }
          else if (temp2.StartsWith(IdfV30_KeyWords.DRILLED_HOLES, StringComparison.InvariantCultureIgnoreCase))
          {
            // Drilled holes go into the features of the board at index 0.
            IList<Hole> holes = this.GetHoleList(this.GetBoard(0));
            cont = this.DrilledHolesSection(holes);
          }
          else if (temp2.StartsWith(IdfV30_KeyWords.PLACE_REGION, StringComparison.InvariantCultureIgnoreCase))
          {
            cont = this.PlacementRegionSection();
          }
          else if (temp2.StartsWith(IdfV30_KeyWords.PLACE_KEEPOUT, StringComparison.InvariantCultureIgnoreCase))
          {
            cont = this.PlacementKeepoutSection();
          }
          else if (temp2.StartsWith(IdfV30_KeyWords.VIA_KEEPOUT, StringComparison.InvariantCultureIgnoreCase))
          {
            cont = this.ViaKeepoutSection();
          }
          else if (temp2.StartsWith(IdfV30_KeyWords.ROUTE_KEEPOUT, StringComparison.InvariantCultureIgnoreCase))
          {
            cont = this.RouteKeepoutSection();
          }
          else if (temp2.StartsWith(IdfV30_KeyWords.PLACE_OUTLINE, StringComparison.InvariantCultureIgnoreCase))
          {
            cont = this.PlaceOutlineSection();
          }
          else if (temp2.StartsWith(IdfV30_KeyWords.ROUTE_OUTLINE, StringComparison.InvariantCultureIgnoreCase))
          {
            cont = this.RouteOutlineSection();
          }
          else if (temp2.StartsWith(IdfV30_KeyWords.OTHER_OUTLINE, StringComparison.InvariantCultureIgnoreCase))
          {
            cont = this.OtherOutlineSection(out otherOutlinePointList);
          }
          else if (temp2.StartsWith(".", StringComparison.InvariantCultureIgnoreCase)  && temp2.IndexOf("_OUTLINE", StringComparison.InvariantCultureIgnoreCase) >= 0)
          {
            // Builds board 0's outline chain if needed and gives it a fresh PolycurveArea before
            // OutlineSection fills in the points.
            Outline outline = this.GetOutline(this.GetBoard(0));
            Extrusion extrusion = this.GetBoard(0).Shape.Extrusion;
            outline.PolycurveArea = new PolycurveArea();

            cont = this.OutlineSection(extrusion);
          }
          else if (temp2.Contains(IdfV40_KeyWords.Parts))
          {
            cont = this.Idf_Parts();
          }
          else if (temp2.Contains(IdfV40_KeyWords.Assemblies))
          {
            cont = this.Idf_Assemblies();
          } 
          else if (temp2.Contains(IdfV40_KeyWords.Ref_Entities))
          {
            cont = this.Idf_RefEntities();
          }
        }  //FileType == BOARD
        else if (m_reader.IdfFileType == IdfReader.FileType.LIBRARY)
        {
          // Library files have their own markers; any other file type reads nothing here.
          if (String.Compare(temp2, IdfV30_KeyWords.HEADER, StringComparison.InvariantCultureIgnoreCase) == 0)
          {
            cont = this.HeaderLibrary();
          }
          else if (temp2.StartsWith(IdfV30_KeyWords.ELECTRICAL, StringComparison.InvariantCultureIgnoreCase))
          {
            if (m_reader.ComponentsList == null)
            {
              m_reader.ComponentsList = new List<IdfComponent>();
            }
            cont = this.ElectricalLibrary();
          }
          else if (temp2.StartsWith(IdfV30_KeyWords.MECHANICAL, StringComparison.InvariantCultureIgnoreCase))
          {
            if (m_reader.ComponentsList == null)
            {
              m_reader.ComponentsList = new List<IdfComponent>();
            }
            cont = this.MechanicalLibrary();
          }
        }
      }
      return cont;
    } // Defines
    #endregion

    //HEADER SECTION
    bool HeaderSection()
    {

      // Reads the two lines after the HEADER marker and then requires END_HEADER. The first line
      // holds a leading token that is skipped, then version, source application, date and board
      // file version. The second holds board 0's name and the units that set Header.Scale. Missing
      // or malformed tokens throw through GetToken, GetDouble and GetInt; a missing line, or any
      // third line other than END_HEADER, returns false.
      this.ReadALine();
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      this.GetToken();

      if (m_reader.Header == null)
      {
        m_reader.Header = new Header();
      }
      if (m_reader.Header.HeaderAttributes == null)
      {
        m_reader.Header.HeaderAttributes = new List<HeaderAttribute>();
      }
      m_reader.Header.Version = this.GetDouble();
      m_reader.Header.HeaderAttributes.Add(new HeaderAttribute(IdfV40_KeyWords.Source_App_Name, this.GetToken()));
      m_reader.Header.HeaderAttributes.Add(new HeaderAttribute(IdfV40_KeyWords.Creation_Date_Time, this.GetToken()));

      int fileVersion = this.GetInt();
      m_reader.Header.HeaderAttributes.Add(new HeaderAttribute(IdfV30_KeyWords.BoardFileVersion, fileVersion.ToString(CultureInfo.InvariantCulture)));

      // Tracing is best effort; a failure there, such as a bad format string, does not stop the
      // read.
      try
      {
        System.Diagnostics.Trace.WriteLine(string.Format(Resource_Files.Resources.ReadingIdfFileTraceMessage, fileVersion, m_reader.CurrentFileName));
      }
      catch (Exception)
      {
      }
      
      this.ReadALine();
      if (String.IsNullOrEmpty(this.Line))
      {
        return false;
      }

      this.GetBoard(0).PartName = this.GetToken();
      string currentUnitsString = this.GetToken();
      m_reader.Header.HeaderAttributes.Add(new HeaderAttribute(IdfV40_KeyWords.Default_Units, currentUnitsString));
      // Scale is set at once, so that later sections and GetScale's Global case can use it.
      m_reader.Header.Scale = this.GetScale(currentUnitsString);

      this.ReadALine();

      if (String.IsNullOrEmpty(this.Line))
      {
        return false;
      }
      if (String.Compare(this.Line, IdfV30_KeyWords.END_HEADER, StringComparison.InvariantCultureIgnoreCase) == 0)
      {
        return true;
      }
      return false;
    } // Defines

    double GetScale(string units)
    {
      // Maps a units name, case-sensitive, to meters per unit: MM gives 0.001, THOU gives 25.4 /
      // 1,000,000 = 0.0000254, and Inch gives 0.0254. Global reuses the header's current Scale, so
      // the header must have been read first. Any other text, lowercase mm included, gives 0.
      double UnitsConversion = 0.0;
      if (units == "MM")
      {
        UnitsConversion = 0.001;
      }
      else if (units == "THOU")
      {
        UnitsConversion = 25.4 / 1000000.0;
      }
      else if (units == "Inch")
      {
        UnitsConversion = 0.0254;
      }
      else if (units == "Global")
      {
        UnitsConversion = m_reader.Header.Scale;
      }
      return UnitsConversion;

    } // Defines

    bool HeaderLibrary()
    {
      // Library counterpart of HeaderSection. One data line with the same leading fields, then
      // END_HEADER must follow directly. No board name or units are read, and the file version is
      // only traced.
      if (m_reader.Header == null)
      {
        m_reader.Header = new Header();
      }
      if (m_reader.Header.HeaderAttributes == null)
      {
        m_reader.Header.HeaderAttributes = new List<HeaderAttribute>();
      }
      this.ReadALine();
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      this.GetToken();

      m_reader.Header.Version = this.GetDouble();
      m_reader.Header.HeaderAttributes.Add(new HeaderAttribute(IdfV40_KeyWords.Source_App_Name, this.GetToken()));
      m_reader.Header.HeaderAttributes.Add(new HeaderAttribute(IdfV40_KeyWords.Creation_Date_Time, this.GetToken()));

      int fileVersion = this.GetInt();
      try
      {
        System.Diagnostics.Trace.WriteLine(string.Format(Resource_Files.Resources.ReadingIdfFileTraceMessage, fileVersion, m_reader.CurrentFileName));
      }
      catch (Exception)
      {
      }
      
      this.ReadALine();
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }
      if (String.Compare(Line, IdfV30_KeyWords.END_HEADER, StringComparison.InvariantCultureIgnoreCase) == 0)
      {
        return true;
      }
      return false;
    } // Defines

    bool MechanicalLibrary()
    {
      // Builds one mechanical component. The line after the marker gives name, optional part
      // number, units and height; the lines up to END_MECHANICAL are outline points. The component
      // is added only if that end marker is reached.
      if (m_reader.ComponentsList == null)
      {
        m_reader.ComponentsList = new List<IdfComponent>();
      }
      IdfComponent mechInst = new MechanicalPart();
      mechInst.Shape = new Shape();
      mechInst.Shape.Extrusion = new Extrusion();
      mechInst.Shape.Extrusion.Outline = new Outline();
      PolycurveArea polycurveArea = new PolycurveArea();
      mechInst.Shape.Extrusion.Outline.PolycurveArea = polycurveArea;
      polycurveArea.PointStructList = new List<PointStruct>();

      this.ReadALine();
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }


      mechInst.PartName = this.GetToken(FieldNames.ComponentGeometryName);
      if (mechInst.Properties == null)
      {
        mechInst.Properties = new Properties();
      }
      string partNumber;
      // TryGetToken never throws; a missing token leaves the part number empty.
      if (!TryGetToken(out partNumber))
        partNumber = string.Empty;
      mechInst.Properties.Part_Number = partNumber;
      mechInst.Scale = this.GetScale(this.GetToken(FieldNames.ComponentUnitsDefinition));
      mechInst.Shape.Extrusion.TopHeight = this.GetDouble(FieldNames.ComponentHeight) ;
      
      //read the rest of the file, looking for points
      bool result = this.GetAllPoints(polycurveArea.PointStructList, IdfV30_KeyWords.END_MECHANICAL);
      if (result)
      {
        m_reader.ComponentsList.Add(mechInst);
      }
      return result;
    } // Defines

    bool ElectricalLibrary()
    {
      // Reads one electrical component. END_ELECTRICAL right after the marker ends the section
      // with nothing added. After the header line, END_ELECTRICAL adds the component with no
      // points. Otherwise each line is a point until END_ELECTRICAL, except that a line starting
      // with PROP hands over to ElectricalLibraryProperty, which reads up to the end marker
      // itself.
      this.ReadALine();
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      if (String.Compare(this.Line, IdfV30_KeyWords.END_ELECTRICAL, StringComparison.InvariantCultureIgnoreCase) == 0)
      {
        return true;
      }

      if (m_reader.ComponentsList == null)
      {
        m_reader.ComponentsList = new List<IdfComponent>();
      }

      IdfComponent electricalComponent = new ElectricalPart();
      electricalComponent.Shape = new Shape();
      electricalComponent.Shape.Extrusion = new Extrusion();
      electricalComponent.Shape.Extrusion.Outline = new Outline();
      PolycurveArea polycurveArea = new PolycurveArea();
      electricalComponent.Shape.Extrusion.Outline.PolycurveArea = polycurveArea;
      polycurveArea.PointStructList = new List<PointStruct>();

      electricalComponent.PartName = this.GetToken(FieldNames.ComponentGeometryName);
      if (electricalComponent.Properties == null)
      {
        electricalComponent.Properties = new Properties();
      }
      string partNumber;
      if (!TryGetToken(out partNumber))
        partNumber = string.Empty;
      electricalComponent.Properties.Part_Number = partNumber;
      electricalComponent.Scale = this.GetScale(this.GetToken(FieldNames.ComponentUnitsDefinition));
      electricalComponent.Shape.Extrusion.TopHeight = this.GetDouble(FieldNames.ComponentHeight);
      
      this.ReadALine();
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      if (String.Compare(Line, IdfV30_KeyWords.END_ELECTRICAL, StringComparison.InvariantCultureIgnoreCase) == 0)
      {
        m_reader.ComponentsList.Add(electricalComponent);
        return true;
      }

      // get all the points
      do
      {
        // expecting to read points here
        PointStruct struct1 = new PointStruct();
        struct1.NextPoint(this);
        polycurveArea.PointStructList.Add(struct1);

        this.ReadALine();
        if (String.IsNullOrEmpty(Line))
        {
          return false;
        }

        // The PROP line itself is not parsed; the property reader starts with the line after it.
        // When it returns, Line holds END_ELECTRICAL, which ends this loop, or is null at end of
        // input, which fails the check below.
        if (this.Line.StartsWith("PROP"))
        {
          this.ElectricalLibraryProperty();
        }

        if (String.IsNullOrEmpty(Line))
        {
          return false;
        }
      } while (String.Compare(this.Line, IdfV30_KeyWords.END_ELECTRICAL, StringComparison.InvariantCultureIgnoreCase) != 0);

      this.m_reader.ComponentsList.Add(electricalComponent);

      return true;
    } // Defines

    /// <summary>
    /// Skips property lines until the end of the electrical section.
    /// </summary>
    void ElectricalLibraryProperty()
    {     
      bool ok;
      // Every line up to END_ELECTRICAL must hold at least two tokens, which are read and set
      // aside; fewer throws MissingField. The end of the input also ends the loop.
      while (this.ReadALineUntil(IdfV30_KeyWords.END_ELECTRICAL, out ok))
      {
        this.GetToken();
        this.GetToken();      
      }    
      return;
    } // Defines


    bool NotesSection()
    {
      bool ok;
      // Each line up to END_NOTES must start with four numbers followed by one more token, or
      // GetDouble or GetToken throws. Returns false only when the input ends before END_NOTES.
      while (this.ReadALineUntil(IdfV30_KeyWords.END_NOTES, out ok))
      {
        this.GetDouble();
        this.GetDouble();
        this.GetDouble();
        this.GetDouble();
        this.GetToken();        
      }
      
      return ok;
    }

    bool PlacementSection()
    {
      bool ok;
      // Each component takes two lines. The first gives package name, optional part number and
      // reference designator. The second gives X, Y, the mounting offset when Header.Version is
      // above 2, rotation, board side and placement status. All components go into the first
      // BoardAssembly, which is created when the list is empty.
      while (this.ReadALineUntil(IdfV30_KeyWords.END_PLACEMENT, out ok))
      {  
        if (m_reader.BoardAssemblyList == null)
        {
          m_reader.BoardAssemblyList = new List<BoardAssembly> ();
        }

        try
        {
          ComponentInstance componentInstance = new ComponentInstance();
          componentInstance.PartName = this.GetToken(FieldNames.ComponentInstancePackageName);
          string partNumber;
          if (!TryGetToken(out partNumber))
            partNumber = string.Empty;
          componentInstance.PartNumber = partNumber;
          componentInstance.RefDes = this.GetToken(FieldNames.ComponentInstanceRefDes);

          this.ReadALine();
          if (String.IsNullOrEmpty(Line))
          {
            return false;
          }

          componentInstance.XYLoc = new double[2];
          componentInstance.XYLoc[0] = this.GetDouble(FieldNames.ComponentInstanceXCoord);
          componentInstance.XYLoc[1] = this.GetDouble(FieldNames.ComponentInstanceYCoord);
          // Reads Header.Version, so a header section must come first.
          if (m_reader.Header.Version > 2)
          {
            componentInstance.Offset = this.GetDouble(FieldNames.ComponentInstanceMountingOffset);
          }
          componentInstance.Rotation = this.GetDouble(FieldNames.ComponentInstanceRotationAngle);
          string boardSide = this.GetToken(FieldNames.ComponentInstanceSideOfBoard);
          // Only BOTTOM, in any letter case, gives BOTTOM; any other side text means TOP.
          componentInstance.BoardSide = (String.Compare(boardSide, "BOTTOM", StringComparison.InvariantCultureIgnoreCase) != 0) ? BoardSide.TOP : BoardSide.BOTTOM;
          string status = this.GetToken(FieldNames.ComponentInstancePlacementStatus);
          // Status matching is exact and case-sensitive; unknown text means PLACED.
          if (status == "ECAD")
          {
            componentInstance.Status = PlacementStatus.ECAD;
          }
          else if (status == "MCAD")
          {
            componentInstance.Status = PlacementStatus.MCAD;
          }
          else if (status == "UNPLACED")
          {
            componentInstance.Status = PlacementStatus.UNPLACED;
          }
          else
          {
            componentInstance.Status = PlacementStatus.PLACED;
          }
          BoardAssembly boardAssembly = null;
          if (m_reader.BoardAssemblyList.Count == 0)
          {
            boardAssembly = new BoardAssembly();
            m_reader.BoardAssemblyList.Add(boardAssembly);
          }
          else
          {
            boardAssembly = m_reader.BoardAssemblyList[0];
          }
          if (boardAssembly.ComponentInstanceList == null)
          {
            boardAssembly.ComponentInstanceList = new List<ComponentInstance>();
          }
          
          boardAssembly.ComponentInstanceList.Add(componentInstance);
        }
        catch (IdfReaderException)
        {
          throw;
        }
        catch (Exception e)
        {
          throw OblaLio.Error.UnexpectedCaseException(e.Message);
        }
      }
      return ok;
    }

    bool DrilledHolesSection(IList<Hole> holes)
    {
      bool ok;
      // One hole per line up to END_DRILLED_HOLES: diameter, X, Y, plating and associated part,
      // plus hole type and owner when Header.Version is above 2. Older files get empty strings for
      // those two.
      while (this.ReadALineUntil(IdfV30_KeyWords.END_DRILLED_HOLES, out ok))
      {
        Hole hole = new Hole();
        hole.Outline = new Outline();
        hole.Outline.Circle = new Idf_Circle();
        // The file gives a diameter and the hole stores a radius, so 0.8 becomes 0.4.
        hole.Outline.Circle.Radius = this.GetDouble(FieldNames.DrilledHoleDiameter) / 2.0;
        hole.XYLoc = new double[2];
        hole.XYLoc[0] = this.GetDouble(FieldNames.DrilledHoleXCoord);
        hole.XYLoc[1] = this.GetDouble(FieldNames.DrilledHoleYCoord);
        hole.Plated = this.GetToken(FieldNames.DrilledHolePlatingStyle);
        hole.AssociatedPart = this.GetToken(FieldNames.DrilledHoleAssociatedPart);
        if (m_reader.Header.Version > 2)
        {
          hole.Type = this.GetToken(FieldNames.DrilledHoleType);
          hole.HoleOwner = this.GetToken(FieldNames.DrilledHoleDiameter);
        }
        else
        {
          hole.Type = "";
          hole.HoleOwner = "";
        }

        holes.Add(hole);
      }   
      return ok;
    }
    // Defines


    bool RouteOutlineSection()
    {
      // The first token is the section marker itself, because ReadFile hands over the marker line
      // still in Line. When Header.Version is above 2 the owner follows, and then a second line
      // whose first token is read before the points.
      this.GetToken();

      if (m_reader.Header.Version > 2)
      {
        this.GetToken();
        this.ReadALine();
        if (String.IsNullOrEmpty(Line))
        {
          return false;
        }

        this.GetToken();
      }

      IList<PointStruct> thePoints = new List<PointStruct>();
      // Points are read up to END_ROUTE_OUTLINE, and the result reports whether that marker was
      // reached.
      return this.GetAllPoints(thePoints, IdfV30_KeyWords.END_ROUTE_OUTLINE);

    }
    // Defines

    bool RouteKeepoutSection()
    {
      // Builds a ROUTE keepout for board 0. The marker line's first token is consumed, the next
      // line gives the side, and the lines up to END_ROUTE_KEEPOUT are its outline points. The
      // keepout is added only if that end marker is reached.
      this.EstablishKeepoutList();
      Keepout keepout = new Keepout();
      keepout.Type = KeepinoutType.ROUTE;

      PolycurveArea polycurveArea = this.GetPolyCurveArea(keepout);
      polycurveArea.PointStructList = new List<PointStruct>();

      // A fixed height and side BOTH are the defaults; the side line below may replace the side.
      keepout.Height = 0.0001;
      keepout.Side = BoardSide.BOTH;

      this.GetToken();
      this.ReadALine();
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      string boardSide = this.GetToken();
      // Compared ignoring case. TOP, BOTTOM, INNER and ALL are recognised; anything else keeps
      // BOTH.
      if (String.Compare(boardSide, "TOP", StringComparison.InvariantCultureIgnoreCase) == 0)
      {
        keepout.Side = BoardSide.TOP;
      }
      else if (String.Compare(boardSide, "BOTTOM", StringComparison.InvariantCultureIgnoreCase) == 0)
      {
        keepout.Side = BoardSide.BOTTOM;
      }
      else if (String.Compare(boardSide, "INNER", StringComparison.InvariantCultureIgnoreCase) == 0)
      {
        keepout.Side = BoardSide.INNER;
      }
      else if (String.Compare(boardSide, "ALL", StringComparison.InvariantCultureIgnoreCase) == 0)
      {
        keepout.Side = BoardSide.ALL;
      }
      else
      {
        keepout.Side = BoardSide.BOTH;
      }

      bool result = this.GetAllPoints(polycurveArea.PointStructList, IdfV30_KeyWords.END_ROUTE_KEEPOUT);
      if (result)
      {
        this.GetBoard(0).Features.KeepoutList.Add(keepout);
      }
      return result;
    } // Defines

    bool PlacementRegionSection()
    {
      // Consumes a placement region: the marker token, the owner when Header.Version is above 2,
      // then side and group name on the next line, and points up to END_PLACE_REGION. The result
      // reports whether that marker was reached.
      this.GetToken();
      if (m_reader.Header.Version > 2)
      {
        this.GetToken(FieldNames.PlaceRegionOwner);
      }

      this.ReadALine();
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      this.GetToken(FieldNames.PlaceRegionBoardSide);
      this.GetToken(FieldNames.PlaceRegionCompmonentGroupName);

      IList<PointStruct> thePoints = new List<PointStruct>();
      return this.GetAllPoints(thePoints, IdfV30_KeyWords.END_PLACE_REGION);
    }

    void EstablishKeepoutList()
    {
      // Makes sure board 0 has a FeatureLists and a KeepoutList, so that the keepout sections can
      // add to it.
      if (this.GetBoard(0).Features == null)
      {
        this.GetBoard(0).Features = new FeatureLists();
      }
      if (this.GetBoard(0).Features.KeepoutList == null)
      {
        this.GetBoard(0).Features.KeepoutList = new List<Keepout>();
      }
    } // Defines


    PolycurveArea GetPolyCurveArea(Keepout keepout)
    {
      // Keeps an existing Outline but always installs a new PolycurveArea, replacing any earlier
      // one.
      if (keepout.Outline == null)
      {
        keepout.Outline = new Outline();
      }
      keepout.Outline.PolycurveArea = new PolycurveArea();
      return keepout.Outline.PolycurveArea;
    } // Defines


    bool PlacementKeepoutSection()
    {
      // Like RouteKeepoutSection, but the side is TOP, BOTTOM or BOTH, and a height follows the
      // side on the second line.
      this.EstablishKeepoutList();
      Keepout keepout = new Keepout();
      keepout.Type = KeepinoutType.PLACEMENT;

      PolycurveArea polycurveArea = this.GetPolyCurveArea(keepout);
      polycurveArea.PointStructList = new List<PointStruct>();

      // This first token is the section marker from the line ReadFile handed over; the field name
      // only labels an error.
      this.GetToken(FieldNames.PlacementKeepoutOwner);
      this.ReadALine();
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      string boardSide = this.GetToken(FieldNames.PlacementKeepoutBoardSide);
      if (String.Compare(boardSide, "TOP", StringComparison.InvariantCultureIgnoreCase) == 0)
      {
        keepout.Side = BoardSide.TOP;
      }
      else if (String.Compare(boardSide, "BOTTOM", StringComparison.InvariantCultureIgnoreCase) == 0)
      {
        keepout.Side = BoardSide.BOTTOM;
      }
      else
      {
        keepout.Side = BoardSide.BOTH;
      }
      keepout.Height = this.GetDouble(FieldNames.PlacementKeepoutHeight);

      bool result = this.GetAllPoints(polycurveArea.PointStructList, IdfV30_KeyWords.END_PLACE_KEEPOUT);
      if (result)
      {
        this.GetBoard(0).Features.KeepoutList.Add(keepout);
      }
      return result;
    }

    bool GetAllPoints(IList<PointStruct> thePointList, string endSectionString)
    {
      bool ok;
      // Parses one point per line into thePointList until a line equals endSectionString, and
      // returns false if the input ends first. Points already read stay in the list in both cases.
      while (this.ReadALineUntil(endSectionString, out ok))
      {
        PointStruct struct1 = new PointStruct();
        struct1.NextPoint(this);
        thePointList.Add(struct1);
      }
      return ok;
    }


    bool ViaKeepoutSection()
    {

      // A VIA keepout has no second header line: after the marker token, the points start on the
      // next line.
      this.EstablishKeepoutList();
      Keepout keepout = new Keepout();
      keepout.Type = KeepinoutType.VIA;

      PolycurveArea polycurveArea = this.GetPolyCurveArea(keepout);
      polycurveArea.PointStructList = new List<PointStruct>();

      keepout.Height = 0.0001;
      keepout.Side = BoardSide.BOTH;

      this.GetToken();
      bool result = this.GetAllPoints(polycurveArea.PointStructList, IdfV30_KeyWords.END_VIA_KEEPOUT);
      if (result)
      {
        this.GetBoard(0).Features.KeepoutList.Add(keepout);
      }
      return result;
    } // Defines


    bool PlaceOutlineSection()
    {
      // Marker token, then an optional owner, then a line from which a token and a number are
      // read, then points up to END_PLACE_OUTLINE.
      this.GetToken();

      string owner;
      TryGetToken(out owner);   // Owner may be missing.

      this.ReadALine();
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      this.GetToken();
      this.GetDouble();

      IList<PointStruct> thePoints = new List<PointStruct>();
      return this.GetAllPoints(thePoints, IdfV30_KeyWords.END_PLACE_OUTLINE);
    }

    bool OtherOutlineSection(out IList<PointStruct> pointStructList)
    {
      // The points are handed back through pointStructList, which ReadFile stores in
      // otherOutlinePointList. It stays null if the second line is missing.
      pointStructList = null;

      this.GetToken();

      string owner;
      TryGetToken(out owner);   // Owner may be missing.

      this.ReadALine();
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      // The second line must hold two tokens; a third is optional.
      this.GetToken();
      this.GetToken();

      string data;
      TryGetToken(out data);

      pointStructList = new List<PointStruct>();
      return this.GetAllPoints(pointStructList, IdfV30_KeyWords.END_OTHER_OUTLINE);
    } // Defines


    bool OutlineSection(Extrusion extrusion)
    {

      // Fills board 0's outline. After the marker and optional owner, the next line is either
      // already the end marker, which gives an outline with no points, or starts with the height
      // stored as TopHeight. Every later line is a point until one contains both .END and
      // _OUTLINE, in any letter case.
      PolycurveArea polycurveArea = extrusion.Outline.PolycurveArea;

      this.GetToken();

     string owner;
     TryGetToken(out owner);   // Owner may be missing.

      this.ReadALine(); // throw away second keyword line
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      // The end is found by containment, not equality, so any .END..._OUTLINE marker ends the
      // section.
      if (this.Line.IndexOf(".END", StringComparison.InvariantCultureIgnoreCase) >= 0  &&  this.Line.IndexOf("_OUTLINE", StringComparison.InvariantCultureIgnoreCase) >= 0)
      {
        return true;
      }

      extrusion.TopHeight = this.GetDouble();
      this.ReadALine();
      if (String.IsNullOrEmpty(Line))
      {
        return false;
      }

      // The point list is created only after a height line has been read; an outline with no
      // points keeps PointStructList unset.
      polycurveArea.PointStructList = new List<PointStruct>();
      do
      {
        // expecting to read points here
        PointStruct struct1 = new PointStruct();
        struct1.NextPoint(this);
        polycurveArea.PointStructList.Add(struct1);
        this.ReadALine();
        if (String.IsNullOrEmpty(Line))
        {
          return false;
        }
      } while (this.Line.IndexOf(".END", StringComparison.InvariantCultureIgnoreCase) < 0  || this.Line.IndexOf("_OUTLINE", StringComparison.InvariantCultureIgnoreCase) < 0);

      return true;
    } // Defines

    /// <summary>
    /// Describes one header keyword for IDF_HeaderSection. NeedString says whether a value is read,
    /// and NeedList routes the keyword to a list reader; the defaults are a value and no list.
    /// </summary>
    public class KeyWord
    {
      private string keyword;
      private bool needString;
      private bool needList;

      public KeyWord(string key)
      {
        keyword = key;
        needString = true;
        needList = false;
      }

      public KeyWord(string key, bool need)
      {
        keyword = key;
        needString = need;
        needList = false;
      }

      public KeyWord(string key, bool need, bool list)
      {
        keyword = key;
        needString = need;
        needList = list;
      }

      public string Keyword
      {
        get
        {
          return keyword;
        }
      }

      public bool NeedString
      {
        get
        {
          return needString;
        }
      }

      public bool NeedList
      {
        get
        {
          return needList;
        }
      }
    }
  }
}
