/*
 * Carries the reply to a filter request, number 4, as a success flag plus a response code. It
 * passes an empty string as the second base constructor argument and adds no XML overrides.
 */
using System;

namespace VelriTra
{
    public class ASESys_SetFilterResponse : GenericEventMessageObject
    {
        #region "Message Variables"

        private string prvResponseCode = "";
        private bool prvSuccess = false;

        #endregion
        #region "Constructors"

        public ASESys_SetFilterResponse()
            : base(GenericEventMessageType.ASESys_SetFilterResponse, "")
        {
        }

        public ASESys_SetFilterResponse(bool success, string responsecode)
            : base(GenericEventMessageType.ASESys_SetFilterResponse, "")
        {
            Success = success;
            ResponseCode = responsecode;
        }

        #endregion
        #region "Properties"

        /// <summary>
        /// Null becomes empty and the rest is trimmed and upper-cased, so " ok " is stored as "OK".
        /// Any comparison against a stored code sees only the upper-case form.
        /// </summary>
        public string ResponseCode
        {
            get
            {
                return prvResponseCode;
            }
            set
            {
                prvResponseCode = value;
                if (prvResponseCode == null) prvResponseCode = "";
                prvResponseCode = prvResponseCode.Trim().ToUpper();
            }
        }

        public bool Success
        {
            get
            {
                return prvSuccess;
            }
            set
            {
                prvSuccess = value;
            }
        }

        #endregion
    }
}
