/*
 * Shows server-driven dialogs with uGUI instead of the alert dialog: after the base handles the
 * request it reveals the root and fills the title, message and two button labels, and any button
 * press hides the root again after base handling.
 */
using UnityEngine;
using Cross;
using Cross.Android;
using Cross.Android.AlertDialog;
using UnityEngine.UI;
using Cross.WebService;
using Cross.WebService.DbDataService;

public class ServerDataDialogUGUI : ServerDataDialogBase
{
	[SerializeField] protected GameObject root;
	[SerializeField] protected Text title;
	[SerializeField] protected Text message;
	[SerializeField] protected Text leftButtonText;
	[SerializeField] protected Text centerButtonText;

	public override bool   UseAlertDialog { get { return false; } }

	protected override void OnEnable (){
		base.OnEnable ();
	}

	protected override void ShowDialog(DialogId dialogId, AlertDialog.Paramater paramater, DialogDto dialogDto)
	{
		base.ShowDialog (dialogId, paramater, dialogDto);
		root.SetActive (true);																			// ダイアログ表示

		// Read after base.ShowDialog; when it is null the root stays shown with whatever text it
		// already had.
		DialogDto dto = ActiveDialogDto;
		if( dto == null ) return;

		// Japanese text is used only when the device country code is jp.
		if( Utility.Japanese ){
			title.text = dto.title;
			message.text = dto.message;
			leftButtonText.text = dto.leftText;
			centerButtonText.text = dto.centerText;
		}else{
			title.text = dto.titleEn;
			message.text = dto.messageEn;
			leftButtonText.text = dto.leftTextEn;
			centerButtonText.text = dto.centerTextEn;
		}
	}

	protected override void OnCommonButton (DialogButtonType buttonType, int _int, string _string){
		base.OnCommonButton (buttonType, _int, _string);
		root.SetActive (false);
	}
}
