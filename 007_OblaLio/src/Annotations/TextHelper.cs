#region Using directives
using System;
using System.Collections.Generic;
using OblaLio.Collections;
#endregion


namespace OblaLio.Annotations
{
  public static class TextHelper
  {
    /// <summary>
    /// Gets string of the given text, separated by "\n". Null is changed with string.Empty.
    /// </summary>
    /// <param name="text">OblaLio TextContainer.</param>
    /// <returns>String of the given text, with "\n" characters.</returns>
    public static string GetString( this IText text )
    {
      if( text == null )
        return string.Empty;

      // The caller's selection is saved because SelectAll below replaces it; it is restored after
      // the text has been read.
      ITextPosition start = text.StartSelection;
      ITextPosition end = text.EndSelection;

      text.SelectAll();

      string result;
      int i1, i2;
      IRegularTextRun r1, r2;
      // On failure the result is an empty string, never null, so callers can call string methods
      // on it without a null check.
      if( !text.GetSelection( out r1, out i1, out r2, out i2, out result ) )
        result = string.Empty;
      
      text.ClearSelection();

      // The old selection is restored only when both ends were set; otherwise the text is left
      // with no selection.
      if( start != null && end != null )
        text.SetSelection( start, end );

      return result;
    }

    /// <summary>
    /// Gets string of the given text, separated by '\n' with replace to "\\n".
    /// </summary>
    /// <param name="text">OblaLio text container.</param>
    /// <returns>String of the given text, separated by '\n' with replace to "\\n".</returns>
    public static string GetValidationString( IText text )
    {
      // Turns each line break into a literal backslash-n, so a text with several lines becomes one
      // line of characters.
      return GetString( text ).Replace( "\n", "\\n" );
    }

    /// <summary>
    /// Gets first not empty regular text run, if exists.
    /// </summary>
    /// <param name="text">Instance of text to get.</param>
    /// <param name="line">Instance of the paragraph line to get.</param>
    public static IRegularTextRun TryGetFirstNotEmptyRunInLine( IText text, IParagraphLine line )
    {
      if( text == null )
        return null;

      if( line == null )
        return null;

      ITextParagraph paragraph = null;
      // The line holds only run indexes, so the paragraph that owns it must be found before its
      // runs can be read.
      foreach( ITextParagraph par in text.Paragraphs )
      {
        if( par.Lines.Contains( line ) )
        {
          paragraph = par;
          break;
        }
      }
      if( paragraph == null )
        return null;

      // The range is inclusive at both ends; a run that is not a regular text run is skipped.
      for( int r = line.FirstRunInLine; r <= line.LastRunInLine; r++ )
      {
        IRegularTextRun run = paragraph.Runs[r] as IRegularTextRun;
        if( run != null )
        {
          IReferenceTextRun refRun = run as IReferenceTextRun;
          if( refRun != null )
          {
            // A reference run counts only when its local text has characters; any other regular
            // run is returned even if it is empty.
            if( refRun.LocalText.TextLength > 0 )
              return run;
          }
          else
            return run;
        }
      }

      return null;
    }

    /// <summary>
    /// Gets first not empty regular text run in the text.
    /// </summary>
    /// <param name="text">Instance of text to get.</param>
    public static IRegularTextRun TryGetFirstNotEmptyRegularTextRunInText( IText text )
    {
      if( text == null )
        return null;

      foreach( ITextParagraph par in text.Paragraphs )
      {
        foreach( IParagraphLine line in par.Lines )
        {
          IRegularTextRun run = TryGetFirstNotEmptyRunInLine( text, line );
          if( run != null )
          {
            IReferenceTextRun refRun = run as IReferenceTextRun;
            if( refRun == null )
              return run;
            else
            {
              // For a reference run, the search goes on inside its local text, so the result is
              // always a run that is not a reference run.
              IRegularTextRun found = TryGetFirstNotEmptyRegularTextRunInText( refRun.LocalText );
              if( found != null )
                return found;
            }
          }
        }
      }

      return null;
    }



    internal static IDisableLayoutUpdate DisableLayoutUpdateIfParentIsDisabled( IText text, IText parent )
    {
      if( text == null )
        return null;

      return Text.DisableLayoutUpdate.DisableIfParentIsDisabled( text, parent );
    }


    public static IDisableLayoutUpdate DisabledLayoutUpdate( this IText text )
    {
      if( text == null )
        return null;
      return new Text.DisableLayoutUpdate( text );
    }

    /// <summary>
    /// Gets all text reference runs of the given note, which are reference to TReference.
    /// </summary>
    /// <typeparam name="TReference">Type of the TextReference.</typeparam>
    /// <param name="note">Note to get reference runs.</param>
    /// <returns>Enumeration of all reference runs of the TReference.</returns>
    public static ICollection<IReferenceTextRun> GetReferenceTextRuns<TReference>( INote note ) where TReference : class, ITextReference
    {
      OblaLio.Collections.LazyList<IReferenceTextRun> found = new OblaLio.Collections.LazyList<IReferenceTextRun>();
      IText text = note.NoteText;
      // Passing null starts the walk at the first regular run; each found run is passed back to
      // get the next one, until null.
      IRegularTextRun run = text.GetNextRegularTextRun( null );
      while( run != null )
      {
        IReferenceTextRun refRun = run as IReferenceTextRun;
        // The as-cast keeps only runs whose reference is a TReference or derives from it.
        if( refRun != null && refRun.TextReference as TReference != null )
          found.Add( refRun );

        run = text.GetNextRegularTextRun( run );
      }

      return found.List;
    }
  }

}
