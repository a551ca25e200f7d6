/*
 * Returns value with append added when expression is true, otherwise returns value unchanged.
 */
using System;

namespace Calrara.Server
{
    public static class StringExtensions
    {
        public static string ConcatIf(this String value, string append, bool expression)
        {
            return (expression) ? value + append : value;
        }
    }
}
