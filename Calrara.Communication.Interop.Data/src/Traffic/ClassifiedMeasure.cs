using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Class that represents a classified measure event
    /// </summary>
    [Serializable, DataContract]
    public class ClassifiedMeasure
    {
        #region member variables
        /// <summary> Field that holds the Accuracy float number.
        /// </summary>
        private float? _accuracy;
        /// <summary> Field that holds the AverageLength float number.
        /// </summary>
        private float? _averageLength;
        /// <summary> Field that holds the AverageSpeed float number.
        /// </summary>
        private float? _averageSpeed;
        /// <summary> Field that holds the AverageWeight float number.
        /// </summary>
        private float? _averageWeight;
        /// <summary> Field that holds the Count integer number.
        /// </summary>
        private int? _count;
        #endregion // member variables

        #region properties
        /// <summary>
        /// Property for the Accuracy float number field
        /// </summary>
        /// <value>Accuracy value</value>
        [DataMember]
        public float? Accuracy
        {
            // Every measure is nullable, so a missing value stays distinguishable from a real
            // zero.
            get { return _accuracy; }
            set { _accuracy = value; }
        }

        /// <summary>
        /// Property for the AverageLength float number field
        /// </summary>
        /// <value>AverageLength value</value>
        [DataMember]
        public float? AverageLength
        {
            get { return _averageLength; }
            set { _averageLength = value; }
        }

        /// <summary>
        /// Property for the AverageSpeed float number field
        /// </summary>
        /// <value>AverageSpeed value</value>
        [DataMember]
        public float? AverageSpeed
        {
            get { return _averageSpeed; }
            set { _averageSpeed = value; }
        }

        /// <summary>
        /// Property for the AverageWeight float number field
        /// </summary>
        /// <value>AverageWeight value</value>
        [DataMember]
        public float? AverageWeight
        {
            get { return _averageWeight; }
            set { _averageWeight = value; }
        }

        /// <summary>
        /// Property for the Count integer number field
        /// </summary>
        /// <value>Count value</value>
        [DataMember]
        public int? Count
        {
            // Null means no count was supplied, which is not the same as a count of zero.
            get { return _count; }
            set { _count = value; }
        }
        #endregion // properties
    }
}
