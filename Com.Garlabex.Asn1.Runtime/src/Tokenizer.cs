using System;
using System.Collections;
namespace Com.Garlabex.Asn1.Runtime
{
  /// <summary>
  /// Splits a string on single delimiter characters; running out of tokens is signalled by
  /// ArgumentOutOfRangeException, which HasMoreTokens and Count rely on.
  /// </summary>
  public class Tokenizer: IEnumerator {
    
    long cursor;
    char[] src;
    string sDefaultDelims = " ";
    bool includeDelims;

    /// <summary>
    /// Constructs a new tokenizer for the specified string, using the default delimiter set.
    /// </summary>
    /// <param name="source">the string to tokenize</param>
    public Tokenizer(string source) {
      // An empty source yields no tokens.
      src = source.ToCharArray();
    }

    /// <summary>
    /// Constructs a new tokenizer for the specified string, using the given delimiter
    /// </summary>
    /// <param name="source">The <see cref="Tokenizer"/> source.</param>
    /// <param name="delimiters"> characters providing the delimiter set for this tokenizer.</param>
    public Tokenizer(string source, string delimiters): this(source) {
      sDefaultDelims = delimiters;
    }

    /// <summary>
    /// Constructs a new tokenizer for the specified string, using the given delimiter
    /// </summary>
    /// <param name="source">the string to tokenize</param>
    /// <param name="delimiters"> characters providing the delimiter set for this tokenizer.</param>
    /// <param name="includeDelims"> flag indicating whether to return the delimiters
    /// as tokens. </param>
    public Tokenizer(string source, string delimiters, bool includeDelims): 
      this(source, delimiters) {
      this.includeDelims = includeDelims;
    }

    /// <summary>
    /// Retrieves the next token in the string.
    /// </summary>
    /// <returns>the next token</returns>
    public string NextToken() {
      return NextToken(sDefaultDelims);
    }

    /// <summary>
    /// Sets tokenizer to the delimiter specified and retrieves the next token in the string.
    /// </summary>
    /// <param name="delimiters">tokenizing delimiters</param>
    /// <returns>the next token/string</returns>
    public string NextToken(string delimiters) {
      // The given delimiters replace the stored set, so later calls to NextToken() keep using
      // them.
      sDefaultDelims = delimiters;
      char[] myDelimList = delimiters.ToCharArray();
      if(cursor == src.Length)
        throw new System.ArgumentOutOfRangeException();
      // With includeDelims, a delimiter under the cursor is returned alone as a one-character
      // token.
      if(System.Array.IndexOf(myDelimList, src[cursor]) != -1 && includeDelims)
        return src[cursor++].ToString();
      else
        return decoupe(delimiters.ToCharArray());
    }
     

    private string decoupe(char[] delimiters) {
      string sReturn = string.Empty;
      long myCurrent = cursor;
      // Leading delimiters are skipped; if only delimiters remain, the cursor is restored and the
      // call throws, so trailing delimiters never form an empty token.
      while(System.Array.IndexOf(delimiters, src[cursor]) != -1) {
        if(++cursor == src.Length){
          cursor = myCurrent;
          throw new System.ArgumentOutOfRangeException();
        }
      }
      // The delimiter ending a token stays under the cursor; e.g. "a,b" with "," returns "a" with
      // cursor 1, then "b" (or "," first when includeDelims is set).
      while(System.Array.IndexOf(delimiters, src[cursor]) == -1) {
        sReturn += src[cursor].ToString();
        if(++cursor == src.Length)
          break;
      }
      return sReturn;
    }

    /// <summary>
    /// Returns true if there are more tokens available.
    /// </summary>
    /// <returns>flag indicating if there are more tokens
    /// available</returns>
    public bool HasMoreTokens() {
      // Peeks by reading a token, then restores the cursor in finally whether or not one was
      // found.
      long myCurrent = cursor;
      try {
        NextToken();
      }
      catch(ArgumentOutOfRangeException) {
        return false;
      }
      finally {
        cursor = myCurrent;
      }
      return true;
    }

    public int Count {
      get {
        // Counts tokens from the cursor onward, then restores it.
        long myCurrent = cursor;
        int counter = 0;
        try {
          while(true) {
            NextToken();
            counter++;
          }
        }
        catch(ArgumentOutOfRangeException) {
          cursor = myCurrent;
          return counter;
        }
      }
    }

    #region IEnumerator Members

    /// <summary>
    /// Reading Current consumes a token; MoveNext only checks for one without advancing.
    /// </summary>
    public object Current {
      get { return NextToken();}
    }

    public bool MoveNext() {
      return HasMoreTokens();
    }

    public void Reset() {
      
    }

    #endregion

    /// <summary>
    /// Returns null at the end; otherwise the rest from the cursor, including any delimiter under
    /// it.
    /// </summary>
    public string RemainingString() {
      if(src == null || cursor >= src.Length)
        return null;
      return new string(src,(int)cursor, src.Length - (int)cursor);
    }
  }
}
