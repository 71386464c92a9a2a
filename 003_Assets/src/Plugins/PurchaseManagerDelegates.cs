// Delegates of the PurchaseManager: the handler a purchase answers to, and the restore hook.
public delegate void PurchaseCompleteHandler(string productID, int quantity, object rawTransaction, bool success);
public delegate void ProcessRestoreTransaction(string productID);
