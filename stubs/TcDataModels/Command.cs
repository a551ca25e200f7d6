// Stand-in for the maker's protobuf data models: the command type enum (named as the controller
// commands are, so that Enum.Parse of a command name finds it) and the value helpers.
using System;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;

namespace Swarco.Mizar.TC.Libs.DataModels.Protobuf
{
    public enum CommandType
    {
        NORMAL = 0, DARK, FLASH, TIMEPLAN, TRAFFIC_SITUATION, FIXED_TIME, RESTART, SET_INPUT, FORCE_DETECTOR, SET_CLOCK,
        CENTRALIZE, ISOLATED, MODE_ALLRED
    }

    public sealed partial class Command
    {
        public CommandType Type
        {
            get { return (CommandType)TypeCode; }
            set { TypeCode = (int)value; }
        }
    }

    /// <summary>Packs a plain value into an Any (as a well-known wrapper type) and back.</summary>
    public static class AnyExtensions
    {
        public static Any ToAny(this object value)
        {
            switch (value)
            {
                case null: return Any.Pack(new Empty());
                case IMessage m: return Any.Pack(m);
                case string s: return Any.Pack(new StringValue { Value = s });
                case bool b: return Any.Pack(new BoolValue { Value = b });
                case int i: return Any.Pack(new Int32Value { Value = i });
                case long l: return Any.Pack(new Int64Value { Value = l });
                case float f: return Any.Pack(new FloatValue { Value = f });
                case double d: return Any.Pack(new DoubleValue { Value = d });
                case DateTime t: return Any.Pack(Timestamp.FromDateTime(t.ToUniversalTime()));
                default: return Any.Pack(new StringValue { Value = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) });
            }
        }

        public static object ToObject(this Any any)
        {
            if (any == null || any.Is(Empty.Descriptor)) return null;
            if (any.Is(StringValue.Descriptor)) return any.Unpack<StringValue>().Value;
            if (any.Is(BoolValue.Descriptor)) return any.Unpack<BoolValue>().Value;
            if (any.Is(Int32Value.Descriptor)) return any.Unpack<Int32Value>().Value;
            if (any.Is(Int64Value.Descriptor)) return any.Unpack<Int64Value>().Value;
            if (any.Is(FloatValue.Descriptor)) return any.Unpack<FloatValue>().Value;
            if (any.Is(DoubleValue.Descriptor)) return any.Unpack<DoubleValue>().Value;
            if (any.Is(Timestamp.Descriptor)) return any.Unpack<Timestamp>().ToDateTime();
            return any;
        }
    }
}
