/*
 * Reports a component's state, message number 256, with an optional error code and error facility.
 * Three constructors cover the default case, a plain state, and an error case that sets State to
 * Error along with the code and facility. GetEventDetailsXML and UpdateDetailsFromXML move the
 * same three fields to and from XML. Both assign through the properties, so the error code is
 * normalised on both paths.
 */
using System;
using System.Xml;

namespace VelriTra
{
    public class ASESys_Status : GenericEventMessageObject
    {
        #region "Message Variables"

        /// <summary>
        /// Starts at the enum's _First member, which is the state reported when no constructor
        /// argument or XML value sets one.
        /// </summary>
        private ASESys_ComponentStateType prvState = ASESys_ComponentStateType._First;
        private string prvErrorCode = "";
        private int prvErrorFacility = 0;

        #endregion
        #region "Constructors"

        public ASESys_Status()
            : base(GenericEventMessageType.ASESys_Status)
        {
        }

        public ASESys_Status(ASESys_ComponentStateType state)
            : base(GenericEventMessageType.ASESys_Status)
        {
            State = state;
        }

        /// <summary>
        /// Always sets State to Error regardless of the code given, so even an empty code produces
        /// an Error status.
        /// </summary>
        public ASESys_Status(string errorcode, int errorfaciluty)
            : base(GenericEventMessageType.ASESys_Status)
        {
            ErrorCode = errorcode;
            State = ASESys_ComponentStateType.Error;
            ErrorFacility = errorfaciluty;
        }

        #endregion
        #region "Properties"

        public ASESys_ComponentStateType State
        {
            get
            {
                return prvState;
            }
            set
            {
                prvState = value;
            }
        }

        /// <summary>
        /// Null becomes empty and the text is trimmed and upper-cased. For example, " ab_3_00042 "
        /// becomes "AB_3_00042", the same form that ASESys_ErrorMessage.ErrorCode produces.
        /// </summary>
        public string ErrorCode
        {
            get
            {
                return prvErrorCode;
            }
            set
            {
                prvErrorCode = value;
                if (prvErrorCode == null) prvErrorCode = "";
                prvErrorCode = prvErrorCode.Trim().ToUpper();
            }
        }

        public int ErrorFacility
        {
            get
            {
                return prvErrorFacility;
            }
            set
            {
                prvErrorFacility = value;
            }
        }

        /// <summary>
        /// Writes State, ErrorCode and ErrorFacility in that order; the reader below does not
        /// depend on this order.
        /// </summary>
        protected override string GetEventDetailsXML()
        {
            string rtn = "";

            rtn = rtn + XMLFieldConversions.ConvertToXML("State", State);
            rtn = rtn + XMLFieldConversions.ConvertToXML("ErrorCode", ErrorCode);
            rtn = rtn + XMLFieldConversions.ConvertToXML("ErrorFacility", ErrorFacility);

            return rtn;
        }

        /// <summary>
        /// Visits node and each following sibling, assigning any element named State, ErrorCode or
        /// ErrorFacility. Other elements are skipped and a repeat overwrites the earlier value. A
        /// conversion error returns false immediately, with fields read earlier in the chain
        /// already changed.
        /// </summary>
        protected override bool UpdateDetailsFromXML(XmlNode node)
        {
            bool err = false;

            while (node != null)
            {
                if (XMLFieldConversions.IsCorrectNode("State", node))
                {
                    State = (ASESys_ComponentStateType) XMLFieldConversions.ConvertFromXML(node, State.GetType(), ref err);
                    if (err == true) return false;
                }

                if (XMLFieldConversions.IsCorrectNode("ErrorCode", node))
                {
                    ErrorCode = (string) XMLFieldConversions.ConvertFromXML(node, ErrorCode.GetType(), ref err);
                    if (err == true) return false;
                }

                if (XMLFieldConversions.IsCorrectNode("ErrorFacility", node))
                {
                    ErrorFacility = (int)XMLFieldConversions.ConvertFromXML(node, ErrorFacility.GetType(), ref err);
                    if (err == true) return false;
                }

                node = node.NextSibling;
            }

            return true;
        }

        #endregion
    }
}
