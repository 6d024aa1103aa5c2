/*
 * Init copies Social's current sign-in state into autenticado. GSAuthentication's callback
 * replaces it and sets the report button flag and the message. Queued achievement ids are kept as
 * a comma-separated list under one PlayerPrefs key.
 */
using System;
using UnityEngine;

/// <summary>
/// Sign-in, score report, leaderboard and achievements over UnityEngine.Social. Achievements queued
/// by any screen wait in PlayerPrefs, across runs, until UnlockAchievements sends them.
/// </summary>
public class MyGCManager {
	
	public bool autenticado = false;
	public string autenticacaoMsg = "Signing in...";
	public bool showBtnReportScore = false;
	
	private const string ACHIEVEMENTS_TO_SEND = "achievementsToSend";
	
	public virtual void Init() {
		autenticado = isSignedIn();
	}
	
	public virtual void End() {
	}
	
	public virtual bool isSignedIn() {
		return Social.localUser.authenticated;
	}
	
	public virtual void GSAuthentication(bool aShowMsg) {
		Social.localUser.Authenticate(success => {
			autenticado = success;
			showBtnReportScore = success;
			autenticacaoMsg = success ? "Signed in as " + Social.localUser.userName : "Sign in failed";
		});
	}
	
	public virtual void GSSubmit(string aLeaderboardId, float aScore) {
		// The cast drops the fraction: 12.9 is reported as 12.
		Social.ReportScore((long)aScore, aLeaderboardId, success => {});
	}
	
	public virtual void SetAchievementToSend(int aId) {
		// Appends the id and a comma, so queueing 3 then 7 leaves "3,7,". Saving at once keeps the
		// queue across runs.
		PlayerPrefs.SetString(ACHIEVEMENTS_TO_SEND, PlayerPrefs.GetString(ACHIEVEMENTS_TO_SEND) + aId + ",");
		PlayerPrefs.Save();
	}
	
	public virtual void UnlockAchievements() {
		// RemoveEmptyEntries drops the empty piece after the final comma; each id is reported as
		// "grp.achievement" plus the id, at 100 percent.
		foreach (string id in PlayerPrefs.GetString(ACHIEVEMENTS_TO_SEND).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			Social.ReportProgress("grp.achievement" + id, 100.0, success => {});
		// The queue is deleted right after the reports are made, without waiting for their
		// callbacks.
		PlayerPrefs.DeleteKey(ACHIEVEMENTS_TO_SEND);
		PlayerPrefs.Save();
	}
	
	public virtual void showAchievements() {
		Social.ShowAchievementsUI();
	}
	
	public virtual void showLeaderboards() {
		Social.ShowLeaderboardUI();
	}
}
