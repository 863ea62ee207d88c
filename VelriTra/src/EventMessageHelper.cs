using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace VelriTra
{
  /// <summary>
  /// Implements the Event Messaging Encoding and Decoding Helper
  /// 
  /// This class is used to encode and decode event messages for transmission over TCP and UDP packets
  ///
  /// The following helper functions are automatically populated and come with this library:
  /// (based on the following assumptions - each external data event class also stores an 
  /// event id specific and defined in Event Definition Language which is accessible for
  /// lookup and later decoding
  /// </summary>
  public class EventMessageHelper
  {
    /// <summary>
    /// Decodes an event message using the object type registered for the integer event message id
    /// </summary>
    /// <param name="eventmessageid">integer - event message id</param>
    /// <param name="reflist">registration list between event message ids and object types</param>
    // returns the object created, or an error message object when the type is not registered or decoding fails
    public static object DecodeEvent(string encryptionkey, int eventmessageid, byte[] data, EventMessageTypeDecryptionDecoder reflist)
    {
      System.Xml.Serialization.XmlSerializer serializer = null;
      System.IO.StringReader reader = null;
      string instring = "";
      object retarget = null;
      System.Type eventmessagetype = System.Type.GetType("System.Object");
      ASESys_MessageFormatError tempError = null;
      if (data == null) return null;
      if (encryptionkey == null) return null;
      if (reflist == null) return null;
      if (eventmessageid < 0)
      {
        return null;
      }
      
      // look up type - fail if no match
      if (!reflist.GetEventMessageType(eventmessageid,ref eventmessagetype))
      {
        tempError = new ASESys_MessageFormatError();
        tempError.SourceEventID=eventmessageid;
        tempError.SourceMessageType="";
        tempError.ErrorMessage="Message was not registered in system.";
        tempError.DLLID = GenericEventMessageType.SystemUniqueID;
          // return error message object instead
        return tempError; 
      }
      
      // convert byte array to string first
      instring = Encoding.ASCII.GetString(data);
      reader = new System.IO.StringReader(instring);
      // this is the object that is being created
      serializer = new System.Xml.Serialization.XmlSerializer(eventmessagetype);

      // Deserialize the text as the registered event message type
      // attempt to decode it - if there's an error - return an error message object
      try
      {
        retarget=serializer.Deserialize(reader);
      }
      catch (Exception e)
      {
        // return error message object instead
        tempError = new ASESys_MessageFormatError();
        tempError.SourceEventID = eventmessageid;
        tempError.SourceMessageType = eventmessagetype.ToString();
        tempError.ErrorMessage = e.Message;
        tempError.DLLID = GenericEventMessageType.SystemUniqueID;
        // return error message object instead
        return tempError;
      }
      return retarget;
    }
    
    
    
    /// <summary>
    /// Encodes an event message using internal XML encoding
    /// </summary>
    /// <param name="obj">generic object type - will assume it is a event message</param>
    /// <returns>byte array of encoded information, which is an ASCII string encoded into bytes</returns>
    public static byte[] EncodeEvent(string encryptionkey, object obj)
    {
      System.Xml.Serialization.XmlSerializer serializer = null;
      System.IO.StringWriter writer = null;
      byte[] encodedarray = null;
      if (obj == null) return null;
      if (encryptionkey == null) return null;
      try
      {
        writer = new System.IO.StringWriter();
      }
      catch
      {
        return null;
      }

      serializer = new System.Xml.Serialization.XmlSerializer(obj.GetType(), "");
      try
      {
        serializer.Serialize(writer, obj);
      }
      catch
      {
        return null;
      }
      encodedarray= Encoding.ASCII.GetBytes(writer.ToString());
      return encodedarray;

    }// end of encode event

  }// end of EventMessageHelper


  public class EventMessageTypeDecryptionDecoder
  {
    // registered object types by event message id
    private Dictionary<int, Type> prvObjectTypes = new Dictionary<int, Type>();

    /// <summary>
    /// Clears out object registration list
    /// </summary>
    public void ClearEventMessageTypes()
    {
      prvObjectTypes.Clear();
    }

    public void AppendEventMessageType(int eventmessageid, Type objtype)
    {
      prvObjectTypes.Add(eventmessageid, objtype);
    }

    public bool GetEventMessageType(int eventmessageid, ref Type objtype)
    {
      if (!prvObjectTypes.ContainsKey(eventmessageid)) return false;
      objtype = prvObjectTypes[eventmessageid];
      return true;
    }

  } // end of event message type encryption/decryption class
}
