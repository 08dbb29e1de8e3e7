/*
 * Drives the menu UI: it shows the trail image and selection marker matching the stored trail
 * index, and it toggles a mute flag in PlayerPrefs along with its icon. It also offers scene
 * loading, quitting, rating, sharing and ad removal. Purchase and ad-removal events are subscribed
 * while the object is enabled. A completed ad-removal purchase removes ads and hides the remove
 * button.
 */
using UnityEngine;
using EasyMobile;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
		public ObjectFollow  objectFollow;
		public GameObject[]trailImg;
		public GameObject[]selectTrailImg;
		public Button VolumeBtn;
		public Sprite onMusic, offMusic;
		public GameObject removeBtn;

		private void Awake ()
		{
				if (trailImg.Length > 0) {
						for (int i=0; i<trailImg.Length; i++) {
				
								// Only the entry whose index equals the saved TrailNo (default 0)
								// is active. selectTrailImg is indexed using trailImg's length, so
								// it needs at least as many entries.
								trailImg [i].SetActive (i == PlayerPrefs.GetInt ("TrailNo", 0));
								selectTrailImg [i].SetActive (i == PlayerPrefs.GetInt ("TrailNo", 0));
						}
				}
		}


		public void bladeBtnClick (int value)
		{
				// The choice is saved first and both arrays are refreshed from the saved value, so
				// an index outside the arrays hides every image.
				PlayerPrefs.SetInt ("TrailNo", value);
				if (trailImg.Length > 0) {
						for (int i=0; i<trailImg.Length; i++) {
				
								trailImg [i].SetActive (i == PlayerPrefs.GetInt ("TrailNo", 0));
						}
				}
				if (selectTrailImg.Length > 0) {
						for (int i=0; i<selectTrailImg.Length; i++) {
				
								selectTrailImg [i].SetActive (i == PlayerPrefs.GetInt ("TrailNo", 0));
						}
				}
				// setTrail is invoked only when a reference is assigned, after the new index is
				// saved.
				if (objectFollow != null) {
						objectFollow.setTrail ();
				}
		}

		// Use this for initialization
		void Start ()
		{
				// The remove-ads button stays visible only while ads are still active.
				if (!AdManager.IsAdRemoved ()) {
						removeBtn.SetActive(true);
				} else {
						removeBtn.SetActive (false);
				}
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
				AdManager.HideBannerAd();

		//Without soundManger , the PlayerPrefs that controls MuteVolume for previous Games , this code resolves previous mute if selected;
		if (PlayerPrefs.GetInt ("mutedAudio", 0) == 0)
			VolumeBtn.GetComponent<Image> ().sprite = offMusic; 
		else
			VolumeBtn.GetComponent<Image> ().sprite = onMusic; 
	
		}
		
		void OnEnable ()
		{
				IAPManager.PurchaseCompleted += PurchaseCompletedHandler;
				// Both are dropped in OnDisable.
				AdManager.AdsRemoved += AdsRemovedHandler;
		}

		void AdsRemovedHandler ()
		{
				Debug.Log ("Ads were removed.");
				//Unsetting method
				// This line is to prevent calling this method repeatedly every time OnEnable() is called.
				AdManager.AdsRemoved -= AdsRemovedHandler;
		}

		void OnDisable ()
		{
				//Unsetting method
				IAPManager.PurchaseCompleted -= PurchaseCompletedHandler;
				AdManager.AdsRemoved -= AdsRemovedHandler;
		}

		void PurchaseCompletedHandler (IAPProduct product)
		{
				switch (product.Name) {
				case "AdRemove":
						// This guard means a repeated purchase does not remove ads or hide the
						// button a second time.
						if (!AdManager.IsAdRemoved ()) {
								AdManager.RemoveAds ();
								//Once remove ad btn is removed , no need for multiple purchase
								removeBtn.SetActive (false);
						}
						Debug.Log ("Sample_Product was purchased. The user should be granted it now.");
						break;
				}
		}

		// Update is called once per frame
		void Update ()
		{	
		
		}

		public void MuteAudio ()
		{
			print("Volume..."+PlayerPrefs.GetInt ("mutedAudio", 0));
			// Toggles mutedAudio between 0 and 1. A value of 0 shows the offMusic sprite and 1
			// shows onMusic, matching Start.
			if (PlayerPrefs.GetInt ("mutedAudio", 0) == 0) { 
				PlayerPrefs.SetInt ("mutedAudio",1);
				VolumeBtn.GetComponent<Image> ().sprite = onMusic; 				
			}
			else {
			PlayerPrefs.SetInt ("mutedAudio",0);
			VolumeBtn.GetComponent<Image> ().sprite = offMusic;}
		
		}
		public void LoadLevel ()
		{
				Application.LoadLevel (1);
		}
		
		public void quiteapp ()
		{
				Application.Quit ();
		}

		public void RateUs ()
		{
				Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en");
		}
		
		public void shareIt ()
		{
				ShareIntent.shareApp ();
		}
		public void removeAd ()
		{
				// The result arrives through PurchaseCompletedHandler, which receives it only
				// while this object is enabled.
				IAPManager.Purchase ("AdRemove");
		}

}
