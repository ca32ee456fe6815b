/*
 * Keeps one persistent StoreKit manager alive across scenes and turns purchase and restore
 * requests left in PlayerPrefs into EasyStoreKit calls. Start registers the event handlers, loads
 * products when online, then polls PlayerPrefs once a second. Purchased or restored products are
 * recorded as a PlayerPrefs float of 1 under their identifier, and each outcome is reported
 * through the static message string, which Social also writes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JSSceneManager : MonoBehaviour {

	public string[] productIdentifiers;
	
	private GUIState guiState = GUIState.MainUI;
	private StoreKitProduct[] products;
	private string restoredIdentifiers;
	private bool loaded;
	
	[System.NonSerializedAttribute]
	public static bool created;
	
	[System.NonSerializedAttribute]
	public static string message;
	
	
	public virtual IEnumerator Start (){
		
		if(created)
			Destroy(gameObject);
			
		yield return new WaitForEndOfFrame();
		
		created = true;
		DontDestroyOnLoad(this);
				
		// Handlers are attached before LoadProducts so the products-loaded callback that sets
		// loaded is not missed.
		ConfigureStoreKitEvents();
		
		EasyStoreKit.AssignIdentifiers(productIdentifiers);
		
		if(Application.internetReachability != NetworkReachability.NotReachable){
			EasyStoreKit.LoadProducts();
		}
		else{
			message = "Not Connected";
		}
		
		while(true){
			
			yield return new WaitForSeconds(1);
			
			// The buy key holds a product identifier; an identifier whose own float is nonzero is
			// already owned, so no transaction starts. The key is deleted either way, so each
			// request is handled once.
			if(PlayerPrefs.GetString("buy") != ""){
				
				if(PlayerPrefs.GetFloat(PlayerPrefs.GetString("buy")) != 0){
					message = "Item have been purchased. No transaction";
				}
				else{
					buying(PlayerPrefs.GetString("buy"));
				}
					
				PlayerPrefs.DeleteKey("buy"); 
					
			}
		
			if(PlayerPrefs.GetFloat("restore") != 0){
				restore();
				PlayerPrefs.DeleteKey("restore");
			}
			
		}
		
	}
	
	public virtual void Update (){
	}
	
	public virtual void restore (){
		EasyStoreKit.RestoreProducts();
	}
	
	public virtual void buying (string productIdentifier){
		if(Application.internetReachability != NetworkReachability.NotReachable){
			// No purchase is attempted until ProductsLoaded has run; instead products are
			// requested again and the player is asked to retry.
			if(loaded){
				EasyStoreKit.BuyProductWithIdentifier(productIdentifier, 1);
				message = "Please wait...";
			}
			else{
				EasyStoreKit.LoadProducts();
				message = "Please try again...";
			}
		}
		else{
			message = "Not connected";
		}
	}
	
	private void ConfigureStoreKitEvents (){
		EasyStoreKit.productsLoadedEvent += ProductsLoaded;
		EasyStoreKit.transactionPurchasedEvent += TransactionPurchased;
		EasyStoreKit.transactionFailedEvent += TransactionFailed;
		EasyStoreKit.transactionRestoredEvent += TransactionRestored;
		EasyStoreKit.transactionCancelledEvent += TransactionCancelled;
		EasyStoreKit.restoreCompletedEvent += RestoreCompleted;
		EasyStoreKit.restoreFailedEvent += RestoreFailed;
	}
	
	public virtual void ProductsLoaded (StoreKitProduct[] products){
		loaded = true;
		this.products = products;
	}
	
	public virtual void TransactionPurchased (string productIdentifier){
		message = "Purchase Successful";
		PlayerPrefs.SetFloat(productIdentifier,1);
		
		if(audio)
			audio.Play();
	}
	
	public virtual void TransactionFailed (string productIdentifier, string errorMessage){
		message = productIdentifier + " :" + errorMessage;
	}
	
	public virtual void TransactionRestored (string productIdentifier){
		// Appends each restored identifier followed by a space.
		restoredIdentifiers += productIdentifier + " ";
		PlayerPrefs.SetFloat(productIdentifier,1);
		message = "Restored";
	}
	
	public virtual void TransactionCancelled (string productIdentifier){
		message = "Cancelled";
	}
	
	public virtual void RestoreCompleted (){
	}
	
	public virtual void RestoreFailed (string errorMessage){
		message = "Restore failed: " + errorMessage;
	}
	
	public virtual void Main (){
	}
}
