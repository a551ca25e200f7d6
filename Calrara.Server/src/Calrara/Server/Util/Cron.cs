/*
 * Holds a cron-style schedule as five sets of selected values, one per field, and tests a DateTime
 * against them. SetFields parses each field's text with a fresh CronField into a dictionary of
 * value to true, and HasDate then queries those dictionaries. The Get methods wrap a stored
 * dictionary in a new CronField and call ToString, turning it back into compact text such as "*"
 * or "1-5,10". CronField carries the valid range for its field type, and both "*" parsing and "*"
 * formatting depend on that range. HasDate reads the dictionaries directly, so SetFields or all
 * five setters must run first.
 */
using System;
using System.Collections.Generic;

namespace Calrara.Server.Util
{
    public class Cron
    {
        /// <summary>
        /// Each map goes from a field value to whether it is selected, and a missing key counts as
        /// not selected. They stay null until SetFields or the property setters assign them.
        /// </summary>
        Dictionary<int, bool> _minutes;
        Dictionary<int, bool> _hours;
        Dictionary<int, bool> _days;
        Dictionary<int, bool> _months;
        Dictionary<int, bool> _weekDays;

        public Dictionary<int, bool> Minutes
        {
            get { return _minutes; }
            set { _minutes = value; }
        }

        public Dictionary<int, bool> Hours
        {
            get { return _hours; }
            set { _hours = value; }
        }

        public Dictionary<int, bool> Days
        {
            get { return _days; }
            set { _days = value; }
        }

        public Dictionary<int, bool> Months
        {
            get { return _months; }
            set { _months = value; }
        }

        public Dictionary<int, bool> WeekDays
        {
            get { return _weekDays; }
            set { _weekDays = value; }
        }

        public Cron()
        {

        }
        
        /// <summary>
        /// Each parser writes only its own dictionary. A malformed number makes int.Parse throw,
        /// and any fields earlier in the call order are already replaced by then. Example: ("0,30",
        /// "9-17", "*", "*", "1-5") selects minutes 0 and 30, hours 9 through 17, every day and
        /// month, and Monday to Friday.
        /// </summary>
        public void SetFields(string minutes, string hours, string days, string months, string weekDays)
        {
            ParseDays(days);
            ParseHours(hours);
            ParseMinutes(minutes);
            ParseMonths(months);
            ParseWeekDays(weekDays);
        }

        /// <summary>
        /// Each Parse helper builds a new CronField so that field type's range applies. It then
        /// stores the resulting dictionary in the matching field and returns it.
        /// </summary>
        private Dictionary<int, bool> ParseMinutes(string minutes)
        {
            CronField field = new CronField(CronFieldType.Minutes);
            _minutes = field.Parse(minutes);
            return _minutes;
         }

        private Dictionary<int, bool> ParseHours(string hours)
        {
            CronField field = new CronField(CronFieldType.Hours);
            _hours = field.Parse(hours);
            return _hours;
        }
        
        private Dictionary<int, bool> ParseDays(string days)
        {
            CronField field = new CronField(CronFieldType.Days);
            _days = field.Parse(days);
            return _days;
        }

        private Dictionary<int, bool> ParseMonths(string months)
        {
        
            CronField field = new CronField(CronFieldType.Months);
            _months = field.Parse(months);
            return _months;
        }
        
        private Dictionary<int, bool> ParseWeekDays(string weekDays)
        {
            
            CronField field = new CronField(CronFieldType.WeekDays);
            _weekDays = field.Parse(weekDays);
            return _weekDays;

        }

        /// <summary>
        /// Formats through a throwaway CronField of the same type so ToString knows the range it
        /// needs to print the full set as "*". The stored dictionary is assigned to that CronField,
        /// not copied.
        /// </summary>
        public string GetMinutes()
        {
            return new CronField(CronFieldType.Minutes) { Values = this.Minutes }.ToString();
        }

        public string GetHours()
        {
            return new CronField(CronFieldType.Hours) { Values = this.Hours }.ToString();
        }

        public string GetDays()
        {
            return new CronField(CronFieldType.Days) { Values = this.Days }.ToString();
        }

        public string GetMonths()
        {
            return new CronField(CronFieldType.Months) { Values = this.Months }.ToString();
        }

        public string GetWeekDay()
        {
            return new CronField(CronFieldType.WeekDays) { Values = this.WeekDays }.ToString();
        }

        /// <summary>
        /// A missing key reads as false, so any value Parse never added counts as not matching.
        /// </summary>
        private bool GetValue(Dictionary<int, bool> list, int key)
        {
            return list.ContainsKey(key) && list[key];
        }
        
        /// <summary>
        /// All five fields must match, and the first miss returns false. Seconds are ignored. Day
        /// of month and weekday are both required: days "13" with weekdays "5" matches only a
        /// Friday the 13th.
        /// </summary>
        public bool HasDate(DateTime date)
        {
            //** 0 == Sun... Same DateTime.DayOfWeek
            if (!GetValue(_weekDays, (int)date.DayOfWeek)) { return false; }
            
            if (!GetValue(_months, date.Month)) { return false; }
            
            if (!GetValue(_days, date.Day)) { return false; }

            if (!GetValue(_hours, date.Hour)) { return false; }

            if (!GetValue(_minutes, date.Minute)) { return false; }

            return true;
        }


        /// <summary>
        /// Chooses which valid range a CronField's constructor sets up.
        /// </summary>
        internal enum CronFieldType
        {
            Minutes,
            Hours,
            Days,
            Months,
            WeekDays
        }


        /// <summary>
        /// Parses and formats one cron field. Values is shared state: Parse clears and refills it,
        /// and ToString reads it.
        /// </summary>
        internal class CronField
        {
            CronFieldType _type;
            
            Dictionary<int, bool> _values;

            /// <summary>
            /// Inclusive bounds. Only days and months set MinValue, so minutes, hours and weekdays
            /// keep the default 0.
            /// </summary>
            int _minValue;

            int _maxValue;

            public CronField(CronFieldType type)
            {
                _values = new Dictionary<int, bool>();
                _type = type;

                // The ranges are minutes 0-59, hours 0-23, days 1-31, months 1-12 and weekdays
                // 0-6, where 0 is Sunday as in DayOfWeek.
                switch (_type)
                {
                    case CronFieldType.Minutes:
                        MaxValue = 59;
                        break;
                    case CronFieldType.Hours:
                        MaxValue = 23;
                        break;
                    case CronFieldType.Days:
                        MinValue = 1;
                        MaxValue = 31;
                        break;
                    case CronFieldType.Months:
                        MinValue = 1;
                        MaxValue = 12;
                        break;
                    case CronFieldType.WeekDays:
                        MaxValue = 6;
                        break;
                    default:
                        break;
                }
            }

            public CronFieldType CronFieldType
            {
                get { return _type;}
                set { _type = value;}
            }

            public Dictionary<int, bool> Values
            {
                get { return _values;}
                set { _values = value;}
            }

            public int MinValue 
            {
                get { return _minValue;}
                set { _minValue = value;}
            }

            public int MaxValue
            {
                get { return _maxValue;}
                set { _maxValue = value;}
            }
            
            /// <summary>
            /// Inserts or overwrites, so a repeated value such as "5,5" or an overlapping range
            /// does not throw.
            /// </summary>
            private void AddValue(int key, bool value)
            {
                if (_values.ContainsKey(key))
                {
                    _values[key] = value;
                }
                else
                {
                    _values.Add(key, value);
                }
            }

            private bool GetValue(int key)
            {
                return (_values.ContainsKey(key) && _values[key]) ;

            }


            /// <summary>
            /// Clears first so the result holds only this text's values. The returned dictionary is
            /// the same instance the field keeps.
            /// </summary>
            internal Dictionary<int, bool> Parse(string fieldValue)
            {
                _values.Clear();
                
                // "*" alone, or a list like "1,40,5-11"
                if (fieldValue == "*" || fieldValue == String.Empty)
                {
                    // Selects the whole range; for months this adds keys 1 through 12.
                    for (int i = MinValue; i <= MaxValue; i++)
                    {
                        AddValue(i, true);
                    }
                    return _values;
                }

                // * is not included
                string[] boundaries;
                // Each comma item is one number or a low-high pair, so "3,10-12" yields 3, 10, 11
                // and 12. A pair whose low is above its high adds nothing.
                foreach (string currentValue in fieldValue.Split(','))
                {
                    boundaries = currentValue.Split('-');
                    if (boundaries.Length == 1)
                    {
                        // Range not specified
                        AddValue(int.Parse(boundaries[0]), true);
                    }
                    else
                    {
                        // Range specified
                        for (int i = int.Parse(boundaries[0]), max = int.Parse(boundaries[1]); i <= max; i++)
                        {
                            AddValue(i, true);
                        }
                    }
                }
                return _values;
            }

            /// <summary>
            /// Collects the selected keys and returns "*" when their count equals the range size.
            /// Otherwise it sorts them and merges consecutive runs into "a-b" items, so keys 1, 2,
            /// 3 and 7 give "1-3,7".
            /// </summary>
            public override string ToString()
            {
                /* Rules */
                //https://en.wikipedia.org/wiki/Cron

                List<int> list = new List<int>();
                string output = "";

                foreach (var item in _values)
                {
                    if (item.Value)
                    {
                        list.Add(item.Key);
                    }
                }

                // Compares counts only, so this relies on every selected key lying inside
                // MinValue..MaxValue; all 24 hours selected gives "*".
                if (list.Count == (MaxValue - MinValue + 1))
                {
                    return "*";
                }
                
                //Group
                list.Add(100);
                // The appended 100 sorts after every in-range value and is never consecutive to
                // one, so reaching it writes out the last real run. The 100 itself is never
                // written.
                list.Sort();
                // -1 means no run has started, so the first element opens one.
                int firstValue = -1;
                int lastValue = -1;

                for (int i = 0; i < list.Count; i++)
                {
                    
                    if (firstValue == -1)
                    {
                        firstValue = list[i];
                        lastValue = list[i];
                    }
                    else
                    {
                        // A consecutive value extends the current run. Any other value writes the
                        // finished run with a trailing comma and opens a new run at itself.
                        if (list[i] - 1 == lastValue)
                        {
                            lastValue = list[i];
                        }
                        else
                        {
                            if (firstValue != lastValue)
                            {
                                output = output + firstValue.ToString() + "-" + lastValue.ToString() + ",";
                            }
                            else
                            {
                                output = output + firstValue.ToString() + ",";

                            }
                            firstValue = list[i];
                            lastValue = list[i];
                        }
                    }
                }

                // Removes the trailing comma left by the last written item.
                output = output.Substring(0, output.Length - 1);
               return output;
            }
        }
    }
}
