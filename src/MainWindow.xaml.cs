using System.Windows;

using ValdaTia.Helper;
using ValdaTia.Model;
using ValdaTia.SqlLinq;

namespace ValdaTia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the tabs and the status bar to the screens, and takes the print language, currency
        /// and VAT from the company data when they exist.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            App.GParam.ParentTabC = this.tabControl;
            App.GParam.StatusBarTB = this.tbStatusBar;

            CompanySL companySL = new CompanySL();
            CompanyTbl company = companySL.SelectId(1);
            if (companySL.Message != null)
                Auxiliary.ShowMessage("SQL Error", companySL.Message, this);
            else if (company != null)
            {
                App.GParam.Language = Auxiliary.GetLanguage(company.LangCode);
                App.GParam.Currency = new Currency(company.Currency);
                App.GParam.Vat = company.Vat;
            }
            Auxiliary.SetStatusBar(App.GParam);
        }
    }
}
