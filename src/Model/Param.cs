using System.Windows.Controls;
using ValdaTia.Helper;

namespace ValdaTia.Model
{
    /// <summary>
    /// Settings shared by all screens through App.GParam. Language, Currency and Vat hold these
    /// defaults until the company data are read.
    /// </summary>
    public class Param
    {
        public Customer ActCustomer { get; set; }
        public Enrollment EditEnrollment { get; set; }
        public bool GotoEvent { get; set; }
        public Currency Currency { get; set; } = new Currency("EUR");
        public Language Language { get; set; } = Auxiliary.GetLanguage("en");
        public float Vat { get; set; }
        public TabControl ParentTabC { get; set; }
        public TextBlock StatusBarTB { get; set; }
    }
}
