/*
 * Builds a FlowDocument for a balance, a registration or an invoice, then hands it to Print, which
 * asks for a printer and paginates it. Each public method first calls SetCulture, so resource
 * texts and the values formatted with the returned culture share one language. The helpers
 * Headline, Lines, AddRow and CompanyHead append blocks in the order they are called, and that
 * order is the order on the page. If the user cancels the printer dialog, the document is built
 * but nothing is printed.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using ValdaTia.Model;
using ValdaTia.Properties;

namespace ValdaTia.Helper
{
    /// <summary>
    /// Prints balances, registrations and invoices as flow documents on a printer the user picks.
    /// Texts, numbers and dates follow the print language.
    /// </summary>
    public static class PrintJob
    {
        #region Print

        public static void PrintBalance(ObservableCollection<Economy> economyCollect, EconomySum economySum, DateTime onset, DateTime until)
        {
            // This must run before any Resources text is read, because the texts are looked up in
            // the culture set here.
            CultureInfo ci = SetCulture();
            FlowDocument doc = new FlowDocument();
            doc.Blocks.Add(Headline("Balance"));
            doc.Blocks.Add(new Paragraph(new Run(string.Format(ci, "{0:d} - {1:d}", onset, until))));

            Table table = new Table();
            table.RowGroups.Add(new TableRowGroup());
            // The header goes into the single row group created above, since AddRow always writes
            // to RowGroups[0]. The first seven headings are fixed English texts; only the last two
            // follow the print language.
            AddRow(table, "Date", "Type", "Code", "Number", "Customer", "Payment", "Paid", Resources.InvoiceTotalPrice, Resources.InvoiceDiscount);
            // Each Economy gives one row of nine cells in the header's order. Paid shows "x" or an
            // empty cell.
            foreach (Economy economy in economyCollect)
                AddRow(table, economy.DT.ToString("d", ci), economy.Type, economy.Code, economy.Number, economy.CustomerName,
                    economy.PaymentTitle, economy.Paid ? "x" : "", Price(ci, economy.TotalPrice), Price(ci, economy.Discount));
            doc.Blocks.Add(table);

            // The totals come from economySum as given and are not summed from the rows above.
            doc.Blocks.Add(Lines(
                Resources.InvoiceTotalPrice + " : " + Price(ci, economySum.SumTotalPrice),
                Resources.InvoiceDiscount + " : " + Price(ci, economySum.SumDiscount),
                Resources.InvoiceSumPrice + " : " + Price(ci, economySum.SumPrice)));
            Print(doc, "Balance");
        }

        public static void PrintEnrollment(CompanyTbl company, Enrollment enrollment)
        {
            CultureInfo ci = SetCulture();
            FlowDocument doc = new FlowDocument();
            CompanyHead(doc, company);
            doc.Blocks.Add(Headline(Resources.RegistrationHeadline));
            doc.Blocks.Add(Lines(
                Resources.RegistrationNumber + " : " + enrollment.RegistrationNumber,
                Resources.RegistrationEvent + " : " + enrollment.EventCode + " " + enrollment.EventTitle,
                Resources.RegistrationAppointment + " : " + enrollment.EventAppointment.ToString("g", ci),
                Resources.RegistrationEventPrice + " : " + Price(ci, enrollment.EventPrice),
                Auxiliary.SwitchWord(enrollment.CountMember, Resources.RegistrationMember, Resources.RegistrationMembers)));
            Print(doc, Resources.RegistrationTitle);
        }

        public static void PrintInvoice(CompanyTbl company, Enrollment enrollment)
        {
            CultureInfo ci = SetCulture();
            FlowDocument doc = new FlowDocument();
            CompanyHead(doc, company);
            // D3 pads the customer id to at least three digits, so 7 becomes "007" and 1234 stays
            // "1234".
            doc.Blocks.Add(Lines(enrollment.CustomerName, Resources.InvoiceCustomerNumber + " : " + string.Format("{0:D3}", enrollment.IdCustomer)));
            doc.Blocks.Add(Headline(Resources.InvoiceHeadline));
            // The VAT line shows TotalPrice * Vat / 100 next to the rate. For example, a total of
            // 200 with Vat 19 shows 38.00; this amount is not added to the printed total.
            doc.Blocks.Add(Lines(
                Resources.InvoiceNumber + " : " + enrollment.RegistrationNumber,
                Resources.InvoiceDate + " : " + DateTime.Today.ToString("d", ci),
                Resources.InvoiceDescription + " : " + enrollment.EventCode + " " + enrollment.EventTitle + " " + enrollment.EventAppointment.ToString("g", ci),
                Auxiliary.SwitchWord(enrollment.CountMember, Resources.RegistrationMember, Resources.RegistrationMembers),
                Resources.InvoicePrice + " : " + Price(ci, enrollment.EventPrice),
                Resources.InvoiceDiscount + " : " + Price(ci, enrollment.Discount),
                Resources.InvoiceTotalPrice + " : " + Price(ci, enrollment.TotalPrice),
                string.Format(ci, "{0} ({1} %) : {2}", Resources.InvoiceVATStake, App.GParam.Vat, Price(ci, enrollment.TotalPrice * App.GParam.Vat / 100)),
                Resources.InvoicePaymentMode + " : " + enrollment.PaymentTitle));
            // For an unpaid invoice the first line is empty but still ends in a line break, so the
            // contact line keeps its place.
            doc.Blocks.Add(Lines(enrollment.Paid ? Resources.InvoicePaymentThankfully : string.Empty, Resources.InvoiceQuestionContact));
            Print(doc, Resources.InvoiceTitle);
        }

        #endregion


        #region Document

        private static CultureInfo SetCulture()
        {
            // Resources.Culture is static, so every later Resources lookup in the program also
            // uses this language, not only the printout.
            Resources.Culture = new CultureInfo(App.GParam.Language.Code);
            return Resources.Culture;
        }

        /// <summary>
        /// N2 in the given culture gives, for 1234.5, "1,234.50" in English or "1.234,50" in
        /// German, followed by App.GParam.Currency.Cur.
        /// </summary>
        private static string Price(CultureInfo ci, float price)
        {
            return string.Format(ci, "{0:N2} {1}", price, App.GParam.Currency.Cur);
        }

        private static Paragraph Headline(string text)
        {
            return new Paragraph(new Run(text)) { FontSize = 20, FontWeight = FontWeights.Bold };
        }

        /// <summary>
        /// Every line, including the last, is followed by a LineBreak, so the paragraph ends with
        /// an empty line.
        /// </summary>
        private static Paragraph Lines(params string[] lines)
        {
            Paragraph paragraph = new Paragraph();
            foreach (string line in lines)
            {
                paragraph.Inlines.Add(new Run(line));
                paragraph.Inlines.Add(new LineBreak());
            }
            return paragraph;
        }

        /// <summary>
        /// The table must already have a row group at index 0; PrintBalance adds it before the
        /// first call.
        /// </summary>
        private static void AddRow(Table table, params string[] cells)
        {
            TableRow row = new TableRow();
            foreach (string cell in cells)
                row.Cells.Add(new TableCell(new Paragraph(new Run(cell))));
            table.RowGroups[0].Rows.Add(row);
        }

        private static void CompanyHead(FlowDocument doc, CompanyTbl company)
        {
            // Without company data the document starts with its own headline.
            if (company == null) return;
            doc.Blocks.Add(Headline(company.Name));
            doc.Blocks.Add(Lines(
                company.Slogan,
                company.Street + " " + company.HouseNumber + ", " + company.ZipCode + " " + company.City,
                Resources.InvoicePhone + " : " + company.Phone + "  " + Resources.InvoiceFax + " : " + company.Fax,
                Resources.InvoiceEmail + " : " + company.Email + "  " + Resources.InvoiceWeb + " : " + company.Web,
                Resources.InvoiceTradeID + " : " + company.TradeId));
        }

        private static void Print(FlowDocument doc, string description)
        {
            PrintDialog printDialog = new PrintDialog();
            // ShowDialog returns a nullable bool, so both Cancel and closing the dialog (false or
            // null) end here without printing.
            if (printDialog.ShowDialog() != true) return;
            doc.PageHeight = printDialog.PrintableAreaHeight;
            doc.PageWidth = printDialog.PrintableAreaWidth;
            // Making the column width equal to the page width keeps the FlowDocument from
            // splitting the page into several columns. The padding is 50 device-independent units
            // on each side.
            doc.ColumnWidth = printDialog.PrintableAreaWidth;
            doc.PagePadding = new Thickness(50);
            printDialog.PrintDocument(((IDocumentPaginatorSource)doc).DocumentPaginator, description);
        }

        #endregion
    }
}
