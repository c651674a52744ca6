/*
 * Edits one enrollment taken from App.GParam.EditEnrollment, as a new record or as an update
 * depending on IsUpdate, which must be set before the window loads. On load it fills the payment
 * list, copies the source enrollment's fields into NewRecord and binds the window to itself.
 * Buttons reset, recalculate, validate and save NewRecord, or delete the source enrollment.
 * IdEvent stays -1 unless a save succeeds, so callers can tell whether anything was written.
 */
using BL = ValdaTia.Model;
using SL = ValdaTia.SqlLinq;
using ValdaTia.Helper;

using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace ValdaTia.WinView
{
	public partial class EditEnrollmentWindow : Window
	{
		public string EditMode { get; private set; }
		public bool IsUpdate { get; set; }
		public int IdEvent { get; private set; }
		public BL.Currency Currency { get; private set; }

		public ObservableCollection<BL.Payment> PaymentCollect { get; set; } 
			= new ObservableCollection<BL.Payment>();
		public BL.Enrollment NewRecord { get; set; }  = new BL.Enrollment();

		BL.Enrollment enrollment { get; set; }
		/// <summary>
		/// Captured once at load and reused by Clear and Confirm, so every timestamp set in this
		/// window gets the same value.
		/// </summary>
		DateTime dateTime { get; set; }
		SL.PaymentSL paymentSL { get; set; }
		SL.EnrollmentSL enrollmentSL { get; set; }

		public EditEnrollmentWindow()
		{
			InitializeComponent();
			IdEvent = -1;
		}

		void Window_Loaded(object sender, RoutedEventArgs e)
		{
			Currency = App.GParam.Currency;
			enrollment = App.GParam.EditEnrollment;
			// On a missing enrollment or a payment query error the handler returns before
			// DataContext is set, so nothing is bound.
			if (enrollment == null)
			{
				Auxiliary.ShowMessage("Error", "Not a valid Enrollment !", this);
				return;
			}

			paymentSL = new SL.PaymentSL();
			enrollmentSL = new SL.EnrollmentSL();

			paymentSL.SelectAll(PaymentCollect, "Select");
			if (paymentSL.Message != null)
			{
				Auxiliary.ShowMessage("SQL Error", paymentSL.Message, this);
				return;
			}
			
			dateTime = DateTime.Now;
			// Update keeps the stored payment, paid flag, count, price and timestamp, while New
			// starts from the default payment and the load time.
			if (IsUpdate)
			{
				EditMode = "Update";
				NewRecord.IdPayment = enrollment.IdPayment;
				NewRecord.Paid = enrollment.Paid;
				NewRecord.CountMember = enrollment.CountMember;
				NewRecord.TotalPrice = enrollment.TotalPrice;
				NewRecord.DT = enrollment.DT;
				NewRecord.UpdateTS = false;
			}
			else
			{
				EditMode = "New";
				NewRecord.IdPayment = Auxiliary.DefaultPayment;
				NewRecord.DT = dateTime;
			}
			NewRecord.IdEvent = enrollment.IdEvent;
			NewRecord.IdCustomer = enrollment.IdCustomer;
			NewRecord.EventCode = enrollment.EventCode;
			NewRecord.EventTitle = enrollment.EventTitle;
			NewRecord.EventPrice = enrollment.EventPrice;
			NewRecord.TotalPrice = enrollment.TotalPrice;

			DataContext = this;
		}

		private void btClear_Click(object sender, RoutedEventArgs e)
		{
			NewRecord.IdPayment = Auxiliary.DefaultPayment;
			NewRecord.CountMember = 0;
			NewRecord.Paid = false;
			NewRecord.TotalPrice = 0;
			NewRecord.DT = dateTime;
			NewRecord.UpdateTS = false;
		}

		private void btConfirm_Click(object sender, RoutedEventArgs e)
		{
			string s = string.Empty;
			// Each later failing check overwrites s, so only the last failing field is reported;
			// for example, no payment and zero members reports Count Member.
			if (NewRecord.IdPayment == 0) s = "Enrollment Payment";
			if (NewRecord.TotalPrice < 0.1f) s = "Enrollment Total Price";
			if (NewRecord.CountMember < 1) s = "Enrollment Count Member";
			if (s.Length > 0)
			{
				Auxiliary.ShowMessage("Input Error", $"{s} is missing or invalid!\n" +
					$"Maybe too long or not the correct value.", this);
				return;
			}
			int m = enrollmentSL.CheckMember(enrollment.IdEvent, enrollment.IdCustomer);
			if (enrollmentSL.Message != null)
			{
				Auxiliary.ShowMessage("SQL Error", enrollmentSL.Message, this);
				return;
			}
			// With 3 remaining places from CheckMember, a request for 4 members is rejected and a
			// request for 3 is accepted.
			if (m < NewRecord.CountMember)
			{
				Auxiliary.ShowMessage("Input Error", $"Remaining numbers of members ({m}) exceeded !\n" +
					$"This Enrollment is not possible. ", this);
				return;
			}

			// A flagged timestamp update uses the time from load, not the time of confirmation.
			if (NewRecord.UpdateTS) NewRecord.DT = dateTime;
			if (IsUpdate)
			{
				enrollmentSL.Update(NewRecord);
				if (enrollmentSL.Message != null)
				{
					Auxiliary.ShowMessage("SQL Error", enrollmentSL.Message, this);
					return;
				}
				IdEvent = NewRecord.IdEvent;
			}
			else
			{
				enrollmentSL.Insert(NewRecord);
				if (enrollmentSL.Message != null)
				{
					Auxiliary.ShowMessage("SQL Error", enrollmentSL.Message, this);
					return;
				}
				IdEvent = NewRecord.IdEvent;
			}
			Close();
		}

		private void btItem_Click(object sender, RoutedEventArgs e)
		{
			// Without an enrollment from load there is nothing to cancel.
			if (enrollment == null) return;
			Auxiliary.ShowMessage("Warning", "The current Event will be canceled", this);
			enrollmentSL.Delete(enrollment.IdEvent, enrollment.IdCustomer);
			if (enrollmentSL.Message != null)
			{
				Auxiliary.ShowMessage("SQL Error", enrollmentSL.Message, this);
				return;
			}
			enrollment.TotalPrice = 0;
			// After the delete, the parent tab control switches to index 2 and GotoEvent is set.
			App.GParam.ParentTabC.SelectedIndex = 2;
			App.GParam.GotoEvent = true;
			Close();
		}

		private void btCalculate_Click(object sender, RoutedEventArgs e)
		{
			// For example, 3 members at price 25 give 75, and a count of 0 leaves the total
			// unchanged.
			if (NewRecord.CountMember > 0) NewRecord.TotalPrice = NewRecord.CountMember * NewRecord.EventPrice;
		}

		private void btCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
