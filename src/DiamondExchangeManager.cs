/*
 * Spends the player's diamond balance on one of three exchanges, chosen per instance by
 * exchangeType: a stage answer, a hint or a life refill. Start overwrites the shared price table
 * with server values and shows the current price. DiamondExchange opens the purchase shop when the
 * balance is too low. Otherwise it runs the exchange through GameController or LifeManager,
 * subtracts the price and swaps the dialog for the result dialog. Unless sending is turned off, it
 * also logs the exchange to the history service.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiamondExchangeManager : MonoBehaviour {
	public enum ExchangeType
	{
		StageAnswer, Hint, Life
	}

	/// <summary>
	/// Indexed by (int)ExchangeType, so the order must match the enum: StageAnswer 20, Hint 10,
	/// Life 10 until Start replaces them. The array is static, so every instance shares it and each
	/// Start overwrites it.
	/// </summary>
	public static int[] Price = new int[]{ 20, 10, 10 };

	public ExchangeType exchangeType;

	[SerializeField]
	private GameObject dialog;

	[SerializeField]
	private PurchaseShopManager purchaseShopManager;
	[SerializeField]
	private GameObject resultDialog;

	[SerializeField]
	private GameController gameController;

	[SerializeField]
	private Text priceText;

	void Start(){
		Price [0] = ServerKeyGet.ServerNewPriceAnswer;
		Price [1] = ServerKeyGet.ServerNewPriceHint;
		Price [2] = ServerKeyGet.ServerNewPriceLife;

		if(priceText != null){
			priceText.text = "x" + Price [(int)exchangeType];
		}
	}

	public void DiamondExchange()
	{
		// An equal balance is enough: with a price of 10 and 10 diamonds the exchange goes ahead
		// and leaves 0.
		if (Price[(int)exchangeType] > SaveData.Diamond){
			purchaseShopManager.gameObject.SetActive(true);
			return;
		}

		// Nullable so that only the StageAnswer case fills them; the other exchanges log null
		// stage fields.
		int? stageNumber = null;
		int? stageId = null;

		switch (exchangeType) {
		case ExchangeType.StageAnswer:
			stageNumber = (int)StageSelectManager.NowDifficulty;
			stageId = GameController.TsumeStageNumber;
			gameController.DiamondAnswerButton ();
			break;
		case ExchangeType.Hint:
			gameController.DiamondHintButton ();
			break;
		case ExchangeType.Life:
			LifeManager.LifePlus (SaveData.LifeMax);
			break;
		}

		//コインを減らす
		SaveData.Diamond -= Price[(int)exchangeType];
		dialog.gameObject.SetActive(false);

		//交換終了したので出力
		if(resultDialog != null){
			resultDialog.gameObject.SetActive(true);
		}

		// Logs the exchange type, the price paid and the new balance; for a stage answer it also
		// logs the difficulty and stage.
		if (!GameController.DataNotSend) {
			Cross.WebService.Service.InsertOtherCommonHistory (5
				, Utility.GenerateId
				, exchangeType.ToString()
				, null
				, Price [(int)exchangeType]
				, SaveData.Diamond
				, stageNumber
				, stageId
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, null
				, Utility.VersionCode
				, null
				, null
				, null
			);
		}
	}
}
