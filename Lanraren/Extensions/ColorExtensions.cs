using System;
using System.Linq;
using System.Drawing;

namespace Lanraren.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// Returns Color.Black or Color.White depending on which one contrasts more with the input color.
        /// </summary>        
        public static Color ContrastColor(this Color color)
        {
            if (color.IsDark())
            { return Color.White; }
            return Color.Black;
        }

        /// <summary>
        /// Returns whether the color is dark (as opposed to light).
        /// 
        /// n.b.: Black would be defined a Dark (good for choosing white text on top)
        /// </summary>
        public static bool IsDark(this Color color)
        {
            // 140 on the 0 to 255 brightness scale; pure red (255,0,0) gives about 139, so it
            // counts as dark.
            return color.PerceivedBrightness() < 140;
        }

        /// <summary>
        /// Blends the color with the color provided. The "fraction" is how much of the background color
        /// to include in the result - e.g.: 0.1 for 10% of the background, 0.5 for 50% of the background.
        /// </summary>        
        public static Color Blend(this Color color, Color backColor, double fraction)
        {
            // E.g. red 200 over back 100 at 0.25 gives 100*0.25 + 200*0.75 = 175.
            byte r = (byte)((backColor.R * fraction) + (color.R * (1.0 - fraction)));
            byte g = (byte)((backColor.G * fraction) + (color.G * (1.0 - fraction)));
            byte b = (byte)((backColor.B * fraction) + (color.B * (1.0 - fraction)));
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Blends the alpha channel (transparency) of a Color (foreground) with the background it will display
        /// on top of, and returns just the flattened Color with an opaque Alpha (255) to display the
        /// foreground and background together on the background.
        /// (i.e. to flatten all the colors for display onto an known background)
        /// </summary>
        public static Color RemoveAlpha(this Color foreground, Color background)
        {
            // Fully opaque colours come back unchanged, including any name.
            if (foreground.A == 255) { return foreground; }

            // E.g. A = 128 gives alpha about 0.502, so each channel is roughly the mean of both
            // colours.
            double alpha = foreground.A / 255.0;
            double beta = 1 - alpha;

            return Color.FromArgb(
              255,
              (byte)((foreground.R * alpha) + (background.R * beta)),
              (byte)((foreground.G * alpha) + (background.G * beta)),
              (byte)((foreground.B * alpha) + (background.B * beta)));
        }

        private static int PerceivedBrightness(this Color c)
        {
            // Weighted root-mean-square of the channels; white gives 255, black 0.
            return (int)Math.Sqrt(
               c.R * c.R * .299 +
               c.G * c.G * .587 +
               c.B * c.B * .114);
        }

        public static Color GetKnownColor( this Color color)
        {
            // Reflects over Color's static Color properties, so it scans every named colour on
            // each call; the first ARGB match wins.
            var kc = typeof(Color)
                .GetProperties()
                .Where(p => p.PropertyType == typeof(Color))
                .Select(p => (Color?)p.GetValue(null))
                .ToArray()
                .FirstOrDefault(p => p?.ToArgb() == color.ToArgb());
            // No named colour matches, so the input is returned as is.
            if (kc == null) return color;
            return kc.Value;
        }
        public static string ToHtml(this Color c)
        {
            return System.Drawing.ColorTranslator.ToHtml(c);
        }


        public static Color[] DistinctColors = new Color[]
        {
            Color.Green,
            Color.Orange,
            Color.Lime,
            Color.Purple,
            Color.Gray,
            Color.Brown,
            Color.Magenta,
            Color.Teal,
            Color.Yellow,
            Color.Pink,
            Color.Cyan,
            Color.Olive,
            Color.Coral
        };

        public static Color GetDistinctColor(int i)
        {
            // Wraps round the 13 colours, so index 13 gives Green again; a negative i throws.
            return DistinctColors[i % DistinctColors.Length];
        }

    }
}
