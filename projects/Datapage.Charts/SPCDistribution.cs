namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Holds fitted distribution parameters and goodness-of-fit measures. The fields are public and
    /// mutable, and all of them start at zero.
    /// </summary>
    public class SPCDistribution
    {
        public double _a;
        public double _alpha;
        public double _beta;
        public double _sigma;
        public double _mu;
        public double _ksd;
        public double _ppcc;
        public double _score;

        public SPCDistribution()
        {
            _a = 0.0;    /*  parameters - default to normal */
            _alpha = 0.0;
            _beta = 0.0;
            _sigma = 0.0;
            _mu = 0.0;
            _ksd = 0.0;   /*  Kolmogroff Smirnof distance     */
            _ppcc = 0.0;   /*  Measure of Correlation                  */
            _score = 0.0;   /*  Measure of distance from center of 1000 attempts*/
        }
    }
}
