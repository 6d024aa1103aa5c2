/*
 * Each method forwards to AdService; a location must be cached before it is shown, and each show
 * uses that cache up. AddListeners points AdShown at OnAdShown, which writes the last shown
 * location into msg; RemoveListeners undoes this for the same instance.
 */
using UnityEngine;

/// <summary>
/// Ads of the Lite version: interstitials and the more-apps page, cached before they are shown.
/// </summary>
public class MyChartBManager {
	
	public string msg = "";
	
	private const string MORE_APPS = "MoreApps";
	
	public virtual void Init() {
		AdService.Start();
	}
	
	public virtual void SetImpressionsUseActivities(bool aUse) {
		AdService.ImpressionsUseActivities = aUse;
	}
	
	public virtual void AddListeners() {
		AdService.AdShown += OnAdShown;
	}
	
	public virtual void RemoveListeners() {
		AdService.AdShown -= OnAdShown;
	}
	
	private void OnAdShown(string aLocation) {
		msg = "Shown " + aLocation;
	}
	
	public virtual void CacheMoreApps() {
		AdService.Cache(MORE_APPS);
	}
	
	/// <summary>
	/// Shows only if CacheMoreApps ran since the last show; otherwise AdService logs it as not
	/// cached.
	/// </summary>
	public virtual void ShowMoreApps() {
		AdService.Show(MORE_APPS);
	}
	
	public virtual void CacheInterstitial(string aLocation) {
		AdService.Cache(aLocation);
	}
	
	public virtual bool hasCachedInterstitial(string aLocation) {
		return AdService.HasCached(aLocation);
	}
	
	public virtual void ShowInterstitial(string aLocation) {
		AdService.Show(aLocation);
	}
}
