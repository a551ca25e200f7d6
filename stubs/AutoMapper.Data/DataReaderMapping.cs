// Stand-in for AutoMapper.Data's AddDataReaderMapping: lets a mapper turn an IDataReader into a
// sequence of objects, one per row, written from the server's MapperWrapper and its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace AutoMapper.Data
{
    public static class ConfigurationExtensions
    {
        /// <summary>
        /// Maps IDataReader to IEnumerable&lt;T&gt; (and List&lt;T&gt;, T[]): each row fills the
        /// members of a new T whose names match a column (any case), then the row goes through the
        /// configured IDataReader/IDataRecord map to T, so its ForMember rules apply.
        /// </summary>
        public static void AddDataReaderMapping(this IMapperConfigurationExpression cfg)
        {
            cfg.Mappers.Insert(0, new DataReaderMapper());
        }
    }

    internal class DataReaderMapper : ObjectMapper<IDataReader, object>
    {
        public override bool IsMatch(TypePair context)
        {
            return typeof(IDataReader).IsAssignableFrom(context.SourceType) && ElementType(context.DestinationType) != null;
        }

        private static Type ElementType(Type type)
        {
            if (type.IsArray)
                return type.GetElementType();
            if (type.IsGenericType && type.GetGenericArguments().Length == 1
                && type.IsAssignableFrom(typeof(List<>).MakeGenericType(type.GetGenericArguments())))
                return type.GetGenericArguments()[0];
            return null;
        }

        public override object Map(IDataReader source, object destination, Type sourceType, Type destinationType, ResolutionContext context)
        {
            Type element = ElementType(destinationType);
            IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
            if (source == null)
                return list;
            Dictionary<string, int> columns = Enumerable.Range(0, source.FieldCount)
                .GroupBy(i => source.GetName(i), StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
            PropertyInfo[] properties = element.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0 && columns.ContainsKey(p.Name)).ToArray();
            // Unlike AutoMapper.Data, whose AddDataReaderMapping can be told to yield rows lazily
            // as they are read, this stub has no such option and always reads every row of the
            // reader into a list before returning.
            while (source.Read())
            {
                object item = Activator.CreateInstance(element);
                foreach (PropertyInfo p in properties)
                {
                    object value = source.GetValue(columns[p.Name]);
                    if (value != null && value != DBNull.Value)
                        p.SetValue(item, Convert(value, p.PropertyType));
                }
                list.Add(context.Mapper.Map(source, item, source.GetType(), element));
            }
            if (destinationType.IsArray)
            {
                Array array = Array.CreateInstance(element, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            return list;
        }

        private static object Convert(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
                return value;
            if (target.IsEnum)
                return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, value);
            if (target == typeof(Guid))
                return Guid.Parse(value.ToString());
            return System.Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
