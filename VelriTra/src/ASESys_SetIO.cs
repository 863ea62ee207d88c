namespace VelriTra { 
   public class ASESys_SetIO : ASBasePortSettingsEvent {

      public ASESys_SetIO() : base(260) { }
      public ASESys_SetIO(string name, ASDataType.DataType valuetype, string setting) : base(260, name, valuetype, setting) { }
      public ASESys_SetIO(string name, string uniqueName, ASDataType.DataType valuetype, string setting, string description) : base(260, name, uniqueName, valuetype, setting, description) { }
   }
}
