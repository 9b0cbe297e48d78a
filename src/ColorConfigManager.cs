/*
 * Holds shared hex color strings: a canvas background, six gameplay colors and ten SENTENCEMASTER
 * colors. Readonly stops callers from replacing the lists, but any code can still change their
 * contents.
 */
using System.Collections.Generic;

namespace AllInOneWordGame
{
    public static class ColorConfigManager
    {
        #region Declaration
        public readonly static string CANVAS_BACKGROUND = "#E7E7E7";

        public readonly static List<string> GAMEPLAY_COLORS_LIST = new List<string>
        {
            "#818BFF", "#EC89A5", "#A5D75A", "#6DD1F3", "#FF9760", "#FD8647"
        };

        public readonly static List<string> SENTENCEMASTER_COLORS_LIST = new List<string>
        {
            "#F2224E", "#0DD662", "#F26522", "#11E0F1", "#FF0DDF", "#8DE500", "#B93DFF", "#00DB9C", "#F3C800", "#1F45FF"
        };
        #endregion
    }
}
