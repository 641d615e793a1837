// Stand-in for the Adfurikun movie reward SDK: a movie is always prepared, and playing it reports to
// the source object that it started, was watched to the end, and closed.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility
{
	/// <summary>
	/// The SDK's statuses under each set of names the game uses: names of one meaning share one
	/// value. REWARD, FinishedPlaying and FINISH_PLAYING are the video watched to the end; FINISH is
	/// the end of playback before the reward is reported.
	/// </summary>
	public enum ADF_MovieStatus
	{
		PREPARE_SUCCESS = 0, PrepareSuccess = 0,
		START_PLAYING = 1, StartPlaying = 1, START = 1,
		FINISH_PLAYING = 2, FinishedPlaying = 2, REWARD = 2,
		PLAYING_ERROR = 3, FailedPlaying = 3, ERROR = 3,
		CLOSE = 4, AdClose = 4,
		FINISH = 5,
	}

	public static readonly AdfurikunMovieRewardUtility instance = new AdfurikunMovieRewardUtility();
	GameObject source;

	public bool isPreparedMovieReward() { return true; }
	public void setMovieRewardSrcObject(GameObject target) { source = target; }
	public void playMovieReward()
	{
		foreach (ADF_MovieStatus status in new[] { ADF_MovieStatus.START_PLAYING, ADF_MovieStatus.FINISH_PLAYING, ADF_MovieStatus.CLOSE })
			if (source != null) source.SendMessage("MovieRewardCallback", new ArrayList { (int)status, "", "" });
	}
}
