/*
 * Error message carried as a data contract with one serialized member.
 */
using System.Runtime.Serialization;

namespace Calrara.Server.Models
{
    [DataContract]
    public class Error
    {
        public Error(string description)
        {
            ErrorDescription = description;
        }

        [DataMember]
        public string ErrorDescription { get; set; }
    }
}
