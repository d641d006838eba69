/*
 * TextAlignment has six values: top or bottom, each left, center or right.
 */
namespace AlveNia.Charts.GraphicsEngine {
    public enum TextAlignment {
        TopLeft, TopCenter, TopRight,
        BottomLeft, BottomCenter, BottomRight 
    }
}
