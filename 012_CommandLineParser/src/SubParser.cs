/*
 * Recognises one option, under one or more aliases, in a token stream, collects the arguments that
 * follow it according to its arity and raises CommandLineParsedEvent with them. Changing the
 * aliases only clears initialized_; the matching regex is rebuilt on the next Parse. Parse returns
 * how many tokens it used, which Parser.Parse uses to skip ahead, and -1 when the option matched
 * but its arguments were missing. Subscribers report bad values back by setting Error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace CommandLineParser {
  public sealed class SubParser {
    /// <summary>
    /// A valid alias is a lone "?" or a letter or digit followed by letters, digits, underscores or
    /// hyphens in any case, so "v", "dry-run" and "?" pass while "-v" and "a b" do not.
    /// </summary>
    private static Regex vetAliasExpression_ = new Regex( "^(?:\\?|(?i:[a-z0-9][a-z0-9_-]*))$" , RegexOptions.Compiled );
    private ArrayList aliases_;
    private ArgumentArity arity_;
    private string description_;
    /// <summary>
    /// Set by event handlers on a bad value and read by Parser.Parse after each call.
    /// </summary>
    private bool error_;
    private Regex expression_;
    /// <summary>
    /// Cleared whenever the aliases change; Parse rebuilds expression_ when it finds this false.
    /// </summary>
    private bool initialized_;

    public event EventHandler<ParsedEventArgs> CommandLineParsedEvent;

    public bool Error {
      get {
        return error_;
      }
      set {
        error_ = value;
      }
    }

    public ArgumentArity Arity {
      get {
        return arity_;
      }
      set {
        if ( Array.IndexOf( Enum.GetValues( typeof( ArgumentArity ) ) , value ) == -1 ) {
          throw new ArgumentException( String.Format( CultureInfo.InvariantCulture , "The argument \"value\" was specified with a value \"{0}\" not found within the set of enumeration members." , value ) );
        }
        arity_ = value;
      }
    }
    public string Description {
      get {
        return description_;
      }
      set {
        description_ = value;
      }
    }

    public static bool VetAlias( string text ) {
      return vetAliasExpression_.IsMatch( text );
    }

    private static Regex ConstructExpression( ArrayList aliases , ArgumentArity arity ) {
      StringBuilder expressionBuilder = new StringBuilder();
      // For a Nullary option each alias is followed by $, so the token must end right after the
      // alias.
      string optionForm = ( arity == ArgumentArity.Nullary ? "$" : String.Empty );
      StringBuilder aliasConstructor = new StringBuilder();
      StringBuilder aliasIndexer = new StringBuilder();
      
      aliasConstructor.Append( "(" );
      aliasIndexer.Append( "(" );
      
      // Sorts the list it is given in place; Initialize passes aliases_ itself, so after the first
      // Parse GetAliases returns the aliases in sorted order.
      aliases.Sort( Comparer.Default );
      string alias = String.Empty;
      for ( int index = 0 ; index < aliases.Count ; ++index ) {
        alias = aliases[index] as string;
        if ( alias != null && alias.Length > 0 ) {
          aliasConstructor.Append( Regex.Escape( alias ) );
          aliasIndexer.Append( Regex.Escape( alias ) );
          aliasConstructor.Append( optionForm );
          if ( index < aliases.Count - 1 ) {
            aliasConstructor.Append( "|" );
            aliasIndexer.Append( "|" );
          }
        }
      }
      aliasConstructor.Append( ")" );
      aliasIndexer.Append( ")" );

      // For a Nullary option with aliases "v" and "verbose", the result requires one or two dashes
      // or a slash followed by one whole alias, so "-v", "--verbose" and "/v" match while "-vx"
      // does not.
      expressionBuilder.Append( "(?<match>^(?<escape>-{1,2}|/)(?:" );
      expressionBuilder.Append( "(?<text>(?<=^(-{1,2}|/))" );
      expressionBuilder.Append( aliasConstructor.ToString() );
      expressionBuilder.Append( ")" );
      if ( arity != ArgumentArity.Nullary ) {
        expressionBuilder.Append( "|((?<text>(?<=^(-{1,2}|/))" );
        expressionBuilder.Append( aliasIndexer.ToString() );
        expressionBuilder.Append( ")" );
        expressionBuilder.Append( "(?<separator>:|=)))$)" );
      }
      else {
        expressionBuilder.Append( ")$)" );
      }
      
      return new Regex( expressionBuilder.ToString() );
    }

    /// <summary>
    /// current must be in tokens, because look-ahead starts from the position IndexOf finds for it.
    /// The count starts at 1 for the option token and adds one for each argument taken.
    /// </summary>
    internal int Parse( Token current , ArrayList tokens ) {
      if ( current == null ) {
        throw new ArgumentNullException( "current" );
      }
      if ( tokens == null ) {
        throw new ArgumentNullException( "tokens" );
      }
      if ( !tokens.Contains( current ) ) {
        throw new ArgumentException( "The arguments \"current\" and \"tokens\" were incorrectly specified such that \"tokens\" does not contain \"current\"." );
      }
      if ( !initialized_ ) {
        Initialize();
      }
      bool error = false;
      int ret = 0;
      if ( expression_.IsMatch( current.Text ) ) {
        ++ret;
        string option = expression_.Match( current.Text ).Groups["text"].Value;
        string[] arguments = null;
        // Raises the event with null arguments, which the property handler turns into its fixed
        // value, such as true for bool.
        if ( arity_ == ArgumentArity.Nullary ) {
          OnParsed( arguments );
        }
        else if ( arity_ == ArgumentArity.Unary ) {
          // Takes exactly the next token, which must be an argument. If it is another option or
          // the list ends, nothing is raised and -1 is returned.
          int currentIndex = tokens.IndexOf( current );
          IEnumerator enumerator = tokens.GetEnumerator( currentIndex + 1 , tokens.Count - ( currentIndex + 1 ) );
          if ( enumerator.MoveNext() ) {
            Token argumentToken = enumerator.Current as Token;
            if ( argumentToken.Type == TokenType.ArgumentSpecifier ) {
              ++ret;
              arguments = new string[1];
              arguments[0] = argumentToken.Text;
              OnParsed( arguments );
            }
            else {
              error = true;
            }
          }
          else {
            error = true;
          }
        }
        else if ( arity_ == ArgumentArity.Binary ) {
          // Needs the next two tokens to be arguments, so "-r a b" returns 3. The event is raised
          // even when one is missing, with a null slot in the array, before -1 is returned.
          arguments = new string[2];
          int currentIndex = tokens.IndexOf( current );
          IEnumerator enumerator = tokens.GetEnumerator( currentIndex + 1 , tokens.Count - ( currentIndex + 1 ) );
          for ( int index = 0 ; index < 2 ; ++index ) {
            if ( enumerator.MoveNext() ) {
              Token argumentToken = enumerator.Current as Token;
              if ( argumentToken.Type == TokenType.ArgumentSpecifier ) {
                ++ret;
                arguments[index] = argumentToken.Text;
              }
              else {
                error = true;
                break;
              }
            }
            else {
              error = true;
              break;
            }
          }
          OnParsed( arguments );
        }
        else if ( arity_ == ArgumentArity.Variable ) {
          // Takes arguments up to the next non-argument token or the end, so "-f a b -g" returns
          // 3; finding none is not an error and raises the event with null.
          ArrayList localArguments = new ArrayList();
          int currentIndex = tokens.IndexOf( current );
          IEnumerator enumerator = tokens.GetEnumerator( currentIndex + 1 , tokens.Count - ( currentIndex + 1 ) );
          bool complete = false;
          while ( !complete ) {
            if ( enumerator.MoveNext() ) {
              Token argumentToken = enumerator.Current as Token;
              if ( argumentToken.Type == TokenType.ArgumentSpecifier ) {
                ++ret;
                localArguments.Add( argumentToken.Text );
              }
              else {
                complete = true;
              }
            }
            else {
              complete = true;
            }
          }
          arguments = null;
          if ( localArguments.Count > 0 ) {
            arguments = new string[localArguments.Count];
            localArguments.CopyTo( arguments ); 
          }
          OnParsed( arguments );
        }
      }
      // -1 makes Parser.Parse stop and report a parse error.
      if ( error ) {
        return -1;
      }
      return ret;
    }

    /// <summary>
    /// Used for bare arguments routed to default options; it wraps one string and passes null
    /// through as null.
    /// </summary>
    internal void OnParsed( string argument ) {
      string[] arguments = null;
      if ( argument != null ) {
        arguments = new string[1];
        arguments[0] = argument;
      }
      OnParsed( arguments );
    }

    internal void OnParsed( string[] arguments ) {
      // With no subscribers the values are dropped.
      if ( CommandLineParsedEvent != null ) {
        CommandLineParsedEvent( this , new ParsedEventArgs( arguments ) );
      }
    }

    /// <summary>
    /// Returns a copy, so callers may change it without touching aliases_.
    /// </summary>
    public string[] GetAliases() {
      string[] returnAliases = null;
      if ( aliases_ != null ) {
        returnAliases = new string[aliases_.Count];
        aliases_.CopyTo( returnAliases );
      }
      return returnAliases;
    }

    /// <summary>
    /// Every entry is checked before anything changes, so a bad entry leaves the current aliases
    /// untouched. The list is then replaced wholesale, without removing duplicates, which can also
    /// drop the original Text alias.
    /// </summary>
    public void SetAliases(string[] aliases) {
      if ( aliases == null ) {
        throw new ArgumentNullException("aliases");
      }
      foreach ( string text in aliases ) {
        if ( text == null ) {
          throw new ArgumentNullException( "The argument \"aliases\" may not contain a null String reference." );
        }
        if ( text.Length <= 0 ) {
          throw new ArgumentException( "The argument \"aliases\" may not contain a reference to the empty string." );
        }
        if ( !VetAlias( text ) ) {
          throw new ArgumentException( String.Format( CultureInfo.InvariantCulture , "The argument \"aliases\" may not contain a reference to a string not matching the regular expression \"{0}\"." , vetAliasExpression_.ToString() ) );
        }
      }
      aliases_.Clear();
      aliases_.AddRange( aliases );
      initialized_ = false;
    }

    public void AddAlias( string text ) {
      if ( text == null ) {
        throw new ArgumentNullException( "text" );
      }      
      if ( text.Length <= 0 ) {
        throw new ArgumentOutOfRangeException( "text" ,
         "The argument \"text\" may not be the empty string." );
      }      
      if ( !VetAlias( text ) ) {
        throw new ArgumentException( String.Format( CultureInfo.InvariantCulture , "The argument \"text\" may not be a string not matching the regular expression \"{0}\"." , vetAliasExpression_.ToString() ) );
      }
      aliases_.Add( text );
      initialized_ = false;
    }

    /// <summary>
    /// An unknown text is ignored, and only one occurrence is removed.
    /// </summary>
    public void RemoveAlias( string text ) {
      if ( aliases_.Contains( text ) ) {
        aliases_.Remove( text );
        initialized_ = false;
      }
    }

    /// <summary>
    /// Must run before expression_ is used; Parse calls it whenever initialized_ is false.
    /// </summary>
    private void Initialize() {
      expression_ = ConstructExpression( aliases_ , arity_ );
      initialized_ = true;
    }

    public SubParser( string text ) : this( text , String.Empty ) {
    }

    public SubParser( string text , string description ) : this( text , description , ArgumentArity.Unary ) {
    }

    /// <summary>
    /// AddAlias validates text, so an alias such as "-v" makes the constructor throw; the Arity
    /// setter refuses undefined arity values.
    /// </summary>
    public SubParser( string text , string description , ArgumentArity arity ) {
      aliases_ = new ArrayList();
      AddAlias( text );
      description_ = description;
      Arity = arity;
    }
    /// <summary>
    /// Used by the Parser's reflection constructor. The property handler is subscribed here, so
    /// each time this option raises its event the parsed values are written into the property.
    /// </summary>
    internal SubParser( string text , string description , ArgumentArity arity , object instance , PropertyInfo info ) {
      aliases_ = new ArrayList();
      AddAlias( text );
      description_ = description;
      Arity = arity;
      PropertyInvokingParsedEventHandler handler = new PropertyInvokingParsedEventHandler( instance , info );
      CommandLineParsedEvent += handler.ParsedEventHandlerDelegate;
    }
  }
}
