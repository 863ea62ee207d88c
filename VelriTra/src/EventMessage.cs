using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;

namespace VelriTra
{
  // implements the event message structure as defined in the web distributed event-driven programming document
  public class EventMessage
  {
    // prvSize is the total size of the current data stored in the event message
    private int prvSize=0;
    // internal values
    private int prvMessageType=-1;
    // entity ID
    private string prvEntityID = new string(' ',32);
    // Destination ID
    private string prvDestinationID = new string(' ',32);
    // data
    private byte[] prvMessageData=null;
    // the following properties are used by the ASE Engine to track network packet origin and destination
    // multiple event messages may be comveyed using a single network packet
    // the following properties are used internally and are NOT part of the event message specification on the network
    // address of source or destination, based on ASE Engine settings
    private string prvAddress = "";
    // the port of the source or destination, based on ASE Engine settings
    private int prvPort = 0;
    // timestamp of when packet was created or received
    private DateTime prvTimestamp = DateTime.Now;
    // internal state indicating if the message was routed from a child ASE instance, or parent ASE instance, or not routed at all
    private bool prvRouted = false;


    public bool Routed { get { return prvRouted; } set { prvRouted = value; } }
    public DateTime TimeStamp { get { return prvTimestamp; } set { prvTimestamp = value; } }
    public int Port { get { return prvPort; } set { prvPort = value; } }
    public string Address  { get { return prvAddress; } set { prvAddress = value;
        if (prvAddress==null) prvAddress = "";
        else prvAddress = prvAddress.Trim();
  }}
    // automatically calculates packet size
    public int Size { get { if (prvMessageData==null) {return 72;} else {return 72+prvMessageData.Length;}}}
    public string EntityID { get { return prvEntityID;} set {
      // limits entity ID to 32 characters ASCII only - pads out with spaces if necessary (only valid if specification decision is made to restrict entity ID... but we enforce it anyway)
      int i=0;
      StringBuilder sb = new StringBuilder();
      prvEntityID = value;
      if (prvEntityID == null)
      {
        prvEntityID = "";
      }
      if (prvEntityID.Length > 32)
      {
        prvEntityID = prvEntityID.Substring(0, 32);
      }
      if (prvEntityID.Length < 32)
      {
        prvEntityID = prvEntityID.PadRight(32, ' ');
      }
      for (i=0;i<prvEntityID.Length;i++)
      {
        if (prvEntityID[i] < 32 || prvEntityID[i] > 126)
        {
          sb.Append(' ');
        }
        else
        {
          sb.Append(prvEntityID[i]);
        }
      }
      prvEntityID = sb.ToString();
    }}
    public string DestinationID { get { return prvDestinationID; } set {
      // limits destination ID to 32 characters ASCII only - pads out with spaces if necessary
      int i=0;
      StringBuilder sb = new StringBuilder();
      prvDestinationID = value;
      if (prvDestinationID == null)
      {
        prvDestinationID = "";
      }
      if (prvDestinationID.Length > 32)
      {
        prvDestinationID = prvDestinationID.Substring(0, 32);
      }
      if (prvDestinationID.Length < 32)
      {
        prvDestinationID = prvDestinationID.PadRight(32, ' ');
      }
      for (i = 0; i < prvDestinationID.Length; i++)
      {
        if (prvDestinationID[i] < 32 || prvDestinationID[i] > 126)
        {
          sb.Append(' ');
        }
        else
        {
          sb.Append(prvDestinationID[i]);
        }
      }
      prvDestinationID = sb.ToString();
    
    }}
    public int MessageType { get { return prvMessageType; } set 
      {
        // any negative values become -1 (undefined)
        if (value < 0) {prvMessageType = -1;} 
        else {prvMessageType = value;} 
      } 
    }
    public byte[] MessageData {
      get { return prvMessageData; }
      set {
        if (value == null)
        {
          prvMessageData = null;
          prvSize = 68;
        }
        else if (value.Length < 1)
        {
          prvMessageData = null;
          prvSize = 68;
        }
        else
        {
          prvMessageData = (byte[])value.Clone();
          prvSize = prvMessageData.Length + 68;
        }
        
      }
    }


    // ------------------------------
    // create message in byte array of specified size
    // size returns total full message size, zero insertion clipped if necessary 
    // returns true if message created
    // return false if budder size is not large enough
    public bool CreateMessage(byte[] ret, ref int size)
    {
      int internalsize = 0;
      int intdatasize = 0;
      int msgtype = 0;
      int i = 0;

      // fail if ret is not valid or size is not initialized
      if (ret == null) { return false; }
      if (size < 1) { return false; }

      // calculate total size
      if (prvMessageData == null)
      {
        internalsize = 72;
        intdatasize = 68;
      }
      else
      {
        internalsize = 72 + prvMessageData.Length;
        intdatasize = 68 + prvMessageData.Length;
      }

      // fail if buffer is not large enough to hold it
      if (internalsize > size)
      {
        return false;
      }

      // internal message type
      msgtype = prvMessageType;

      // fill out message size
      ret[0] = (byte)((intdatasize & 0xff000000) >> 24);
      ret[1] = (byte)((intdatasize & 0x00ff0000) >> 16);
      ret[2] = (byte)((intdatasize & 0x0000ff00) >> 8);
      ret[3] = (byte)((intdatasize & 0x000000ff));

      // fill out message identifier
      ret[4] = (byte)((msgtype & 0xff000000) >> 24);
      ret[5] = (byte)((msgtype & 0x00ff0000) >> 16);
      ret[6] = (byte)((msgtype & 0x0000ff00) >> 8);
      ret[7] = (byte)((msgtype & 0x000000ff));

      // fill out entity id
      for (i = 0; i < 32; i++)
      {
        ret[i + 8] = Convert.ToByte(prvEntityID[i]);
      }

      for (i = 0; i < 32; i++)
      {
        ret[i + 40] = Convert.ToByte(prvDestinationID[i]);
      }

      // if any message data, fill it out
      if (prvMessageData != null)
      {
        Array.Copy(prvMessageData, 0, ret, 72, prvMessageData.Length);
      }
      size = internalsize;
      return true;
    }// end of CreateMessage

    /// <summary>
    /// Returns the required buffer size to create the message
    /// </summary>
    /// <returns>integet - required size of the message</returns>
    public int RequiredMessageSize()
    {
      // calculate total event message size - 72 byte minimum + the size of the data
      int internalsize = 0;
      int intdatasize = 0;

      // calculate total size
      if (prvMessageData == null)
      {
        internalsize = 72;
        intdatasize = 68;
      }
      else
      {
        internalsize = 72 + prvMessageData.Length;
        intdatasize = 68 + prvMessageData.Length;
      }
      return internalsize;
    }

    // parses a packet array and fills out the values in the object
    public void ParseMessage(byte[] data, int size)
    {
      ParseMessage(data, size, 0);
    }


    // parses a packet array and fills out the values in the object
    // can start parsing in a specified offset
    public void ParseMessage(byte[] data, int size, int offset)
    {
      int i = 0;
      StringBuilder sb = new StringBuilder();
      int j = 0;
      // reset values
      prvMessageType = -1;
      prvMessageData = null;
      EntityID = "";
      DestinationID = "";

      // don't process invalid data
      if (data == null)
      {
      }
      else
      {
        // fail if offset is negative
        if (offset < 0)
        {
          return;
        }
        // fail if there is insufficient data
        if (size < 68)
        {
          return;
        }
        // fail if the packet holds less than the specified size after the offset
        if (data.Length - offset < size)
        {
          return;
        }

        // parse message type in bytes[0-3] - big endian
        i = 0;
        i += (int)data[offset] << 24;
        i += (int)data[offset + 1] << 16;
        i += (int)data[offset + 2] << 8;
        i += (int)data[offset + 3];
        // parse object entity id - stored in bytes[4-35]
        for (j = 0; j < 32; j++)
        {
          if (data[offset + j + 4] < 32 || data[offset + j + 4] > 126)
          {
            // ignore packets with invalid entity id with non ascii characters
            return;
          }
          sb.Append(Convert.ToChar(data[offset + j + 4]));
        }
        EntityID = sb.ToString();

        // parse destination id - stored in bytes[36-67]
        sb.Clear();
        for (j = 0; j < 32; j++)
        {
          if (data[offset + j + 36] < 32 || data[offset + j + 36] > 126)
          {
            // ignore packets with invalid destination id with non ascii characters
            return;
          }
          sb.Append(Convert.ToChar(data[offset + j + 36]));
        }
        DestinationID = sb.ToString();
        // the message type is only taken once both ids are valid
        prvMessageType = i;

        // assign extra data if provided into data buffer
        if (size > 68)
        {
          prvMessageData = new byte[size - 68];
          Array.Copy(data, offset + 68, prvMessageData, 0, size - 68);
        }
      }
    } // end of ParseMessage

  } // end of class

  public class EventMessageQueue : Queue<EventMessage>
  {
    // no changes over the standard queue
  }
}
