using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Class that represents a Controller Alarm Parameter
    /// </summary>
    [Serializable, DataContract]
    public class ControllerAlarmParameter
    {
        #region member variables
        /// <summary>
        /// Class field - Name
        /// </summary>
        private string _name;

        /// <summary>
        /// Class field - Value
        /// </summary>
        private object _value;
        #endregion // member variables

        #region properties
        /// <summary>
        /// Property for the Name field
        /// </summary>
        /// <value>Name</value>
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Property for the Value field
        /// </summary>
        /// <value>Value</value>
        [DataMember]
        public object Value
        {
            // Value is typed as object, so an unknown runtime type may fail to serialize unless it
            // is known to the serializer; Equals later compares it only through ToString.
            get { return _value; }
            set { _value = value; }
        }
        #endregion // properties
    }
}
