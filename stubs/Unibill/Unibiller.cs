// Stand-in for the Unibill billing plug-in: the events that GameManager joins and Initialise. It
// answers unpaid: no purchase completes by itself; only a test's own call to Report... says that a
// purchase completed, was cancelled or failed.
using System;

public enum UnibillState { SUCCESS }

public class PurchasableItem {
	public string Id { get; private set; }
	public string name { get { return Id; } }
	public PurchasableItem(string id) { Id = id; }
}

public class PurchaseEvent {
	public PurchasableItem PurchasedItem { get; private set; }
	public PurchaseEvent(PurchasableItem item) { PurchasedItem = item; }
}

public static class Unibiller {
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchasableItem, int> onDownloadProgressedEvent;
	public static event Action<PurchasableItem, string> onDownloadFailedEvent;

	public static void Initialise() {
		if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
	}

	public static void ReportPurchaseComplete(string id) { onPurchaseCompleteEvent(new PurchaseEvent(new PurchasableItem(id))); }
	public static void ReportPurchaseCancelled(string id) { onPurchaseCancelled(new PurchasableItem(id)); }
	public static void ReportPurchaseFailed(string id) { onPurchaseFailed(new PurchasableItem(id)); }
}
