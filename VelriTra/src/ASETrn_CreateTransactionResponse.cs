/*
 * Answers a create request with the new transaction's ID, a success flag and an error text. The
 * three fields are written to XML in that order and read back by name from sibling nodes. A
 * missing node leaves its default (an empty ID, false, or empty text), and the first conversion
 * error ends reading with false.
 */
using System;
using System.Xml;

namespace VelriTra
{
    public class ASETrn_CreateTransactionResponse: GenericEventMessageObject
    {
        public ASETrn_CreateTransactionResponse() : base(GenericEventMessageType.ASETrn_CreateTransactionResponse) { }

        private string prvTransactionID = "";
        public string TransactionID
        {
            get { return prvTransactionID; }
            set
            {
                prvTransactionID = value;
                // Null becomes "", but the ID is not trimmed, unlike ErrorDetails.
                if (prvTransactionID == null) prvTransactionID = "";
            }
        }

        /// <summary>
        /// Defaults to false, so a response with no Success node counts as unsuccessful.
        /// </summary>
        private bool _success = false;
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        private string _errorDetails = "";
        public string ErrorDetails
        {
            get { return _errorDetails; }
            set
            {
                _errorDetails = value;
                if (_errorDetails == null) _errorDetails = "";
                // Trimming means a value made only of whitespace is stored as "".
                _errorDetails = _errorDetails.Trim();
            }
        }

        protected override string GetEventDetailsXML()
        {
            string retVal = "";
            retVal += XMLFieldConversions.ConvertToXML("TransactionID", TransactionID);
            retVal += XMLFieldConversions.ConvertToXML("Success", Success);
            retVal += XMLFieldConversions.ConvertToXML("ErrorDetails", ErrorDetails);
            return retVal;
        }

        protected override bool UpdateDetailsFromXML(System.Xml.XmlNode node)
        {
            // Each sibling node is checked against all three names, and nodes with any other name
            // are skipped.
            while (node != null)
            {
                bool error = false;

                if (XMLFieldConversions.IsCorrectNode("TransactionID", node) == true)
                {
                    TransactionID = (string)XMLFieldConversions.ConvertFromXML(node, TransactionID.GetType(), ref error);
                    if (error) return false;
                }

                if (XMLFieldConversions.IsCorrectNode("Success", node) == true)
                {
                    Success = (bool)XMLFieldConversions.ConvertFromXML(node, Success.GetType(), ref error);
                    // The converted object is unboxed to bool because Success.GetType() is bool.
                    if (error) return false;
                }

                if (XMLFieldConversions.IsCorrectNode("ErrorDetails", node) == true)
                {
                    ErrorDetails = (string)XMLFieldConversions.ConvertFromXML(node, ErrorDetails.GetType(), ref error);
                    // Returns false at once, with TransactionID and Success keeping any values
                    // already read.
                    if (error) return false;
                }

                node = node.NextSibling;
            }

            return true;
        }
    }
}
