/*
 * Function-style conditional that returns one of two objects; both arguments are evaluated before
 * the call.
 */
namespace Calrara.Util
{
    public class Expressions
    {
        public static object IIf(bool condition, object truepart, object falsepart)
        {
            if (condition)
            {
                return truepart;
            }
            else
            {
                return falsepart;
            }
        }

    }
}
