/*
 * Four strip panel orientations: Up, Down, Left and Right.
 */
namespace AlveNia.Main
{
    public enum StripPanelOrientation {
        Up,
        Down,
        Left,
        Right
    }
}
