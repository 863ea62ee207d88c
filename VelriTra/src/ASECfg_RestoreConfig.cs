/*
 * Defines a request message, built with event number ASECfg_RestoreConfiguration passed to its
 * base, that asks for configuration settings to be restored and carries a single Source string,
 * which it writes to XML and reads back.
 */
using System;
using System.Linq;
using System.Xml;

namespace VelriTra
{
   #region ASConfig specific events
   #region ASECfg_RestoreConfig

   /// <summary>
   /// An event to request config settings be restored from a specific point.
   /// </summary>
   public class ASECfg_RestoreConfig : GenericEventMessageObject
   {
      #region Construction.

      /// <summary>
      /// Default constructor. Sets the restore config event ID.
      /// </summary>
      public ASECfg_RestoreConfig() : base(GenericEventMessageType.ASECfg_RestoreConfiguration)
      {
         // Starting as empty rather than null lets UpdateDetailsFromXML call Source.GetType()
         // without throwing.
         Source = String.Empty;
      }

      #endregion

      #region Parameters specific to this event.




      string source;
      /// <summary>
      /// Get/Set the Source Action Item of the event.      
      /// </summary>
      public string Source
      {
         get { return source; }
         set { source = value; }
      }
      #endregion

      #region Protected Helper Methods.

      /// <summary>
      /// Helper method to gather string of XML elements that make up the specifics of an event.
      /// </summary>
      /// <returns></returns>
      protected override string GetEventDetailsXML()
      {
         string xml = "";
         xml += XMLFieldConversions.ConvertToXML("Source", Source);
         return xml;
      }

      /// <summary>
      /// Helper method to iterate through XML elements and populate the properties from them.
      /// </summary>
      /// <param name="node"></param>
      /// <returns></returns>
      protected override bool UpdateDetailsFromXML(System.Xml.XmlNode node)
      {
         bool retError = false;
         // Scans the node and its siblings for a Source element; other names are ignored, and a
         // null node keeps the current Source and returns true.
         while (node != null)
         {
            if (XMLFieldConversions.IsCorrectNode("Source", node))
            {
               Source = (string)XMLFieldConversions.ConvertFromXML(node, Source.GetType(), ref retError);
               // A failed conversion returns false at once, after Source has already been assigned
               // whatever ConvertFromXML returned.
               if (retError)
                  return false;
            }

            node = node.NextSibling;
         }
         return true;
      }
      #endregion
   }
   #endregion
   #endregion
}
