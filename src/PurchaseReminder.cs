/*
 * Keeps the reminder storage keys and a day counter; Start does nothing yet.
 */
using UnityEngine;
using System;

public class PurchaseReminder : MonoBehaviour {

	string purchaseStatusKey = "purchase_reminder";
	string lastPurchaseKey = "last_purchase_reminder";
	int yearOfRelease = 2014;

	void Start ()
	{
	}

	private int getCurrentDayValue() {
		// Example: day 10 of 2015 gives 1*365+10 = 375, and leap days are ignored.
		return (DateTime.Now.Year - yearOfRelease) * 365 + DateTime.Now.DayOfYear;
	}

}
