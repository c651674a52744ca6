/*
 * A dialog that draws the discount in EditChartData with ChartOffer, redraws it when Check is
 * clicked and the ranges are valid, and sets Apply when the user applies the values. EditChartData
 * must be set before the window loads, because Window_Loaded draws with it at once.
 */
using System.Windows;

using ValdaTia.Helper;

namespace ValdaTia.WinView {
    /// <summary>
    /// Interaction logic for CheckDiscountWindow.xaml
    /// </summary>
    public partial class CheckDiscountWindow : Window {

        /// <summary>
        /// Set before the dialog is shown. Apply is true afterwards only when the user applied the
        /// checked values.
        /// </summary>
        public ChartData EditChartData {get; set;}

        private ChartOffer chartOffer = new ChartOffer();

        public CheckDiscountWindow() {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            chartOffer.SetChart(canvas, EditChartData);
            this.DataContext = this;
        }

        private void btCheck_Click(object sender, RoutedEventArgs e) {
            string errMsgPart = string.Empty;

            // Each failing check overwrites errMsgPart, so only the last failing field is named:
            // if both Offer and Day are invalid, the message names only "Discount Day".
            if(Auxiliary.ErrorFloat(EditChartData.Offer, 0f, 100f))   errMsgPart = "Discount Offer";
            if(Auxiliary.ErrorFloat(EditChartData.Limit, 0f, 100f))   errMsgPart = "Discount Limit";
            if(Auxiliary.ErrorInt(EditChartData.Step, 1, 60))         errMsgPart = "Discount Step";
            if(Auxiliary.ErrorInt(EditChartData.Day, 1, 60))          errMsgPart = "Discount Day";

            if(errMsgPart.Length > 0) {
                Auxiliary.ShowMessage("Input Error", errMsgPart + " is missing or invalid!\nMaybe too long or not the correct value.", this);
                return;
            }

            chartOffer.SetChart(canvas, EditChartData);
        }

        private void btApply_Click(object sender, RoutedEventArgs e) {
            // Cancel does not touch Apply, so the caller reads whatever Apply held before the
            // dialog opened.
            EditChartData.Apply = true;
            Close();
        }

        private void btCancel_Click(object sender, RoutedEventArgs e) {
            Close();
        }
    }
}
