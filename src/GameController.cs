/*
 * Runs a dinosaur rock-paper-scissors fight game as a chain of states in Globals.gameState: LEVEL1
 * main menu, LEVEL2 mode choice, LEVEL3 dinosaur pick, LEVEL4 fight screen, LEVEL5 attack pick and
 * LEVEL6 round resolution. Public button handlers move the state forward and switch canvases.
 * FixedUpdate watches the state to pause on Escape, to enable the fight button once an opponent
 * dinosaur is known, and to drive processFightResult on a tick counter in LEVEL6. Each round's
 * attacks go into the Globals arrays btAttacks and btReceivedAttacks, indexed by their counts. A
 * finished match stores a win:loss record per opponent name in EncryptedPlayerPrefs, and the retry
 * popup reads that record back.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Public fields are scene references set in the Unity inspector; every method below reads or
/// toggles them directly.
/// </summary>
public class GameController : MonoBehaviour {

	/// <summary>
	/// Fixed names put on both sides in single-player mode whenever a fight screen is set up.
	/// </summary>
	private const string YOU_NAME = "YOU";
	private const string COM_NAME = "COM";

	public Camera mainCamera;
	public AudioClip mainTrexRoar;
	public AudioClip startToFight;

	public Canvas mainUICanvas;
	public Canvas fightUICanvas;
	public Canvas exitPopupCanvas;
	public Canvas retryPopupCanvas;
	public Canvas btUICanvas;
	public Camera btUICamera;
	public Canvas selectUICanvas;
	public Camera selectUICamera;
	public Canvas attackUICanvas;
	public Camera attackUICamera;
	public Canvas multiUICanvas;
	public Camera multiUICamera;

	public Text multiUIStatusMessage;

	public Text leftPlayerName;
	public Text rightPlayerName;
	public Slider powerLeft;
	public Slider powerRight;

	public Text leftPoint;
	public Text rightPoint;

	public Image leftAttackImage;
	public Text leftAttackText;

	public Image rightAttackImage;
	public Text rightAttackText;

	public Text vsAttackText;

	public Image dinoSelectImage;

	public Text dinoExpText;

	public Sprite rockSprite;
	public Sprite paperSprite;
	public Sprite scissorSprite;


	/// <summary>
	/// Counts FixedUpdate ticks spent fighting in LEVEL6; processFightResult acts only after it
	/// passes 200, then 400, and zeroes it after each pass, and FixedUpdate zeroes it whenever the
	/// round is paused or not running.
	/// </summary>
	int fightingProcessCount = 0;
	/// <summary>
	/// Step 1 (score and show both attacks) and step 2 (hide them and report the result) each run
	/// once per round; selectAttackFunction clears both before the next round.
	/// </summary>
	bool fightingProcessStep1Flag = false;
	bool fightingProcessStep2Flag = false;

	/// <summary>
	/// Index of the dinosaur shown on the select screen, kept within 1..8 by the arrow handlers; it
	/// is copied to Globals.btSelectedDino only on confirm.
	/// </summary>
	int tempSelectedDino = 0;
	/// <summary>
	/// Set while the exit popup is up; it stops both round resolution and the fight button refresh
	/// in FixedUpdate.
	/// </summary>
	bool pauseFlag = false;
	bool escapeKeyFlag = false;
	/// <summary>
	/// Keeps the fight button's enabled state from the moment Escape paused the game, so the No
	/// answer can put it back.
	/// </summary>
	bool fightButtonEnabledFlag = false;


	public Sprite dinoVelociImage;
	public Sprite dinoStegosImage;
	public Sprite dinoSpinosImage;
	public Sprite dinoBrontosImage;
	public Sprite dinoCarnosImage;
	public Sprite dinoAnkylosImage;
	public Sprite dinoTriceraImage;
	public Sprite dinoTiranoImage;

	public Sprite leftButtonImage;
	public Sprite rightButtonImage;
	public Sprite noneButtonImage;




	void Start () { 
		// Each array has 100 slots indexed by btAttackCount and btReceivedAttackCount; both counts
		// return to 0 on retry and on full reset, so one match has room for 100 rounds.
		Globals.btAttacks = new int[100];
		Globals.btReceivedAttacks = new int[100];
		Globals.btReceivedAttackAcks = new int[100];

		// Must run after the arrays above exist, because it calls Initialize on them.
		initGameControlVariables();

		AudioSource.PlayClipAtPoint(mainTrexRoar, new Vector3( -20f, 60f, 100f ));

		// Only the exact name "Korean" raises the flag; every other system language gets the
		// English variants of the texts that check koreanFlag.
		if ( Application.systemLanguage.ToString().Equals("Korean") ) {
			Globals.koreanFlag = true;
		} else {
			Globals.koreanFlag = false;
		}

		
		// The key list is set here, before any score is read or written, because saveGameScore and
		// getScore both go through EncryptedPlayerPrefs.
		EncryptedPlayerPrefs.keys = new string[]
		{
			"KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5"
		};
		
	}


	//
	// initialize variables 
	// 
	void initGameControlVariables () {
		// Full reset back to the main menu, used at start, by exitPopupYesFunction and by
		// retryPopupNoFunction; unlike retryPopupYesFunction it also clears the chosen dinosaur,
		// the received dinosaur and the player mode.
		tempSelectedDino = 0;

		Globals.gameState = Globals.STATE_LEVEL1;

		Globals.btSelectedDino = 0;
		Globals.btSelectedAttack = 0;

		Globals.btAttackCount = 0;
		Globals.btReceivedDino = 0;
		Globals.btReceivedAttackCount = 0;

		Globals.btAttacks.Initialize();
		Globals.btReceivedAttacks.Initialize();
		Globals.btReceivedAttackAcks.Initialize();

		Globals.winner = 0;

		// Single-player is the default after every reset, and enableMultiUI ticks the matching
		// toggle when the mode screen opens.
		Globals.playerMode = Globals.SINGLE_PLAYER_MODE;
		
		Globals.fightingFlag = false;

		Globals.orbitCameraY = false;

		fightingProcessCount = 0;

		//---- UI Canvas settings
		mainUICanvas.enabled = true;
		fightUICanvas.enabled = false;
		exitPopupCanvas.enabled = false;
		retryPopupCanvas.enabled = false;

		// Each helper switches an overlay canvas together with its own camera, so the two never
		// get out of step.
		enableBTUI(false);
		enableSelectUI(false);
		enableAttackUI(false);
		enableMultiUI(false);

		//---- Set Camera position
		setCameraAtStartPosition();


		// Both flags are left raised in Globals; nothing in this class lowers them.
		Globals.initDinoPosFlag = true;
		Globals.resetBTFlags = true;
	}



	/// <summary>
	/// Keeps a running record against the opponent name as "wins:losses". Example: a stored "2:1"
	/// becomes "3:1" after a win or "2:2" after a loss. A missing or empty entry, or one that does
	/// not split into exactly two parts, is overwritten with "1:0" or "0:1"; a part that is not a
	/// whole number makes int.Parse throw.
	/// </summary>
	void saveGameScore(bool winFlag) {
		string sscores = EncryptedPlayerPrefs.GetString(Globals.friendName);
		if ( sscores != null && sscores.Length > 0 ) {
			string[] sscore = sscores.Split(':');
			if ( sscore != null && sscore.Length == 2 ) {
				int iwin = int.Parse(sscore[0]);
				int ilose = int.Parse(sscore[1]);
				if ( winFlag == true ) {
					string winlossStr = (iwin+1) + ":" + (ilose);
					EncryptedPlayerPrefs.SetString( Globals.friendName, winlossStr );
				} else {
					string winlossStr = (iwin) + ":" + (ilose+1);
					EncryptedPlayerPrefs.SetString( Globals.friendName, winlossStr );
				}				
				// Returning here means the first-result fallback below runs only when no usable
				// record exists.
				return;
			}
		} else {
		}

		if ( winFlag == true ) {
			EncryptedPlayerPrefs.SetString( Globals.friendName, "1:0" );
		} else {
			EncryptedPlayerPrefs.SetString( Globals.friendName, "0:1" );
		}
	}

	/// <summary>
	/// Builds the retry popup text, for example "YOU 3 : 1 COM", using the same parsing rules as
	/// saveGameScore; with no usable record it returns null.
	/// </summary>
	string getScore () {
		string sscores = EncryptedPlayerPrefs.GetString(Globals.friendName);
		if ( sscores != null && sscores.Length >0 ) {
			string[] sscore = sscores.Split(':');
			if ( sscore != null && sscore.Length == 2 ) {
				int iwin = int.Parse(sscore[0]);
				int ilose = int.Parse(sscore[1]);
				return Globals.myName + " " + iwin + " : " + ilose + " " + Globals.friendName;
			}
		} else {
		}
		return null;
	}

	/// <summary>
	/// Puts the main camera at Globals.cameraGPos with a 90 degree yaw; reset and retry both call
	/// it, so every match starts from the same view.
	/// </summary>
	void setCameraAtStartPosition () {
		mainCamera.transform.position = Globals.cameraGPos;
		mainCamera.transform.rotation = Quaternion.Euler(0, 90, 0);
	}

	// The one-frame key-down is caught on every frame and handled in the next fixed step. While
	// time is frozen no fixed step runs, so a press then is not kept.
	void Update () {
		if ( Time.timeScale > 0 && Input.GetKeyDown(KeyCode.Escape) ) {
			escapeKeyFlag = true;
		}
	}

	void FixedUpdate () {
		if (escapeKeyFlag) {
			escapeKeyFlag = false;
			// Escape on the main menu quits; on any later screen it freezes time and raises the
			// exit popup instead.
			if ( Globals.gameState != Globals.STATE_LEVEL1 ) {
				Time.timeScale = 0;
				pauseFlag = true;
				if ( fightUICanvas.enabled == true ) {
					// Only the first Button under the fight canvas is treated as the fight button,
					// here and everywhere else this class touches it.
					Button fightButton = fightUICanvas.GetComponentInChildren<Button>();
					fightButtonEnabledFlag = fightButton.enabled;
					fightButton.enabled = false;
				}
				exitPopupCanvas.enabled = true;
			} else {
				Application.Quit();
			}
		}


		// if player selected attack , game result will get
		if ( pauseFlag == false && (Globals.gameState == Globals.STATE_LEVEL6) && Globals.fightingFlag == true ) {
			processFightResult();
		} else {
			// Pausing or leaving the round zeroes the tick counter, so the full wait starts again
			// when play resumes.
			fightingProcessCount = 0;
		}

		// In LEVEL4 the fight button waits for an opponent dinosaur. multiGoButton sets one at
		// once in single-player; otherwise the button stays blank and disabled while
		// btReceivedDino is 0.
		if ( pauseFlag == false && Globals.gameState == Globals.STATE_LEVEL4 && fightUICanvas.enabled == true ) {
			if ( Globals.btReceivedDino != 0 ) {
				Button fightButton = fightUICanvas.GetComponentInChildren<Button>();
				fightButton.GetComponentInChildren<Text>().text = "FIGHT";
				fightButton.enabled = true;
				fightButton.interactable = true;
			}
		}

	}


	/// <summary>
	/// Yes on the exit popup abandons the match: time resumes, everything resets to the main menu
	/// and the banner is hidden.
	/// </summary>
	public void exitPopupYesFunction () {
		pauseFlag = false;
		exitPopupCanvas.enabled = false;
		Time.timeScale = 1;
		initGameControlVariables();

		Globals.bannerView.Hide();
	}
	
	/// <summary>
	/// No on the exit popup resumes the current screen and leaves all game state as it was.
	/// </summary>
	public void exitPopupNoFunction () {
		pauseFlag = false;
		exitPopupCanvas.enabled = false;
		// Gives the fight button back the state it had when Escape disabled it.
		if ( fightUICanvas.enabled == true ) {
			Button fightButton = fightUICanvas.GetComponentInChildren<Button>();
			fightButton.enabled = fightButtonEnabledFlag;
		}
		Time.timeScale = 1;
	}

	/// <summary>
	/// selectAttackFunction opens this once a health bar is at zero. It writes the stored record
	/// into the child Text named ScoreText and freezes time until Yes or No is pressed.
	/// </summary>
	public void openRetryPopupFunction () {
		retryPopupCanvas.enabled = true;

		string scoreStr = getScore();
		Debug.Log("getScore : " + scoreStr);
		
		Text[] ts = retryPopupCanvas.GetComponentsInChildren<Text>();
		for ( int i=0;i<ts.Length;i++ ) {

			if ( ts[i].name == "ScoreText" ) {
				ts[i].text = scoreStr;
			}
			
		}

		// With time frozen, FixedUpdate does not run, so no round logic moves while the popup
		// waits.
		Time.timeScale = 0;
	}

	/// <summary>
	/// Yes starts a rematch in LEVEL4 with the same dinosaurs, names and player mode. Health
	/// returns to 100, the round counters are cleared, and the fight button is made usable at once
	/// without waiting on btReceivedDino.
	/// </summary>
	public void retryPopupYesFunction () {
		retryPopupCanvas.enabled = false;
		Time.timeScale = 1;

		Globals.gameState = Globals.STATE_LEVEL4;

		fightUICanvas.enabled = true;
		Button fightButton = fightUICanvas.GetComponentInChildren<Button>();
		fightButton.GetComponentInChildren<Text>().text = "FIGHT";
		fightButton.enabled = true;
		fightButton.interactable = true;

		if ( Globals.playerMode == Globals.SINGLE_PLAYER_MODE) {
			Globals.myName = GameController.YOU_NAME;
			Globals.friendName = GameController.COM_NAME;
		}
		leftPlayerName.text = Globals.myName;
		rightPlayerName.text = Globals.friendName;

		powerLeft.value = 100;
		powerRight.value = 100;
		leftPoint.text = 100 + "" ;
		rightPoint.text = 100 + "" ;

		leftAttackImage.enabled = false;
		leftAttackText.enabled = false;
		rightAttackImage.enabled = false;
		rightAttackText.enabled = false;
		vsAttackText.enabled = false;



		Globals.initDinoPosFlag = true;


		// The counts go back to zero, so the next round writes from the first slot of each array
		// again.
		Globals.btSelectedAttack = 0;
		Globals.btAttackCount = 0;
		Globals.btReceivedAttackCount = 0;
		Globals.btAttacks.Initialize();
		Globals.btReceivedAttacks.Initialize();
		Globals.btReceivedAttackAcks.Initialize();

		Globals.winner = 0;
		Globals.fightingFlag = false;

		Globals.orbitCameraY = false;

		fightingProcessCount = 0;


		//---- Set Camera position
		setCameraAtStartPosition();


		AudioSource.PlayClipAtPoint(startToFight, Globals.centerGPos);

	}

	/// <summary>
	/// No goes back to the main menu through the full reset.
	/// </summary>
	public void retryPopupNoFunction () {
		retryPopupCanvas.enabled = false;
		Time.timeScale = 1;
		initGameControlVariables();
	}


	/// <summary>
	/// Resolves a round in two timed steps driven by the FixedUpdate tick counter. Once the counter
	/// passes 200, step 1 checks that both sides hold the same number of attacks and that the
	/// latest slot of each array and its ack are nonzero. If so, it applies damage and shows both
	/// attacks. If not, the counter is zeroed and the check runs again 201 ticks later. After step
	/// 1, step 2 waits for the counter to pass 400, then hides the attacks and reports the result.
	/// </summary>
	void processFightResult () {
		fightingProcessCount++;
		int currentAttackCount = Globals.btAttackCount;
		if ( ( fightingProcessStep1Flag == false &&  fightingProcessCount > 200 ) || 
		     ( fightingProcessStep2Flag == false &&  fightingProcessCount > 400 )) {
			if ( fightingProcessStep1Flag == false ) {
				// Only the latest pair, at index count minus one, is compared; a count of 0 fails
				// the first test before any array is read.
				if ( currentAttackCount > 0 && Globals.btReceivedAttackCount == currentAttackCount && 
				    ( Globals.btAttacks[currentAttackCount-1] != 0 && Globals.btReceivedAttacks[currentAttackCount-1] != 0 && 
				 Globals.btReceivedAttackAcks[currentAttackCount-1] != 0 ) ) {
					int yourAttack = Globals.btAttacks[currentAttackCount-1];
					int friendAttack = Globals.btReceivedAttacks[currentAttackCount-1];
					
					// Hand signs beat each other in the usual way for 30 damage, and a tie does
					// nothing. Against a hand sign, a number counts as rock for 1 to 4, paper for
					// 5 to 8 and scissors for 9 to 12, with the same 30 damage. Example: your
					// paper against a friend's 10 is paper against scissors, so 30 comes off your
					// bar.
					if ( yourAttack == Globals.ATTACK_PAPER ) {			// 보자기
						if ( friendAttack == Globals.ATTACK_PAPER ) {	// 보자기
						} else if ( friendAttack == Globals.ATTACK_ROCK ) {
							changeHealthBar( Globals.WIN_YOU, 30 );
						} else if ( friendAttack == Globals.ATTACK_SCISSOR ) {
							changeHealthBar( Globals.WIN_FRIEND, 30 );
						} else if ( friendAttack >= 1 && friendAttack <= 4 ) {
							changeHealthBar( Globals.WIN_YOU, 30 );
						} else if ( friendAttack >= 5 && friendAttack <= 8 ) {
						} else if ( friendAttack >= 9 && friendAttack <= 12 ) {
							changeHealthBar( Globals.WIN_FRIEND, 30 );
						} 
					} else if ( yourAttack == Globals.ATTACK_ROCK ) {
						if ( friendAttack == Globals.ATTACK_PAPER ) {
							changeHealthBar( Globals.WIN_FRIEND, 30 );
						} else if ( friendAttack == Globals.ATTACK_ROCK ) {
						} else if ( friendAttack == Globals.ATTACK_SCISSOR ) {
							changeHealthBar( Globals.WIN_YOU, 30 );
						} else if ( friendAttack >= 1 && friendAttack <= 4 ) {
						} else if ( friendAttack >= 5 && friendAttack <= 8 ) {
							changeHealthBar( Globals.WIN_FRIEND, 30 );
						} else if ( friendAttack >= 9 && friendAttack <= 12 ) {
							changeHealthBar( Globals.WIN_YOU, 30 );
						}
					} else if ( yourAttack == Globals.ATTACK_SCISSOR ) {
						if ( friendAttack == Globals.ATTACK_PAPER ) {
							changeHealthBar( Globals.WIN_YOU, 30 );
						} else if ( friendAttack == Globals.ATTACK_ROCK ) {
							changeHealthBar( Globals.WIN_FRIEND, 30 );
						} else if ( friendAttack == Globals.ATTACK_SCISSOR ) {
						} else if ( friendAttack >= 1 && friendAttack <= 4 ) {
							changeHealthBar( Globals.WIN_FRIEND, 30 );
						} else if ( friendAttack >= 5 && friendAttack <= 8 ) {
							changeHealthBar( Globals.WIN_YOU, 30 );
						} else if ( friendAttack >= 9 && friendAttack <= 12 ) {
						}
					} else if ( yourAttack >= 1 && yourAttack <= 4 ) {
						if ( friendAttack == Globals.ATTACK_PAPER ) {
							changeHealthBar( Globals.WIN_FRIEND, 30 );
						} else if ( friendAttack == Globals.ATTACK_ROCK ) {
						} else if ( friendAttack == Globals.ATTACK_SCISSOR ) {
							changeHealthBar( Globals.WIN_YOU, 30 );
						} else if ( friendAttack == yourAttack ) {
						} else if ( friendAttack > yourAttack ) {
							changeHealthBar( Globals.WIN_FRIEND, ( friendAttack - yourAttack ) * 10 );
						} else if ( friendAttack < yourAttack ) {
							changeHealthBar( Globals.WIN_YOU, ( yourAttack - friendAttack ) * 10 );
						}
					} else if ( yourAttack >= 5 && yourAttack <= 8 ) {
						if ( friendAttack == Globals.ATTACK_PAPER ) {
						} else if ( friendAttack == Globals.ATTACK_ROCK ) {
							changeHealthBar( Globals.WIN_YOU, 30 );
						} else if ( friendAttack == Globals.ATTACK_SCISSOR ) {
							changeHealthBar( Globals.WIN_FRIEND, 30 );
						} else if ( friendAttack == yourAttack ) {
						} else if ( friendAttack > yourAttack ) {
							changeHealthBar( Globals.WIN_FRIEND, ( friendAttack - yourAttack ) * 10 );
						} else if ( friendAttack < yourAttack ) {
							changeHealthBar( Globals.WIN_YOU, ( yourAttack - friendAttack ) * 10 );
						}
					} else if ( yourAttack >= 9 && yourAttack <= 12 ) {
						if ( friendAttack == Globals.ATTACK_PAPER ) {
							changeHealthBar( Globals.WIN_YOU, 30 );
						} else if ( friendAttack == Globals.ATTACK_ROCK ) {
							changeHealthBar( Globals.WIN_FRIEND, 30 );
						} else if ( friendAttack == Globals.ATTACK_SCISSOR ) {
						} else if ( friendAttack == yourAttack ) {
						} else if ( friendAttack > yourAttack ) {
							changeHealthBar( Globals.WIN_FRIEND, ( friendAttack - yourAttack ) * 10 );
						} else if ( friendAttack < yourAttack ) {
							changeHealthBar( Globals.WIN_YOU, ( yourAttack - friendAttack ) * 10 );
						}
					}
					
					// The left side shows your attack and the right side the opponent's, with the
					// vs label between them; step 2 hides all five elements again.
					showLeftAttack( yourAttack, friendAttack );
					
					showVsAttack();
					
					showRightAttack( yourAttack, friendAttack );
					
					// Step 1 is marked done only after a valid pair has been scored; the counter
					// reset below then starts the 400-tick wait for step 2.
					fightingProcessStep1Flag = true;
				} 
			} else if ( fightingProcessStep1Flag == true && fightingProcessStep2Flag == false ) {
				leftAttackImage.enabled = false;
				leftAttackText.enabled = false;
				rightAttackImage.enabled = false;
				rightAttackText.enabled = false;
				vsAttackText.enabled = false;
				
				Button fightButton = fightUICanvas.GetComponentInChildren<Button>();
				// A bar at zero ends the match: the button shows the result and the record is
				// saved once, since step 2 runs only once per round. selectAttackFunction later
				// checks the same bars and opens the retry popup instead of a new round.
				if ( powerLeft.value == 0 ) {
					fightButton.GetComponentInChildren<Text>().text = "YOU LOSE !!!";
					saveGameScore( false );
				} else if ( powerRight.value == 0 ) {
					fightButton.GetComponentInChildren<Text>().text = "YOU WIN !!!";
					saveGameScore( true );
				} else {
					fightButton.GetComponentInChildren<Text>().text = "FIGHT";
				}
				fightButton.interactable = true;
				
				
				fightingProcessStep2Flag = true;
			}

			// The counter is zeroed on every threshold pass, whether or not a step completed, so
			// each wait is counted from the last pass.
			fightingProcessCount = 0;
		}
	}

	/// <summary>
	/// Lowers the loser's bar by point, floors it at 0 and copies the value into its label.
	/// Example: the right bar at 20 hit for 30 becomes 0, not -10; at 100 it becomes 70. WIN_YOU
	/// lowers the right bar and WIN_FRIEND the left; any other value is only stored in
	/// Globals.winner.
	/// </summary>
	void changeHealthBar (int winner, int point) {
		Globals.winner = winner;
		if ( winner == Globals.WIN_YOU ) {
			if ( powerRight.value > point ) {
				powerRight.value -= point;
			} else {
				powerRight.value = 0;
			}
			rightPoint.text = powerRight.value + "" ;
		} else if ( winner == Globals.WIN_FRIEND ) {
			if ( powerLeft.value > point ) {
				powerLeft.value -= point;
			} else {
				powerLeft.value = 0;
			}	
			leftPoint.text = powerLeft.value + "";
		}
	}

	/// <summary>
	/// A hand sign you chose is shown at full alpha. If you chose a number and the opponent a hand
	/// sign, your number is also shown as the sign it counted as (1 to 4 rock, 5 to 8 paper, 9 and
	/// up scissors) at half alpha, along with the number itself. Number against number shows only
	/// the text.
	/// </summary>
	void showLeftAttack ( int yourAttack, int friendAttack ) {
		if ( yourAttack == Globals.ATTACK_ROCK ) {
			leftAttackImage.enabled = true;
			leftAttackImage.color = new Color(255, 255, 255,1f);
			leftAttackImage.sprite = rockSprite;
		} else if ( yourAttack == Globals.ATTACK_PAPER ) {
			leftAttackImage.enabled = true;
			leftAttackImage.color = new Color(255, 255, 255,1f);
			leftAttackImage.sprite = paperSprite;
		} else if ( yourAttack == Globals.ATTACK_SCISSOR ) {
			leftAttackImage.enabled = true;
			leftAttackImage.color = new Color(255, 255, 255,1f);
			leftAttackImage.sprite = scissorSprite;
		} else if ( friendAttack == Globals.ATTACK_ROCK || friendAttack == Globals.ATTACK_PAPER || friendAttack == Globals.ATTACK_SCISSOR ) {
			if ( yourAttack < 5 ) {
				leftAttackImage.enabled = true;
				leftAttackImage.color = new Color(255, 255, 255, 0.5f);
				leftAttackImage.sprite = rockSprite;
			} else if ( yourAttack > 4 && yourAttack < 9 ) {
				leftAttackImage.enabled = true;
				leftAttackImage.color = new Color(255, 255, 255, 0.5f);
				leftAttackImage.sprite = paperSprite;
			} else if ( yourAttack > 8 ) {
				leftAttackImage.enabled = true;
				leftAttackImage.color = new Color(255, 255, 255, 0.5f);
				leftAttackImage.sprite = scissorSprite;
			}
			leftAttackText.enabled =  true;
			leftAttackText.color = new Color(255, 0, 0, 0.8f);
			leftAttackText.text = yourAttack.ToString();
		} else {
			leftAttackText.enabled =  true;
			leftAttackText.color = new Color(255, 0, 0, 1f);
			leftAttackText.text = yourAttack.ToString();
		}
	}

	/// <summary>
	/// Mirrors showLeftAttack for the opponent's attack, choosing on the same cases but with blue
	/// text in place of red.
	/// </summary>
	void showRightAttack ( int yourAttack, int friendAttack ) {
		if ( friendAttack == Globals.ATTACK_ROCK ) {
			rightAttackImage.enabled = true;
			rightAttackImage.color = new Color(255, 255, 255, 1f);
			rightAttackImage.sprite = rockSprite;
		} else if ( friendAttack == Globals.ATTACK_PAPER ) {
			rightAttackImage.enabled = true;
			rightAttackImage.color = new Color(255, 255, 255, 1f);
			rightAttackImage.sprite = paperSprite;
		} else if ( friendAttack == Globals.ATTACK_SCISSOR ) {
			rightAttackImage.enabled = true;
			rightAttackImage.color = new Color(255, 255, 255, 1f);
			rightAttackImage.sprite = scissorSprite;
		} else if ( yourAttack == Globals.ATTACK_ROCK || yourAttack == Globals.ATTACK_PAPER || yourAttack == Globals.ATTACK_SCISSOR ) {
			if ( friendAttack < 5 ) {
				rightAttackImage.enabled = true;
				rightAttackImage.color = new Color(255, 255, 255,0.5f);
				rightAttackImage.sprite = rockSprite;
			} else if ( friendAttack > 4 && friendAttack < 9 ) {
				rightAttackImage.enabled = true;
				rightAttackImage.color = new Color(255, 255, 255,0.5f);
				rightAttackImage.sprite = paperSprite;
			} else if( friendAttack > 8 ) {
				rightAttackImage.enabled = true;
				rightAttackImage.color = new Color(255, 255, 255,0.5f);
				rightAttackImage.sprite = scissorSprite;
			}
			rightAttackText.enabled =  true;
			rightAttackText.color = new Color(0, 0, 255, 0.8f);
			rightAttackText.text = friendAttack.ToString();
		} else {
			rightAttackText.enabled =  true;
			rightAttackText.color = new Color(0, 0, 255, 1f);
			rightAttackText.text = friendAttack.ToString();
		}
	}

	void showVsAttack () {
		vsAttackText.enabled =  true;
	}

	/// <summary>
	/// Start on the main menu moves to LEVEL2 and fills the two name fields in child order: the
	/// first with your name, the second with the friend's.
	/// </summary>
	public void startFunction () {
		Globals.gameState = Globals.STATE_LEVEL2;
		mainUICanvas.enabled = false;
		enableMultiUI(true);


		InputField[] ifs = multiUICanvas.GetComponentsInChildren<InputField>();
		ifs[0].text = Globals.myName;
		ifs[1].text = Globals.friendName;
	}

	/// <summary>
	/// GO on the mode screen. Multiplayer moves on only while btStatus is BT_STATE_CONNECTED.
	/// Single-player moves on at once and fixes the opponent to DINO_TIRANO, which is what lets
	/// FixedUpdate enable the fight button in LEVEL4. With neither mode set, the status text asks
	/// for a choice.
	/// </summary>
	public void multiGoButton () {
		Globals.bannerView.Show();		// ADMOB

		if ( Globals.playerMode == Globals.MULTI_PLAYER_MODE ) {
			if ( Globals.btStatus != Globals.BT_STATE_CONNECTED ) {
				multiUIStatusMessage.text = "BT STATE is not CONNECTED";
			} else {
				Globals.gameState = Globals.STATE_LEVEL3;
				enableMultiUI( false );
				enableSelectUI( true );
			}
		} else if ( Globals.playerMode == Globals.SINGLE_PLAYER_MODE ) {
			Globals.gameState = Globals.STATE_LEVEL3;
			enableMultiUI( false );
			enableSelectUI( true );

			Globals.btReceivedDino = Globals.DINO_TIRANO;
		} else {
			multiUIStatusMessage.text = "Choose SINGLE or MULTI USER";
		}

	}

	/// <summary>
	/// Steps the select screen back one dinosaur and shows its picture and description. The guard
	/// blocks a step from index 1 or from any index above 8. Landing on DINO_VELOCI hides the
	/// back-step button (index 1 in child order); landing on DINO_TRICER shows the forward-step
	/// button (index 2) again.
	/// </summary>
	public void selectDinoLeftButton () {
		if ( tempSelectedDino == 1 || tempSelectedDino > 8 ) {
			return;
		}
		tempSelectedDino --;


		if ( tempSelectedDino == Globals.DINO_VELOCI ) {
			dinoSelectImage.sprite = dinoVelociImage;

			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "벨로시랩터\n\n크기 : 1.8m\n후기백악기(8500만년전~8000만년전)\n\n벨로시렙터의 커다란 눈, 날카로운 이빨, 자유자재로 움직일 수 있는 앞발,\n그리고 긴 다리를 보면 이들이 실제 매우 민첩한 육식공룡이었음을 알 수 있다. \n벨로시렙터는 둘째 발가락에 달린 낫 모양의 매우 큰 발톱이 주요 무기다. \n이들의 커다란 입은 상당히 큰 먹이도 다룰 수 있었음을 말해준다";
			} else {
				dinoExpText.text = "Velociraptor\n\nSize : 1.8m\nLate Cretaceous ( 185 million years ago to 8,000 years ago )\n\nBig eyes of Velociraptor repteo , forelimbs with sharp teeth that can move , freedom ,\nAnd look at the long bridge has been a real can they know very agile carnivores .\nVelociraptor repteo is the second major weapon with a very large sickle claws on the toes .";
			}

			Button[] bs = selectUICanvas.GetComponentsInChildren<Button>();
			if ( bs != null ) {
				bs[1].enabled = false;
				bs[1].image.sprite = noneButtonImage;
			}

		} else if ( tempSelectedDino == Globals.DINO_STEGOS ) {
			dinoSelectImage.sprite  = dinoStegosImage ;
			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "스테고사우루스\n\n쥐라기 후기\n몸 길이 5 9m\n식성 초식성\n분류 조반목, 검룡류\n화석 발견 장소 북아메리카(미국)\n\n‘지붕 도마뱀’이라는 뜻으로, ‘스테고’란 등줄기를 따라 나 있는 골판을 가리키는 말이다. \n화석이 발견된 지층으로 볼 때 숲 속에서 살았을 것으로 짐작되며, 검룡류 중 몸집이 가장 크다.\n이 공룡의 특징인 골판은 10~11쌍의 오각형이며, 60~ 80cm의 뼈에 근육이 붙어 있어 양쪽으로 움직일 수 있었다.";
			} else {
				dinoExpText.text = "Stegosaurus\n\nJurassic reviews\nBody length of 5 9m\nCorrosive herbivorous\nCategory ornithischia , stegosauria\nFossil finds place in North America (United States)\n\n' Roof Lizard ' as meaning , ' seutego  I said pointing to the corrugated that is along the spine .\n\t\tWhen viewed in this fossil it was discovered strata and supposedly lived in the woods , the largest of the kind geomryong petite .";
			}
			
		} else if ( tempSelectedDino == Globals.DINO_SPINOS ) {
			dinoSelectImage.sprite  = dinoSpinosImage;
			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "스피노사우루스\n\n크 기 : 12m\n먹 이 : 육식\n백악기 후기\n생존지역 : 아프리카의 이집트,나이지리아,튀니지\n\n'등뼈 파충류'라는 뜻의 스피노사우루스는\n티라노사우루스와 더불어 영화속에도 자주 등장하는 공룡으로서\n우리에게 매우 친숙함을 주는 공룡이다.\n높이가 2m나 되는 등뼈 때문에 이런 이름이 붙여졌다.\n이 등뼈에는 껍질로 싸인 거대한 돛 모양의 지느러미 같은 것이 달려 있다.";
			} else {
				dinoExpText.text = "Spinosaurus\n\nSize : 12m\nEat this : Carnivorous\nLate Cretaceous\nLiving area : Africa , Egypt , Nigeria, Tunisia\n\nSpinosaurus 's means spine reptiles ' is\nEven in frequently appearing as a dinosaur movie with Tyrannosaurus\nA dinosaur that very familiarity to us.\nBecause this name was attached spine height of 2m or that .\nThere was a spine that ran like a giant sail -shaped fin wrapped in bark.";
			}
			
		} else if ( tempSelectedDino == Globals.DINO_BRONTO ) {
			dinoSelectImage.sprite  = dinoBrontosImage;
			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "브론토사우루스\n\n쥐라기 후기\n몸길이 20∼25m, \n몸무게 32.5t으로 추정\n\n몸길이의 대부분을 긴 목과 긴 꼬리가 차지합니다. \n머리가 작고, 몸통은 크며, 꼬리는 끝쪽에서 회초리처럼 가느다랗게 되어 있고 \n큰 기둥과 같은 다리를 갖고 있으며, 뒷다리가 앞다리보다 크고, \n굽은 발톱은 앞발에 1개, 뒷발에 3개 있습니다.  \n이는 쐐기 모양을 하고 있어서 초식성임을 알 수 있다. ";
			} else {
				dinoExpText.text = "Beuronto rex\n\nJurassic reviews\nBody length 20~25m,\nEstimated weight 32.5t\n\nMost of the length of the body long neck and long tail occupies .\nThe small head , large torso , tail and slender like a rod from the end of the ratge\nAnd it has legs like pillars and large , the hind legs is greater than the front legs ,\nOne curved claw on the front foot , and three on the hind feet .";
			}
			
		} else if ( tempSelectedDino == Globals.DINO_ANKYLO ) {
			dinoSelectImage.sprite  = dinoAnkylosImage;
			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "안킬로사우루스\n\n크기 : 11m\n먹이 : 초식\n백악기 후기\n생존지역 : 북아메리카의 앨버타,몬태나\n\n안킬로사우루스는 '뻣뻣한 도마뱀'이라는 뜻\n같은 종류중에서 가장 크기가 크다.\n꼬리의 뼈들이 하나로 붙어 있어 마치 곤봉 손잡이 처럼 뻣뻣하기 때문에\n붙여진 이름이다. 꼬리 끝에는 딱딱하고 큰 덩어리뼈가 붙어 있었다.";
			} else {
				dinoExpText.text = "Ankylosaurus\n\nSize : 11m\nFeeding : herbivorous\nLate Cretaceous\nLiving area : North America, Alberta , Montana\n\nAnkylosaurus means of ' stiff lizard '\nThe best size is larger among the same kind.\nHave bones of the tail stuck together due to stiff like a baton handle\nThe names attached . It was attached to the tail end of a hard, large chunks bones.";
			}
			
		} else if ( tempSelectedDino == Globals.DINO_CARNOS ) {
			dinoSelectImage.sprite  = dinoCarnosImage;
			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "카르노사우루스\n\n무게:2t\n크기:9m\n백악기초기\n\n특징:머리위에 뿔이있어서 그런지 이름의 뜻도 육식황소이다. \n저뿔의 용도는 알수없지만 뜨겁게 내리쬐는태양으로부터 \n눈을 보호하거나 암컷을 유혹하는데 쓰였다.\n팔을 징그러울정도로 짧아서 전혀 쓸수가 없었다.";
			} else {
				dinoExpText.text = "Carnot rex\n\nWeight : 2t\nSize : 9m\nEarly Cretaceous\n\nFeatures: grunge horns in the name means meat eating bull is also above the head .\nUse of jeoppul is unknown , but from the hot sun drenched\nProtect your eyes or you'll sseuyeoteul to attract a female .\nI did not write a short arm jinggeu reoul enough at all.";
			}
			
		} else if ( tempSelectedDino == Globals.DINO_TRICER ) {
			dinoSelectImage.sprite  = dinoTriceraImage;
			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "트리케라톱스\n\n크기 : 9m\n먹이 : 초식\n백악기 후기\n생존지역 : 북아메리카의 앨버타, 콜로라도, 몬태나, 새스캐치원\n\n'뿔이 셋 달린 얼굴'이라는 뜻을 가진 트리케라톱스는\n케라톱스 중에서 제일 많이 알려져 있다.\n다른 케라톱스 들처럼 무리를 지어 살았다.\n종류에 따라 다른, 머리에 난 뿔의 크기와 모양을 보고 자기 종족을 구별했을 것이다.";
			} else {
				dinoExpText.text = "Triceratops\n\nSize : 9m\nFeeding : herbivorous\nLate Cretaceous\nLiving area : North America, Alberta, Colorado , Montana, Saskatchewan\n\nTriceratops with the meaning three horned face 'is\nBest it is known among many keratopseu .\nLike other keratopseu lived in groups .\nThe other , depending on the type , I report to the head size and shape of the horns would distinguish their own people .";
			}

			Button[] bs = selectUICanvas.GetComponentsInChildren<Button>();
			if ( bs != null ) {
				bs[2].enabled = true;
				bs[2].image.sprite = rightButtonImage;
			}

		}


	}

	/// <summary>
	/// Steps forward one dinosaur; the guard allows it only from indices 1 to 7. Landing on
	/// DINO_STEGOS shows the back-step button again, and landing on DINO_TIRANO hides the
	/// forward-step one, mirroring selectDinoLeftButton.
	/// </summary>
	public void selectDinoRightButton () {
		if ( tempSelectedDino < 1 || tempSelectedDino > 7 ) {
			return;
		}
		tempSelectedDino ++;
		
		if ( tempSelectedDino == Globals.DINO_STEGOS ) {
			dinoSelectImage.sprite  = dinoStegosImage ;

			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "스테고사우루스\n\n쥐라기 후기\n몸 길이 5 9m\n식성 초식성\n분류 조반목, 검룡류\n화석 발견 장소 북아메리카(미국)\n\n‘지붕 도마뱀’이라는 뜻으로, ‘스테고’란 등줄기를 따라 나 있는 골판을 가리키는 말이다. \n화석이 발견된 지층으로 볼 때 숲 속에서 살았을 것으로 짐작되며, 검룡류 중 몸집이 가장 크다.\n이 공룡의 특징인 골판은 10~11쌍의 오각형이며, 60~ 80cm의 뼈에 근육이 붙어 있어 양쪽으로 움직일 수 있었다.";
			} else {
				dinoExpText.text = "Stegosaurus\n\nJurassic reviews\nBody length of 5 9m\nCorrosive herbivorous\nCategory ornithischia , stegosauria\nFossil finds place in North America (United States)\n\n' Roof Lizard ' as meaning , ' seutego  I said pointing to the corrugated that is along the spine .\n\t\tWhen viewed in this fossil it was discovered strata and supposedly lived in the woods , the largest of the kind geomryong petite .";
			}
			

			Button[] bs = selectUICanvas.GetComponentsInChildren<Button>();
			if ( bs != null ) {
				bs[1].enabled = true;
				bs[1].image.sprite = leftButtonImage;
			}

		} else if ( tempSelectedDino == Globals.DINO_SPINOS ) {
			dinoSelectImage.sprite  = dinoSpinosImage;
			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "스피노사우루스\n\n크 기 : 12m\n먹 이 : 육식\n백악기 후기\n생존지역 : 아프리카의 이집트,나이지리아,튀니지\n\n'등뼈 파충류'라는 뜻의 스피노사우루스는\n티라노사우루스와 더불어 영화속에도 자주 등장하는 공룡으로서\n우리에게 매우 친숙함을 주는 공룡이다.\n높이가 2m나 되는 등뼈 때문에 이런 이름이 붙여졌다.\n이 등뼈에는 껍질로 싸인 거대한 돛 모양의 지느러미 같은 것이 달려 있다.";
			} else {
				dinoExpText.text = "Spinosaurus\n\nSize : 12m\nEat this : Carnivorous\nLate Cretaceous\nLiving area : Africa , Egypt , Nigeria, Tunisia\n\nSpinosaurus 's means spine reptiles ' is\nEven in frequently appearing as a dinosaur movie with Tyrannosaurus\nA dinosaur that very familiarity to us.\nBecause this name was attached spine height of 2m or that .\nThere was a spine that ran like a giant sail -shaped fin wrapped in bark.";
			}
			
		} else if ( tempSelectedDino == Globals.DINO_BRONTO ) {
			dinoSelectImage.sprite  = dinoBrontosImage;
			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "브론토사우루스\n\n쥐라기 후기\n몸길이 20∼25m, \n몸무게 32.5t으로 추정\n\n몸길이의 대부분을 긴 목과 긴 꼬리가 차지합니다. \n머리가 작고, 몸통은 크며, 꼬리는 끝쪽에서 회초리처럼 가느다랗게 되어 있고 \n큰 기둥과 같은 다리를 갖고 있으며, 뒷다리가 앞다리보다 크고, \n굽은 발톱은 앞발에 1개, 뒷발에 3개 있습니다.  \n이는 쐐기 모양을 하고 있어서 초식성임을 알 수 있다. ";
			} else {
				dinoExpText.text = "Beuronto rex\n\nJurassic reviews\nBody length 20~25m,\nEstimated weight 32.5t\n\nMost of the length of the body long neck and long tail occupies .\nThe small head , large torso , tail and slender like a rod from the end of the ratge\nAnd it has legs like pillars and large , the hind legs is greater than the front legs ,\nOne curved claw on the front foot , and three on the hind feet .";
			}
			
		} else if ( tempSelectedDino == Globals.DINO_ANKYLO ) {
			dinoSelectImage.sprite  = dinoAnkylosImage;
			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "안킬로사우루스\n\n크기 : 11m\n먹이 : 초식\n백악기 후기\n생존지역 : 북아메리카의 앨버타,몬태나\n\n안킬로사우루스는 '뻣뻣한 도마뱀'이라는 뜻\n같은 종류중에서 가장 크기가 크다.\n꼬리의 뼈들이 하나로 붙어 있어 마치 곤봉 손잡이 처럼 뻣뻣하기 때문에\n붙여진 이름이다. 꼬리 끝에는 딱딱하고 큰 덩어리뼈가 붙어 있었다.";
			} else {
				dinoExpText.text = "Ankylosaurus\n\nSize : 11m\nFeeding : herbivorous\nLate Cretaceous\nLiving area : North America, Alberta , Montana\n\nAnkylosaurus means of ' stiff lizard '\nThe best size is larger among the same kind.\nHave bones of the tail stuck together due to stiff like a baton handle\nThe names attached . It was attached to the tail end of a hard, large chunks bones.";
			}
			
		} else if ( tempSelectedDino == Globals.DINO_CARNOS ) {
			dinoSelectImage.sprite  = dinoCarnosImage;
			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "카르노사우루스\n\n무게:2t\n크기:9m\n백악기초기\n\n특징:머리위에 뿔이있어서 그런지 이름의 뜻도 육식황소이다. \n저뿔의 용도는 알수없지만 뜨겁게 내리쬐는태양으로부터 \n눈을 보호하거나 암컷을 유혹하는데 쓰였다.\n팔을 징그러울정도로 짧아서 전혀 쓸수가 없었다.";
			} else {
				dinoExpText.text = "Carnot rex\n\nWeight : 2t\nSize : 9m\nEarly Cretaceous\n\nFeatures: grunge horns in the name means meat eating bull is also above the head .\nUse of jeoppul is unknown , but from the hot sun drenched\nProtect your eyes or you'll sseuyeoteul to attract a female .\nI did not write a short arm jinggeu reoul enough at all.";
			}
			
		} else if ( tempSelectedDino == Globals.DINO_TRICER ) {
			dinoSelectImage.sprite  = dinoTriceraImage;
			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "트리케라톱스\n\n크기 : 9m\n먹이 : 초식\n백악기 후기\n생존지역 : 북아메리카의 앨버타, 콜로라도, 몬태나, 새스캐치원\n\n'뿔이 셋 달린 얼굴'이라는 뜻을 가진 트리케라톱스는\n케라톱스 중에서 제일 많이 알려져 있다.\n다른 케라톱스 들처럼 무리를 지어 살았다.\n종류에 따라 다른, 머리에 난 뿔의 크기와 모양을 보고 자기 종족을 구별했을 것이다.";
			} else {
				dinoExpText.text = "Triceratops\n\nSize : 9m\nFeeding : herbivorous\nLate Cretaceous\nLiving area : North America, Alberta, Colorado , Montana, Saskatchewan\n\nTriceratops with the meaning three horned face 'is\nBest it is known among many keratopseu .\nLike other keratopseu lived in groups .\nThe other , depending on the type , I report to the head size and shape of the horns would distinguish their own people .";
			}
			
		} else if ( tempSelectedDino == Globals.DINO_TIRANO ) {
			dinoSelectImage.sprite  = dinoTiranoImage;
			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "티라노사우르스\n\n몸길이 : 15m,\n선 자세에서 엉덩이 높이는 : 3.7m,\n몸무게 : 6~7톤\n몸을 일으킨 높이 : 6m.\n\n몸길이가 15m에 달하고, 선 자세에서 엉덩이 높이는 3.7m이며,\n몸무게는 6~7톤이 나간다. 몸을 일으키면 높이가 6m에 달한다.\n그러나 평상시에는 육중한 근육질 꼬리를 뒤로 뻗어 균형을 잡으면서\n몸을 지면에 평행하게 한 채 걸어다녔을 것이다.";
			} else {
				dinoExpText.text = "Tyrannosaurus\n\nBody length : 15m,\nIn line stance hip height : 3.7m,\nWeight: 6-7 tons\nCausing the body height : 6m.\n\nThe body length reaches 15m, and 3.7m in height ass stance ,\nIt weighs two tons out 6-7 . Ileukimyeon the body reaches a height of 6m.\nBut usually there stand catch the balance stretches back a massive , muscular tail\nDanyeoteul is parallel to the body while walking on the floor.";
			}


			Button[] bs = selectUICanvas.GetComponentsInChildren<Button>();
			if ( bs != null ) {
				bs[2].enabled = false;
				bs[2].image.sprite = noneButtonImage;
			}
			
		}

	}

	/// <summary>
	/// Confirms the shown dinosaur and enters LEVEL4, with both health bars and labels at 100. The
	/// fight button starts blank and disabled; FixedUpdate turns it into FIGHT once btReceivedDino
	/// is nonzero.
	/// </summary>
	public void selectDinoFinishedFunction () {
		if ( tempSelectedDino < 1 || tempSelectedDino > 8 ) {
			return;
		}
		Globals.btSelectedDino = tempSelectedDino;

		Globals.gameState = Globals.STATE_LEVEL4;
		enableSelectUI( false );
		fightUICanvas.enabled = true;

		Globals.bannerView.Hide();		// ADMOB

		Button fightButton = fightUICanvas.GetComponentInChildren<Button>();
		fightButton.GetComponentInChildren<Text>().text = string.Empty;
		fightButton.enabled = false;

		if ( Globals.playerMode == Globals.SINGLE_PLAYER_MODE) {
			Globals.myName = GameController.YOU_NAME;
			Globals.friendName = GameController.COM_NAME;
		}
		leftPlayerName.text = Globals.myName;
		rightPlayerName.text = Globals.friendName;
			powerLeft.value = 100.0f;
			powerRight.value = 100.0f;
			leftPoint.text = 100 + "" ;
			rightPoint.text = 100 + "" ;

			leftAttackImage.enabled = false;
			leftAttackText.enabled = false;
			rightAttackImage.enabled = false;
			rightAttackText.enabled = false;
			vsAttackText.enabled = false;

		AudioSource.PlayClipAtPoint(startToFight, Globals.centerGPos);

	}



	/// <summary>
	/// Fight button handler between rounds. A bar at zero means the match is over, so the retry
	/// popup opens. Otherwise the next round starts in LEVEL5 with the attack picker, with the
	/// stored winner and both step flags cleared.
	/// </summary>
	public void selectAttackFunction () {
		if ( powerLeft.value == 0.0f ) {
			fightUICanvas.enabled = false;
			openRetryPopupFunction();
		} else if ( powerRight.value == 0.0f ) {
			fightUICanvas.enabled = false;
			openRetryPopupFunction();
		} else {
			Globals.gameState = Globals.STATE_LEVEL5;
			Globals.fightingFlag = false;

			Globals.winner = 0;

			// 0 means no attack has been picked; startFightFunction does nothing until a pick
			// handler sets one.
			Globals.btSelectedAttack = 0;

			fightingProcessStep1Flag = false;
			fightingProcessStep2Flag = false;

			enableAttackUI( true );

			Globals.bannerView.Show();		// ADMOB

			fightUICanvas.enabled = false;

		}
		
	}

	/// <summary>
	/// Commits the picked attack and enters LEVEL6. Your attack goes into btAttacks at
	/// btAttackCount. In single-player, the opponent's attack goes into btReceivedAttacks with its
	/// ack set, so both counts match and processFightResult can score it at its first check. The
	/// fight button stays blank and non-interactable until step 2 of processFightResult.
	/// </summary>
	public void startFightFunction () {
		
		if ( Globals.btSelectedAttack == 0 ) {
			return;
		}

		Globals.bannerView.Hide();		// ADMOB

		Globals.gameState = Globals.STATE_LEVEL6;
		
		// The dice draws 40 numbers from 1 to 12 (integer Random.Range excludes its upper bound
		// 13) and tallies each one. It then picks the highest value v whose tally reached v.
		// Example: with eight draws of 8 and the tallies for 9 to 12 below their own values, the
		// result is 8.
		if ( Globals.btSelectedAttack == Globals.ATTACK_DICE ) {
			int returnAttackValue = 0;
			int one = 0;
			int two = 0;
			int three = 3;
			int four = 0;
			int five = 0;
			int six = 0;
			int seven = 0;
			int eight = 0;
			int nine = 3;
			int ten = 0;
			int eleven = 0;
			int twelve = 0;
			int rand = 0;
			for ( int i=0;i<40;i++ ) {
				rand = UnityEngine.Random.Range( 1, 13 );
				switch ( rand ) {
				case 1 :
					one++;break;
				case 2 :
					two++;break;
				case 3 :
					three++;break;
				case 4 :
					four++;break;
				case 5 :
					five++;break;
				case 6 :
					six++;break;
				case 7 :
					seven++;break;
				case 8 :
					eight++;break;
				case 9 :
					nine++;break;
				case 10 :
					ten++;break;
				case 11 :
					eleven++;break;
				case 12 :
					twelve++;break;
				}
			}

			if ( twelve >= 12 ) {
				returnAttackValue = 12;
			} else if ( eleven >= 11 ) {
				returnAttackValue = 11;
			} else if ( ten >= 10 ) {
				returnAttackValue = 10;
			} else if ( nine >= 9 ) {
				returnAttackValue = 9;
			} else if ( eight >= 8 ) {
				returnAttackValue = 8;
			} else if ( seven >= 7 ) {
				returnAttackValue = 7;
			} else if ( six >= 6 ) {
				returnAttackValue = 6;
			} else if ( five >= 5 ) {
				returnAttackValue = 5;
			} else if ( four >= 4 ) {
				returnAttackValue = 4;
			} else if ( three >= 3 ) {
				returnAttackValue = 3;
			} else if ( two >= 2 ) {
				returnAttackValue = 2;
			} else {
				returnAttackValue = 1;
			}
			Debug.Log("RAND:"+one+","+two+","+three+","+four+","+five+","+six+","+seven+","+eight+","+nine+","+ten+","+eleven+","+twelve);

			// The count is used as the write index and incremented afterwards, so after round n it
			// equals n and that round's attack sits at n minus 1, where processFightResult reads
			// it.
			Globals.btAttacks[Globals.btAttackCount] = returnAttackValue;
			Globals.btAttackCount++;

		} else {
			Globals.btAttacks[Globals.btAttackCount] = Globals.btSelectedAttack;		
			Globals.btAttackCount++;
		}


			// In single-player the opponent picks a hand sign (101 to 103) or a number (1 to 12)
			// with equal chance, and its ack is set on the spot.
			if ( Globals.playerMode == Globals.SINGLE_PLAYER_MODE ) {
				int rand = UnityEngine.Random.Range( 1, 3 );
				if ( rand == 1 ) {
					int rockScissorPaper = UnityEngine.Random.Range( 101, 104 );
					Globals.btReceivedAttacks[Globals.btReceivedAttackCount] = rockScissorPaper;	
					Globals.btReceivedAttackAcks[Globals.btReceivedAttackCount] = 1;
					Globals.btReceivedAttackCount++;
				} else {
					int rand2 = UnityEngine.Random.Range( 1, 13 );
					Globals.btReceivedAttacks[Globals.btReceivedAttackCount] = rand2;	
					Globals.btReceivedAttackAcks[Globals.btReceivedAttackCount] = 1;
					Globals.btReceivedAttackCount++;

				}
				
			}


		enableAttackUI( false );

		fightUICanvas.enabled = true;
		Button fightButton = fightUICanvas.GetComponentInChildren<Button>();
		fightButton.GetComponentInChildren<Text>().text = string.Empty;
		fightButton.interactable = false;

		AudioSource.PlayClipAtPoint(startToFight, Globals.centerGPos);


		// fightingFlag is raised last, after the round data and UI are in place, because
		// FixedUpdate starts calling processFightResult as soon as it sees the flag in LEVEL6.
		rotateCamera();

		Globals.fightingFlag = true;

	}

	public void exitFunction () {
		Application.Quit();
	}


	

	/// <summary>
	/// Only raises Globals.orbitCameraY; reset and retry clear it again.
	/// </summary>
	void rotateCamera () {
		Globals.orbitCameraY = true;
	}

	void enableBTUI ( bool flag ) {
		btUICanvas.enabled = flag;
		btUICamera.enabled = flag;
	}

	/// <summary>
	/// Turning the select screen on always restarts at DINO_VELOCI with its description, the
	/// back-step button hidden and the forward-step button shown.
	/// </summary>
	void enableSelectUI ( bool flag ) {
		if ( flag == true ) {
			tempSelectedDino = Globals.DINO_VELOCI;

			dinoSelectImage.sprite  = dinoVelociImage;

			if ( Globals.koreanFlag == true ) {
				dinoExpText.text = "벨로시랩터\n\n크기 : 1.8m\n후기백악기(8500만년전~8000만년전)\n\n벨로시렙터의 커다란 눈, 날카로운 이빨, 자유자재로 움직일 수 있는 앞발,\n그리고 긴 다리를 보면 이들이 실제 매우 민첩한 육식공룡이었음을 알 수 있다. \n벨로시렙터는 둘째 발가락에 달린 낫 모양의 매우 큰 발톱이 주요 무기다. \n이들의 커다란 입은 상당히 큰 먹이도 다룰 수 있었음을 말해준다";
			} else {
				dinoExpText.text = "Velociraptor\n\nSize : 1.8m\nLate Cretaceous ( 185 million years ago to 8,000 years ago )\n\nBig eyes of Velociraptor repteo , forelimbs with sharp teeth that can move , freedom ,\nAnd look at the long bridge has been a real can they know very agile carnivores .\nVelociraptor repteo is the second major weapon with a very large sickle claws on the toes .";
			}
			
			Button[] bs = selectUICanvas.GetComponentsInChildren<Button>();
			if ( bs != null ) {
				bs[1].enabled = false;
				bs[1].image.sprite = noneButtonImage;
				bs[2].enabled = true;
				bs[2].image.sprite = rightButtonImage;
			}
		}

		selectUICanvas.enabled = flag;
		selectUICamera.enabled = flag;
	}
	
	void enableAttackUI ( bool flag ) {
		attackUICanvas.enabled = flag;
		attackUICamera.enabled = flag;
	}

	/// <summary>
	/// When shown, ticks the toggle for the current mode: index 1 in child order for single-player,
	/// index 0 otherwise.
	/// </summary>
	void enableMultiUI ( bool flag ) {
		multiUICanvas.enabled = flag;
		multiUICamera.enabled = flag;

		if ( flag == true ) {
			Toggle[] toggles = multiUICanvas.GetComponentsInChildren<Toggle>();
			if ( Globals.playerMode == Globals.SINGLE_PLAYER_MODE ) {
				toggles[1].isOn = true;
			} else {
				toggles[0].isOn = true;
			}
		}

	}


	/// <summary>
	/// The mode toggles only set Globals.playerMode and a hint; nothing moves forward until
	/// multiGoButton.
	/// </summary>
	public void selectSingleUser () {
		Globals.playerMode = Globals.SINGLE_PLAYER_MODE;		// SINGLE USER

		if ( Globals.koreanFlag == true ) {
			multiUIStatusMessage.text = "GO 버튼을 눌러 시작하세요";
		} else {
			multiUIStatusMessage.text = "Press GO button to start Game.";
		}
	}

	public void selectMultiUser () {
		Globals.playerMode = Globals.MULTI_PLAYER_MODE;		// MULTI USER

		if ( Globals.koreanFlag == true ) {
			multiUIStatusMessage.text = "당신의 이름과 친구의 이름을 입력하고 CONNECT 버튼을 누르세요";
		} else {
			multiUIStatusMessage.text = "Input You & Friend Name and press CONNECT button";
		}
	}



	//---------------------------------------------------------------------------
	// Select Attack Methods
	//---------------------------------------------------------------------------
	public void rockFunction () {
		// The pick handlers only store the choice, and startFightFunction commits it, so a later
		// pick in the same round replaces an earlier one.
		Globals.btSelectedAttack = Globals.ATTACK_ROCK;
	}
	
	public void paperFunction () {
		Globals.btSelectedAttack = Globals.ATTACK_PAPER;
	}
	
	public void scissorFunction () {
		Globals.btSelectedAttack = Globals.ATTACK_SCISSOR;
	}

	public void diceFunction () {
		Globals.btSelectedAttack = Globals.ATTACK_DICE;
	}

}
