using System;
using UnityEngine;

namespace Cross.Android.Ad
{
	/// <summary>
	/// One ad placement, shown through the phone's ad library. The library reports back through
	/// AdManager by this controller's id; each report calls the matching On* method.
	/// </summary>
	public class AdController : MonoBehaviour
	{
		private const string ClassName = "com.obveza.ad.AdController";

		[SerializeField]
		private string id = string.Empty;
		[SerializeField]
		private AdSetting setting = AdSetting.Banner;
		[SerializeField]
		private bool playOnEnable = false;

		private Action<bool> judgeResult, loadResult, showResult, closeResult, @finally;

		public string Id
		{
			get { return id; }
		}

		/// <summary>This placement's row of the server's ad table; null until the table loads.</summary>
		public AdTable.Status Status
		{
			get { return AdManager.GetAdStatus(setting); }
		}

		protected virtual void OnEnable()
		{
			AdManager.RegisterAdController(this);
			if (playOnEnable)
			{
				Play();
			}
		}

		public void Load()
		{
			Play(true, false, null, null, null, null, null);
		}

		/// <summary>Shows the ad; result gets whether it was shown.</summary>
		public void Show(Action<bool> result)
		{
			Play(false, true, null, null, result, null, null);
		}

		public void Close()
		{
			Call("close");
		}

		public virtual void Play()
		{
			Play(true, true, null, null, null, null, null);
		}

		/// <summary>
		/// Asks the server's ad table whether this placement is on, then loads and shows as asked.
		/// Each result callback gets whether its step succeeded; finally runs once at the end.
		/// </summary>
		public virtual void Play(bool load, bool show, Action<bool> judgeResult, Action<bool> loadResult, Action<bool> showResult, Action<bool> closeResult, Action<bool> @finally)
		{
			this.judgeResult = judgeResult;
			this.loadResult = loadResult;
			this.showResult = showResult;
			this.closeResult = closeResult;
			this.@finally = @finally;

			AdManager.Judge(setting, (network, status) => {
				bool active = network != 0;
				Invoke(this.judgeResult, active);
				if (!active)
				{
					Finish(false);
					return;
				}
				if (load)
				{
					Call("load", network);
				}
				if (show)
				{
					Call("show", network);
				}
				if (!show)
				{
					Finish(true);
				}
			});
		}

		/// <summary>The phone's library reports each step back through AdManager's receivers, by this id.</summary>
		private void Call(string method, params object[] args)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass(ClassName))
			{
				jc.CallStatic(method, id, args.Length > 0 ? args[0] : null);
			}
		}

		private static void Invoke(Action<bool> action, bool value)
		{
			if (action != null)
			{
				action(value);
			}
		}

		private void Finish(bool value)
		{
			Action<bool> temp = @finally;
			@finally = null;
			Invoke(temp, value);
		}

		public virtual void OnLoadStart() { }
		public virtual void OnLoadSuccess() { Invoke(loadResult, true); }
		public virtual void OnLoadFailure() { Invoke(loadResult, false); Finish(false); }
		public virtual void OnShowStart() { }
		public virtual void OnShowSuccess() { Invoke(showResult, true); Finish(true); }
		public virtual void OnShowFailure() { Invoke(showResult, false); Finish(false); }
		public virtual void OnCloseStart() { }
		public virtual void OnCloseSuccess() { Invoke(closeResult, true); }
		public virtual void OnCloseFailure() { Invoke(closeResult, false); }
		public virtual void OnClickAd() { }
		public virtual void OnLeaveApplication() { }
		public virtual void OnReturnFromAd() { }
	}
}
