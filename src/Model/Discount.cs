namespace ValdaTia.Model
{
    /// <summary>
    /// A discount offer: Offer percent off every Step days, down to at most Limit percent.
    /// </summary>
    public class Discount : BaseIT
    {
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
    }
}
