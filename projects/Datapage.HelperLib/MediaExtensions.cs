#region Using Directives

using System;
using System.Windows;
using System.Windows.Media.Media3D;

#endregion // Using Directives

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Extended Methods for handling common WPF Media primitives like Vector, Point, Rect and Matrix.
    /// </summary>
    public static class MediaExtensions
    {
        /// <summary>
        /// Every element is 0, including M44, so this is not the identity matrix. It serves as a
        /// sentinel for an unset transform.
        /// </summary>
        public static readonly Matrix3D ZeroMatrix3D = new Matrix3D(/* M11 & M12 & M13 & M14, M21, M22, M23, M24 */
                                                                    0, 0, 0, 0, 0, 0, 0, 0,
                                                                    /* M31, M32, M33, M34, */
                                                                    0, 0, 0, 0, /* OffsetX, OffsetY, OffsetZ, M44 */
                                                                    0, 0, 0, 0);
        public static readonly Point3D ZeroPoint3D = new Point3D(0, 0, 0);
        /// <summary>
        /// A sentinel for an unset 3D point. Any single NaN component already makes IsNaN return
        /// true.
        /// </summary>
        public static readonly Point3D NaNPoint3D = new Point3D(Double.NaN, Double.NaN, Double.NaN);

        public static readonly Point ZeroPoint = new Point(0, 0);
        public static readonly Point NaNPoint = new Point(Double.NaN, Double.NaN);

        public static readonly Rect ZeroRect = new Rect(0, 0, 0, 0);
        public static readonly Rect NaNRect = new Rect(Double.NaN, Double.NaN, Double.NaN, Double.NaN);
        /// <summary>
        /// An extension method to check if a given matrix is ZERO or not.
        /// </summary>
        /// <param name="matrix3d"></param>
        /// <returns></returns>
        public static bool IsZero(this Matrix3D matrix3d)
        {
            if (Object.ReferenceEquals(matrix3d, ZeroMatrix3D))
                return true;
            // All sixteen fields must pass, M44 included, so an identity matrix (M44 = 1) is never
            // reported as zero; only an all-zero matrix is, within whatever DPApplication.IsZero
            // accepts as zero.
            return (DPApplication.IsZero(matrix3d.M11) && DPApplication.IsZero(matrix3d.M12) &&
                    DPApplication.IsZero(matrix3d.M13) && DPApplication.IsZero(matrix3d.M14) &&
                    DPApplication.IsZero(matrix3d.M21) && DPApplication.IsZero(matrix3d.M22) &&
                    DPApplication.IsZero(matrix3d.M23) && DPApplication.IsZero(matrix3d.M24) &&
                    DPApplication.IsZero(matrix3d.M31) && DPApplication.IsZero(matrix3d.M32) &&
                    DPApplication.IsZero(matrix3d.M33) && DPApplication.IsZero(matrix3d.M34) &&
                    DPApplication.IsZero(matrix3d.OffsetX) && DPApplication.IsZero(matrix3d.OffsetY) &&
                    DPApplication.IsZero(matrix3d.OffsetZ) && DPApplication.IsZero(matrix3d.M44));
        }

        /// <summary>
        /// An extension method to check if a given Point is ZERO or not.
        /// </summary>
        /// <param name="point3d"></param>
        /// <returns></returns>
        public static bool IsZero(this Point3D point3d)
        {
            if (Object.ReferenceEquals(point3d, ZeroPoint3D))
                return true;
            return (DPApplication.IsZero(point3d.X) && DPApplication.IsZero(point3d.Y) && DPApplication.IsZero(point3d.Z));
        }

        /// <summary>
        /// An extension method to check if a given Point has WPF's default NaN or not.
        /// </summary>
        /// <param name="point3d"></param>
        /// <returns></returns>
        public static bool IsNaN(this Point3D point3d)
        {
            if (Object.ReferenceEquals(point3d, NaNPoint3D))
                return true;
            // Unlike IsZero, which needs every component to be zero, this is an OR test. A point
            // such as (1, NaN, 2) counts as NaN, so one bad coordinate marks the whole point as
            // unset.
            return (Double.IsNaN(point3d.X) || Double.IsNaN(point3d.Y) || Double.IsNaN(point3d.Z));
        }

        /// <summary>
        /// An extension method to check if a given Point is ZERO or not.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static bool IsZero(this Point point)
        {
            if (Object.ReferenceEquals(point, ZeroPoint))
                return true;
            return (DPApplication.IsZero(point.X) && DPApplication.IsZero(point.Y));
        }

        /// <summary>
        /// An extension method to check if a given Point has WPF's default NaN or not.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static bool IsNaN(this Point point)
        {
            if (Object.ReferenceEquals(point, NaNPoint))
                return true;
            // One NaN coordinate is enough to treat the point as unset.
            return (Double.IsNaN(point.X) || Double.IsNaN(point.Y));
        }

        /// <summary>
        /// An extension method Equality Comparer for Point object.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool PointEquals(this Point point, Point value)
        {
            if (Object.ReferenceEquals(point, value))
                return true;

            // The points are compared through the difference of each coordinate, so they match
            // when both differences fall inside the zero tolerance of DPApplication.IsZero. For
            // example, (1.0, 2.0) against (1.0, 2.0 + d) is equal exactly when d counts as zero
            // there.
            return (DPApplication.IsZero(point.X - value.X) &&
                    DPApplication.IsZero(point.Y - value.Y));
        }

        /// <summary>
        /// An extension method to check if a given Rect is ZERO or not.
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static bool IsZero(this Rect rect)
        {
            if (Object.ReferenceEquals(rect, ZeroRect))
                return true;
            // Position and size must all be zero. An empty-area rect placed away from the origin,
            // such as (5, 5, 0, 0), is not zero.
            return (DPApplication.IsZero(rect.X) && DPApplication.IsZero(rect.Y) &&
                    DPApplication.IsZero(rect.Width) && DPApplication.IsZero(rect.Height));
        }

        /// <summary>
        /// An extension method to check if a given Rect is WPF's default of NaN or not.
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static bool IsNaN(this Rect rect)
        {
            if (Object.ReferenceEquals(rect, NaNRect))
                return true;
            // Any NaN among X, Y, Width or Height marks the rect as unset, even if the other
            // values are valid.
            return (Double.IsNaN(rect.X) || Double.IsNaN(rect.Y) || Double.IsNaN(rect.Width) || Double.IsNaN(rect.Height));
        }

        /// <summary>
        /// An extension method Equality Comparer for Rect object.
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool RectEquals(this Rect rect, Rect value)
        {
            if (Object.ReferenceEquals(rect, value))
                return true;

            // Each of the four fields is compared separately by its difference. For example, rects
            // (0, 0, 10, 10) and (0, 0, 10, 10.5) differ only in Height, by 0.5, and are equal
            // only if DPApplication.IsZero accepts 0.5.
            return (DPApplication.IsZero(rect.X - value.X) &&
                    DPApplication.IsZero(rect.Y - value.Y) &&
                    DPApplication.IsZero(rect.Width - value.Width) &&
                    DPApplication.IsZero(rect.Height - value.Height));
        }
    }
}
