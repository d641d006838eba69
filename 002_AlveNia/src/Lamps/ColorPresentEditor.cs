using System;

using AlveNia.CommonTypes;

namespace AlveNia.Lamps
{
    /// <summary>
    /// Edits the colour presentation of a beacon, strip or cell: its type, bounds, poles and
    /// colours.
    /// </summary>
    public static class ColorPresentEditor
    {
        /// <summary>
        /// Edits a copy; returns it on OK and null on Cancel, leaving the given parameters as they
        /// were.
        /// </summary>
        public static ColorPresenterParams DoEditParams(ColorPresenterParams parameters)
        {
            ColorPresenterParams copy = (ColorPresenterParams)parameters.Clone();
            return (ColorPresenterParams)PropertyEditor.DoEditObject(copy, "Color Presentation");
        }
    }
}
