/*
 * Shows the loans of one item: on load, LoanSL fills LoanCollect for Item's Id, any SQL error
 * message is shown, and the window binds to itself.
 */
using ValdaTia.Helper;
using ValdaTia.Model;
using ValdaTia.SqlLinq;
using System.Collections.ObjectModel;
using System.Windows;

namespace ValdaTia.WinView
{
    public partial class LoanItemWindow : Window
    {
        private ObservableCollection<Loan> _LoanCollect = new ObservableCollection<Loan>();
        private Item item;

        public Item Item { get => item; set => item = value; }
        public ObservableCollection<Loan> LoanCollect { get => _LoanCollect; set => _LoanCollect = value; }

        public LoanItemWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoanSL loanSL = new LoanSL();
            // Item must be set before the window loads, since its Id selects the loans.
            loanSL.SelectAll(Item.Id, LoanCollect);
            if (loanSL.Message != null)
                Auxiliary.ShowMessage("SQL Error", loanSL.Message, this);
            // With the window as its own data context, the XAML can bind to LoanCollect and Item.
            this.DataContext = this;
        }

        private void btOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
