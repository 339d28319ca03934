/*
 * Supplies the sample-size factors that control-limit formulas use, plus critical values of the F
 * and chi-squared distributions. For small sizes the factor accessors read private arrays indexed
 * directly by size. Past each array's guard, some accessors switch to a closed-form expression and
 * others return 0. C_Table picks an accessor by TType, and lookd2star builds its estimate on
 * C_Table's d2 and d3. lookf and lookchi interpolate linearly between tabulated degrees of
 * freedom, and lookchi uses a formula above 28. All members are static, and no member writes the
 * arrays after they are initialized.
 */
using System;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Describe analog formulas for SPC tables
    /// </summary>
    public class SPCTables
    {
        /// <summary>
        /// Each table is indexed directly by sample size. Entries 0 and 1 are zero placeholders, so
        /// index 2 is the smallest real subgroup. Table lengths differ (E2 has 16, AT2 13),
        /// and each accessor's guard must stay within its own table. Negative sizes throw.
        /// </summary>
        private static double[] table_A2 = new[]       {0.000, 0.000,  1.880,    1.023,   0.729,   0.577,   0.483,    0.419,  0.373,   0.337,   0.308,   0.285,   0.266,   0.249,   0.235,   0.223,   0.212,   0.203,   0.194,   0.187,   0.180,   0.173,   0.167,   0.162,   0.157,   0.153};
        private static double[] table_A3 = new[]       {0.000, 0.000,  2.659,    1.954,   1.628,   1.427,   1.287,    1.182,  1.099,   1.032,   0.975,   0.927,   0.886,   0.850,   0.817,   0.789,   0.763,   0.739,   0.718,   0.698,   0.680,   0.663,   0.647,   0.633,   0.619,   0.606};
        private static double[] table_c4 = new[]       {0.000, 0.000,  0.7979,   0.8862,  0.9213,  0.9400,  0.9515,   0.9594, 0.9650,  0.9693,  0.9727,  0.9754,  0.9776,  0.9794,  0.9810,  0.9823,  0.9835,  0.9845,  0.9854,  0.9862,  0.9869,  0.9876,  0.9882,  0.9887,  0.9892,  0.9896};
        private static double[] table_B4 = new[]       {0.000, 0.000,  3.267,    2.568,   2.266,   2.089,   1.970,    1.882,  1.815,   1.761,   1.716,   1.679,   1.646,   1.618,   1.594,   1.572,   1.552,   1.534,   1.518,   1.503,   1.490,   1.477,   1.466,   1.455,   1.445,   1.435};
        private static double[] table_d2 = new[]       {0.000, 0.000,  1.128,    1.693,   2.059,   2.326,   2.534,    2.704,  2.847,   2.970,   3.078,   3.173,   3.258,   3.336,   3.407,   3.472,   3.532,   3.588,   3.640,   3.689,   3.735,   3.778,   3.819,   3.858,   3.895,   3.931};
        private static double[] table_D4 = new[]       {0.000, 0.000,  3.267,    2.574,   2.282,   2.115,   2.004,    1.924,  1.864,   1.816,   1.777,   1.744,   1.716,   1.692,   1.671,   1.652,   1.636,   1.621,   1.608,   1.597,   1.586,   1.575,   1.566,   1.557,   1.548,   1.541};
        private static double[] table_E2 = new[]       {0.000, 0.000,  2.660,    1.772,   1.457,   1.290,   1.184,    1.109,  1.054,   1.010,   0.975,   0.946,   0.921,   0.899,   0.881,   0.864};
        private static double[] table_AT2 = new[]      {0.000, 0.000,  1.880,    1.187,   0.796,   0.691,   0.548,    0.508,  0.433,   0.412,   0.362,   0.350,   0.320};
        private static double[] table_d3 = new[]       {0.000, 0.000,  0.853,    0.888,   0.880,   0.864,   0.848,    0.833,  0.820,   0.808,   0.797,   0.787,   0.778,   0.770,   0.762,   0.755,   0.749,   0.743,   0.738,   0.733,   0.729,   0.724,   0.720,   0.716,   0.712,   0.709};

        /// <summary>
        /// Calculates A2 constant
        /// </summary>
        /// <param name="size">Sample size</param>
        /// <returns>A2 constant</returns>
        public static double A2(int size)
        {
            // Above 25 the table is skipped. For example, size 36 gives 3 / 6 = 0.5.
            if (size > 25)
            {
                return 3.0 / Math.Sqrt(size);
            }

            return table_A2[size];
        }

        /// <summary>
        /// Calculates A3 constant
        /// </summary>
        /// <param name="size">Sample size</param>
        /// <returns>A3 constant</returns>
        public static double A3(int size)
        {
            if (size > 25)
            {
                // This uses c4's own closed form for large sizes, not the gamma-based c_4 that
                // C_Table uses for the same case, so the two paths can differ slightly.
                return 3.0 / (c4(size) * Math.Sqrt(size));
            }

            return table_A3[size];
        }

        /// <summary>
        /// Calculates AT2 constant
        /// </summary>
        /// <param name="size">Sample size</param>
        /// <returns>AT2 constant</returns>
        public static double AT2(int size)
        {
            // Sizes above 12 fall outside the 13-entry AT2 table and yield 0 rather than an
            // approximation.
            if (size > 12)
            {
                return 0.0;
            }

            return table_AT2[size];
        }

        /// <summary>
        /// Calculates B4 constant
        /// </summary>
        /// <param name="size">Sample size</param>
        /// <returns>B4 constant</returns>
        public static double B4(int size)
        {
            if (size > 25)
            {
                // For example, size 26 gives c4 = 100/101 ≈ 0.9901, sqrt(50) ≈ 7.071, and 1 + 3 /
                // 7.001 ≈ 1.4285.
                return 1.0 + 3.0 / (c4(size) * Math.Sqrt(2.0 * (size - 1.0)));
            }

            return table_B4[size];
        }

        /// <summary>
        /// Calculates c4 constant
        /// </summary>
        /// <param name="size">Sample size</param>
        /// <returns>c4 constant</returns>
        public static double c4(int size)
        {
            if (size > 25)
            {
                // For example, size 26 gives 4·25 / 101 ≈ 0.9901, which continues the table's last
                // entry of 0.9896 at size 25.
                return 4.0 * (size - 1.0) / (4.0 * size - 3.0);
            }

            return table_c4[size];
        }

        /// <summary>
        /// Calculates d2 constant
        /// </summary>
        /// <param name="size">Sample size</param>
        /// <returns>d2 constant</returns>
        public static double d2(int size)
        {
            if (size > 25)
            {
                // There is no large-size formula for d2, so callers get 0 and must not divide by
                // it unchecked.
                return 0.0;
            }

            return table_d2[size];
        }

        /// <summary>
        /// Calculates D4 constant
        /// </summary>
        /// <param name="size">Sample size</param>
        /// <returns>D4 constant</returns>
        public static double D4(int size)
        {
            // table_D4 has 26 entries (indices 0 to 25), so the Length check matches the size
            // guard.
            if (size > 25 || size >= table_D4.Length)
            {
                return 0.0;
            }

            return table_D4[size];
        }

        /// <summary>
        /// Calculates E2 constant
        /// </summary>
        /// <param name="size">Sample size</param>
        /// <returns>E2 constant</returns>
        public static double E2(int size)
        {
            // E2 has 16 entries, indices 0 to 15, so this guard exactly fits the table.
            if (size > 15)
            {
                return 0.0;
            }

            return table_E2[size];
        }

        /// <summary>
        /// Calculates d3 constant
        /// </summary>
        /// <param name="size">Sample size</param>
        /// <returns>d3 constant</returns>
        public static double d3(int size)
        {
            // The guard stops at 23 although table_d3 runs to index 25, so sizes 24 and 25 return
            // 0 here.
            if (size > 23)
            {
                return 0.0;
            }

            return table_d3[size];
        }

        /// <summary>
        /// Calculates c4 constant
        /// </summary>
        /// <param name="k">k number of subsets</param>
        /// <returns>c4 constant</returns>
        public static double c_4(int k)
        {
            // Below 2 the gamma expression has no meaning, so 0 is returned instead.
            if (k < 2)
                return 0;
            // The ratio of the two gamma terms is formed as exp of the difference of their Lgamma
            // results. For k = 2 the leading factor is sqrt(2) ≈ 1.414.
            return Math.Sqrt(2 / (k - 1.0)) * Math.Exp(SPCDistFunction.Lgamma(k / 2.0) - SPCDistFunction.Lgamma((k - 1.0) / 2.0));
        }

        /// <summary>
        /// Calculates A2,A,B4,D4 constants
        /// </summary>
        /// <param name="T_Typ">constant type</param>
        /// <param name="OPS">OPS points per subgroup</param>
        /// <returns>constant</returns>
        public static double C_Table(TType T_Typ, int OPS)
        {
            // Below 26, each type maps to its accessor. T_c4 is the exception: it always uses the
            // gamma-based c_4, never table_c4. A negative OPS reaches the array accessors, which
            // then throw.
            if (OPS < 26)
                switch (T_Typ)
                {
                    case TType.T_A2: return A2(OPS);
                    case TType.T_AT2: return OPS > 12 ? 0 : AT2(OPS);
                    case TType.T_A3: return A3(OPS);
                    case TType.T_B4: return B4(OPS);
                    case TType.T_d2: return d2(OPS);
                    case TType.T_d3: return d3(OPS);
                    case TType.T_D4: return D4(OPS);
                    case TType.T_c4: return c_4(OPS);
                }
            else
                switch (T_Typ)
                {
                    // From 26 on, only A3, B4 and c4 have values, all built on c_4. Every other
                    // type falls through to the final 0.
                    case TType.T_A3: return 3.0 / (c_4(OPS) * Math.Sqrt(OPS));
                    case TType.T_B4: return 1.0 + 3.0 / (c_4(OPS) * Math.Sqrt(2 * (OPS - 1.0)));
                    case TType.T_c4: return c_4(OPS);
                };

            // This 0 is also returned for any TType that neither switch handles.
            return 0;
        }

        /// <summary>
        /// D2 table function
        /// </summary>
        /// <param name="m">number of subgroups</param>
        /// <param name="g">Pooled Sigma is computed from g subgroups</param>
        /// <param name="v">find the appropriate value of v</param>
        /// <returns>coefficient; -1 - function error</returns>
        public static double lookd2star(int m, int g, ref double v)
        {
            // Both arrays are stored as integers scaled by 100 and by 10. Row g-1 selects the
            // pooled-subgroup count, and column m-2 selects sizes 2 to 4.
            int[,] as_d2a = new int[,] { { 141, 191, 224 }, { 128, 181, 215 }, { 123, 177, 212 }, { 121, 175, 211 } };
            int[,] as_Vd2 = new int[,] { { 10, 20, 29 }, { 19, 38, 57 }, { 28, 57, 84 }, { 37, 75, 112 } };
            double d2, d3, K;

            // Every error path returns -1 and leaves v as the caller passed it.
            if (m < 2 || g < 1)
                return -1;
            // Only m of 2 to 4 with g of 1 to 4 uses the lookup arrays. For example, m = 3 and g =
            // 2 give v = 3.8 and a result of 1.81. A small m with g of 5 or more takes the formula
            // below.
            if (m < 5 && g < 5)
            {
                v = 0.1 * as_Vd2[g - 1, m - 2];
                return 0.01 * as_d2a[g - 1, m - 2];
            }
            // C_Table has d2 only up to size 25, so larger sizes are rejected.
            if (m > 25)
            {
                 return -1; /* error */
            }
            d2 = C_Table(TType.T_d2, m);
            d3 = C_Table(TType.T_d3, m);
            K = d3 / d2;
            // For example, m = 5 and g = 1 give d2 = 2.326 and d3 = 0.864, so K ≈ 0.3715. Then v =
            // 1 / (-2 + 2·sqrt(1.276)) ≈ 3.858, and the return is 2.326 · (1 + 1/15.43) ≈ 2.477.
            v = 1.0 / (-2.0 + 2.0 * Math.Sqrt(1 + 2 * K * K / g));
            return d2 * (1.0 + 1.0 / (4 * v));
        }

        /// <summary>
        /// F distribution percentage points (upper or lower 5% and 25%).
        /// Returns the percentage of the one-tailed distribution in degrees of freedom v1, v2 (F distribution).
        /// </summary>
        /// <param name="prob">significance level</param>
        /// <param name="v1">degrees of freedom</param>
        /// <param name="v2">degrees of freedom</param>
        /// <returns>critical value</returns>
        public static double lookf(CHI prob, double v1, double v2)
        {
            // The lower point is the reciprocal of the upper CHI_05 point with the degrees of
            // freedom swapped. The inner call never recurses again, and any other prob value reads
            // table_f25.
            if (prob == CHI.CHI_95)
            {
                return 1.0 / lookf(CHI.CHI_05, v2, v1);
            }
            int y1 = 0, y2 = 0;
            double x1, x2, x, lowerRowLeft, lowerRowRight;
            // Degrees of freedom below 1 are clamped to the first breakpoint, so interpolation
            // never extrapolates below the tables.
            if (v1 < 1.0)
                v1 = 1.0;
            if (v2 < 1.0)
                v2 = 1.0;
            // Each loop finds the index y whose breakpoints table_finds[y] and table_finds[y+1]
            // bracket the value. For example, v1 = 11 gives y1 = 9, between 10 and 12. A value
            // above 240 leaves the index at 17.
            for (y1 = 0; y1 < 17; y1++)
            {
                if (v1 <= table_finds[y1 + 1])
                    break; /* y tudy pricourochnij interpol dla degrees of freedom */
            }
            for (y2 = 0; y2 < 17; y2++)
            {
                if (v2 <= table_finds[y2 + 1])
                    break; /* y tudy pricourochnij interpol dla degrees of freedom */
            }
            // When both degrees of freedom exceed 240, the last cell is returned without
            // interpolation.
            if (y1 == 17 && y2 == 17)
            {
                if (prob == CHI.CHI_05)
                    return (table_f05[17, 17]);
                return (table_f25[17, 17]);
            }
            // When only v1 is beyond the table, the last column is used and the interpolation runs
            // along v2 alone. The v2 case below mirrors this.
            if (y1 == 17)
            {
                if (prob == CHI.CHI_05)
                {
                    x1 = table_f05[y2, 17];
                    x2 = table_f05[y2 + 1, 17];
                }
                else
                {
                    x1 = table_f25[y2, 17];
                    x2 = table_f25[y2 + 1, 17];
                }
                return x1 + (x2 - x1) * (v2 - table_finds[y2]) / (table_finds[y2 + 1] - table_finds[y2]);
            }
            if (y2 == 17)
            {
                if (prob == CHI.CHI_05)
                {
                    x1 = table_f05[17, y1];
                    x2 = table_f05[17, y1 + 1];
                }
                else
                {
                    x1 = table_f25[17, y1];
                    x2 = table_f25[17, y1 + 1];
                }
                return x1 + (x2 - x1) * (v1 - table_finds[y1]) / (table_finds[y1 + 1] - table_finds[y1]);
            }
            // The four corners are taken from rows y2 and y2+1 (v2) and columns y1 and y1+1 (v1).
            if (prob == CHI.CHI_05)
            {
                lowerRowLeft = table_f05[y2, y1];
                lowerRowRight = table_f05[y2, y1 + 1];
                x = table_f05[y2 + 1, y1];
                x1 = table_f05[y2 + 1, y1 + 1];
            }
            else
            {
                lowerRowLeft = table_f25[y2, y1];
                lowerRowRight = table_f25[y2, y1 + 1];
                x = table_f25[y2 + 1, y1];
                x1 = table_f25[y2 + 1, y1 + 1];
            }
            // Each row is first interpolated along v1, and x1 is reused for the upper row. The two
            // rows are then blended by v2's fractional position between its breakpoints, which are
            // unevenly spaced.
            x2 = lowerRowLeft + (lowerRowRight - lowerRowLeft) * (v1 - table_finds[y1]) / (table_finds[y1 + 1] - table_finds[y1]);
            x1 = x + (x1 - x) * (v1 - table_finds[y1]) / (table_finds[y1 + 1] - table_finds[y1]);
            return x2 + (x1 - x2) * (v2 - table_finds[y2]) / (table_finds[y2 + 1] - table_finds[y2]);
        }

        /// <summary>
        /// Chi Squared Distribution
        /// </summary>
        /// <param name="v"> number of degree of freedom</param>
        /// <param name="prob">significance level</param>
        /// <returns>critical value</returns>
        public static double lookchi(double v, CHI prob)
        {
            int mv;
            // Row 0 of table_chi serves CHI_05, and every other prob value reads row 1.
            int prnt = (prob == CHI.CHI_05) ? 0 : 1;

            double fv, u;
            if (v <= 1.0)
            {
                return (table_chi[prnt, 0]);
            }
            // Column j holds v = j + 1, so the shift gives the left column and fv the fraction
            // toward the next one. For example, v = 3.5 on row 0 gives 7.82 + 0.5·(9.49 − 7.82) =
            // 8.655.
            if (v <= 28)
            {
                /* y tudy pricourochnij interpol pr degree of freedom */
                v -= 1.0;
                mv = (int)v;
                fv = v - mv;
                return table_chi[prnt, mv] + fv * (table_chi[prnt, mv + 1] - table_chi[prnt, mv]);
            }
            // Above 28 this uses the normal approximation chi² ≈ (z + sqrt(2v − 1))² / 2, with z =
            // +1.645 for CHI_05 and −1.645 otherwise. For example, v = 30 gives u ≈ 9.326 and a
            // result of about 43.49.
            u = (prnt != 0 ? -1.645 : 1.645) + Math.Sqrt(2 * v - 1.0);

            return 0.5 * u * u;
        }

        /// <summary>
        /// There are 18 breakpoints, matching the 18 rows and columns of both F tables. Because the
        /// gaps widen, lookf divides by each actual gap instead of a fixed step.
        /// </summary>
        private static int[] table_finds = new[]{  1,2,3,4,5,6,7,8,9,10,12,15,20,24,30,60,120,240};
        /// <summary>
        /// Rows follow the table_finds position of v2, and columns follow that of v1.
        /// </summary>
        private static double[,] table_f25 = new[,]
        {
            {5.83,7.50,8.20,8.58,8.82,8.98,9.10,9.19,9.26,9.32,9.41,9.49,9.58,9.63,9.67,9.76,9.80,9.85},
            {2.57,3.00,3.15,3.23,3.28,3.31,3.34,3.35,3.37,3.38,3.39,3.41,3.43,3.43,3.44,3.46,3.47,3.48},
            {2.02,2.28,2.36,2.39,2.41,2.42,2.43,2.44,2.44,2.44,2.45,2.46,2.46,2.46,2.47,2.47,2.47,2.47},
            {1.81,2.00,2.05,2.06,2.07,2.08,2.08,2.08,2.08,2.08,2.08,2.08,2.08,2.08,2.08,2.08,2.08,2.08},
            {1.69,1.85,1.88,1.89,1.89,1.89,1.89,1.89,1.89,1.89,1.89,1.89,1.88,1.88,1.88,1.87,1.87,1.87},
            {1.62,1.76,1.78,1.79,1.79,1.78,1.78,1.78,1.77,1.77,1.77,1.76,1.76,1.75,1.75,1.74,1.74,1.74},
            {1.57,1.70,1.72,1.72,1.71,1.71,1.70,1.70,1.69,1.69,1.68,1.68,1.67,1.67,1.66,1.65,1.65,1.65},
            {1.54,1.66,1.67,1.66,1.66,1.65,1.64,1.64,1.64,1.63,1.62,1.62,1.61,1.60,1.60,1.59,1.58,1.58},
            {1.51,1.62,1.63,1.63,1.62,1.61,1.60,1.60,1.59,1.59,1.58,1.57,1.56,1.56,1.55,1.54,1.53,1.53},
            {1.49,1.60,1.60,1.59,1.59,1.58,1.57,1.56,1.56,1.55,1.54,1.53,1.52,1.52,1.51,1.50,1.49,1.48},
            {1.46,1.56,1.56,1.55,1.54,1.53,1.52,1.51,1.51,1.50,1.49,1.48,1.47,1.46,1.45,1.44,1.43,1.42},
            {1.43,1.52,1.52,1.51,1.49,1.48,1.47,1.46,1.46,1.45,1.44,1.43,1.41,1.41,1.40,1.38,1.37,1.36},
            {1.40,1.49,1.48,1.47,1.45,1.44,1.43,1.42,1.41,1.40,1.39,1.37,1.36,1.35,1.34,1.32,1.31,1.29},
            {1.39,1.47,1.46,1.44,1.43,1.41,1.40,1.39,1.38,1.38,1.36,1.35,1.33,1.32,1.31,1.29,1.28,1.26},
            {1.38,1.45,1.44,1.42,1.41,1.39,1.38,1.37,1.36,1.35,1.34,1.32,1.30,1.29,1.28,1.26,1.24,1.23},
            {1.35,1.42,1.41,1.38,1.37,1.35,1.33,1.32,1.31,1.30,1.29,1.27,1.25,1.24,1.22,1.19,1.17,1.15},
            {1.34,1.40,1.39,1.37,1.35,1.33,1.31,1.30,1.29,1.28,1.26,1.24,1.22,1.21,1.19,1.16,1.13,1.10},
            {1.32,1.39,1.37,1.35,1.33,1.31,1.29,1.28,1.27,1.25,1.24,1.22,1.19,1.18,1.16,1.12,1.08,1.00}
        };
        /// <summary>
        /// This table has the same layout as table_f25 and is read when prob is CHI_05.
        /// </summary>
        private static double[,] table_f05 = new[,]
        {
            {161,200,216,225,230,234,237,239,241,242,244,246,248,249,250,252,253,254},
            {18.5, 19.0, 19.2, 19.2, 19.3, 19.3, 19.4, 19.4, 19.4, 19.4, 19.4, 19.4, 19.4, 19.5, 19.5, 19.5, 19.5, 19.5},
            {10.1, 9.55, 9.28, 9.12, 9.01, 8.94, 8.89, 8.85, 8.81, 8.79, 8.74, 8.7, 8.66, 8.64, 8.62, 8.57, 8.55, 8.53},
            {7.71, 6.94, 6.59, 6.39, 6.26, 6.16, 6.09, 6.04, 6.00, 5.96, 5.91, 5.86, 5.8, 5.77, 5.75, 5.69, 5.66, 5.63},
            {6.61, 5.79, 5.41, 5.19, 5.05, 4.95, 4.88, 4.82, 4.77, 4.74, 4.68, 4.62, 4.56, 4.56, 4.53, 4.43, 4.40, 4.37},
            {5.99, 5.14, 4.76, 4.53, 4.39, 4.28, 4.21, 4.15, 4.10, 4.06, 4.00, 3.94, 3.87, 3.84, 3.81, 3.74, 3.70, 3.67},
            {5.59, 4.74, 4.35, 4.12, 3.97, 3.87, 3.79, 3.73, 3.68, 3.64, 3.57, 3.51, 3.44, 3.41, 3.38,3.30, 3.27, 3.23},
            {5.32, 4.46, 4.07, 3.84, 3.69, 3.58, 3.50, 3.44, 3.39, 3.35, 3.28, 3.22, 3.15, 3.12, 3.08,3.01,2.97,2.93},
            {5.12, 4.26, 3.86, 3.63, 3.48, 3.37, 3.29, 3.23, 3.18, 3.14, 3.07, 3.01, 2.94, 2.90, 2.86, 2.79, 2.75, 2.71},
            {4.96, 4.10, 3.71, 3.48, 3.33, 3.22, 3.14, 3.07, 3.02, 2.98, 2.91, 2.84, 2.77, 2.74, 2.70, 2.62, 2.58, 2.54},
            {4.75, 3.89, 3.49, 3.26, 3.11, 3.00, 2.91, 2.85, 2.80, 2.75, 2.69, 2.62, 2.54, 2.51, 2.47, 2.38, 2.34, 2.30},
            {4.54, 3.68, 3.29, 3.06, 2.90, 2.79, 2.71, 2.64, 2.59, 2.54, 2.48, 2.40, 2.33, 2.29, 2.25,2.16,2.11,2.07},
            {4.35, 3.49, 3.10, 2.87, 2.71, 2.60, 2.51, 2.45, 2.39, 2.35, 2.28, 2.20, 2.12, 2.08, 2.04, 1.95, 1.90, 1.84},
            {4.26, 3.40, 3.01, 2.78, 2.62, 2.51, 2.42, 2.36, 2.30, 2.25, 2.18, 2.11, 2.03, 1.98, 1.94, 1.84, 1.79, 1.73},
            {4.17, 3.32, 2.92, 2.69, 2.53, 2.42, 2.33, 2.27, 2.21, 2.16, 2.09, 2.01, 1.93, 1.89, 1.84, 1.74, 1.68, 1.62},
            {4.00, 3.15, 2.76, 2.53, 2.37, 2.25, 2.17, 2.10, 2.04, 1.99, 1.92, 1.84, 1.75, 1.70, 1.65,1.53,1.47,1.39},
            {3.92, 3.07, 2.68, 2.45, 2.29, 2.18, 2.09, 2.02, 1.96, 1.91, 1.83, 1.75, 1.66, 1.61, 1.55,1.43,1.35,1.25},
            {3.84,3.00,2.60,2.37,2.21,2.10,2.01,1.94,1.88,1.83,1.75,1.67,1.57,1.52,1.46,1.32,1.22,1.00}
        };
        /// <summary>
        /// There are 30 columns per row. lookchi reads up to column 28 when interpolating and
        /// column 0 for v of 1 or less.
        /// </summary>
        private static double[,] table_chi = new[,]{{3.84, 5.99, 7.82, 9.49, 11.1, 12.6, 14.1, 15.5, 16.9, 18.3, 19.7, 21, 22.4, 23.7, 25, 26.3, 27.6, 28.9, 30.1, 31.4, 32.7, 33.9, 35.2, 36.4, 37.7, 38.9, 40.1, 41.3, 42.6, 43.8},
            { 0.00393, 0.103, 0.352, 0.711, 1.15, 1.64, 2.17, 2.73, 3.33, 3.94, 4.57, 5.23, 5.89, 6.57, 7.26, 7.96, 8.67, 9.39, 10.1, 10.9, 11.6, 12.3, 13.1, 13.8, 14.6, 15.4, 16.2, 16.9, 17.7, 18.5}};
    }
}
