/*
 * Builds a fixed palette of named colors as an observable collection that a color picker can bind
 * to and show in insertion order. The list is filled in full in the constructor and is not changed
 * again by this code.
 */
namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Each instance holds its own set of forty ColorItem entries, created in five runs of eight.
    /// Because the type is an ObservableCollection, anything bound to it is notified if items are
    /// later added or removed.
    /// </summary>
    public class ColorItemList : System.Collections.ObjectModel.ObservableCollection<ColorItem>
    {
        /// <summary>
        /// Every Add creates a new SolidColorBrush, so two ColorItemList instances never share
        /// brush objects. Color.FromRgb sets alpha to 255, so every color is opaque; for example,
        /// FromRgb(255, 102, 0) yields #FFFF6600.
        /// </summary>
        public ColorItemList()
        {
            // First run of eight, from Black to Gray-80%. A view that wraps after eight items
            // shows each run as one row, so keep each run at eight when editing.
            this.Add(new ColorItem("Black", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0))));
            this.Add(new ColorItem("Brown", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(153, 51, 0))));
            this.Add(new ColorItem("Olive Green", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(51, 51, 0))));
            this.Add(new ColorItem("Dark Green", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 51, 0))));
            this.Add(new ColorItem("Dark Teal", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 51, 102))));
            this.Add(new ColorItem("Dark Blue", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 128))));
            this.Add(new ColorItem("Indigo", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(51, 51, 153))));
            this.Add(new ColorItem("Gray-80%", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(51, 51, 51))));

            // The second run (Dark Red to Gray-50%) and the third (Red to Gray-40%) follow with no
            // blank line between them. Each still ends on a gray.
            this.Add(new ColorItem("Dark Red", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(128, 0, 0))));
            this.Add(new ColorItem("Orange", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 102, 0))));
            this.Add(new ColorItem("Dark Yellow", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(128, 128, 0))));
            this.Add(new ColorItem("Green", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 128, 0))));
            this.Add(new ColorItem("Teal", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 128, 128))));
            this.Add(new ColorItem("Blue", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 255))));
            this.Add(new ColorItem("Blue-Gray", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(102, 102, 153))));
            this.Add(new ColorItem("Gray-50%", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(128, 128, 128))));
            this.Add(new ColorItem("Red", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 0))));
            this.Add(new ColorItem("Light Orange", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 153, 0))));
            this.Add(new ColorItem("Lime", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(153, 204, 0))));
            this.Add(new ColorItem("Sea Green", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(51, 153, 102))));
            this.Add(new ColorItem("Aqua", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(51, 204, 204))));
            this.Add(new ColorItem("Light Blue", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(51, 102, 255))));
            this.Add(new ColorItem("Violet", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(128, 0, 128))));
            this.Add(new ColorItem("Gray-40%", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(153, 153, 153))));

            // Fourth run, from Pink to Gray-25%, followed by the fifth run from Rose to White.
            this.Add(new ColorItem("Pink", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 255))));
            this.Add(new ColorItem("Gold", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 204, 0))));
            this.Add(new ColorItem("Yellow", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 0))));
            this.Add(new ColorItem("Bright Green", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 255, 0))));
            this.Add(new ColorItem("Turquoise", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 255, 255))));
            this.Add(new ColorItem("Sky Blue", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 204, 255))));
            this.Add(new ColorItem("Plum", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(153, 51, 102))));
            // The gray percentages follow darkness, not brightness. Here 192/255 is about 75%
            // brightness, which is labelled Gray-25%. Likewise 51 is labelled 80%, 153 is 40% and
            // 128 is 50%.
            this.Add(new ColorItem("Gray-25%", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(192, 192, 192))));
            this.Add(new ColorItem("Rose", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 153, 204))));
            this.Add(new ColorItem("Tan", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 204, 153))));
            this.Add(new ColorItem("Light Yellow", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 153))));
            this.Add(new ColorItem("Light Green", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(204, 255, 204))));
            this.Add(new ColorItem("Light Turquoise", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(204, 255, 255))));
            this.Add(new ColorItem("Pale Blue", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(153, 204, 255))));
            this.Add(new ColorItem("Lavender", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(204, 153, 255))));
            // White, at 255 on all three channels, is the last item, so it sits at index 39.
            this.Add(new ColorItem("White", new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255))));
        }
    }
}
