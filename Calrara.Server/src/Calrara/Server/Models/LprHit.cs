/*
 * Records one plate read: the plate text, a GUID string and a UTC timestamp.
 */
using System;
using System.Xml.Serialization;

namespace Calrara.Server.Models
{
    public class LprHit
    {
        public string GUID { get; set; }        

        /// <summary>
        /// Timestamp in UTC
        /// </summary>
        public DateTime TimestampUTC { get; set; }

        public string Plate { get; set; }        
    }
}
