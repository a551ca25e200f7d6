using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using System.Xml.Serialization;
using Calrara.Server.Models;
using Calrara.Server.Services;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Contains a list of Movement
    /// </summary>
    [XmlRoot("Movements")]
    public class MovementContainer : List<Movement>
    {
        /// <summary>
        /// A parameterless constructor is needed for XmlSerializer.
        /// </summary>
        public MovementContainer() : base() { }
    } 

    /// <summary>
    /// Data struct representing a Movement
    /// </summary>
    public class Movement : Equipment
    {
        /// <summary>
        /// Movement adds nothing to Equipment and has no parameter list.
        /// </summary>
        public Movement()
        {
          
        }       
    }
}
