/*
 * Holds the settings of one discount (Offer, Limit, Step, Day) and the result texts Factor and Sum
 * as bindable properties. Each setter raises a change notification only when the new value differs
 * from the stored one. Title is fixed once the object is built.
 */
using ValdaTia.Model;

namespace ValdaTia.Helper
{
    /// <summary>
    /// Values of one discount drawn by ChartOffer. Factor and Sum are the texts ChartOffer writes
    /// for Day; Apply tells the caller that the values are to be saved.
    /// </summary>
    public class ChartData : BaseNotify
    {
        /// <summary>
        /// Values go through the setters, so each one that differs from its field's default raises
        /// a notification here; an Offer of 0 or a Day of 0 raises none.
        /// </summary>
        public ChartData(string title, float offer, float limit, int step, int day)
        {
            Title = title;
            Offer = offer;
            Limit = limit;
            Step = step;
            Day = day;
        }

        public string Title { get; private set; }
        /// <summary>
        /// A plain auto-property with no notification, so a binding does not see a change made in
        /// code.
        /// </summary>
        public bool Apply { get; set; }
        private float _Offer;
        public float Offer
        {
            get { return _Offer; }
            set { if (value != _Offer) { _Offer = value; OnPropertyChanged("Offer"); } }
        }
        private float _Limit;
        public float Limit
        {
            get { return _Limit; }
            set { if (value != _Limit) { _Limit = value; OnPropertyChanged("Limit"); } }
        }
        private int _Step;
        public int Step
        {
            get { return _Step; }
            set { if (value != _Step) { _Step = value; OnPropertyChanged("Step"); } }
        }
        private int _Day;
        public int Day
        {
            get { return _Day; }
            set { if (value != _Day) { _Day = value; OnPropertyChanged("Day"); } }
        }
        /// <summary>
        /// Factor and Sum stay null until something assigns them.
        /// </summary>
        private string _Factor;
        public string Factor
        {
            get { return _Factor; }
            set { if (value != _Factor) { _Factor = value; OnPropertyChanged("Factor"); } }
        }
        private string _Sum;
        public string Sum
        {
            get { return _Sum; }
            set { if (value != _Sum) { _Sum = value; OnPropertyChanged("Sum"); } }
        }
    }
}
