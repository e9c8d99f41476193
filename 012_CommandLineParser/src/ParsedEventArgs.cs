/*
 * Carries the argument strings a SubParser hands to its event handlers, copying the array both on
 * the way in and on the way out so neither side can alter the other's copy; null stays null.
 */
using System;

namespace CommandLineParser {
  public class ParsedEventArgs : EventArgs {
    private string[] arguments_;

    public string[] GetArguments() {
      string[] returnArguments = null;
      if ( arguments_ != null ) {
        returnArguments = new string[arguments_.Length];
        Array.Copy( arguments_ , returnArguments , returnArguments.Length );
      }
      return returnArguments;
    }

    internal ParsedEventArgs( string[] arguments ) {
      if ( arguments != null ) {
        arguments_ = new string[arguments.Length];
        Array.Copy( arguments , arguments_ , arguments_.Length );
      }
    }
  }
}
