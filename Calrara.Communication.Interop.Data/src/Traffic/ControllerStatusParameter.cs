namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Class that represents a Controller Status Parameter
    /// </summary>
    public class ControllerStatusParameter
    {
        #region properties
        /// <summary>
        /// Property for the Key field
        /// </summary>
        /// <value>The status key</value>
        public string Key
        {
            // This class has no DataContract attribute; the serializer treats it as a plain type
            // and includes all its public read/write properties.
            get;
            set;
        }

        /// <summary>
        /// Property for the Value field
        /// </summary>
        /// <value>The status value</value>
        public string Value
        {
            get;
            set;
        }
        #endregion // properties
    }
}
