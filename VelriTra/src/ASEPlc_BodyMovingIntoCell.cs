/*
 * Event message announcing a body entering the cell, carrying a body identifier and an unsigned
 * time-to-measure value as event-detail XML, read back from sibling nodes. The type passed to the
 * base is ASEPlc_MovingBodyIntoCell, whose word order differs from the class name. BodyID is
 * normalized on every set, so direct assignment and parsing both store trimmed, non-null text.
 */
using System;
using System.Xml;

namespace VelriTra
{
    public class ASEPlc_BodyMovingIntoCell : GenericEventMessageObject
    {
        private string prvBodyID = "";
        private uint prvTimeToMeasure = 0;

        public ASEPlc_BodyMovingIntoCell() : base(GenericEventMessageType.ASEPlc_MovingBodyIntoCell) {}

        public ASEPlc_BodyMovingIntoCell( string bodyid, uint timetomeasure ) : base(GenericEventMessageType.ASEPlc_MovingBodyIntoCell) 
        {
            BodyID = bodyid; TimeToMeasure = timetomeasure;
        }

        public string BodyID
        {
            get { return prvBodyID; }
            set
            {
                prvBodyID = value;
                if (prvBodyID == null) { prvBodyID = ""; }
                // Trimming comes after the null check so it never runs on null; for example " B123
                // " is stored as "B123".
                prvBodyID = prvBodyID.Trim();
            }
        }

        public uint TimeToMeasure
        {
            get { return prvTimeToMeasure; }
            set { prvTimeToMeasure = value; }
        }

        protected override string GetEventDetailsXML()
        {
            string tcontent = "";
            tcontent = tcontent + XMLFieldConversions.ConvertToXML("BodyID", BodyID);
            tcontent = tcontent + XMLFieldConversions.ConvertToXML("TimeToMeasure", TimeToMeasure);
            return tcontent;
        }

        protected override bool UpdateDetailsFromXML(XmlNode node)
        {
            bool failureoccurred = false;
            while (node != null)
            {
                if (XMLFieldConversions.IsCorrectNode("BodyID", node))
                {
                    BodyID = (string)XMLFieldConversions.ConvertFromXML(node, BodyID.GetType(), ref failureoccurred);
                    if (failureoccurred) { return false; }
                }

                if (XMLFieldConversions.IsCorrectNode("TimeToMeasure", node))
                {
                    // Unboxing straight to uint needs ConvertFromXML to return a boxed uint for
                    // the uint type passed in.
                    TimeToMeasure = (uint)XMLFieldConversions.ConvertFromXML(node, TimeToMeasure.GetType(), ref failureoccurred);
                    if (failureoccurred) { return false; }
                }
                 
                node = node.NextSibling;
            }

            return true;
        }
    }
}
