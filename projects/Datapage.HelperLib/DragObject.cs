/*
 * Holds what a drag carries: the item's XAML text, its type and an optional desired size.
 */
using System;
using System.Windows;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class DragObject
    {
        public string Xaml
        {
            get;
            set;
        }

        public Type ItemType
        {
            get;
            set;
        }

        public Size? DesiredSize
        {
            get;
            set;
        }
    }

}
