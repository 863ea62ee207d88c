/*
 * Describes a part program by Guid, name and an integer TimeToMeasure, and writes and reads these
 * three fields as XML fragments matched by name. Unlike the notification objects, neither
 * constructor generates a random Id.
 */
using System;
using System.Xml;

namespace VelriTra
{
    public class PartProgram : XMLAwareEventObject
    {
        private Guid _Id;
        private int _TimeToMeasure;
        private string _name = string.Empty;

        /// <summary>
        /// Leaves every field at its default: Id is Guid.Empty, Name is empty and TimeToMeasure is
        /// 0.
        /// </summary>
        public PartProgram () { }

        /// <summary>
        /// Gives the same Id and TimeToMeasure as the parameterless constructor, only with a name.
        /// Distinct programs therefore share Guid.Empty until an Id is assigned or read from XML.
        /// </summary>
        public PartProgram (string name)
        {
            this.Id = new Guid (Guid.Empty.ToByteArray ());
            this._name = name;
            this.TimeToMeasure = 0;
        }

        #region Properties

        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public int TimeToMeasure
        {
            get { return _TimeToMeasure; }
            set { _TimeToMeasure = value; }
        }
        #endregion


        #region QUAVAREX.XMLAwareEventObject
        protected override string GetEventDetailsXML()
        {
            //there are two XML documents - event-details -> PartProgram
            //Not the root of the event message

            string details = "";
            details += XMLFieldConversions.ConvertToXML ("Id", this.Id);
            details += XMLFieldConversions.ConvertToXML ("Name", this.Name);
            details += XMLFieldConversions.ConvertToXML ("TimeToMeasure", this.TimeToMeasure);
            return details;
        }

        /// <summary>
        /// Sets the details from xml node list
        /// </summary>
        /// <param name="node">node list containing PartProgram message details</param>
        /// <returns></returns>
        protected override bool UpdateDetailsFromXML(XmlNode node)
        {


            // A failed conversion returns false at once, leaving earlier fields already changed.
            bool ResultIsInvalid = false;

            // Visits node and each following sibling; other names are ignored, and a repeated name
            // keeps the last value.
            while (node != null)
            {
                if (XMLFieldConversions.IsCorrectNode ("Id", node))
                {
                    this.Id = (Guid)XMLFieldConversions.ConvertFromXML (node, this.Id.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }

                if (XMLFieldConversions.IsCorrectNode ("Name", node))
                {
                    this.Name = (string)XMLFieldConversions.ConvertFromXML (node, this.Name.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }
                if (XMLFieldConversions.IsCorrectNode ("TimeToMeasure", node))
                {
                    // The target type is Int32, taken from the current value, and the result is
                    // unboxed straight to int.
                    this.TimeToMeasure = (int)XMLFieldConversions.ConvertFromXML (node, this.TimeToMeasure.GetType (), ref ResultIsInvalid);
                    if (ResultIsInvalid)
                    {
                        return false;
                    }
                }

                node = node.NextSibling;
            }
            return true;
        }


        #endregion

    }

}
