/*
 * Turns WPF page elements into paper-sized canvases for a print queue, or into a
 * FixedDocumentSequence through xamlserial. FitPageToPrinter walks the chosen page range: each
 * element is laid out at its current size, then shown on a canvas of that size through a
 * VisualBrush. For any queue except the one named "Microsoft XPS Document Writer", that canvas is
 * rotated if needed and scaled to the printer's imageable area, then placed at the imageable
 * origin on a canvas the size of the paper.
 */
using System;
using System.Xaml;
using System.Windows;
using System.Windows.Xps;
using System.Windows.Documents;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Printing;
using System.Windows.Media;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class PrintHelper
    {
        /// <summary>
        /// On a null result the user sees a localized error, fds stays null and false is returned.
        /// </summary>
        public static bool CreatePageSeq(List<FrameworkElement> pagesTobePrinted, out FixedDocumentSequence fds)
        {
            fds = xamlserial.CreateFixedDocumentSequencefromUi(pagesTobePrinted);
            if (fds == null)
            {
                string message = DPApplication.GetAppResource("strPackageErr");
                string caption = DPApplication.GetAppResource("strError");
                MessageBox.Show(message,caption);
                return false;
            }
            return true;
        }

        public static void PastePageOnCanvas(FrameworkElement fe, Canvas tb)
        {
            // A VisualBrush only paints how fe renders, so the canvas shows the page without
            // becoming fe's parent.
            VisualBrush vb = new VisualBrush();
            vb.Visual = fe;
            tb.Background = vb;
        }

        public static void ArrangePage(ref FrameworkElement fe)
        {
            // If fe has never been laid out, ActualWidth and ActualHeight are 0 and it is arranged
            // at zero size.
            Size s = new Size(fe.ActualWidth, fe.ActualHeight);
            fe.Measure(s);
            fe.Arrange(new Rect(new Point(0, 0), s));
        }

        public static List<FrameworkElement> FitPageToPrinter(PageRangeSelection prs, PageRange pr, PrintQueue pq, PrintTicket pt, List<FrameworkElement> pages)
        {
            PrintCapabilities capabilities = pq.GetPrintCapabilities(pt);
            List<FrameworkElement> list1 = new List<FrameworkElement>();
            list1.Clear();
            // PageFrom and PageTo count from 1 and include both ends; here they become a 0-based
            // start and an exclusive end. Pages 2 to 4 of 10 give first 1 and last 4, so indices
            // 1, 2 and 3. PageTo beyond the page count is cut to the count, and PageFrom above
            // PageTo yields an empty list.
            int first = 0;
            int last = pages.Count;
            if (prs == PageRangeSelection.UserPages)
            {
                first = Math.Max(pr.PageFrom - 1, 0);
                last = Math.Min(pr.PageTo, pages.Count);
            }
            for (int i = first; i < last; i++)
            {
                FrameworkElement fe = DealWithElementsInPage(pages, i, capabilities);
                Canvas newCanvas = CreatePrintableCanvas(ref fe);
                // Only a queue with exactly this name gets the unscaled canvas.
                if (pq.Name!="Microsoft XPS Document Writer")
                {
                    Canvas innerMost = CreateWholePaper(capabilities, newCanvas);
                    list1.Add(innerMost);
                }
                else
                {
                    list1.Add(newCanvas);
                }
                
            }
            return list1;
        }

        /// <summary>
        /// A negative product means the content and the imageable area have opposite orientations,
        /// so the content is turned 90 degrees and its sides are swapped for the fit. For 800 by
        /// 600 content on a 600 by 800 area, (200)·(−200) &lt; 0 gives scale min(600/600, 800/800)
        /// = 1, where the unrotated fit would be min(600/800, 800/600) = 0.75. A square side on
        /// either gives 0, so no rotation.
        /// </summary>
        public static double CalculateScale(double width, double height, PrintCapabilities capabilities, ref bool widthMoreThanHeight)
        {
            double scale = 1;
            if ((width - height) * (capabilities.PageImageableArea.ExtentWidth - capabilities.PageImageableArea.ExtentHeight) < 0)
            {
                widthMoreThanHeight = true;
                scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / height, capabilities.PageImageableArea.ExtentHeight / width);
            }
            else
            {
                widthMoreThanHeight = false;
                scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / width, capabilities.PageImageableArea.ExtentHeight / height);
            }
            return scale;
        }

        public static Canvas CreateWholePaper(PrintCapabilities capabilities, Canvas printableCanvas)
        {
            // Rotation goes in before scaling, and LayoutTransform lets the measured size reflect
            // the rotated, scaled bounds; children added after assignment still apply because the
            // group is shared.
            TransformGroup tg = new TransformGroup();
            ScaleTransform st = new ScaleTransform();
            RotateTransform rt = new RotateTransform();
            bool widthMoreThanHeight = false;
            double scale = CalculateScale(printableCanvas.Width, printableCanvas.Height, capabilities, ref widthMoreThanHeight);
            if (widthMoreThanHeight)
            {
                rt.Angle = 90;
            }
            tg.Children.Add(rt);
            printableCanvas.LayoutTransform = tg;
            st.ScaleX = scale;
            st.ScaleY = scale;
            tg.Children.Add(st);
            Size fitSize = new Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);
            printableCanvas.Measure(fitSize);
            return CreatePaper(capabilities, printableCanvas);
        }

        public static Canvas CreatePaper(PrintCapabilities capabilities, Canvas printCanvas)
        {
            Canvas whole = new Canvas();
            // The origin offset counts as the margin on both sides: an extent of 700 with origin
            // 50 gives paper 800 wide, with the page at left 50.
            whole.Width = capabilities.PageImageableArea.ExtentWidth + capabilities.PageImageableArea.OriginWidth * 2;
            whole.Height = capabilities.PageImageableArea.ExtentHeight + capabilities.PageImageableArea.OriginHeight * 2;
            whole.Children.Add(printCanvas);
            Canvas.SetLeft(printCanvas, capabilities.PageImageableArea.OriginWidth);
            Canvas.SetTop(printCanvas, capabilities.PageImageableArea.OriginHeight);
            return whole;
        }

        /// <summary>
        /// Returns the arranged element itself, not a canvas; pageIndex must be within the list.
        /// </summary>
        public static FrameworkElement DealWithElementsInPage(List<FrameworkElement> pages, int pageIndex, PrintCapabilities capabilities)
        {
            FrameworkElement fe = pages[pageIndex];
            ArrangePage(ref fe);
            Canvas newCanvas = CreatePrintableCanvas(ref fe);
            return fe;
        }

        public static Canvas CreatePrintableCanvas(ref FrameworkElement fe)
        {
            Canvas newCanvas = new Canvas();
            // These explicit sizes are what CreateWholePaper passes to CalculateScale.
            newCanvas.Width = fe.ActualWidth;
            newCanvas.Height = fe.ActualHeight;
            PastePageOnCanvas(fe, newCanvas);
            return newCanvas;
        }
    }
}
