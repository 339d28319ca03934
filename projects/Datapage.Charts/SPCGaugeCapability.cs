/*
 * Computes gauge capability figures from repeated readings of one variable. Compute averages the
 * non-null readings and takes their sample standard deviation. It then derives Cg, Cgk and the
 * percentage offset of the mean from the tolerance midpoint, and stores them for the read-only
 * properties. When Compute returns false, the properties keep their earlier values.
 */
using System;
using System.Collections.Generic;
using DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class SPCGaugeCapability
    {
        public double Cg
        {
            get { return _cg; }
        }

        public double Cgk
        {
            get { return _cgk; }
        }

        public double AcPercent
        {
            get { return _acPercent; }
        }

        private double _cg, _cgk, _acPercent;
        /// <summary>
        /// Fraction of the tolerance width that Cg and Cgk set against the spread of the readings.
        /// </summary>
        private double _lamda = 0.2;


        #region Public Member Functions

        public bool Compute(List<Transaction> transactions, Variable variable)
        {
            // Only variable is null-checked, so transactions must not be null.
            if (variable == null || transactions.Count <= 1)
            {
                return false;
            }
            //Xr Bar
            double Xrb = 0;
            int n = 0;

            foreach (var transaction in transactions)
            {
                Transaction_Data data = transaction.GetTransactionData(variable);
                // A missing reading is skipped and does not count towards n.
                if (data == null || data.Data_Value == null) continue;
                double x = (double)data.Data_Value;
                Xrb += x;
                n++;
            }
            // With fewer than two usable readings, the n - 1 divisor below would be zero or less.
            if (n <= 1)
            {
                return false;
            }
            Xrb /= n;

            //σm
            double Sigm = 0;
            foreach (var transaction in transactions)
            {
                Transaction_Data data = transaction.GetTransactionData(variable);
                if (data == null || data.Data_Value == null) continue;
                double x = (double)data.Data_Value;
                Sigm += Math.Pow(x - Xrb, 2);
            }
            // Sample variance with an n - 1 divisor; readings 1, 2 and 3 give mean 2, squared sum
            // 2, variance 1 and Sigm 1.
            Sigm /= n - 1;
            Sigm = Math.Sqrt(Sigm);

            // A missing limit is read as 0.
            double USL = variable.USL ?? 0;
            double LSL = variable.LSL ?? 0;
            double bias = Math.Abs(Xrb - (USL + LSL) / 2);
            _cg = _lamda * (USL - LSL) / (6.0 * Sigm);
            // Cgk takes the mean's offset off half the allowed band. For example, USL 10, LSL 0,
            // mean 5.5 and Sigm 0.1 give bias 0.5, Cg = 2 / 0.6 ≈ 3.33, Cgk = (1 - 0.5) / 0.3 ≈
            // 1.67 and AcPercent 5.
            _cgk = (_lamda / 2.0 * (USL - LSL) - bias) / (3.0 * Sigm);
            _acPercent = Math.Round(bias / (USL - LSL) * 100, 2);
            return true;
        }

        #endregion
    }
}
