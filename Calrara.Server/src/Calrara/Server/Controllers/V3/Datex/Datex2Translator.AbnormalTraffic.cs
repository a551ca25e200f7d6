/*
 * Copies queue-length and vehicles-waiting values from a list of event attributes onto the record
 * at the given index of the first situation. Attributes with any other code are ignored.
 */
using OmniaServer.DataLayer;
using System;
using System.Collections;
using System.Xml.Schema;
using System.Xml.Serialization;
using Calrara.Server.Util;
using Omnia.SL;
using Calrara.Server.Controllers.V3.Datex;
using Calrara.Server.Controllers.V3.DatexII.v2_3;
using Calrara.Server.Controllers.V3.TrafficSituations;

namespace Calrara.Server.Controllers.V3.Datex
{
    internal partial class Datex2Translator
    {
        /// <summary>
        /// Attributes are applied in list order, so a later duplicate code overwrites an earlier
        /// value.
        /// </summary>
        public void SetAbnormalTrafficAttributes(ref SituationPublication sp, int index, ArrayList attributesArr)
        {
            try
            {
                for (int i = 0; i < attributesArr.Count; i++)
                {
                    EventAttribute attrib = (EventAttribute)attributesArr[i];

                    switch (attrib.datexAtt)
                    {
                        case "NWV":
                        case "QUE":
                            // Both codes share one case, so QUE is split off here, and continue
                            // goes straight to the next attribute.
                            if (attrib.datexAtt == "QUE")
                            {
                                // A null record, or a subclass of AbnormalTraffic, fails this
                                // exact type check and is left unchanged.
                                if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(AbnormalTraffic)))
                                {
                                    ((AbnormalTraffic)sp.situation[0].situationRecord[index]).queueLength = attrib.attributeValue;
                                }
                                continue;
                            }
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(AbnormalTraffic)))
                            {
                                ((AbnormalTraffic)sp.situation[0].situationRecord[index]).numberOfVehiclesWaiting = attrib.attributeValue;
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure stops the loop, such as a non-EventAttribute element or an index out
                // of range, but values already written stay applied.
                Console.WriteLine("Exception in [Datex2Translator][SetAbnormalTrafficAttributes]: " + e.Message);
                Logger.Instance.Debug("Exception in [Datex2Translator][SetAbnormalTrafficAttributes]: " + e.Message, null);
            }
        }
    }
}
