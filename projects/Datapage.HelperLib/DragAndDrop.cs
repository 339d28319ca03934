/*
 * Lets list boxes drag their items onto other list boxes, or onto themselves, to move or reorder
 * them. Setting DragEnabled to true hooks a preview left-button handler. That handler records the
 * pressed list box and the item's runtime type in static fields, then starts a move drag. Setting
 * DropEnabled to true turns on AllowDrop and hooks Drop, which reads those static fields back. On
 * a drop, the dragged item is reported through ItemOrderChanged, removed from the recorded source
 * and inserted before the item under the pointer. Because the state is static, every enabled list
 * box in the process shares one drag at a time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{

    /// <summary>
    /// Carries the two indexes that listbox_Drop computes in the drop target's Items before the
    /// move is applied; DragIndex is -1 when the dragged item came from another list box, since
    /// IndexOf finds nothing there.
    /// </summary>
    public class ItemOrderChangedEventArgs : EventArgs
    {
        private int m_dragIndex;
        private int m_targetIndex;

        public ItemOrderChangedEventArgs(int dragIndex, int targetIndex)
        {
            m_dragIndex = dragIndex;
            m_targetIndex = targetIndex;
        }

        /// <summary>
        /// The index of the item gets dragged
        /// </summary>
        public int DragIndex
        {
            set { m_dragIndex = value; }
            get { return m_dragIndex; }
        }
        /// <summary>
        /// The item index to place the drag item
        /// </summary>
        public int TargetIndex
        {
            set { m_targetIndex = value; }
            get { return m_targetIndex; }
        }
    }

    public class DragAndDrop
    {
        public delegate void ItemOrderChangedEvent(object sender, ItemOrderChangedEventArgs e);

        /// <summary>
        /// Only a change to true is acted on, and the object it is set on is cast to ListBox, so
        /// setting it on any other element throws InvalidCastException.
        /// </summary>
        public static readonly DependencyProperty DragEnabledProperty =
            DependencyProperty.RegisterAttached("DragEnabled", typeof(bool), typeof(DragAndDrop),
            new FrameworkPropertyMetadata(new PropertyChangedCallback(OnDragEnabledChanged)));

        public static readonly DependencyProperty DropEnabledProperty =
           DependencyProperty.RegisterAttached("DropEnabled", typeof(bool), typeof(DragAndDrop),
           new FrameworkPropertyMetadata(new PropertyChangedCallback(OnDropEnabledChanged)));


        // Uses these 2 pointers to do drag and drop
        public static ListBox DragSource = null;
        /// <summary>
        /// Set by the mouse-down handler and used by the drop handler to pull the dragged item out
        /// of the drag data by type; while it is null, drops are ignored.
        /// </summary>
        public static Type DragType = null;

        /// <summary>
        /// A plain static delegate field rather than an event; it is invoked with a null sender
        /// from listbox_Drop.
        /// </summary>
        public static ItemOrderChangedEvent ItemOrderChanged;
        /// <summary>
        /// Hit-tests the point, then climbs visual parents until ItemFromContainer recognises an
        /// element as an item container and returns that container's data item. Returns null if
        /// nothing is hit or the climb reaches the list box itself, for example on empty space
        /// below the last item.
        /// </summary>
        private static object GetObjectDataFromPoint(ListBox source, Point point)
        {
            UIElement element = source.InputHitTest(point) as UIElement;

            if (element != null)
            {
                object data = DependencyProperty.UnsetValue;
                // ItemFromContainer answers UnsetValue for elements that are not item containers,
                // such as a TextBlock inside an item template, so the loop steps up one parent per
                // pass.
                while (data == DependencyProperty.UnsetValue)
                {
                    data = source.ItemContainerGenerator.ItemFromContainer(element);
                    if (data == DependencyProperty.UnsetValue)
                    {
                        element = VisualTreeHelper.GetParent(element) as UIElement;
                    }

                    if (element == source)
                    {
                        return null;
                    }
                }

                if (data != DependencyProperty.UnsetValue)
                {
                    return data;
                }
            }

            return null;
        }

        public static void SetDragEnabled(DependencyObject element, bool value)
        {
            element.SetValue(DragEnabledProperty, value);
        }


        public static bool GetDragEnabled(DependencyObject element)
        {
            return (bool)element.GetValue(DragEnabledProperty);
        }


        public static void OnDragEnabledChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if ((bool)args.NewValue == true)
            {
                ListBox listbox = (ListBox)obj;
                listbox.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(listbox_PreviewMouseLeftButtonDown);
            }
        }

        public static void SetDropEnabled(DependencyObject element, bool value)
        {
            element.SetValue(DropEnabledProperty, value);
        }


        public static bool GetDropEnabled(DependencyObject element)
        {
            return (bool)element.GetValue(DropEnabledProperty);
        }


        public static void OnDropEnabledChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if ((bool)args.NewValue == true)
            {
                ListBox listbox = (ListBox)obj;
                listbox.AllowDrop = true;
                listbox.Drop += new DragEventHandler(listbox_Drop);
            }
        }

        private static void listbox_Drop(object sender, DragEventArgs e)
        {
            ListBox listbox = sender as ListBox;
            Point aPoint = e.GetPosition(listbox);

            object data = GetObjectDataFromPoint(listbox, aPoint);

            if (data != null)
            {
                // The dragged item is looked up by the type recorded at mouse-down; data of any
                // other type, or no drag started from an enabled list box, leaves this null.
                object dataDropped = DragType != null ? e.Data.GetData(DragType) : null;
                // Dropping an item onto itself is a no-op.
                if (dataDropped == null || dataDropped.Equals(data))
                {
                    return;
                }

                if (ItemOrderChanged != null)
                {
                    // Both indexes are taken before the remove and insert below. Dragging A onto C
                    // in A,B,C,D reports (0,2), although A ends at index 1.
                    ItemOrderChanged(null, new ItemOrderChangedEventArgs(listbox.Items.IndexOf(dataDropped), listbox.Items.IndexOf(data)));
                }

                if (DragSource != null)
                {
                    // Removing first means IndexOf(data) on the next line is recomputed after the
                    // removal. A,B,C,D with D dropped on B: remove gives A,B,C, B is at 1, so the
                    // insert gives A,D,B,C. A dropped on C gives B,A,C,D, so the item always lands
                    // just before the target.
                    DragSource.Items.Remove(dataDropped);
                }
                listbox.Items.Insert(listbox.Items.IndexOf(data), dataDropped);
                listbox.SelectedItem = dataDropped;
            }
        }
        /// <summary>
        /// DragSource is overwritten on every press, even when no item is hit. DoDragDrop does not
        /// return until the drag ends, so the drop handler runs while these fields still hold this
        /// drag's values.
        /// </summary>
        private static void listbox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragSource = (ListBox)sender;
            object data = GetObjectDataFromPoint(DragSource, e.GetPosition(DragSource));

            if (data != null)
            {
                ((ListBox)sender).SelectedItem = data;
                // The runtime type, not the declared type, is what the drop handler asks the data
                // object for.
                DragType = data.GetType();
                DragDrop.DoDragDrop(DragSource, data, DragDropEffects.Move);
            }
        }


    }
}
