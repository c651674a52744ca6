/*
 * Holds a currency code and five label strings built from it. Every setter is private, so the
 * constructor fixes all six values.
 */
namespace ValdaTia.Model
{
    public class Currency
    {
        public string Cur { get; private set; }
        public string BCur { get; private set; }
        public string PCur { get; private set; }
        public string IPCur { get; private set; }
        public string TPCur { get; private set; }
        public string OCur { get; private set; }

        public Currency(string currency)
        {
            Cur = currency;            
            // With currency "CZK" this gives "[CZK]", and the lines below give "Price [CZK]", "IP
            // [CZK]" and so on.
            BCur = "[" + currency + "]";
            PCur = "Price " + "[" + currency + "]";
            IPCur = "IP " + "[" + currency + "]";
            TPCur = "TP " + "[" + currency + "]";
            OCur = "Off " + "[" + currency + "]";
        }
    }
}
