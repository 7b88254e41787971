/*
 * Sells two in-app items through Unibiller and keeps the shop buttons' price and name labels in
 * sync with the store. Start registers the purchase callbacks and starts initialisation.
 * onBillerReady sets the static InAppReady flag, and Update then rewrites the labels every frame.
 * PurchaseItem starts a purchase behind a spinning indicator. The completion, cancel and failure
 * callbacks stop that indicator. A completed purchase also adds three of the item, saves progress
 * and returns the player from the shop camera to the main view. Item index 0 is extra balls and
 * index 1 is the shotgun, so the inventory order must stay that way.
 */
using UnityEngine;

public class InAppManager : MonoBehaviour
{
	// автоустранение копий
	private static InAppManager m_instance = null;
	// проверка инита
	private static bool InAppReady = false;
	
	/// <summary>
	/// The first instance survives scene loads. Later copies destroy their whole GameObject, so the
	/// Unibiller events are only subscribed once.
	/// </summary>
	void Awake()
	{
		if (m_instance == null) 
		{
			DontDestroyOnLoad(this);
			m_instance = this;
		}
		else
		{
			Destroy(this.gameObject);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// проверка наличия файла для инапа
		if (Resources.Load("unibillInventory.json") == null)
		{
			// Without the inventory resource, the object is disabled before any handler is
			// registered. The labels are left untouched and purchases are never started here.
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");
			gameObject.SetActive(false);
			return;
		}
		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onPurchaseCancelled += onCancelled;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseCompleteEvent += onPurchased;
		Unibiller.Initialise();
		
		// сброс цен
		GameGlobal.VSChangeText ("GUI_InApp_Text_Price_1", "--");
		GameGlobal.VSChangeText ("GUI_InApp_Text_Price_2", "--");
		
		// if already init
		if (Unibiller.Initialised)
		{
			GameGlobal.VSChangeText ("GUI_InApp_Text_Sub_1", Unibiller.AllPurchasableItems[0].name);
			GameGlobal.VSChangeText ("GUI_InApp_Text_Sub_2", Unibiller.AllPurchasableItems[1].name);
		}
	}
	
	private void onBillerReady(UnibillState state)
	{
		if (state == UnibillState.SUCCESS) {
			
			InAppReady = true;
			
			// установка ценников
			GameGlobal.VSChangeText ("GUI_InApp_Text_Price_1", Unibiller.AllPurchasableItems[0].localizedPriceString.Replace("\u00A0",string.Empty));
			GameGlobal.VSChangeText ("GUI_InApp_Text_Price_2", Unibiller.AllPurchasableItems[1].localizedPriceString.Replace("\u00A0",string.Empty));
			// установка тексты для покупки
			GameGlobal.VSChangeText ("GUI_InApp_Text_Sub_1", Unibiller.AllPurchasableItems[0].name);
			GameGlobal.VSChangeText ("GUI_InApp_Text_Sub_2", Unibiller.AllPurchasableItems[1].name);
		}
	}
	
	private void onPurchased(PurchaseEvent e)
	{
		
		// проверка на Extra Balls и обработка, добавление.
		if (e.PurchasedItem.Id == Unibiller.AllPurchasableItems[0].Id)
		{
			// Each purchase adds 3 to the counter, for example 2 becomes 5, and saves at once so
			// the grant is persisted.
			GameGlobal.GM_ExtraBallsIN = GameGlobal.GM_ExtraBallsIN + 3;
			GameGlobal.SaveProgress();
			// события для флурри
			ASE_Flurry.LogEvent("INAPP_BUY_EXTRABALL");
		} 
		else 
		{
			// проверка на винчестер
			if (e.PurchasedItem.Id == Unibiller.AllPurchasableItems[1].Id)
			{
				GameGlobal.GM_ExtraShootgunIN = GameGlobal.GM_ExtraShootgunIN + 3;
				GameGlobal.SaveProgress();
				// события для флурри
				ASE_Flurry.LogEvent("INAPP_BUY_WINCHESTER");
			}
		}
		
		// убиваем идиктор
		Handheld.StopActivityIndicator();
		
		// меняем состояние касания обратно
		MapGeneration.FlagDesactiveTouch = 0;
		
		
		// ставим камеру обратно +25 вправо
		GameObject guiCamera = GameObject.Find("GUI Camera");
		// The GUI camera is returned to a fixed position. The shop camera is then hidden and the
		// main scroll camera is shown again.
		guiCamera.camera.transform.localPosition = new Vector3(-27.89f, 3.29f, -310f);
		
		MapGeneration.CameraShopX.SetActive(false);
		
		MapGeneration.GO_MainCameraScrollX.SetActive(true);
		MapGeneration.GO_ShopCameraScrollX.SetActive(false);
		
	}
	
	private void onCancelled(PurchasableItem item)
	{
		Debug.Log ("Purchase cancelled: " + item.Id);
		// убиваем идиктор
		Handheld.StopActivityIndicator();
	}
	
	private void onFailed(PurchasableItem item)
	{				
		Debug.Log ("Purchase failed: " + item.Id);
		// убиваем идиктор
		Handheld.StopActivityIndicator();
	}
	
	// покупка предмета
	public static void PurchaseItem(int item)
	{
		// Before the item list exists the call does nothing, and no indicator is shown. The item
		// index must be 0 or 1 to match onPurchased.
		if (Unibiller.AllPurchasableItems != null)
		{
			// вызываем идикатор
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			
			// покупка предмета
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[item], string.Empty);
		}
	}
	
	/// <summary>
	/// Once ready, all four labels are rewritten on every frame rather than only once.
	/// </summary>
	void Update()
	{
		// проверка - если инит прошел - то обновляем цены на кнопках
		if (InAppReady)
		{
			
			GameGlobal.VSChangeText ("GUI_InApp_Text_Price_1", Unibiller.AllPurchasableItems[0].localizedPriceString.Replace("\u00A0",string.Empty));
			GameGlobal.VSChangeText ("GUI_InApp_Text_Price_2", Unibiller.AllPurchasableItems[1].localizedPriceString.Replace("\u00A0",string.Empty));
			// установка тексты для покупки
			GameGlobal.VSChangeText ("GUI_InApp_Text_Sub_1", Unibiller.AllPurchasableItems[0].name);
			GameGlobal.VSChangeText ("GUI_InApp_Text_Sub_2", Unibiller.AllPurchasableItems[1].name);
		}
	}
}
