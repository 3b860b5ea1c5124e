/*
 * Handles the button clicks of the main, game, pause, failed, skin, VIP, ads and tip scenes, each
 * public handler being a target for a UI button event. Every public handler first reads the
 * selected button from the EventSystem and passes its Transform to
 * GamePool.SpawnPlayAudio_点击按钮的声音, then changes the shared GamePref.sInstance state and moves
 * through the RENLAVO.DDLoadLevel scene stack with PushScene, PopScene or LoadRoot. Skin purchases
 * spend mCoin or, for the higher indices outside mIsShowChinese mode, open a VIP subscription
 * scene. The private mSkinIndex field carries the chosen skin from that skin click to the purchase
 * callback that later applies it. Ad, store, share and purchase actions go through the RENLAVO
 * service classes, and several results arrive in callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

using RENLAVO;

using UnityEngine.EventSystems;
using DG.Tweening;

using Newtonsoft.Json;


/// <summary>
/// Holds no state of its own except mSkinIndex, which only the subscription-gated skin cases write
/// and only the three VIP purchase callbacks read. All other state lives on GamePref.sInstance, so
/// handlers in different scenes see each other's changes through it.
/// </summary>
public class ButtonController : MonoBehaviour {

	//原皮肤值
	private int mSkinIndex;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}



	//MainScene***********************************************************************

	//Click to select the theme button
	public void OnMainSceneSkinButtonClick(){
		// Every handler starts this way. It relies on the button that raised the click still being
		// the EventSystem's selected object. If currentSelectedGameObject is null, GetComponent
		// throws before any game logic runs.
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// Unlike the pause and failed versions, this entry into SkinScene leaves mGameState and
		// mHistoryGameState unchanged, so the skin scene's back button later restores whatever
		// history value was last saved.
		RENLAVO.DDLoadLevel.PushScene ("SkinScene");
	}

	//Click to clear advertisement button
	public void OnMainSceneCutAdsButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// The button itself is passed along so CleanADSButtonFun can turn off its interactable
		// flag once ads are already removed or have just been bought.
		CleanADSButtonFun (ago);
	}


	//Click to评论
	public void OnMainSceneAppraiseButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		AppraiseButtonFun ();
	}


	//Click to add the setting button
	public void OnMainSceneSettingButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// The flag is flipped before the scene AI is called, so two clicks return it to its
		// starting value. Any code that reads mIsOnSettingButtonClick inside SettingButtonFun sees
		// the new value.
		GamePref.sInstance.mIsOnSettingButtonClick = !GamePref.sInstance.mIsOnSettingButtonClick;
		// Found by hierarchy path on every click. Renaming MainSceneCanvas or MainAI in the scene
		// breaks this line with a null reference.
		GameObject.Find("MainSceneCanvas/MainAI").GetComponent<MainAI>().SettingButtonFun();
	}

	//Click on the application商店按钮
	public void OnMainSceneAppStoreButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		AppStoreButtonFun ();
	}

	//Clik分享
	public void OnMainSceneShareButtonClick(){
		
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		ShareButtonFun ();
	}

	//点击into脸书
	public void OnMainScenefaceBookButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		faceBookButtonFun ();
	}

	//Click推特


	public void OnMainSceneTwitterButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		TwitterButtonFun ();
	}

	//Click to play audio / music button
	public void OnMainSceneAudioButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// AudioFun picks which scene AI to refresh from this button's name, so the GameObject name
		// must match one of the names it checks.
		AudioFun (ago);
	}






	//GameScene*******************************************************


	//Click into暂停
	public void OnGameScenePuaseBuutonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// The state in effect before pausing is saved in mHistoryGameState before it is replaced
		// with PauseGame. The pause scene's resume buttons choose their state from
		// mIsCreateSnakeFood rather than from this saved value.
		GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;
		GamePref.sInstance.mGameState = GamePref.GameState.PauseGame;

		// Pushed on top of the game scene, so the pause scene's PopScene(1) calls return to the
		// running game instead of reloading it.
		RENLAVO.DDLoadLevel.PushScene("PauseScene");
	}



	//PauseScene*******************************************************


	//Click into选择皮肤
	public void OnPauseSceneSkinButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());

		// Entered from the pause scene, the current state is normally PauseGame, so that becomes
		// the history. For example: game pause stores StartGame and sets PauseGame; this click
		// stores PauseGame and sets Skining; the skin back button then restores PauseGame.
		GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;

		GamePref.sInstance.mGameState = GamePref.GameState.Skining;


		RENLAVO.DDLoadLevel.PushScene ("SkinScene");
	}




	//Click into the clear advertisement按钮
	public void OnPauseSceneCutAdsButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		CleanADSButtonFun (ago);
	}


	//Click into评论
	public void OnPauseSceneAppraiseButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		AppraiseButtonFun ();
	}

	//Click into设置按钮
	public void OnPauseSceneSettingButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// Same toggle-then-notify order as the main scene, but it addresses PauseAI under
		// PauseSceneCanvas.
		GamePref.sInstance.mIsOnSettingButtonClick = !GamePref.sInstance.mIsOnSettingButtonClick;
		GameObject.Find ("PauseSceneCanvas/PauseAI").GetComponent<PauseAI> ().SettingButtonFun ();
	}

	//Click into应用商店按钮
	public void OnPauseSceneAppStoreButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		AppStoreButtonFun ();
	}

	//Clik into分享

	public void OnPauseSceneShareButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		ShareButtonFun ();
	}

	//Click into进入脸书

	public void OnPauseScenefaceBookButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		faceBookButtonFun ();
	}



	//Click into推特


	public void OnPauseSceneTwitterButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		TwitterButtonFun ();
	}



	//Click into the声音/音乐按钮
	public void OnPauseSceneAudioButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		AudioFun (ago);
	}





	//Click into暂停按钮
	public void OnPauseScenePauseButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());

		// Resuming does not read mHistoryGameState. If mIsCreateSnakeFood is true the state
		// becomes PlayGame, otherwise StartGame. OnPauseSceneContinueButtonClick repeats exactly
		// this logic.
		if (GamePref.sInstance.mIsCreateSnakeFood) {
			GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;


		} else {
			GamePref.sInstance.mGameState = GamePref.GameState.StartGame;


		}

		// Removes only the pause scene, which was pushed over the game scene by the game's pause
		// handler.
		RENLAVO.DDLoadLevel.PopScene (1);
	}

	//Click into继续按钮
	public void OnPauseSceneContinueButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());


		// Same resume decision as the pause button above: PlayGame when mIsCreateSnakeFood is set,
		// else StartGame.
		if (GamePref.sInstance.mIsCreateSnakeFood) {
			GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;


		} else {
			GamePref.sInstance.mGameState = GamePref.GameState.StartGame;


		}

		RENLAVO.DDLoadLevel.PopScene (1);
	}

	//Click into尝试一下
	public void OnPauseSceneRetryButtonClcik(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// Does not touch mGameState. BackHome reloads the root scene named main instead of popping
		// scenes one by one.
		BackHome ();
	}

	//FailedScene****************************************************



	//Click into选择皮肤
	public void OnFailedSceneSkinButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// Same save-then-switch to Skining as the pause scene's skin button.
		// OnSkinSceneBackButtonClick restores the value stored here.
		GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;
		GamePref.sInstance.mGameState = GamePref.GameState.Skining;

		RENLAVO.DDLoadLevel.PushScene ("SkinScene");
	}




	//Click into clear advertisements按钮
	public void OnFailedSceneCutAdsButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		CleanADSButtonFun (ago);
	}


	//Click into评论
	public void OnFailedSceneAppraiseButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		AppraiseButtonFun ();
	}

	//Click into设置按钮
	public void OnFailedSceneSettingButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		GamePref.sInstance.mIsOnSettingButtonClick = !GamePref.sInstance.mIsOnSettingButtonClick;
		// Toggle-then-notify again, here on FailedAI under FailedSceneCanvas. That path must exist
		// while the failed scene is shown.
		GameObject.Find ("FailedSceneCanvas/FailedAI").GetComponent<FailedAI> ().SettingButtonFun ();
	}

	//Click into应用商店按钮
	public void OnFailedSceneAppStoreButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		AppStoreButtonFun ();
	}

	//Click into分享

	public void OnFailedSceneShareButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		ShareButtonFun ();
	}

	//Click into进入脸书

	public void OnFailedScenefaceBookButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		faceBookButtonFun ();
	}



	//Click into推特


	public void OnFailedSceneTwitterButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		TwitterButtonFun ();
	}



	//Click into the声音/音乐按钮
	public void OnFailedSceneAudioButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		AudioFun (ago);
	}






	//Click into the关闭button
	public void OnFailedSceneCloseButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// Leaves the failed scene by reloading the root scene main, the same route as the pause
		// scene's retry button.
		BackHome ();
	}

	//Click into the继续推进
	public void OnFailedSceneContinueButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;
		// The prior state is kept in mHistoryGameState and the current state is cleared to None
		// before any ad is requested, so the state is already None while the ad plays.
		GamePref.sInstance.mGameState = GamePref.GameState.None;

		//Normal advertising scheme
		if (GamePref.sInstance.UsingVideoAd) {
			if (RENLAVO.DDAd.sInstance.RewardAdIsReady ()) {

				RENLAVO.DDAd.sInstance.RewardAdShow (delegate(bool aSuccess) {
					// The callback ignores aSuccess, so the failed scene is hidden whether or not
					// the ad reports success. It finds FailedAI by path when the callback runs,
					// not when the click happens.
					GameObject.Find ("FailedSceneCanvas/FailedAI").GetComponent<FailedAI> ().HideScene ();
				});
			} else {
				
				RENLAVO.DDAd.sInstance.PageAdShowNow立刻无条件显示 (delegate(bool aSuccess) {
					GameObject.Find ("FailedSceneCanvas/FailedAI").GetComponent<FailedAI> ().HideScene ();
				});
			}
		} else {
			
			RENLAVO.DDAd.sInstance.PageAdShowNow立刻无条件显示 (delegate(bool aSuccess) {
				GameObject.Find ("FailedSceneCanvas/FailedAI").GetComponent<FailedAI> ().HideScene ();
			});
		}

	}




	//SkinScene****************************************************

	//Click into返回按钮
	public void OnSkinSceneBackButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// Restores the state saved when the skin scene was opened from the pause or failed scene.
		// Coming from the main scene, it restores whatever history was last stored.
		GamePref.sInstance.mGameState = GamePref.sInstance.mHistoryGameState;
		RENLAVO.DDLoadLevel.PopScene (1);
	}

	//购买皮肤符件按钮
	public void OnSkinSceneBuyButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// Dispatches on the clicked GameObject's name. Each skin N has two names, SkinSceneBuyN
		// and SkinSceneBuyButonN, whose cases run identical code. A button with any other name
		// falls to default and only the audio spawn happens.
		switch (ago.name) {
		case "SkinSceneBuy1":
			{
				// Already owned: the skin is selected without charging. The ChangeCoin event is
				// still sent and SkinAI.Init is still rerun so the skin scene redraws.
				if (GamePref.sInstance.mIsHaveSkinIndex1) {
					GamePref.sInstance.mSkinIndex = 1;

					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();

				} else {
					// Skin 1 costs 0, so this check passes for any non-negative mCoin. It then
					// sets ownership and selection exactly like a paid purchase.
					if (GamePref.sInstance.mCoin >= 0) {
						GamePref.sInstance.mCoin -= 0;
						GamePref.sInstance.mIsHaveSkinIndex1 = true;
						GamePref.sInstance.mSkinIndex = 1;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuyButon1":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex1) {
					GamePref.sInstance.mSkinIndex = 1;

					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 0) {
						GamePref.sInstance.mCoin -= 0;
						GamePref.sInstance.mIsHaveSkinIndex1 = true;
						GamePref.sInstance.mSkinIndex = 1;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuy2":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex2) {
					GamePref.sInstance.mSkinIndex = 2;
					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();

				} else {
					// Skin 2 costs 100. With mCoin 250 the balance becomes 150, the ownership flag
					// is set, the skin is selected, and the ChangeCoin event plus SkinAI.Init
					// refresh the display. With mCoin 80 the empty else branch runs and nothing
					// changes.
					if (GamePref.sInstance.mCoin >= 100) {
						GamePref.sInstance.mCoin -= 100;
						GamePref.sInstance.mIsHaveSkinIndex2 = true;
						GamePref.sInstance.mSkinIndex = 2;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuyButon2":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex2) {
					GamePref.sInstance.mSkinIndex = 2;
					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 100) {
						GamePref.sInstance.mCoin -= 100;
						GamePref.sInstance.mIsHaveSkinIndex2 = true;
						GamePref.sInstance.mSkinIndex = 2;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuy3":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex3) {
					GamePref.sInstance.mSkinIndex = 3;

					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					// Skin 3 costs 500, checked with >= so an exact balance of 500 buys it and
					// leaves 0.
					if (GamePref.sInstance.mCoin >= 500) {
						GamePref.sInstance.mCoin -= 500;
						GamePref.sInstance.mIsHaveSkinIndex3 = true;
						GamePref.sInstance.mSkinIndex = 3;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuyButon3":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex3) {
					GamePref.sInstance.mSkinIndex = 3;

					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 500) {
						GamePref.sInstance.mCoin -= 500;
						GamePref.sInstance.mIsHaveSkinIndex3 = true;
						GamePref.sInstance.mSkinIndex = 3;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuy4":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex4) {
					GamePref.sInstance.mSkinIndex = 4;
					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();

				} else {
					// Skins 4 through 9 cost 666, and so do 10 through 14 when mIsShowChinese is
					// set. For example, mCoin 700 becomes 34 after buying skin 4.
					if (GamePref.sInstance.mCoin >= 666) {
						GamePref.sInstance.mCoin -= 666;
						GamePref.sInstance.mIsHaveSkinIndex4 = true;
						GamePref.sInstance.mSkinIndex = 4;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuyButon4":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex4) {
					GamePref.sInstance.mSkinIndex = 4;
					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 666) {
						GamePref.sInstance.mCoin -= 666;
						GamePref.sInstance.mIsHaveSkinIndex4 = true;
						GamePref.sInstance.mSkinIndex = 4;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuy5":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex5) {
					GamePref.sInstance.mSkinIndex = 5;

					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 666) {
						GamePref.sInstance.mCoin -= 666;
						GamePref.sInstance.mIsHaveSkinIndex5 = true;
						GamePref.sInstance.mSkinIndex = 5;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuyButon5":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex5) {
					GamePref.sInstance.mSkinIndex = 5;

					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 666) {
						GamePref.sInstance.mCoin -= 666;
						GamePref.sInstance.mIsHaveSkinIndex5 = true;
						GamePref.sInstance.mSkinIndex = 5;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuy6":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex6) {
					GamePref.sInstance.mSkinIndex = 6;
					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 666) {
						GamePref.sInstance.mCoin -= 666;
						GamePref.sInstance.mIsHaveSkinIndex6 = true;
						GamePref.sInstance.mSkinIndex = 6;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuyButon6":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex6) {
					GamePref.sInstance.mSkinIndex = 6;
					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 666) {
						GamePref.sInstance.mCoin -= 666;
						GamePref.sInstance.mIsHaveSkinIndex6 = true;
						GamePref.sInstance.mSkinIndex = 6;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuy7":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex7) {
					GamePref.sInstance.mSkinIndex = 7;

					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 666) {
						GamePref.sInstance.mCoin -= 666;
						GamePref.sInstance.mIsHaveSkinIndex7 = true;
						GamePref.sInstance.mSkinIndex = 7;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuyButon7":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex7) {
					GamePref.sInstance.mSkinIndex = 7;

					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 666) {
						GamePref.sInstance.mCoin -= 666;
						GamePref.sInstance.mIsHaveSkinIndex7 = true;
						GamePref.sInstance.mSkinIndex = 7;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuy8":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex8) {
					GamePref.sInstance.mSkinIndex = 8;
					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 666) {
						GamePref.sInstance.mCoin -= 666;
						GamePref.sInstance.mIsHaveSkinIndex8 = true;
						GamePref.sInstance.mSkinIndex = 8;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuyButon8":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex8) {
					GamePref.sInstance.mSkinIndex = 8;
					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 666) {
						GamePref.sInstance.mCoin -= 666;
						GamePref.sInstance.mIsHaveSkinIndex8 = true;
						GamePref.sInstance.mSkinIndex = 8;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuy9":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex9) {
					GamePref.sInstance.mSkinIndex = 9;
					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 666) {
						GamePref.sInstance.mCoin -= 666;
						GamePref.sInstance.mIsHaveSkinIndex9 = true;
						GamePref.sInstance.mSkinIndex = 9;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuyButon9":
			{
				if (GamePref.sInstance.mIsHaveSkinIndex9) {
					GamePref.sInstance.mSkinIndex = 9;
					RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
					GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
				} else {
					if (GamePref.sInstance.mCoin >= 666) {
						GamePref.sInstance.mCoin -= 666;
						GamePref.sInstance.mIsHaveSkinIndex9 = true;
						GamePref.sInstance.mSkinIndex = 9;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {

					}
				}
			}
			break;
		case "SkinSceneBuy10":
			{
				// Skins 10 to 14 have two purchase modes. When mIsShowChinese is true they are
				// bought with 666 mCoin like skins 4 to 9. Otherwise they need any active
				// subscription and cannot be bought with mCoin.
				if (GamePref.sInstance.mIsShowChinese) {
					if (GamePref.sInstance.mIsHaveSkinIndex10) {
						GamePref.sInstance.mSkinIndex = 10;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						if (GamePref.sInstance.mCoin >= 666) {
							GamePref.sInstance.mCoin -= 666;
							GamePref.sInstance.mIsHaveSkinIndex10 = true;
							GamePref.sInstance.mSkinIndex = 10;
							RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
							GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
						} else {

						}
					}
				} else {

					// The requested index is stored on this component before the subscription
					// check. If the user is not subscribed, the VIP purchase callbacks read this
					// field later to select the skin.
					mSkinIndex = 10;
					// Any one of the weekly, monthly or yearly flags unlocks skins 10 to 14 in
					// this mode. No mIsHaveSkinIndex flag is set and no mCoin is spent, and unlike
					// the mCoin path no ChangeCoin event is sent.
					if (GamePref.sInstance.WeekSubscription || GamePref.sInstance.MonthSubscription || GamePref.sInstance.YearSubscription) {
						GamePref.sInstance.mSkinIndex = mSkinIndex;
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();

					} else {
						// Not subscribed: the current selection stays as it was and VIPScene is
						// pushed over the skin scene. The skin is applied only if one of the VIP
						// purchase callbacks succeeds.
						RENLAVO.DDLoadLevel.PushScene ("VIPScene");
					}

				}
			}
			break;
		case "SkinSceneBuyButon10":
			{
				if (GamePref.sInstance.mIsShowChinese) {
					if (GamePref.sInstance.mIsHaveSkinIndex10) {
						GamePref.sInstance.mSkinIndex = 10;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						if (GamePref.sInstance.mCoin >= 666) {
							GamePref.sInstance.mCoin -= 666;
							GamePref.sInstance.mIsHaveSkinIndex10 = true;
							GamePref.sInstance.mSkinIndex = 10;
							RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
							GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
						} else {

						}
					}
				} else {

					mSkinIndex = 10;
					if (GamePref.sInstance.WeekSubscription || GamePref.sInstance.MonthSubscription || GamePref.sInstance.YearSubscription) {
						GamePref.sInstance.mSkinIndex = mSkinIndex;
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						RENLAVO.DDLoadLevel.PushScene ("VIPScene");
					}

				}
			}
			break;

		case "SkinSceneBuy11":
			{
				if (GamePref.sInstance.mIsShowChinese) {
					if (GamePref.sInstance.mIsHaveSkinIndex11) {
						GamePref.sInstance.mSkinIndex = 11;

						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						if (GamePref.sInstance.mCoin >= 666) {
							GamePref.sInstance.mCoin -= 666;
							GamePref.sInstance.mIsHaveSkinIndex11 = true;
							GamePref.sInstance.mSkinIndex = 11;
							RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
							GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
						} else {

						}
					}
				} else {

					mSkinIndex = 11;
					if (GamePref.sInstance.WeekSubscription || GamePref.sInstance.MonthSubscription || GamePref.sInstance.YearSubscription) {
						GamePref.sInstance.mSkinIndex = mSkinIndex;
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();

					} else {
						RENLAVO.DDLoadLevel.PushScene ("VIPScene");
					}
				}
			}
			break;
		case "SkinSceneBuyButon11":
			{
				if (GamePref.sInstance.mIsShowChinese) {
					if (GamePref.sInstance.mIsHaveSkinIndex11) {
						GamePref.sInstance.mSkinIndex = 11;

						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						if (GamePref.sInstance.mCoin >= 666) {
							GamePref.sInstance.mCoin -= 666;
							GamePref.sInstance.mIsHaveSkinIndex11 = true;
							GamePref.sInstance.mSkinIndex = 11;
							RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
							GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
						} else {

						}
					}
				} else {

					mSkinIndex = 11;
					if (GamePref.sInstance.WeekSubscription || GamePref.sInstance.MonthSubscription || GamePref.sInstance.YearSubscription) {
						GamePref.sInstance.mSkinIndex = mSkinIndex;
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						RENLAVO.DDLoadLevel.PushScene ("VIPScene");
					}
				}
			}
			break;
		case "SkinSceneBuy12":
			{
				if (GamePref.sInstance.mIsShowChinese) {
					if (GamePref.sInstance.mIsHaveSkinIndex12) {
						GamePref.sInstance.mSkinIndex = 12;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						if (GamePref.sInstance.mCoin >= 666) {
							GamePref.sInstance.mCoin -= 666;
							GamePref.sInstance.mIsHaveSkinIndex12 = true;
							GamePref.sInstance.mSkinIndex = 12;
							RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
							GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
						} else {

						}
					}
				} else {

					mSkinIndex = 12;
					if (GamePref.sInstance.WeekSubscription || GamePref.sInstance.MonthSubscription || GamePref.sInstance.YearSubscription) {
						GamePref.sInstance.mSkinIndex = mSkinIndex;
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						RENLAVO.DDLoadLevel.PushScene ("VIPScene");
					}

				}
			}
			break;
		case "SkinSceneBuyButon12":
			{
				if (GamePref.sInstance.mIsShowChinese) {
					if (GamePref.sInstance.mIsHaveSkinIndex12) {
						GamePref.sInstance.mSkinIndex = 12;

						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						if (GamePref.sInstance.mCoin >= 666) {
							GamePref.sInstance.mCoin -= 666;
							GamePref.sInstance.mIsHaveSkinIndex12 = true;
							GamePref.sInstance.mSkinIndex = 12;
							RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
							GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
						} else {

						}
					}
				} else {

					mSkinIndex = 12;
					if (GamePref.sInstance.WeekSubscription || GamePref.sInstance.MonthSubscription || GamePref.sInstance.YearSubscription) {
						GamePref.sInstance.mSkinIndex = mSkinIndex;
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						RENLAVO.DDLoadLevel.PushScene ("VIPScene");
					}
				}
			}
			break;
		case "SkinSceneBuy13":
			{
				if (GamePref.sInstance.mIsShowChinese) {
					if (GamePref.sInstance.mIsHaveSkinIndex13) {
						GamePref.sInstance.mSkinIndex = 13;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						if (GamePref.sInstance.mCoin >= 666) {
							GamePref.sInstance.mCoin -= 666;
							GamePref.sInstance.mIsHaveSkinIndex13 = true;
							GamePref.sInstance.mSkinIndex = 13;
							RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
							GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
						} else {

						}
					}
				} else {

					mSkinIndex = 13;
					if (GamePref.sInstance.WeekSubscription || GamePref.sInstance.MonthSubscription || GamePref.sInstance.YearSubscription) {
						GamePref.sInstance.mSkinIndex = mSkinIndex;
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						RENLAVO.DDLoadLevel.PushScene ("VIPScene");
					}
				}
			}
			break;
		case "SkinSceneBuyButon13":
			{
				if (GamePref.sInstance.mIsShowChinese) {
					if (GamePref.sInstance.mIsHaveSkinIndex13) {
						GamePref.sInstance.mSkinIndex = 13;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						if (GamePref.sInstance.mCoin >= 666) {
							GamePref.sInstance.mCoin -= 666;
							GamePref.sInstance.mIsHaveSkinIndex13 = true;
							GamePref.sInstance.mSkinIndex = 13;
							RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
							GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
						} else {

						}
					}
				} else {

					mSkinIndex = 13;
					if (GamePref.sInstance.WeekSubscription || GamePref.sInstance.MonthSubscription || GamePref.sInstance.YearSubscription) {
						GamePref.sInstance.mSkinIndex = mSkinIndex;
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						RENLAVO.DDLoadLevel.PushScene ("VIPScene");
					}
				}
			}
			break;

		case "SkinSceneBuy14":
			{
				if (GamePref.sInstance.mIsShowChinese) {
					if (GamePref.sInstance.mIsHaveSkinIndex14) {
						GamePref.sInstance.mSkinIndex = 14;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						if (GamePref.sInstance.mCoin >= 666) {
							GamePref.sInstance.mCoin -= 666;
							GamePref.sInstance.mIsHaveSkinIndex14 = true;
							GamePref.sInstance.mSkinIndex = 14;
							RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
							GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
						} else {

						}
					}
				} else {

					mSkinIndex = 14;
					if (GamePref.sInstance.WeekSubscription || GamePref.sInstance.MonthSubscription || GamePref.sInstance.YearSubscription) {
						GamePref.sInstance.mSkinIndex = mSkinIndex;
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						RENLAVO.DDLoadLevel.PushScene ("VIPScene");
					}

				}
			}
			break;
		case "SkinSceneBuyButon14":
			{
				if (GamePref.sInstance.mIsShowChinese) {
					if (GamePref.sInstance.mIsHaveSkinIndex14) {
						GamePref.sInstance.mSkinIndex = 14;
						RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						if (GamePref.sInstance.mCoin >= 666) {
							GamePref.sInstance.mCoin -= 666;
							GamePref.sInstance.mIsHaveSkinIndex14 = true;
							GamePref.sInstance.mSkinIndex = 14;
							RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
							GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
						} else {

						}
					}
				} else {

					mSkinIndex = 14;
					if (GamePref.sInstance.WeekSubscription || GamePref.sInstance.MonthSubscription || GamePref.sInstance.YearSubscription) {
						GamePref.sInstance.mSkinIndex = mSkinIndex;
						GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();
					} else {
						RENLAVO.DDLoadLevel.PushScene ("VIPScene");
					}
				}
			}
			break;
		// Names matching no case are ignored. The audio has already been spawned at that point.
		default:
			break;
		}

	}


	//VIPScene****************************************************
	//进入到订阅页面，关闭按钮
	public void OnVIPSceneCloseButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// Closes the VIP scene through its VIPSceneAI without buying. The mSkinIndex stored by the
		// skin click stays on this field unused.
		GameObject.Find ("VIPSceneCanvas/VIPSceneAI").GetComponent<VIPSceneAI> ().HideScene ();
	}

	//进入到订阅页面，点击周订阅按钮
	public void OnVIPSceneStartButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());

		// Requests the item02 product. The rest of the handler runs only in the callback, after
		// the store reports back.
		RENLAVO.DDIap.sInstance.Buy ("item02",//项目ID
			delegate(string aItemID,string errInfo){
				// A non-empty errInfo means the purchase failed or was cancelled. It is logged and
				// no flag, skin or scene changes.
				if (!string.IsNullOrEmpty (errInfo)) {
					Debug.LogError (errInfo);
					return;
				}
				GamePref.sInstance.WeekSubscription = true;
				// A subscription is also recorded with DDAd as a no-ad purchase, and
				// IsSubscription是否有订阅保护罩 is set to 1.
				RENLAVO.DDAd.sInstance.SetBuyNoADSuccess (true);//设置购买成功

				GamePref.sInstance.IsSubscription是否有订阅保护罩 = 1;



				// Applies the skin index stored in mSkinIndex by the earlier skin 10–14 click on
				// this same component. If no such click happened, the field still has the int
				// default 0.
				GamePref.sInstance.mSkinIndex = mSkinIndex;


				// SkinAI is looked up while VIPScene is on top. GameObject.Find only finds active
				// objects, so SkinSceneCanvas/SkinAI must still be active in the hierarchy when
				// the callback runs.
				GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();




				// Hidden only after the skin scene has been refreshed, so the VIP scene closes
				// with the new selection already drawn.
				GameObject.Find ("VIPSceneCanvas/VIPSceneAI").GetComponent<VIPSceneAI> ().HideScene ();

			}
		);
	}

	//进入到订阅页面，点击月订阅按钮
	public void OnVIPSceneMonthButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());

		// Monthly product item03, handled exactly like the weekly callback except that
		// MonthSubscription is the flag set.
		RENLAVO.DDIap.sInstance.Buy ("item03",//项目ID
			delegate(string aItemID,string errInfo){
				if (!string.IsNullOrEmpty (errInfo)) {
					Debug.LogError (errInfo);
					return;
				}
				GamePref.sInstance.MonthSubscription = true;
				RENLAVO.DDAd.sInstance.SetBuyNoADSuccess (true);//设置购买成功
				GamePref.sInstance.IsSubscription是否有订阅保护罩 = 1;



				GamePref.sInstance.mSkinIndex = mSkinIndex;


				GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();



				GameObject.Find ("VIPSceneCanvas/VIPSceneAI").GetComponent<VIPSceneAI> ().HideScene ();



			}
		);
	}

	//进入到订阅页面，点击年订阅按钮
	public void OnVIPSceneYearButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());

		// Yearly product item04, with the same callback steps as weekly and monthly, setting
		// YearSubscription.
		RENLAVO.DDIap.sInstance.Buy ("item04",//项目ID
			delegate(string aItemID,string errInfo){
				if (!string.IsNullOrEmpty (errInfo)) {
					Debug.LogError (errInfo);
					return;
				}
				GamePref.sInstance.YearSubscription = true;
				RENLAVO.DDAd.sInstance.SetBuyNoADSuccess (true);//设置购买成功
				GamePref.sInstance.IsSubscription是否有订阅保护罩 = 1;



				GamePref.sInstance.mSkinIndex = mSkinIndex;


				GameObject.Find ("SkinSceneCanvas/SkinAI").GetComponent<SkinAI> ().Init ();

				GameObject.Find ("VIPSceneCanvas/VIPSceneAI").GetComponent<VIPSceneAI> ().HideScene ();


			}
		);
	}



	//AdsScene****************************************************

	//点击第二次提示界面按钮
	public void OnAdsSceneTrueButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		//普通广告方案
		if (GamePref.sInstance.UsingVideoAd) {
			if (RENLAVO.DDAd.sInstance.RewardAdIsReady ()) {

				RENLAVO.DDAd.sInstance.RewardAdShow (delegate(bool aSuccess) {
					GameObject.Find ("AdsSceneCanvas/AdsSceneAI").GetComponent<AdsSceneAI> ().HideScene ();
				});
			} else {
				
				RENLAVO.DDAd.sInstance.PageAdShowNow立刻无条件显示 (delegate(bool aSuccess) {
					GameObject.Find ("AdsSceneCanvas/AdsSceneAI").GetComponent<AdsSceneAI> ().HideScene ();
				});
			}
		} else {
			
			RENLAVO.DDAd.sInstance.PageAdShowNow立刻无条件显示 (delegate(bool aSuccess) {
				GameObject.Find ("AdsSceneCanvas/AdsSceneAI").GetComponent<AdsSceneAI> ().HideScene ();
			});
		}
	}

	public void OnAdsSceneFalseButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// Declining the ad chooses the state from the saved history. A history of None keeps
		// mGameState at None; any other history value sets GameOver.
		if (GamePref.sInstance.mHistoryGameState == GamePref.GameState.None) {
			GamePref.sInstance.mGameState = GamePref.GameState.None;
		} else {
			GamePref.sInstance.mGameState = GamePref.GameState.GameOver;

		}
		// Only the ads scene is popped. The scene beneath it decides how to react to the new
		// mGameState.
		RENLAVO.DDLoadLevel.PopScene (1);
	}


	//ThroughTipeScene****************************************************

	//点击关闭首页提示按钮
	public void OnThroughTipeSceneCloseButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// The tip scene is popped first, then ThroughSceneAI is found by an absolute path starting
		// with a slash, so that object must be a root object named ThroughSceneCanvas.
		RENLAVO.DDLoadLevel.PopScene (1);
		GameObject.Find ("/ThroughSceneCanvas/ThroughSceneAI").GetComponent<ThroughSceneAI> ().ShowFingerTipe ();
	}

	//ShowSkinTipeScene****************************************************

	//点击解锁提示页面的不按钮
	public void OnShowSkinTipeSceneNoButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		RENLAVO.DDLoadLevel.PopScene (1);
	}

	//点击解锁提示页面的解锁按钮
	public void OnShowSkinTipeSceneBuyButtonClick(){
		GameObject ago = EventSystem.current.currentSelectedGameObject;
		GamePool.SpawnPlayAudio_点击按钮的声音 (ago.GetComponent<Transform>());
		// IsCanBuySkin returns a skin index. Values 1 to 14 mark that skin as owned, select it and
		// send the ShowSnakeType event; any other value matches no case and changes no skin.
		switch (AutoFunction.Instance.IsCanBuySkin()) {
		case 1:
			{
				GamePref.sInstance.mIsHaveSkinIndex1 = true;
				GamePref.sInstance.mSkinIndex = 1;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 2:
			{
				GamePref.sInstance.mIsHaveSkinIndex2 = true;
				GamePref.sInstance.mSkinIndex = 2;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 3:
			{
				GamePref.sInstance.mIsHaveSkinIndex3 = true;
				GamePref.sInstance.mSkinIndex = 3;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 4:
			{
				GamePref.sInstance.mIsHaveSkinIndex4 = true;
				GamePref.sInstance.mSkinIndex = 4;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 5:
			{
				GamePref.sInstance.mIsHaveSkinIndex5 = true;
				GamePref.sInstance.mSkinIndex = 5;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 6:
			{
				GamePref.sInstance.mIsHaveSkinIndex6 = true;
				GamePref.sInstance.mSkinIndex = 6;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 7:
			{
				GamePref.sInstance.mIsHaveSkinIndex7 = true;
				GamePref.sInstance.mSkinIndex = 7;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 8:
			{
				GamePref.sInstance.mIsHaveSkinIndex8 = true;
				GamePref.sInstance.mSkinIndex = 8;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 9:
			{
				GamePref.sInstance.mIsHaveSkinIndex9 = true;
				GamePref.sInstance.mSkinIndex = 9;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 10:
			{
				GamePref.sInstance.mIsHaveSkinIndex10 = true;
				GamePref.sInstance.mSkinIndex = 10;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 11:
			{
				GamePref.sInstance.mIsHaveSkinIndex11 = true;
				GamePref.sInstance.mSkinIndex = 11;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 12:
			{
				GamePref.sInstance.mIsHaveSkinIndex12 = true;
				GamePref.sInstance.mSkinIndex = 12;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 13:
			{
				GamePref.sInstance.mIsHaveSkinIndex13 = true;
				GamePref.sInstance.mSkinIndex = 13;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		case 14:
			{
				GamePref.sInstance.mIsHaveSkinIndex14 = true;
				GamePref.sInstance.mSkinIndex = 14;
				RENLAVO.DDEvent.SendEvent (GameEventType.ShowSnakeType_修改蛇的皮肤类型, null);
			}
			break;
		default:
			break;
		}

		// The mCoin deduction runs after the switch for every return value, including the default
		// case, and uses whatever ShowCoinNumber returns. For example, a result of 3 with
		// ShowCoinNumber 500 turns mCoin 600 into 100.
		GamePref.sInstance.mCoin -= AutoFunction.Instance.ShowCoinNumber ();
		RENLAVO.DDEvent.SendEvent (GameEventType.ChangeCoin_修改金币的个数, null);
		// The ChangeCoin event is sent before the pop, so listeners update while the tip scene is
		// still on the stack.
		RENLAVO.DDLoadLevel.PopScene (1);
	}


	void AudioFun(GameObject go){
		// One flag covers both sound and music. Each click inverts mIsPlayAudio and passes the new
		// value to DDPool.SetMusicEnabled.
		GamePref.sInstance.mIsPlayAudio = !GamePref.sInstance.mIsPlayAudio;
		RENLAVO.DDPool.SetMusicEnabled (GamePref.sInstance.mIsPlayAudio);
		// Only the AI of the scene whose button was clicked redraws its audio icon, chosen by
		// exact GameObject name. A button with an unlisted name still toggles the audio but
		// refreshes no icon.
		if (go.name == "MainSceneAudioButton" || go.name == "MainSceneChineseAudio") {
			GameObject.Find ("MainSceneCanvas/MainAI").GetComponent<MainAI> ().ShowAudioState ();
		} else if (go.name == "PauseSceneAudioButton" || go.name == "PauseSceneChineseAudioButton") {
			GameObject.Find ("PauseSceneCanvas/PauseAI").GetComponent<PauseAI> ().ShowAudioState ();
		} else if (go.name == "FailedSceneAudioButton" || go.name == "FailedSceneChineseAudioButton") {
			GameObject.Find ("/FailedSceneCanvas/FailedAI").GetComponent<FailedAI> ().ShowAudioState ();
		}
	}

	//*****分享函数
	void ShareButtonFun(){
		// Passes null to DDShare.DoShareNative. No scene state changes.
		RENLAVO.DDShare.DoShareNative (null);
	}

	//*****应用商店函数
	void AppStoreButtonFun(){
		// Opens the more-apps page via DDMoreApps. All scene variants of the app store button
		// share this helper.
		RENLAVO.DDMoreApps.Open ();
	}

	//*****评论函数
	void AppraiseButtonFun(){
		// All scene variants of the review button route here. Nothing in GamePref is changed.
		RENLAVO.DDReview.Review评论评星 ();
	}


	//*****去除广告函数
	void CleanADSButtonFun(GameObject ago){
		// Ads already removed: a message box is shown and the clicked button is disabled, so the
		// purchase is never requested again from that button.
		if (RENLAVO.DDAd.IsNoAd ()) { 
			RENLAVO.DDMsg.msgBox ("You aleady bought it."); 
			ago.GetComponent<Button> ().interactable = false;
			return; 
		}

		// Requests product item01. The lambda captures ago, so the button disabled on success is
		// the one that started this purchase.
		RENLAVO.DDIap.sInstance.Buy ("item01",//项目ID
			delegate(string aItemID,string errInfo){
				if (!string.IsNullOrEmpty (errInfo)) {
					// A failed or cancelled purchase returns silently, with no message and no
					// change in state.
					return;
				}


				RENLAVO.DDMsg.msgBox ("Now the ad removed forever."); 
	
				// On success the banner is destroyed at once, before the button is disabled and
				// the flags are stored.
				RENLAVO.DDAd.sInstance.BannerAdDestroy ();

				ago.GetComponent<Button> ().interactable = false;
				GamePref.sInstance.mIsOnCleanADButton = true;
				// Records the no-ad purchase with DDAd after mIsOnCleanADButton is set in
				// GamePref.
				RENLAVO.DDAd.sInstance.SetBuyNoADSuccess (true);
	
			}
		);

	}


	//*****Facebook函数
	void faceBookButtonFun(){
		// Opens the Facebook page through DDFacebook. The game state is not touched.
		RENLAVO.DDFacebook.OpenFacebookPage ();
	}


	//***Twitter函数
	void TwitterButtonFun(){
		// Opens the Twitter page through DDTwiter. The game state is not touched.
		RENLAVO.DDTwiter.OpenTwitterPage ();
	} 

	//***返回主界面
	private void BackHome(){
		// Loads the root scene named main through DDLoadLevel.LoadRoot, used by the pause retry
		// and failed close buttons. mGameState is not reset here.
		RENLAVO.DDLoadLevel.LoadRoot ("main");
	}

}
