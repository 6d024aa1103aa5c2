using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sign-in, score report, leaderboard and achievements over UnityEngine.Social. Achievements queued
/// by any screen wait until UnlockAchievements sends them.
/// </summary>
public class MyGCManager {
	
	public bool autenticado = false;
	public string autenticacaoMsg = "Signing in...";
	public bool showBtnReportScore = false;
	
	private static List<int> achievementsToSend = new List<int>();
	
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
		Social.ReportScore((long)aScore, aLeaderboardId, success => {});
	}
	
	public virtual void SetAchievementToSend(int aId) {
		achievementsToSend.Add(aId);
	}
	
	public virtual void UnlockAchievements() {
		foreach (int id in achievementsToSend)
			Social.ReportProgress("grp.achievement" + id, 100.0, success => {});
		achievementsToSend.Clear();
	}
	
	public virtual void showAchievements() {
		Social.ShowAchievementsUI();
	}
	
	public virtual void showLeaderboards() {
		Social.ShowLeaderboardUI();
	}
}
