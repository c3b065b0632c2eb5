/*
 * Bundles a background colour, a foreground colour, a start-alpha byte and an index into one value
 * type, and keeps a static catalogue of fourteen predefined schemes. Callers choose a scheme from
 * SchemesList, where each entry's stored SchemeIndex matches its position in the list.
 */
using System.Windows.Media;
using System.Collections.Generic;

namespace AeroTimerDisplayControl
{
    public struct ColorScheme
    {
        public byte BackgroundStartAlpha;
        public Color BackgroundColor;
        public Color ForegroundColor;
        public int SchemeIndex;
        /// <summary>
        /// Each entry's SchemeIndex equals its position, from 0 to 13, so
        /// SchemesList[i].SchemeIndex == i; adding or reordering entries must preserve that if
        /// schemes are looked up by index. Because ColorScheme is a struct, reading an entry yields
        /// a copy, so changing that copy's fields leaves the list unchanged.
        /// </summary>
        public static List<ColorScheme> SchemesList = new List<ColorScheme>()
        {
            new ColorScheme(170, Colors.Black      , Colors.White     , 0),//Classic
            new ColorScheme(140, Colors.DeepPink   , Colors.White     , 1),//Raspberry
            new ColorScheme(160, Colors.Crimson    , Colors.White     , 2),//Reddish
            new ColorScheme(140, Colors.DeepPink   , Colors.Black     , 3),//Black Raspberry
            new ColorScheme(160, Colors.DodgerBlue , Colors.White     , 4),//Blue
            new ColorScheme(160, Colors.MidnightBlue,Colors.White     , 5),//Midnight Blue
            new ColorScheme(130, Colors.DodgerBlue , Colors.Black     , 6),//Light Blue
            new ColorScheme(150, Colors.LightGreen , Colors.Black     , 7),//Light green
            new ColorScheme(160, Colors.LimeGreen  , Colors.White     , 8),//Green
            new ColorScheme(130, Colors.Orange     , Colors.Black     , 9),//Orange
            new ColorScheme(130, Colors.Yellow     , Colors.Black     , 10),//Yellow
            new ColorScheme(160, Colors.BlueViolet , Colors.White     , 11),//Blue Violet
            new ColorScheme(160, Colors.MediumVioletRed,Colors.White  , 12),//Medium Violet Red
            new ColorScheme(0  , Colors.Lavender   , Colors.Black     , 13)//Full, Classic
        };
        public ColorScheme(byte bgStartAlpha, Color bgColor, Color foreColor, int schemeIndex)
        {
            this.BackgroundStartAlpha = bgStartAlpha;
            this.BackgroundColor = bgColor;
            this.ForegroundColor = foreColor;
            this.SchemeIndex = schemeIndex;
        }
    }

}
