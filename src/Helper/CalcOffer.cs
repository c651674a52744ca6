/*
 * Averages a price factor over a number of cycles, where the factor drops by offer percent every
 * steps cycles but never below 1 - limit/100. Values are returned as mean factors per cycle.
 */
namespace ValdaTia.Helper
{
    public class CalcOffer
    {
        #region Properties

        /// <summary>
        /// fact, sum and check persist across calls, so each CalcStep call continues from the state
        /// left by the previous one.
        /// </summary>
        private float fact { get; set; }
        private float sum { get; set; }
        private bool check { get; set; }
        private float offer { get; set; }
        private float limit { get; set; }
        private int steps { get; set; }

        #endregion


        #region Constructor

        public CalcOffer(float _offer, float _limit, int _steps)
        {
            fact = 1; sum = 0; check = true;
            offer = _offer; limit = _limit; steps = _steps;
        }

        #endregion


        #region Method

        public float CalcStep(int cycle)
        {
            if (cycle < 1)
                return sum;
            for (int k = 1; k <= cycle; k++)
            {
                // A steps value of 0 throws DivideByZeroException here while check is still true.
                // For offer 10, limit 30, steps 2 and cycle 4, fact goes 1, 0.9, 0.9, 0.81, giving
                // sum 3.61 and a result of 0.9025.
                if (check && (k % steps == 0))
                {
                    float cut = fact * offer / 100f;
                    float floor = 1f - limit / 100f;
                    if (floor < fact - cut)
                        fact -= cut;
                    else
                    {
                        fact = floor;
                        // Once the floor is reached, the factor stays fixed for all later cycles.
                        check = false;
                    }
                }
                sum += fact;
            }
            return sum / cycle;
        }

        #endregion
    }
}
