/*
 * Turns "#RRGGBB" text into a fully opaque brush.
 */
using System;
using System.Windows.Media;

namespace PinterestBlue
{
    public static class ColorHelper
    {
        /// <summary>
        /// Transformar un color en codigo hexadecimal a SolidColorBrush de WindowsPhone
        /// </summary>
        /// <param name="hexaColor">Código del color. Ej: #FFFFFF</param>
        public static SolidColorBrush GetColorFromHexa(string hexaColor)
        {
            // "#1A2B3C" gives red 26, green 43, blue 60, alpha 255; the first character is skipped
            // and shorter text throws.
            return new SolidColorBrush(Color.FromArgb(
                255,
                Convert.ToByte(hexaColor.Substring(1, 2), 16),
                Convert.ToByte(hexaColor.Substring(3, 2), 16),
                Convert.ToByte(hexaColor.Substring(5, 2), 16))
            );
        }
    }
}
