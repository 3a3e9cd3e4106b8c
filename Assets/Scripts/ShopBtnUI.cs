/*
 * Singleton shop panel that hides the ad-skip and pack buttons on request and forwards purchases
 * by product id to InAppPurchaser.
 */
using UnityEngine;

public class ShopBtnUI : SingletonMonoBehaviour<ShopBtnUI> 
{
	public GameObject adskip;
	public GameObject pack1;
	public GameObject pack2;

	public void DisableAdSkip()
	{
		adskip.SetActive(false);
	}

	public void DisablePack1()
	{
		pack1.SetActive(false);
	}

	public void DisablePack2()
	{
		pack2.SetActive(false);
	}

	public void BuyProductID(string productId)
	{
		InAppPurchaser.Instance.BuyProductID(productId);
	}
}
