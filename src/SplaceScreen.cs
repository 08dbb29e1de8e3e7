/*
 * Runs the splash screen: Awake probes the network, initializes the game service if needed and
 * copies three leaderboard scores into PlayerPrefs. Start begins loading the main menu scene in
 * the background with activation held back. A timed coroutine then fills the progress image and
 * releases the scene.
 */
using EasyMobile;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class SplaceScreen : MonoBehaviour
{
	public float timer;
	public Image fillerImg;
	private float loadingTimer;
	private float value, alpha;
	AsyncOperation async;

	IEnumerator checkInternetConnection(Action<bool> action)
	{
		WWW www = new WWW("http://google.com");
		yield return www;
		// Any request error counts as offline, and any response counts as connected.
		if (www.error != null)
		{
			action(false);
		}
		else
		{
			action(true);
		}
	}   
	void Awake()
	{
		StartCoroutine(checkInternetConnection((isConnected) =>
		{  
			Action loadScores = () =>
			{
				GameServiceManager.LoadLocalUserScore("Leaderboard_A", OnLocalUserScoreLoaded_Arcade);
				GameServiceManager.LoadLocalUserScore("Leaderboard_C", OnLocalUserScoreLoaded_Classic);
				GameServiceManager.LoadLocalUserScore("Leaderboard_R", OnLocalUserScoreLoaded_Relax);
			};
			// The handler is attached before Init is called, so when the service is not yet
			// initialized, scores load only after a successful login.
			if (!GameServiceManager.IsInitialized())
			{
				GameServiceManager.UserLoginSucceeded += loadScores;
				GameServiceManager.Init();
			}
			else
				loadScores();
		}));
	}   
	void OnLocalUserScoreLoaded_Arcade(string leaderboardName, IScore score)
	{
		if (score != null)
		{
			// The score value is cast to int for storage, so a value outside the int range is not
			// kept unchanged.
			PlayerPrefs.SetInt(Tags.highestArcadeScore, (int)score.value);
			Debug.Log("Your score is: " + score.value);
		}
		else
		{
			Debug.Log("You don't have any score reported to leaderboard " + leaderboardName);
		}
	}

	void OnLocalUserScoreLoaded_Relax(string leaderboardName, IScore score)
	{
		if (score != null)
		{
			PlayerPrefs.SetInt(Tags.highestRelaxScore, (int)score.value);
			Debug.Log("Your score is: " + score.value);
		}
		else
		{
			Debug.Log("You don't have any score reported to leaderboard " + leaderboardName);
		}
	}

	void OnLocalUserScoreLoaded_Classic(string leaderboardName, IScore score)
	{
		if (score != null)
		{
			PlayerPrefs.SetInt(Tags.highestClassicScore, (int)score.value);
			Debug.Log("Your score is: " + score.value);
		}
		else
		{
			Debug.Log("You don't have any score reported to leaderboard " + leaderboardName);
		}
	}
	void Start()
	{
		loadingTimer = timer;
		// Loading starts first, so the load coroutine assigns async before startTimer can call
		// ActivateScene.
		StartLoading();
		StartCoroutine(startTimer());
	}

	// Update is called once per frame
	void Update()
	{
	}


	IEnumerator startTimer()
	{
		while (timer > 0)
		{
			timer -= Time.deltaTime;
			// The fill grows from 0 toward 1. With a 3-second timer, after 1.5 seconds it is 1 -
			// 1.5/3 = 0.5. A timer of zero or less skips the loop and activates at once.
			fillerImg.fillAmount = 1.0f - (timer / loadingTimer);
			yield return new WaitForSeconds(Time.deltaTime);
		}
		ActivateScene();
	}

	public void StartLoading()
	{
		StartCoroutine("load");
	}

	IEnumerator load()
	{
		Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");
		async = Application.LoadLevelAsync("Scene_1_MainMenu");
		// With activation off, the scene loads but does not replace this one until ActivateScene
		// turns it back on.
		async.allowSceneActivation = false;
		yield return async;
	}


	public void ActivateScene()
	{
		async.allowSceneActivation = true;
	}

}
