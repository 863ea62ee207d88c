/*
 * Holds encrypted settings strings and reads single fields out of them with AES. Initialize
 * decodes a hex string and decrypts it with the fixed key and IV. It then prefixes the instance
 * seed and a tab, re-encrypts the text with a key and IV patched from the current date, and keeps
 * the result as hex; its second argument is stored unchanged. GetCOMSettingsEX and
 * GetParamSettingsEx decrypt those two stored strings and return one tab-separated field, so
 * Initialize must run first. GetRateSettingsEx decrypts a caller-supplied hex string with the key
 * patched from the seed.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace VelriTra {
   public class ClientCOMDefine {

      private byte[] prvKey={
         0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,
         0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,
         0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,
         0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00
      };

      private string prvIV="IV_PLACEHOLDER_1";
      private string prvEncodedValues="";

      /// <summary>
      /// -1 until the constructor replaces it with the current millisecond, a value from 0 to 999.
      /// </summary>
      private int prvSeed=-1;

      private byte[] prvSKey={
         0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,
          0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,
          0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,
          0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,
      };

      private string prvSIV="IV_PLACEHOLDER_2";


      /// <summary>
      /// Not constant: SetKeyDate and SetKeySeed each overwrite bytes 8, 10, 11 and 13 before the
      /// key is used, so the most recent call decides which variant is in effect.
      /// </summary>
      private byte[] prvEKey={
         0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,
         0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,
         0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,
         0x00,0x00,0x00,0x00, 0x00,0x00,0x00,0x00,
      };

      private string prvEIV="IV_PLACEHOLDER_3";





      /// <summary>
      /// Initialize's second argument exactly as passed, expected to be hex; it is decrypted on
      /// each GetParamSettingsEx call.
      /// </summary>
      private string prvSupportValues="";


      public ClientCOMDefine() {
         prvSeed=DateTime.Now.Millisecond;
      }
      public void Initialize(string value1, string value2) {
         string ReceivedValues="";
         byte[] values1=null;
         byte[] values2=null;

         int i=0;
         int j=0;

         // Each pair of hex characters becomes one byte, so "1F" becomes 31. value1 needs an even
         // length, or the final Substring runs past the end and throws.
         values2=new byte[value1.Length/2];
         i=0;
         for (; i<value1.Length; i+=2) {

            values2[j]=Convert.ToByte("0X"+value1.Substring(i, 2), 16);
            j=j+1;
         }

         // Cleared before decryption, so if a later step throws or the re-encrypted output is
         // empty, no earlier result survives.
         prvEncodedValues="";
         AesManaged aes=new AesManaged();
         try {

            aes.Key=prvKey;
            aes.IV=ConvertIV();

            ICryptoTransform d=aes.CreateDecryptor(aes.Key, aes.IV);

            using (MemoryStream mStream=new MemoryStream(values2)) {
               using (CryptoStream cStream=new CryptoStream(mStream, d, CryptoStreamMode.Read)) {
                  using (StreamReader sr=new StreamReader(cStream)) {
                     ReceivedValues=sr.ReadToEnd();
                  }

               }

            }
         }

         finally {
            if (aes != null) ((System.IDisposable)aes).Dispose();

         }

         prvSupportValues=value2;
         // The seed becomes field 0 and shifts the decrypted fields up by one. Decrypted text "A,
         // tab, B" is stored as "seed, tab, A, tab, B", and GetCOMSettingsEX(2) later returns B.
         ReceivedValues=prvSeed.ToString()+"\t"+ReceivedValues;

         aes= new AesManaged();

         try {
            // Patches the date bytes into prvEKey before the key is assigned, as GetCOMSettingsEX
            // does when it decrypts.
            SetKeyDate();

            aes.Key=prvEKey;
            aes.IV=ConvertDIV();

            ICryptoTransform e=aes.CreateEncryptor(aes.Key, aes.IV);

            using (MemoryStream msEncrypt=new MemoryStream()) {
               using (CryptoStream encStream=new CryptoStream(msEncrypt, e, CryptoStreamMode.Write)) {
                  using (StreamWriter swEncrypt=new StreamWriter(encStream)) {
                     swEncrypt.Write(ReceivedValues);
                  }
                  values1=msEncrypt.ToArray();
               }
            }
         }

         finally {
            if (aes != null) ((System.IDisposable)aes).Dispose();
         }

         if (values1==null)
            return;

         if (values1.Length<1)
            return;


         i=0;
         for (; i<values1.Length; i++) {
            prvEncodedValues+=values1[i].ToString("X2");
         }

      }

      public string GetCOMSettingsEX(int idx) {
         string DESETBInfo=null;

         byte[] values1=null;
         int j=0;
         int i=0;
         string[] decodedValues=null;



         values1=new byte[prvEncodedValues.Length/2];
         j=0;
         for (; j<prvEncodedValues.Length; j+=2) {
            values1[i]=Convert.ToByte("0X"+prvEncodedValues.Substring(j, 2), 16);
            i=i+1;
         }
         ICryptoTransform d;
         using (AesManaged aes=new AesManaged()) {
            // The key and IV are rebuilt from the date at call time. If the year, month or day
            // differs from the one at Initialize, they won't match the ones used to encrypt, and
            // the stored text can't be recovered.
            SetKeyDate();
            aes.Key=prvEKey;
            aes.IV=ConvertDIV();
            d=aes.CreateDecryptor(aes.Key, aes.IV);

            using (MemoryStream mStream=new MemoryStream(values1)) {
               using (CryptoStream cStream=new CryptoStream(mStream, d, CryptoStreamMode.Read)) {
                  using (StreamReader sr=new StreamReader(cStream)) {
                     DESETBInfo=sr.ReadToEnd();
                  }
               }
            }
         }


         decodedValues=DESETBInfo.Split('\t');
         if (decodedValues==null)
            return "";

         // Out-of-range indexes, including negative ones, return an empty string instead of
         // throwing.
         if (idx<0 || idx>=decodedValues.Length)
            return "";


         if (decodedValues[idx]==null)
            return "";

         return decodedValues[idx];
      }

      public string GetParamSettingsEx(int idx) {
         string DetValues=null;

         byte[] values1=null;
         int j=0;
         int i=0;
         string[] decodedValues=null;


         values1=new byte[prvSupportValues.Length/2];
         j=0;
         for (; j<prvSupportValues.Length; j+=2) {
            values1[i]=Convert.ToByte("0X"+prvSupportValues.Substring(j, 2), 16);
            i=i+1;
         }

         ICryptoTransform d;

         using (AesManaged aes=new AesManaged()) {
            // Uses the fixed support key and IV, so unlike GetCOMSettingsEX the result does not
            // depend on the date.
            aes.Key=prvSKey;
            aes.IV=ConvertSIV();
            d=aes.CreateDecryptor(aes.Key, aes.IV);

            using (MemoryStream mStream=new MemoryStream(values1)) {
               using (CryptoStream cStream=new CryptoStream(mStream, d, CryptoStreamMode.Read)) {
                  using (StreamReader sr=new StreamReader(cStream)) {
                     DetValues=sr.ReadToEnd();
                  }
               }
            }
         }

         decodedValues=DetValues.Split('\t');
         if (decodedValues==null)
            return "";

         if (idx<0 || idx>=decodedValues.Length)
            return "";


         if (decodedValues[idx]==null)
            return "";

         return decodedValues[idx];
      }

      public string GetRateSettingsEx(string settings,  int idx) {
         string RateSettings=null;
         byte[] values=null;
         int j=0;
         int i=0;
         string[] decodedValues=null;

         values=new byte[settings.Length/2];
         j=0;
         for (; j<settings.Length; j+=2) {
            values[i]=Convert.ToByte("0X"+settings.Substring(j, 2), 16);
            i=i+1;
         }

         ICryptoTransform d;

         using (AesManaged aes=new AesManaged()) {
            // Only text encrypted under this instance's seed-patched key decrypts here, and the IV
            // comes from prvEIV without date patching.
            SetKeySeed(prvSeed);

            aes.Key=prvEKey;
            aes.IV=ConvertEIV();

            d=aes.CreateDecryptor(aes.Key, aes.IV);

            using (MemoryStream mStream=new MemoryStream(values)) {
               using (CryptoStream cStream=new CryptoStream(mStream, d, CryptoStreamMode.Read)) {
                  using (StreamReader sr=new StreamReader(cStream)) {
                     RateSettings=sr.ReadToEnd();
                  }
               }
            }
         }

         decodedValues=RateSettings.Split('\t');
         if (decodedValues==null)
            return "";

         if (idx<0 || idx>=decodedValues.Length)
            return "";


         if (decodedValues[idx]==null)
            return "";

         return decodedValues[idx];
      }


      /// <summary>
      /// Each character becomes one byte by its code, so the IV length equals the string length,
      /// which AES requires to be 16; a character above 255 makes Convert.ToByte throw.
      /// </summary>
      private byte[] ConvertIV(){
         byte[] IVBuf=new byte[prvIV.Length];
         int i=0;

         i=0;
         for (; i<IVBuf.Length; i++) {
            IVBuf[i]=Convert.ToByte(prvIV[i]);
         }

         return IVBuf;
      }

      private byte[] ConvertSIV() { 
         byte[] IVBuf=new byte[prvSIV.Length];

         int i=0;

         i=0;
         for (; i<IVBuf.Length; i++) {
            IVBuf[i]=Convert.ToByte(prvSIV[i]);
         }

         // Overwrites two positions after the copy, so bytes 4 and 8 differ from the characters in
         // prvSIV.
         IVBuf[4]=0x1e;
         IVBuf[8]=0x1f;

         return IVBuf;
      }

      /// <summary>
      /// Bytes 8 and 10 get the tens digit, and the units digit plus 96, of the year minus 2000.
      /// Byte 11 gets the day plus 16 (17 to 47), and byte 13 gets 240 minus the month (239 down to
      /// 228).
      /// </summary>
      private void SetKeyDate() {
         DateTime CurrentTime=DateTime.Now;

         prvEKey[8]=(byte)((CurrentTime.Year-2000)/10);
         prvEKey[10]=(byte)((CurrentTime.Year-2000)%10+96);
         prvEKey[11]=(byte)(CurrentTime.Day+16);
         prvEKey[13]=(byte)(240-CurrentTime.Month);
      }
      /// <summary>
      /// Splits the seed into four bytes, high byte first. Seeds are 0 to 999, so bytes 8 and 10
      /// are 0; a seed of 500 (0x1F4) puts 1 in byte 11 and 0xF4 in byte 13.
      /// </summary>
      private void SetKeySeed(int seed) {
         DateTime CurrentTime=DateTime.Now;

         prvEKey[8]=(byte)((seed&0xff000000)>>24);
         prvEKey[10]=(byte)((seed&0x00ff0000)>>16);
         prvEKey[11]=(byte)((seed&0x0000ff00)>>8);
         prvEKey[13]=(byte)(seed&0x000000ff);
      }
      private byte[] ConvertDIV() {
         byte[] IVBuf=new byte[prvEIV.Length];
         int i=0;
         DateTime CurrentTime=DateTime.Now;

         i=0;
         for (; i<IVBuf.Length; i++) {
            IVBuf[i]=Convert.ToByte(prvEIV[i]);
         }
         // Bytes 6 and 7 become 'A' plus the tens and units digits of the year minus 2000. Byte 8
         // becomes 'b' plus the month (month 1 gives 'c'), and byte 9 becomes 'z' minus the day
         // (day 1 gives 'y').
         IVBuf[6]=(byte)('A'+(CurrentTime.Year-2000)/10);
         IVBuf[7]=(byte)('A'+(CurrentTime.Year-2000)%10);
         IVBuf[8]=(byte)('b'+CurrentTime.Month);
         IVBuf[9]=(byte)('z'-CurrentTime.Day);

         return IVBuf;
      }

      /// <summary>
      /// Same copy as ConvertDIV without the date patch, so the IV used by GetRateSettingsEx is
      /// constant.
      /// </summary>
      private byte[] ConvertEIV() {
         byte[] IVBuf=new byte[prvEIV.Length];
         int i=0;
         DateTime CurrentTime=DateTime.Now;

         i=0;
         for (; i<IVBuf.Length; i++) {
            IVBuf[i]=Convert.ToByte(prvEIV[i]);
         }

         return IVBuf;
      }
   }
}
