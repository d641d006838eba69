/*
 * Defines DrawingToolType, which lists twelve kinds of tool from TrendLine to Triangle, and
 * DrawingToolSetupType, which has two values: ClickDragClick and ThreeClicks.
 */
using AlveNia.Charts.GraphicsEngine;
using AlveNia.Main;

namespace AlveNia.Charts.Core.DrawingTools
{
    public enum DrawingToolType
    {
        TrendLine,
        VerticalLine,
        PriceRetracement,
        TimeRetracement,
        FibonacciTimeCycles,
        FibonacciFan,
        Rectangle,
        TimeCycles,
        SpeedResistance,
        TextLabel,
        Pichfork,
        Triangle
	}

    public enum DrawingToolSetupType {
        ClickDragClick,
        ThreeClicks
    }
}
