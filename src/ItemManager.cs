/*
 * Shows the player's coin balance as an animated counter. Start copies the static Coin into money,
 * the target amount, and nowMoney, the shown amount. Update moves the shown amount toward the
 * target and adds any pending CoinPlus to it. The start button writes the target back to Coin and
 * hides the object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アイテムマネージャー
/// </summary>
public class ItemManager : MonoBehaviour
{
	public const string CoinSave = "CoinSave";

	public const int PriceGold = 600;
	public const int PriceSilver = 300;
	public const int PriceTime = 300;
	public const int PricePenetrate = 150;
	public const int PriceMoves = 300;
	public const int PriceFree = 300;

	[SerializeField]
	private GameObject goldCheck;
	[SerializeField]
	private GameObject silverCheck;
	[SerializeField]
	private GameObject timeCheck;
	[SerializeField]
	private Image goldImage;
	[SerializeField]
	private Image silverImage;
	[SerializeField]
	private Text dummyMoneyText;
	[SerializeField]
	private GameObject shopDialog;

    public static int DebugCoin = 5000;

    /// <summary>
    /// Coin reads and writes the static DebugCoin, so the balance is held only in memory and shared
    /// by every instance.
    /// </summary>
    public static int Coin
	{
		get { return DebugCoin; }
		set { DebugCoin = value; }
	}
	/// <summary>
	/// Other code adds to this; Update moves it into money on the next frame and resets it to zero.
	/// </summary>
	public static int CoinPlus;

	private int money;
	private int nowMoney;

	// Use this for initialization
	void Start () {

		CoinPlus = 0;

		money = Coin;
		nowMoney = money;
		goldCheck.SetActive (false);
		silverCheck.SetActive (false);
		timeCheck.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

		// The shown amount moves 100 per frame while the gap is at least 100, then 1 per frame;
		// e.g. a gap of 250 goes 150, 50, then 50 single steps.
		if (nowMoney < money)
		{
			if (money - nowMoney >= 100)
			{
				nowMoney += 100;
			}else
			{
				nowMoney++;
			}
		}

		if (nowMoney > money)
		{
			if (nowMoney - money >= 100)
			{
				nowMoney -= 100;
			}else
			{
				nowMoney--;
			}
		}

		dummyMoneyText.text = nowMoney.ToString ();

		if (CoinPlus > 0)
		{
			money += CoinPlus;
			CoinPlus = 0;
		}
	}

	public static int MoneyCheck()
	{
		// The result is int01 only if the callback has already run with a non-null status when the
		// method returns; otherwise it is -1.
		int moneyL = -1;
		Cross.WebService.Service.LoadUserStatus(m => 
			{
				if (m == null) {
					return;
				}
                Debug.Log(m.int01);
				moneyL = m.int01;
            }, null);
		return moneyL;
	}

	public void ItemUseStartButton()
	{
		int price = 0;

		UseMoney ();
		gameObject.SetActive (false);
	}

	void UseMoney()
	{
		// Commits the target amount, with any changes made by UseDummyMoney or ReturnDummyMoney,
		// to the shared balance.
		Coin = money;
	}

	void NoMoney()
	{
		shopDialog.SetActive (true);
	}

	void UseDummyMoney(int value)
	{
		money -= value;
	}

	void ReturnDummyMoney(int value)
	{
		money += value;
	}
}
