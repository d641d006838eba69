/*
 * Provides MethodStamp hooks; the parameterless overload forwards with timeStamp set to true.
 */
namespace AlveNia.CommonTypes
{
    class Tracer
    {
        public static void MethodStamp()
        {
            MethodStamp(true);
        }
        public static void MethodStamp(bool timeStamp)
        {
        }
    }
}
