/*
 * Shows one diamond pack button and forwards its purchase to the manager. Initialize writes the
 * price text, an amount such as x125 and a bonus such as +4%, leaving the bonus label blank at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseShop : MonoBehaviour
{
	[SerializeField]
	PurchaseShopManager purchaseShopManager;

	[SerializeField]
	PurchaseShopManager.BillingProductId billingProductId;

	int getNum;

	int bonusNum;

	[SerializeField]
	Text priceNumText;

	[SerializeField]
	Text getNumText;

	[SerializeField]
	Text bonusNumText;

	[SerializeField]
	Image iconImage;

	public void Initialize(PurchaseShopManager.BillingProductId billingProductId, string priceNum, int getNum, int bonusNum, Sprite sprite)
	{
		this.getNum = getNum;
		this.bonusNum = bonusNum;

		priceNumText.text = priceNum.ToString();
		getNumText.text = "x" + this.getNum.ToString();
		bonusNumText.text = "+" + this.bonusNum.ToString() + "%";
		if(bonusNum == 0)
		{
			bonusNumText.text = string.Empty;
		}

		iconImage.sprite = sprite;
		this.billingProductId = billingProductId;
	}

	public void PurchaseButton()
	{
		purchaseShopManager.Purchase(billingProductId);
	}
}
