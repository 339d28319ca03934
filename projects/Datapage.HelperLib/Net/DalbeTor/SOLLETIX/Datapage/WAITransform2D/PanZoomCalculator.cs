/*
 * Keeps a 2D view state of pan, zoom and rotation for a window rectangle and turns it into two WPF
 * transforms: a matrix that translates by Pan and then scales by Zoom, followed by a rotation
 * about the window centre. The panning, zooming, rotating and fitting methods change the private
 * fields and then call OnPanZoomChanged once, which rebuilds both transforms and raises
 * PanZoomChanged. VisualWindow should be set first, since FitWindow and LocalZoomOut divide by its
 * size and rotation is taken about its centre. Save and Load persist the five numbers through a
 * DPSerializerNode.
 */
using System;
using System.ComponentModel;

using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.WAITransform2D
{
    /// <summary>
    /// Provide utils for pan and zoom handling
    /// </summary>
    public class PanZoomCalculator : ISerializableObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ObjectID { get; set; }
        /// <summary>
        /// Writes the five values under fixed keys; Load reads the same keys, so renaming one here
        /// stops saved data from loading.
        /// </summary>
        public void Save(DPSerializerNode serializerNode)
        {
            try
            {
                serializerNode.SaveData_Double("Pan.X", Pan.X);
                serializerNode.SaveData_Double("Pan.Y", Pan.Y);
                serializerNode.SaveData_Double("Rotate", Rotate);
                serializerNode.SaveData_Double("Zoom.X", Zoom.X);
                serializerNode.SaveData_Double("Zoom.Y", Zoom.Y);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }        
        }

        public void Load(DPSerializerNode serializerNode)
        {
            try
            {
                // Fields are set directly, not through the properties, so no event fires per
                // value; the transforms are rebuilt once at the end.
                currentPan.X = serializerNode.LoadData_Double("Pan.X");
                currentPan.Y = serializerNode.LoadData_Double("Pan.Y");

                currentRotate = serializerNode.LoadData_Double("Rotate");

                currentZoom.X = serializerNode.LoadData_Double("Zoom.X");
                currentZoom.Y = serializerNode.LoadData_Double("Zoom.Y");

                // When VisualWindow.IsZero() is true the transforms are not rebuilt here; they are
                // rebuilt when the VisualWindow setter next sees a changed rectangle.
                if (!VisualWindow.IsZero())
                {
                    OnPanZoomChanged();
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }  
        }
        /// <summary>
        /// Both transform objects are created once and changed in place by OnPanZoomChanged, so
        /// anyone holding a reference sees every update.
        /// </summary>
        private MatrixTransform _matrixTransform = new MatrixTransform();
        private RotateTransform _rotateTransform = new RotateTransform();

        public PanZoomCalculator()
        {
            currentZoom = new Point(1, 1);
            currentPan = new Point(0, 0);
            currentRotate = 0;
        }

        /// <summary>
        /// Resets to zoom 1, pan 0 and rotation 0, raising PanZoomChanged only when the state was
        /// not already within 1e-4 of that.
        /// </summary>
        public void Normalize()
        {
            if (!IsNormalized)
            {
                currentZoom = new Point(1, 1);
                currentPan = new Point(0, 0);
                currentRotate = 0;
                OnPanZoomChanged();
            }
        }
        /// <summary>
        /// Maps content to screen: pan, then zoom, then rotation. With Pan (10,0), Zoom (2,2) and
        /// Rotate 0, the point (5,5) becomes ((5+10)*2, 5*2) = (30,10).
        /// </summary>
        public Point Transform(Point pt)
        {
            return RotateTransform.Transform(MatrixTransform.Matrix.Transform(pt));
        }

        /// <summary>
        /// Applies the inverses in reverse order, so InverseTransform(Transform(p)) gives back p.
        /// </summary>
        public Point InverseTransform(Point pt)
        {
            return RotateTransform.Inverse.Transform(MatrixTransform.Inverse.Transform(pt));
        }

        public bool IsNormalized
        {
            get
            {
                // The 1e-4 tolerance absorbs the floating-point drift that repeated zoom
                // multiplications and divisions leave behind.
                return Math.Abs(currentZoom.X - 1.0) <= 1e-4 &&
                       Math.Abs(currentZoom.Y - 1.0) <= 1e-4 &&
                       Math.Abs(currentPan.X) <= 1e-4 && Math.Abs(currentPan.Y) <= 1e-4 &&
                       Math.Abs(currentRotate) <= 1e-4;
            }
        }

        /// <summary>
        /// Fit the area into window
        /// </summary>
        /// <param name="area"></param>
        public void FitWindow(Rect area)
        {

            // When rotated, the area is replaced by the axis-aligned bounding box of its rotated
            // corners so the whole rotated content fits; a 100x50 area turned 90° about its centre
            // becomes a 50x100 box.
            if (!DPApplication.IsZero(Rotate))
            {
                RotateTransform rt = new RotateTransform(Rotate, (area.Left + area.Right) / 2, (area.Top + area.Bottom) / 2);

                Point pt0 = rt.Transform(area.TopLeft);
                Point pt1 = rt.Transform(area.TopRight);

                Point pt2 = rt.Transform(area.BottomLeft);
                Point pt3 = rt.Transform(area.BottomRight);

                area.X = Math.Min(Math.Min(pt0.X, pt1.X), Math.Min(pt2.X, pt3.X));
                area.Y = Math.Min(Math.Min(pt0.Y, pt1.Y), Math.Min(pt2.Y, pt3.Y));

                area.Width = Math.Max(Math.Max(pt0.X, pt1.X), Math.Max(pt2.X, pt3.X)) - area.X;
                area.Height = Math.Max(Math.Max(pt0.Y, pt1.Y), Math.Max(pt2.Y, pt3.Y)) - area.Y;
            }

            // The smaller ratio makes both sides fit, so area needs non-zero width and height.
            // Window 800x600 and area (0,0,400,100) give zoom min(2,6)=2 and pan (800/2/2-200,
            // 600/2/2-50) = (0,100); the area centre (200,50) then maps to (400,300), the window
            // centre.
            double zoomFactor = Math.Min(_visualWindow.Width / area.Width, _visualWindow.Height / area.Height);
            currentZoom = new Point(zoomFactor, zoomFactor);
            currentPan = new Point(
                (_visualWindow.Width / zoomFactor / 2) - (area.X + area.Width / 2),
                (_visualWindow.Height / zoomFactor / 2) - (area.Y + area.Height / 2)
                );
            OnPanZoomChanged();
        }

        /// <summary>
        /// Panning from one point to another one
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        public void Panning(Point from, Point to)
        {
            // Points are un-rotated first so the drag is measured in the unrotated frame; dividing
            // by zoom turns screen distance into pan units, so a 20-pixel drag at zoom 2 moves Pan
            // by 10.
            if (!DPApplication.IsZero(Rotate))
            {
                from = RotateTransform.Inverse.Transform(from);
                to = RotateTransform.Inverse.Transform(to);
            }
            currentPan.X += (to.X - from.X) / currentZoom.X;
            currentPan.Y += (to.Y - from.Y) / currentZoom.Y;
            OnPanZoomChanged();
        }

        /// <summary>
        /// Zooming in/out by using mouse wheel
        /// </summary>
        /// <param name="zoomingCenter"></param>
        /// <param name="delta"></param>
        public void Zooming(Point zoomingCenter, double delta)
        {
            if (!DPApplication.IsZero(Rotate))
            {
                zoomingCenter = RotateTransform.Inverse.Transform(zoomingCenter);
            }

            // A delta close to zero returns without changing anything or raising the event.
            if (Math.Abs(delta) < 1e-5)
            {
                return;
            }

            Point beforeZoom = new Point(zoomingCenter.X / Zoom.X, zoomingCenter.Y / Zoom.Y);
            // The factor is 1.5^(delta/500): a wheel delta of 120 gives about 1.102 and -120 about
            // 0.907, so equal and opposite deltas cancel out.
            double factor = delta / 500.0;
            factor = Math.Pow(1.5, factor);
            currentZoom.X *= factor;
            currentZoom.Y *= factor;
            Point afterZoom = new Point(zoomingCenter.X / Zoom.X, zoomingCenter.Y / Zoom.Y);

            // Keeps the content under zoomingCenter fixed: since screen = (content + pan) * zoom,
            // shifting pan by center/newZoom - center/oldZoom puts the same content back under
            // that point.
            currentPan.X += afterZoom.X - beforeZoom.X;
            currentPan.Y += afterZoom.Y - beforeZoom.Y;
            OnPanZoomChanged();
        }

        public void Rotating(Point from, Point to)
        {
            if (!DPApplication.IsZero(Rotate))
            {
                from = RotateTransform.Inverse.Transform(from);
                to = RotateTransform.Inverse.Transform(to);
            }
            // Vector.AngleBetween(v1, v2) is the signed angle in degrees from 'to' to 'from', so
            // subtracting it adds the angle swept from 'from' to 'to' around the window centre.
            Vector v1 = to - MathUtils.GetRectCenterPoint(VisualWindow);
            Vector v2 = from - MathUtils.GetRectCenterPoint(VisualWindow);

            double radio = Vector.AngleBetween(v1, v2);

            currentRotate -= radio;
            OnPanZoomChanged();
        }

        public void LocalZoomOut(Rect zoomOutRect)
        {
            // Zooms so zoomOutRect fills the window, first keeping the rectangle's centre fixed on
            // screen as Zooming does, then shifting pan so that centre lands on the window centre.
            Point beforeZoom = MathUtils.GetRectCenterPoint(zoomOutRect);

            if (!DPApplication.IsZero(Rotate))
            {
                beforeZoom = RotateTransform.Inverse.Transform(beforeZoom);
            }

            beforeZoom = new Point(beforeZoom.X / Zoom.X, beforeZoom.Y / Zoom.Y);

            // With window 800x600 and rectangle 200x100 the factor is min(4,6)=4, so zoom is
            // multiplied by 4.
            double factor = Math.Min(_visualWindow.Width / zoomOutRect.Width, _visualWindow.Height / zoomOutRect.Height);

            currentZoom.X *= factor;
            currentZoom.Y *= factor;

            Point afterZoom = new Point(beforeZoom.X / Zoom.X, beforeZoom.Y / Zoom.Y);

            currentPan.X += afterZoom.X - beforeZoom.X;
            currentPan.Y += afterZoom.Y - beforeZoom.Y;

            Point center = MathUtils.GetRectCenterPoint(_visualWindow);
            if (!DPApplication.IsZero(Rotate))
            {
                center = RotateTransform.Inverse.Transform(center);
            }
            center = new Point(center.X / Zoom.X, center.Y / Zoom.Y);

            // Both points are divided by the new zoom, so this difference is in unscaled units,
            // the same units Pan uses.
            currentPan.X += center.X - afterZoom.X;
            currentPan.Y += center.Y - afterZoom.Y;

            OnPanZoomChanged();
        }

        #region Properties implement

        public Rect VisualWindow
        {
            get { return _visualWindow; }
            set
            {
                // Only a rectangle that RectEquals reports as different moves the rotation centre
                // and rebuilds the transforms, so assigning the same rectangle raises no event.
                if (!_visualWindow.RectEquals(value))
                {
                    _visualWindow = value;
                    _rotateTransform.CenterX = (_visualWindow.Left + _visualWindow.Right) / 2;
                    _rotateTransform.CenterY = (_visualWindow.Top + _visualWindow.Bottom) / 2;
                    OnPanZoomChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the pan
        /// </summary>
        public Point Pan
        {
            get { return currentPan; }
            set
            {
                // The setters compare exactly and raise PanZoomChanged only on a change; the
                // methods above write the fields directly and raise the event once per operation.
                if (currentPan != value)
                {
                    currentPan = value;
                    OnPanZoomChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the zoom
        /// </summary>
        public Point Zoom
        {
            get { return currentZoom; }
            set
            {
                if (currentZoom != value)
                {
                    currentZoom = value;
                    OnPanZoomChanged();
                }
            }
        }

        public double Rotate
        {
            get { return currentRotate; }
            set
            {
                if (currentRotate != value)
                {
                    currentRotate = value;
                    OnPanZoomChanged();
                }
            }
        }

        /// <summary>
        /// Gets the matrix transform associated with this transform
        /// </summary>
        public MatrixTransform MatrixTransform
        {
            get { return _matrixTransform; }
        }

        public RotateTransform RotateTransform
        {
            get { return _rotateTransform; }
        }

        #endregion

        /// <summary>
        /// Routed event raised when the <see cref="Pan"/>, <see cref="Zoom"/> or <see cref="Rotate"/> changes.
        /// </summary>
        public event RoutedEventHandler PanZoomChanged;

        protected void OnPanZoomChanged()
        {
            // The angle comes from currentRotate in degrees; the centre is set only by the
            // VisualWindow setter.
            _rotateTransform.Angle = currentRotate;

            Matrix m = Matrix.Identity;
            // Translate then Scale makes the matrix scale the panned point, so Pan is in unscaled
            // content units.
            m.Translate(Pan.X, Pan.Y);
            m.Scale(Zoom.X, Zoom.Y);

            _matrixTransform.Matrix = m;

            if (PanZoomChanged != null)
            {
                // Raised with RoutedEventArgs that carry no RoutedEvent, with this calculator as
                // sender.
                PanZoomChanged(this, new RoutedEventArgs());
            }
        }

        #region private members
        /// <summary>
        /// Zoom holds per-axis factors with 1 meaning no zoom, Rotate holds degrees, and Pan holds
        /// offsets applied before scaling.
        /// </summary>
        private Point currentPan;
        private Point currentZoom;
        private double currentRotate;
        private Rect _visualWindow;
        #endregion
    }
}
