using Cross.Android.AlertDialog;
using Cross.WebService;
using Cross.WebService.DbDataService;
using UnityEngine;

namespace Cross
{
	/// <summary>
	/// Shows the dialog the server sends, once enabled: through the phone's alert dialog, or
	/// through a subclass's own view when UseAlertDialog is false.
	/// </summary>
	public abstract class ServerDataDialogBase : MonoBehaviour
	{
		private const string AlertDialogClassName = "com.obveza.dialog.AlertDialog";

		/// <summary>The dialog on screen, or null.</summary>
		protected DialogDto ActiveDialogDto { get; private set; }

		public virtual bool UseAlertDialog { get { return true; } }

		protected virtual void OnEnable()
		{
			Service.LoadDialog((DialogJsonObject json) => {
				if (json == null || json.list == null || json.list.Length == 0 || json.list[0] == null)
				{
					return;
				}
				ShowDialog(DialogId.ServerData, new AlertDialog.Paramater(), json.list[0]);
			});
		}

		protected virtual void ShowDialog(DialogId dialogId, AlertDialog.Paramater paramater, DialogDto dialogDto)
		{
			ActiveDialogDto = dialogDto;
			if (UseAlertDialog && dialogDto != null)
			{
				using (AndroidJavaClass jc = new AndroidJavaClass(AlertDialogClassName))
				{
					jc.CallStatic("show", (int)dialogId, dialogDto.title, dialogDto.message, dialogDto.leftText, dialogDto.centerText, paramater.cancelable);
				}
			}
		}

		public void OnLeftButton()
		{
			OnCommonButton(DialogButtonType.Left, ActiveDialogDto == null ? 0 : ActiveDialogDto.id, null);
		}

		public void OnCenterButton()
		{
			OnCommonButton(DialogButtonType.Center, ActiveDialogDto == null ? 0 : ActiveDialogDto.id, null);
		}

		/// <summary>Closes the dialog whichever button was pressed.</summary>
		protected virtual void OnCommonButton(DialogButtonType buttonType, int _int, string _string)
		{
			ActiveDialogDto = null;
		}
	}
}
