/*
 * Recolors a WinForms control tree using one of two string-keyed color tables, chosen once from a
 * stored setting. ApplyTheme translates the container's own colors, then walks every descendant.
 * For each one it first lets type-specific helpers adjust buttons, text boxes, group boxes and
 * grids, then translates the child's BackColor and ForeColor. A color is swapped only when its
 * Name is a key in the active table. The table is resolved lazily by the Theme property and
 * cached, and the paint handlers attached here read that same cached table each time they run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cannoli
{
    /// <summary>
    /// Because Windows Themeing is weird
    /// </summary>
    public static class Colors
    {
        // Dark Theme
        const string DarkBackgroundDepth1 = "0xFFB4BCC4";
        /// <summary>
        /// Values are either hex ARGB strings or known color names, and both forms are later passed
        /// to ColorTranslator.FromHtml. TextDepth2 and TextDepth3 share one value here, so disabled
        /// button text and group box captions look the same in the dark theme.
        /// </summary>
        const string DarkBackgroundDepth2 = "0xFF5A7178";
        const string DarkBackgroundDepth3 = "0xFF35494F";
        const string DarkBackgroundDepth4 = "0xFF132E35";
        const string DarkTextDepth1 = "White";
        const string DarkTextDepth2 = "0xFF9B9B9B";
        const string DarkTextDepth3 = "0xFF9B9B9B";
        static global::RENVATECSettings _settings;
        static Dictionary<string, string> _theme = null;

        private static global::RENVATECSettings Settings
        {
            get
            {
                return _settings ?? (_settings = new global::RENVATECSettings());
            }
        }

        private static Dictionary<string, string> Theme
        {
            get
            {
                // The table is resolved on first access only, and nothing in this class resets
                // _theme, so a changed Theme setting applies only in a new process.
                if (_theme == null)
                {
                    var theme = Settings.GetRENVATECSettingsKey(".//Settings/Theme");
                    // ToLower makes the match case-insensitive, so "Light" or "LIGHT" selects the
                    // light table, and any other value, including an empty one, falls back to
                    // dark.
                    switch (theme.ToLower())
                    {
                        case "light":
                            _theme = LightTheme;
                            break;
                        default:
                            _theme = DarkTheme;
                            break;
                    }
                }
                return _theme;
            }
        }

        

        // Light Theme
        const string LightBackgroundDepth1 = "0xFFB0B0B0";
        const string LightBackgroundDepth2 = "0xFFC6C6C6";
        const string LightBackgroundDepth3 = "Gainsboro";
        const string LightBackgroundDepth4 = "0xFFF6F6F6";
        const string LightTextDepth1 = "0xFF4F4F4F";
        const string LightTextDepth2 = "0xFF919191";
        const string LightTextDepth3 = "White";

        public static void ApplyTheme(ContainerControl parentControl)
        {
            // The container's own colors are handled here because the private overload only visits
            // its children.
            parentControl.BackColor = TranslateColor(parentControl.BackColor, Theme);
            parentControl.ForeColor = TranslateColor(parentControl.ForeColor, Theme);

            ApplyTheme(parentControl.Controls, Theme);
        }

        private static void ApplyTheme(Control.ControlCollection controls, Dictionary<string, string> theme)
        {
            foreach (Control child in controls)
            {
                // The type helpers run before the generic translation, so by paint time the group
                // box handler sees a BackColor that has already been translated. Such a color's
                // Name is a hex string, "White" or "Gainsboro", none of which is a key, so it
                // passes through unchanged.
                ThemeGroupBox(child, theme);
                ThemeButton(child);
                ThemeTextBox(child);
                ThemeDataGrid(child, theme);

                // Set the Form's Background and Text
                child.BackColor = TranslateColor(child.BackColor, theme);
                child.ForeColor = TranslateColor(child.ForeColor, theme);

                // Recurrssively theme children
                if (child.Controls.Count > 0) ApplyTheme(child.Controls, theme);
            }
        }

        private static void ThemeDataGrid(Control control, Dictionary<string, string> theme)
        {
            var grid = control as DataGridView;
            if (grid != null)
            {
                // Only DefaultCellStyle is translated here. For example, a default cell BackColor
                // of SystemColors.Window (Name "Window") becomes DarkBackgroundDepth3 in the dark
                // table.
                grid.DefaultCellStyle.ForeColor = TranslateColor(grid.DefaultCellStyle.ForeColor, theme);
                grid.DefaultCellStyle.BackColor = TranslateColor(grid.DefaultCellStyle.BackColor, theme);
            }
        }

        private static void ThemeButton(Control child)
        {
            var button = child as Button;
            if (button != null)
            {   // Border is always 1 while flat
                // The flat style is what lets FlatAppearance.BorderColor show. Theme here is the
                // same cached dictionary that ApplyTheme passes along as theme.
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderColor = ColorTranslator.FromHtml(Theme["BackgroundDepth3"]);

                // Runs after the button's own painting, and when the button is disabled it redraws
                // the text in TextDepth3, centered and word-wrapped in the client area. Each pass
                // over the same button adds another handler.
                button.Paint += (sender, args) =>
                {
                    var btn = (Button)sender;
                    if (!btn.Enabled)
                    {
                        var color = ColorTranslator.FromHtml(Theme["TextDepth3"]);
                        var flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
                        TextRenderer.DrawText(args.Graphics, btn.Text.ToString(), btn.Font, btn.ClientRectangle, color, flags);
                    }
                };
            }
        }

        private static void ThemeTextBox(Control child)
        {
            var textBox = child as TextBox;
            if (textBox != null)
            {
                textBox.BorderStyle = BorderStyle.FixedSingle;
            }
        }

        private static void ThemeGroupBox(Control control, Dictionary<string, string> theme)
        {
            var group = control as GroupBox;
            if (group != null)
            {
                // Paint fires after the default drawing, so Clear wipes the frame and caption the
                // group box drew itself. Only its text remains, drawn at the top-left in
                // TextDepth2, and child controls, which paint separately, are not erased.
                group.Paint += (sender, args) =>
                {
                    GroupBox box = (GroupBox)sender;
                    args.Graphics.Clear(TranslateColor(group.BackColor, theme));

                    var color = ColorTranslator.FromHtml(Theme["TextDepth2"]);
                    using (Brush textBrush = new SolidBrush(color))
                    {
                        args.Graphics.DrawString(box.Text, box.Font, textBrush, 0, 0);
                    }
                };
            }
        }

        private static Color TranslateColor(Color backColor, Dictionary<string, string> theme)
        {
            // Removes specific values (white, black, etc.) and converts them to ARGBS
            string name = backColor.Name;
            // Lookup uses Color.Name, which is "Control" or "WindowText" for system colors, the
            // name for known colors and a hex string for ARGB colors. So SystemColors.Control maps
            // to DarkBackgroundDepth4 in the dark table, while Color.FromArgb(255, 10, 20, 30) has
            // no key and comes back as is.
            if (theme.ContainsKey(name))
            {
                return ColorTranslator.FromHtml(theme[name]);
            }
            // If the color isn't in the theme, don't change it.
            return backColor;
        }

        // A Dictionary of ARGBs and the corresponding color in the Dark theme
        public static Dictionary<string, string> DarkTheme = new Dictionary<string, string>
        {
            // Default:
            { "Control", DarkBackgroundDepth4 },
            { "ControlText", DarkTextDepth1 },
            { "Window", DarkBackgroundDepth3 },
            { "WindowText", DarkTextDepth1 },

            // Custom:
            { "BackgroundDepth3", DarkBackgroundDepth3 },
            { "TextDepth1", DarkTextDepth1 },
            { "TextDepth2", DarkTextDepth2 },
            { "TextDepth3", DarkTextDepth3 },
            { "GroupBoxBorder", DarkBackgroundDepth4 }
        };

        // A Dictionary of ARGBs and the corresponding color in the Light theme
        public static Dictionary<string, string> LightTheme = new Dictionary<string, string>
        {
            // Default:
            { "Control", LightBackgroundDepth4 },
            { "ControlText", LightTextDepth1 },
            { "Window", LightBackgroundDepth3 },
            { "WindowText", LightTextDepth1},

            // Custom:
            { "BackgroundDepth3", LightBackgroundDepth3 },
            { "TextDepth1", LightTextDepth1 },
            { "TextDepth2", LightTextDepth2 },
            { "TextDepth3", LightTextDepth3 },
            { "GroupBoxBorder", LightBackgroundDepth4 }
        };


    }
}
