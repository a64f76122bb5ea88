// Stand-in for the Android in-app billing plug-in (AndroidPurchases), which can't be had here. It
// answers unpaid: a purchase request is logged and buys nothing. Only a test's own call (MarkBought,
// visible to the tests alone) may mark an item bought. See README.md.
using System.Collections.Generic;
using UnityEngine;

public static class AndroidPurchases
{
	static readonly HashSet<string> bought = new HashSet<string>();
	static bool started, loaded;

	public static void StartInAppBilling()
	{
		started = true;
		Debug.Log("billing started");
	}

	public static void StopInAppBilling()
	{
		started = loaded = false;
		Debug.Log("billing stopped");
	}

	// Reads the purchases; only while billing is started.
	public static void Load()
	{
		loaded = started;
	}

	public static bool HasPurchased(string item)
	{
		return loaded && bought.Contains(item);
	}

	public static void PurchaseItem(string item)
	{
		Debug.Log("billing: purchase of " + item + " requested, unpaid, nothing bought");
	}

	internal static void MarkBought(string item)
	{
		bought.Add(item);
	}

	internal static void Forget()
	{
		bought.Clear();
		started = loaded = false;
	}
}
