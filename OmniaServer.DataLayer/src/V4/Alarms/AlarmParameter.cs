/*
 * Name and string value pair attached to an alarm, with an integer ProgressId that stays zero
 * unless the three-argument constructor sets it. Both argument constructors reject a null name or
 * value, while the parameterless one leaves them null.
 */
using System;
namespace OmniaServer.DataLayer.V4.Alarms
{
    public class AlarmParameter
    {
        public AlarmParameter() { }

        /// <exception cref="ArgumentNullException"/>
        public AlarmParameter(string parameter, string value)
        {
            Parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
            Value = value ?? throw new ArgumentNullException(nameof(value));
        }

        /// <exception cref="ArgumentNullException"/>
        public AlarmParameter(string parameter, string value, int progressId) : this(parameter, value)
        {
            this.ProgressId = progressId;
        }

        public string Parameter { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// It specifies the mission progress status
        /// </summary>
        public int ProgressId { get; set; }
    }
}
