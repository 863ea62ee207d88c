/*
 * Set-IO event that adds nothing to ASBasePortSettingsEvent. Each constructor forwards the
 * ASESys_SetIO type with a name, value type and setting, and in the longest form also a unique
 * name and description.
 */
namespace VelriTra { 
   public class ASESys_SetIO : ASBasePortSettingsEvent {

      public ASESys_SetIO() : base(GenericEventMessageType.ASESys_SetIO) { }
      public ASESys_SetIO(string name, ASDataType.DataType valuetype, string setting) : base(GenericEventMessageType.ASESys_SetIO, name, valuetype, setting) { }
      public ASESys_SetIO(string name, string uniqueName, ASDataType.DataType valuetype, string setting, string description) : base(GenericEventMessageType.ASESys_SetIO, name, uniqueName, valuetype, setting, description) { }
   }
}
