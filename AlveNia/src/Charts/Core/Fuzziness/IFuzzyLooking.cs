/*
 * IFuzzyLooking exposes read-only price and time fuzziness values together.
 */
namespace AlveNia.Charts.Core.Fuzziness
{
    internal interface IFuzzyLooking {
        PriceFuzziness PriceFuzziness { get; }
        TimeFuzziness TimeFuzziness { get; }
    }
}
