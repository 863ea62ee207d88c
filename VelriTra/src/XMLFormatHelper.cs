using System;
using System.Xml.Serialization;


namespace VelriTra
{
  /// <summary>
  /// this is a helper class to write XML files in a readable format sufficient for doing 
  /// editing with a text editor - expected lines are less than 80 characters long
  /// </summary>
  public class XMLFormatHelper
  {
    /// <summary>
    /// increases indenting by 2 spaces
    /// </summary>
    public static void IncreaseIndent()
    {
      XMLFileIndent += 2;
    }
    /// <summary>
    /// decreases indenting by 2 spaces
    /// </summary>
    public static void DecreaseIndent()
    {
      XMLFileIndent -= 2;
      if (XMLFileIndent < 0) XMLFileIndent = 0;
    }
    /// <summary>
    /// returns a string with the current indent level
    /// </summary>
    /// <returns>string containing the indent spacing</returns>
    public static string GetIndent()
    {
      return (new String(' ', XMLFileIndent));
    }
    // setting this to 2 increases it one level
    public static int XMLFileIndent = 0;
    
  }
}
