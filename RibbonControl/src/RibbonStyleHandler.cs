using System;
using System.Windows.Media;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Holds the colour scheme that every ribbon control paints with. The brushes are read again
    /// by each control when StyleChanged is raised, so one reStyle recolours the whole ribbon.
    /// </summary>
    public static class RibbonStyleHandler
    {
        public enum Style { DarkBlue, LightBlue, Black, Gray, Green }

        public class StyleChangedEventArgs : EventArgs
        {
        }

        public delegate void StyleChangedHandler(StyleChangedEventArgs args);

        public static event StyleChangedHandler StyleChanged;

        /// <summary>
        /// One row per Style, in the enum's order: title background, title text, bar background,
        /// button text, group text, selected background, group border, disabled text.
        /// </summary>
        private static readonly string[][] schemes = new string[][]
        {
            new string[] { "#FF1F4E8C", "#FFFFFFFF", "#FFD5E3F5", "#FF15428B", "#FF1F4E8C", "#FFFFD86B", "#FF8DB2E3", "#FF8D8D8D" },
            new string[] { "#FFBFDBFF", "#FF15428B", "#FFE7F0FA", "#FF15428B", "#FF3E6AAA", "#FFFFE8A6", "#FFA9C5EB", "#FF9D9D9D" },
            new string[] { "#FF2E2E2E", "#FFFFFFFF", "#FF535353", "#FFFFFFFF", "#FFDADADA", "#FFFFC24D", "#FF7A7A7A", "#FF9A9A9A" },
            new string[] { "#FF8E8E8E", "#FFFFFFFF", "#FFE4E4E4", "#FF303030", "#FF4C4C4C", "#FFFFD86B", "#FFB0B0B0", "#FF9D9D9D" },
            new string[] { "#FF2E6B30", "#FFFFFFFF", "#FFDCEFD6", "#FF1F4F21", "#FF2E6B30", "#FFFFD86B", "#FF9CC995", "#FF8D8D8D" }
        };

        public static Brush RibbonTitleBackground { get; private set; }
        public static Brush TitleText { get; private set; }
        public static Brush RibbonBarBackground { get; private set; }
        public static Brush ButtonNormalText { get; private set; }
        public static Brush GroupText { get; private set; }
        public static Brush ButtonSelectedBackground { get; private set; }
        public static Brush GroupBorder { get; private set; }
        public static Brush ButtonDisabledText { get; private set; }

        static RibbonStyleHandler()
        {
            setBrushes(Style.DarkBlue);
        }

        /// <summary>
        /// Switches to the given scheme, then tells every subscriber to repaint.
        /// </summary>
        public static void reStyle(Style style)
        {
            setBrushes(style);
            if (StyleChanged != null)
            {
                StyleChanged(new StyleChangedEventArgs());
            }
        }

        private static void setBrushes(Style style)
        {
            string[] scheme = schemes[(int)style];
            RibbonTitleBackground = makeBrush(scheme[0]);
            TitleText = makeBrush(scheme[1]);
            RibbonBarBackground = makeBrush(scheme[2]);
            ButtonNormalText = makeBrush(scheme[3]);
            GroupText = makeBrush(scheme[4]);
            ButtonSelectedBackground = makeBrush(scheme[5]);
            GroupBorder = makeBrush(scheme[6]);
            ButtonDisabledText = makeBrush(scheme[7]);
        }

        /// <summary>
        /// Frozen, so that windows on other threads can paint with the same brush.
        /// </summary>
        private static Brush makeBrush(string color)
        {
            SolidColorBrush brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
            brush.Freeze();
            return brush;
        }
    }
}
