/*
 * Sets up the diamond shop buttons and runs purchases. Start fills button i from index i of the
 * price, amount, bonus and sprite tables, showing yen when MultipleLanguage.Language is 0 and
 * dollars otherwise. A purchase sends the product enum's name to the store, and a paid callback
 * adds that product's GetArray amount and saves.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class PurchaseShopManager : MonoBehaviour
{
	[SerializeField]
	private List<PurchaseShop> purchaseShopButtonList;

	[SerializeField]
	private List<Sprite> purchaseSpriteList;

	[SerializeField]
	GameObject success;

	[SerializeField]
	GameObject failure;

    public enum BillingProductId
    {
		reversi_diamond_1 = 0,
		reversi_diamond_2,
		reversi_diamond_3,
		reversi_diamond_4,
		reversi_diamond_5,
		reversi_diamond_6,
	}

	public static int[] PriceArray = { 250, 550, 1200, 2550, 5400, 9800 };
	public static float[] PriceUsArray = { 1.99f, 4.49f, 9.99f, 20.99f, 44.99f, 79.99f };
	
	public static int[] GetArray = { 25, 56, 125, 280, 620, 1170 };
	public static int[] BonusArray = {0, 2, 4, 9, 13, 16};

	void Start()
	{
		Initialize();
	}

	void OnEnable()
	{
		
	}

	void Initialize()
	{
		for(int i = 0; i < purchaseShopButtonList.Count; i++)
		{
			string priceNumText = String.Empty;
			if (MultipleLanguage.Language == 0)
			{
				priceNumText = "￥" + PriceArray[i].ToString();
			}
			else
			{
				priceNumText = "$" + PriceUsArray[i].ToString();
			}
			// The loop runs to the button count, so the tables and sprite list need at least as
			// many entries; e.g. button 2 becomes reversi_diamond_3 at ￥1200 or $9.99, crediting
			// 125.
			purchaseShopButtonList[i].Initialize((BillingProductId)i, priceNumText, GetArray[i], BonusArray[i], purchaseSpriteList[i]);
		}
	}

	//購入開始
	public void Purchase(BillingProductId bpID)
	{
		// The store answers whether it was paid; only a paid product's diamonds are credited.
		Billing.Store.Purchase(bpID.ToString(), (bool paid) =>
		{
			if (paid)
			{
				SaveData.Diamond += GetArray[(int)bpID];
				PlayerPrefs.Save();
				SuccessAction();
			}
			else
			{
				FailedAction();
			}
		});
	}

	public void SuccessAction()
	{
		if (success != null)
		{
			success.SetActive(true);
		}
	}

	public void FailedAction()
	{
		if (failure != null)
		{
			failure.SetActive(true);
		}
	}
}
