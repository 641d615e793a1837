/*
 * Wraps the base ad controller so that both Play overloads and OnEnable reach the base only while
 * Status is non-null; otherwise each call is silently dropped, and no callback such as judgeResult
 * or @finally is invoked.
 */
using UnityEngine;
using System;

namespace Cross.Android.Ad
{
	public class AdControllerCustom : AdController
	{
		protected bool JudgeStage
		{
			get {
				return Status != null ? true : false;
			}
		}

		public override void Play ()
		{
			if (JudgeStage) {
				base.Play ();
			}
		}

		public override void Play (bool load, bool show, Action<bool> judgeResult, Action<bool> loadResult, Action<bool> showResult, Action<bool> closeResult, Action<bool> @finally)
		{
			if (JudgeStage) {
				base.Play (load, show, judgeResult, loadResult, showResult, closeResult, @finally);
			}
		}

		protected override void OnEnable ()
		{
			if (JudgeStage) {
				base.OnEnable ();
			}
		}
	}
}
