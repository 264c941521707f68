using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Player : Coordinates
{
	public enum Action
	{
		stretch,
		jump,
		flip
	}

	enum death
	{
		offScreen,
		spike,
		liquid,
		collision
	}

	//VARIABLES
	//
	public float speed = 8f;				//how fast the character is moving. EDITOR TOOL

	public bool fallDown = true;			//controls whether the player falls downward (true) or upward (false)
	public Sprite initialSprite;			//the main character sprite

	public Sprite[] deathFrames;			//an array of sprites that display when the player dies
	//sprites are read in order, each one shown for two frames

	public bool hasWon;						//boolean that detects if the play has won.
	public bool dead;						//boolean that detects if the player is dead
	public bool invulnerable;				//boolean that determines if the player is invulnerable - EDITOR TOOL
	public bool spectate;
	public int particleDensity = 20;		//the quantity of particles generated when player dies - EDITOR TOOL

	public UnityEngine.Object deathParticle;														//object (prefab) that represents one particle
	public float particleMinVelX = -0.1f, particleMaxVelX = 0.15f;									//determining factors of the random x velocity of a generated particle - EDITOR TOOL
	public float particleMinVelY = 0.0f, particleMaxVelY = 0.1f;									//determining factors of the random y velocity of a generated particle - EDITOR TOOL
	public float particleMinAccX = 0.0f, particleMaxAccX = 0.0f;									//determining factors of the random x acceleration of a generated particle - EDITOR TOOL
	public float particleMinAccY = -0.1f, particleMaxAccY = -0.1f;									//determining factors of the random y acceleration of a generated particle - EDITOR TOOL

	public int distanceScore;																		//dictates how quickly distance adds up, result is floored.
	public int coinScore;																			//dictates how much more score a single coin is worth.

	private bool notYetFlipped = true;					//boolean that detects if the player has flipped gravity yet
	private bool flipDebounce = true;					//boolean that prevents constant flipping of gravity while touching flip pad

	public float[] fallDistances = new float[] { 2 }; 		//an array that represents how quickly the character falls. #th item of array corresponds
																//to # of frames player has been falling. Last item of array used by default.
	private Coordinates.BlockType[] touchPadTypes =			//an array of block types that affect the player upon contact
		new Coordinates.BlockType[] {		
		Coordinates.BlockType.jump, 
		Coordinates.BlockType.flip,
		Coordinates.BlockType.teleport,
		Coordinates.BlockType.doStretch,
		Coordinates.BlockType.doJump,
		Coordinates.BlockType.doFlip		
	};
	private List<GameObject> usedTouchPads = new List<GameObject>();		//list of all affecting touchpads that the player has touched.
																			//touchpads are added to the list but not removed until level has restarted or changed

	public float[] jumpDistances = new float[] { 1, 2, 4, 4, 0 }; 	//an array that represents how quickly the character jumps. #th item of array corresponds
																	//to # of frames player has been jumping. Last item of array used by default.

	private int coinsCollected;					//cached amount of coins collected

	public float stretchScale = 1;				//the amount the player can stretch

	public Action action;						//the action that the player can perform.

	private Transform body, face;				//cached body and face child transforms.

	private int framesAirborne;					//frames the player has been in the air
	private int framesStretching;				//frames the player has stretched up or down
	public bool stretching;						//whether the player is currently stretching
	private bool canStretch;					//whether the player can currently stretch
	private bool autoUnStretch;					//whether the player auto-un-stretches upon approaching the ceil
	private bool autoUnStretchDebounce;			//whether auto-un-stretching must be reevaluated
	private float fallDistance;					//the amount the player falls every frame, determined by framesAirborne

	private GameObject[] allBlocks;				//a cached list of all the spawned blocks

	private bool jumping;						//whether the player is jumping
	private int framesJumping;					//frames the player has been jumping for
	private bool touchingGround;				//whether the player is on the ground
	private bool touchingCeiling;				//whether the player is on the ceiling

	private int framesDead;						//frames the player has been dead

	public String chapter;						//current chapter
	public int level;							//current level
	private int chapterIndex;					//current chapter index
	public int score;							//current score
	private int distance;						//cached distance

	public bool pause;							//cached boolean of constants pause bool
	public bool practiseMode;					//whether the current level is a practiseMode level

	private Constants constantData;				//cached constant data
	private System.Random random;				//the class-wide random variable

	// Use this for initialization
	void Start () {
		body = transform.GetChild(0);
		face = transform.GetChild(1);
		constantData = GameObject.Find("CONSTANT").GetComponent<Constants>();
		random = new System.Random();
	}



	// Update is called once per frame
	void Update () {
		//cache data in CONSTANT
		constantData.score = score;
		constantData.distance = distance;
		constantData.dead = dead;
		pause = constantData.pause;

		if (spectate) {
			transform.Translate(new Vector3(blockSize / speed, 0, 0));
		} else if (!dead && !pause && !hasWon) {
			// Undo any stretchScale below blockSize before this frame's collision checks use it.
			unSquish();

			//populate allBlocks
			allBlocks = GameObject.FindGameObjectsWithTag("Block");

			//determine certain frame stats
			if ((transform.position.y + stretchScale / 2 * blockSize > Camera.main.transform.position.y
				+ Camera.main.orthographicSize &&
				transform.position.y - stretchScale / 2 * blockSize > Camera.main.transform.position.y
				+ Camera.main.orthographicSize) ||
				(transform.position.y + stretchScale / 2 * blockSize < Camera.main.transform.position.y
				- Camera.main.orthographicSize &&
				transform.position.y - stretchScale / 2 * blockSize < Camera.main.transform.position.y
				- Camera.main.orthographicSize)) {
				if (!invulnerable) {
					dead = true;
				} else {
					// When invulnerable, the character is moved back to y 0 instead of dying.
					transform.position = new Vector3(transform.position.x, 0, transform.position.z);
				}
			}
			// Index by framesAirborne until it passes the array end, then keep using the last
			// entry. Each entry divides blockSize, so a larger entry gives a slower fall: with the
			// default { 2 } every airborne frame moves half a block. A zero entry would divide by
			// zero.
			fallDistance = framesAirborne < fallDistances.Length ?			//determines the vertical speed based on how many frames player has been airborne
				blockSize / fallDistances[framesAirborne] : blockSize / fallDistances[fallDistances.Length - 1];
			touchingGround = checkIfGrounded(fallDown);						//determines whether player is grounded
			touchingCeiling = checkIfGrounded(!fallDown);					//determines whether the player is on the ceiling

			if (touchingGround) {
				canStretch = true;											//permit stretching - can't stretch whilst airborne
			}

			ReadInput();

			transform.Translate(new Vector3(blockSize / speed, 0, 0));		//move character forward

			//in vital order, deal with colliding/crossing blocks, jumping, falling, flipping, and stats
			checkCollisions();

			if (jumping) {
				jump();
				framesJumping++;
				stretchScale = 1;
			}

			if (!touchingGround) {
				if (!jumping) {
					fall();
					framesAirborne++;
				}
			} else {
				framesAirborne = 0;
			}

			// The check uses > rather than >=, so jumping frames run one past the array length and
			// jump() falls back to the last entry on that final frame. With the default five
			// entries the jump lasts six frames.
			if (framesJumping > jumpDistances.Length) {
				framesJumping = 0;
				jumping = false;
				//make sure character aligns to a 0.5 y val.
				float yPos = (Mathf.Floor(transform.position.y * 2)) / 2;
				transform.position = new Vector3(transform.position.x, yPos, transform.position.z);
			}			

			distance = (int)Math.Floor(transform.position.x / blockSize);

			// Level 2, or a negative maxLength, scores by distance and coins: distance 37 with
			// distanceScore 5 and 3 coins worth 10 each gives 7 + 30 = 37. Otherwise score is the
			// percentage of maxLength covered. A distanceScore of zero would throw here.
			score = (Application.loadedLevel == 2 || GetComponent<WorldGenerator>().maxLength < 0) ?
				distance / distanceScore + coinsCollected * coinScore:
				Convert.ToInt32(
					Mathf.Floor((transform.position.x / (GetComponent<WorldGenerator>().maxLength / blockSize)) * 100));
		} else if (dead && !pause) {
			die();
		} else if (hasWon && !pause) {
			win();
		}

		//DEBUG LINES
		if (Application.loadedLevel == 2 && Input.GetKeyDown(KeyCode.RightShift)) {
			invulnerable = !invulnerable;
		}
	}

	void ReadInput() 
	{
		bool tap_jump;
		// A touch counts as input only when it is lower than about 1.2 blocks below the top of the
		// view, which leaves the top strip free for other on-screen controls. Without a touch, the
		// space key is read instead.
		if (Input.touchCount > 0 && 
			Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y < 
			(Camera.main.transform.position.y + Camera.main.orthographicSize - blockSize * 1.2f) ) { tap_jump = true; }
		else { tap_jump = Input.GetKey("space"); }

		if (action == Action.stretch && !jumping) {
			if (tap_jump && !autoUnStretch) {
				stretch();
				framesStretching++;
				notYetFlipped = true;
				autoUnStretchDebounce = false;
				// A stretch that reaches the ceiling flips gravity and switches to auto-unstretch.
				// Holding the input then shrinks the character instead of stretching it.
				if (touchingCeiling && stretchScale > blockSize) {		//case for a stretch too big that gravity helps flip and unstretch
					autoUnStretch = true;
					flipGravity();
					notYetFlipped = true;
				} else {
					autoUnStretch = false;
				}
			} else {
				if (stretchScale > blockSize) {
					unStretch();
					framesStretching = 0;
					// Auto-unstretch clears only after the input is released and then pressed
					// again, so one long hold cannot start stretching again at once.
					if (!tap_jump) {
						autoUnStretchDebounce = true;
					} else if (autoUnStretchDebounce) {
						autoUnStretch = false;
						autoUnStretchDebounce = false;
					}
				} else {
					if (!tap_jump) {
						autoUnStretch = false;
					}
				}
			}
		} else {
			if (action == Action.jump) {									//if jumping is the current special ability
				if (tap_jump && touchingGround) {
					jumping = true;
				}
			} else if (action == Action.flip) {								//if flipping is the current special ability
				// flipDebounce allows only one gravity flip per press. The input must be released
				// before the next flip.
				if (flipDebounce && tap_jump && touchingGround) {
					flipGravity();
					flipDebounce = false;
				} else {
					if (!tap_jump) {
						flipDebounce = true;
					}
				}
			}
		}
	}

	bool checkIfGrounded(bool down)
	{
		float gravityDirection = down ? -blockSize / 2 : blockSize / 2;

		//check for grounding
		float playerRightEdge = transform.position.x + blockSize/2;
		float playerLeftEdge = transform.position.x - blockSize/2;
		float height = transform.position.y + (gravityDirection * stretchScale);
		foreach (GameObject g in allBlocks) {
			// Only normal blocks count as ground, so coins, pads and hazards never hold the
			// character up.
			if (g.name != "Coin(Clone)" && g.GetComponent<blockScript>().type == Coordinates.BlockType.normal) {
				//CHECK X
				if (playerRightEdge >= g.transform.position.x - blockSize/2 && 
					playerRightEdge <= g.transform.position.x + blockSize/2 || 
					playerLeftEdge <= g.transform.position.x + blockSize/2 && 
					playerRightEdge >= g.transform.position.x + blockSize/2) {
					//CHECK Y
					if (g.transform.position.y == height + gravityDirection) {
						return true;
					}
				}
			}
		}

		return false;
	}

	void fall()									//method controls the descent of the character by specified speed
	{
		float fallDir = fallDown ? -fallDistance : fallDistance;
		transform.Translate(new Vector3(0, fallDir, 0));
		// Back off by half the fall step until the character no longer overlaps a block. It stops
		// early once dead is set, so a death during the fall never leaves the loop spinning.
		while (!dead && hasCollided() ) {
			fallDir = fallDown ? fallDistance / 2 : -fallDistance / 2;
			transform.Translate(0, fallDir, 0);
		}
	}

	void jump()
	{
		// A zero entry marks a frame with no upward movement. The default jumpDistances ends in 0,
		// so the jump hangs for its last frames before falling resumes.
		if (framesJumping < jumpDistances.Length && jumpDistances[framesJumping] != 0 || 
			framesJumping >= jumpDistances.Length && jumpDistances[jumpDistances.Length - 1] != 0) {
			float jumpDistance = framesJumping < jumpDistances.Length ? 
				blockSize / jumpDistances[framesJumping] : blockSize / jumpDistances[jumpDistances.Length - 1];
			float jumpDir = fallDown ? jumpDistance : -jumpDistance;
			transform.Translate(new Vector3(0, jumpDir, 0));

			// Hitting something while rising cancels the rest of the jump. The character is nudged
			// back by half a step per pass until it is clear.
			while (!dead && hasCollided()) {
				float pushBack = -jumpDir / 2;
				transform.Translate(0, pushBack, 0);
				jumping = false;
				framesJumping = 0;
			}
		}
	}

	void flipGravity() 
	{
		fallDown = !fallDown;
		// Mirror the sprite vertically so the character's visuals match the new gravity direction.
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);
	}

	void stretch() 
	{
		if (canStretch && !touchingCeiling) {
			stretching = true;
			float stretchAmt = blockSize;
			float stretchDir = fallDown ? stretchAmt / 2 : -stretchAmt / 2;
			transform.Translate(new Vector3(0, stretchDir, 0));
			stretchScale += stretchAmt;

			// Shrink the stretch a quarter block at a time until the character no longer overlaps
			// a block. Position and stretchScale move together so the fixed edge stays in place.
			while (!dead && hasCollided()) {
				transform.Translate(new Vector3(0, stretchDir / -4, 0));
				stretchScale += stretchAmt / -4;
			}
		}
	}

	void unStretch()
	{
		stretching = false;
		float stretchAmt = -blockSize;
		float stretchDir = fallDown ? stretchAmt / 2 : -stretchAmt / 2;
		transform.Translate(new Vector3(0, stretchDir, 0));
		stretchScale += stretchAmt;
	}

	void win()
	{
		int chapIndex = Array.IndexOf(chapters, chapter);
		if (chapIndex == 0 && level == 1) {
			GiftizBinding.missionComplete ();
		}
		int totalCoins = constantData.TotalCoins();
		int totalChaps = constantData.TotalChaptersUnlocked();
		int totalColours = constantData.TotalColoursUnlocked();
		// A win saves 100 plus the coins collected unless the saved score is better. The totals
		// read before and after this write show which unlocks it caused.
		if (int.Parse(constantData.highScores[chapIndex][level]) < 100 + coinsCollected) {
			constantData.highScores[chapIndex][level] = (100 + coinsCollected).ToString();
		}
		if (totalCoins != constantData.TotalCoins()) {
			constantData.moreCoins = true;
		}
		if (totalChaps != constantData.TotalChaptersUnlocked()) {
			constantData.moreChapters = true;
		}
		if (totalColours != constantData.TotalColoursUnlocked()) {
			constantData.moreColours = true;
		}
		Application.LoadLevel("WinScreen");
	}

	void die()
	{
		if (framesDead == 0) {
			AudioSource.PlayClipAtPoint(GetComponent<AudioSource> ().clip, transform.position, constantData.sfxVolume);
			if (Application.loadedLevel != 2) {
				int chapIndex = Array.IndexOf(chapters, chapter);
				// The saved high score must be a number string, or int.Parse throws.
				if (int.Parse(constantData.highScores[chapIndex][level]) < score) {
					constantData.highScores[chapIndex][level] = score + "";
				}
				int luck, dC;
				// Chance of an ad: on level 0 an ad shows when a roll in [0, score) exceeds 2 +
				// score/2. On other levels it shows when a roll in [0, 100) exceeds 75 - score/2,
				// so higher scores make ads more likely.
				if (level == 0) {
					luck = score;
					dC = 2 + score/2;
				} else {
					luck = 100;
					dC = 75 - score/2;
				}
				if (UnityEngine.Random.Range(0, luck) > dC) {
					StartCoroutine(ShowAd());
				}
			}
			face.GetComponent<Renderer>().enabled = false;
			// Particle count grows with the stretch but is capped at 64.
			for (int i = 0; i < stretchScale * particleDensity / blockSize && i < 64; i++) {
				GenerateDeathParticle();
			}
		} else if (framesDead == frameRate) {
			if (Application.loadedLevel != 2) {
				constantData.LoadLevel(chapter, level);
			} else {
				stretchScale = 1f;
				body.GetComponent<SpriteRenderer>().sprite = initialSprite;
				body.GetComponent<Renderer>().enabled = true;
				face.GetComponent<Renderer>().enabled = true;
				transform.localScale = new Vector3(transform.localScale.x, Mathf.Abs(transform.localScale.y), transform.localScale.z);
				fallDown = true;
				framesAirborne = 0;
				jumping = false;
				framesJumping = 0;
				dead = false;
				framesDead = 0;
				action = Action.stretch;
				usedTouchPads = new List<GameObject>();
				return;
			}
		}
		// Each death sprite stays for two frames, then the body is hidden.
		if (framesDead / 2 < deathFrames.Length) {
			body.GetComponent<SpriteRenderer>().sprite = deathFrames[framesDead / 2];
		} else {
			body.GetComponent<Renderer>().enabled = false;
		}
		framesDead++;
	}

	bool hasCollided() 
	{
		foreach (GameObject g in allBlocks) {
			float charRightEdge = transform.position.x + blockSize/2;
			float charLeftEdge = transform.position.x - blockSize/2;
			float charTopEdge = transform.position.y + (blockSize/2 * stretchScale);
			float charBottomEdge = transform.position.y - (blockSize/2 * stretchScale);

			// Only normal blocks block movement. The other two conditions never rule out anything
			// a normal block already passes.
			if (g.GetComponent<blockScript>().type != Coordinates.BlockType.coin && 
				g.GetComponent<blockScript>().type == Coordinates.BlockType.normal && 
				Array.IndexOf(touchPadTypes, g.GetComponent<blockScript>().type) < 0) {

				//CHECK X - if edges of character intersect the edges of another block...
				if ((charRightEdge >= g.transform.position.x - blockSize/2 && 
					charRightEdge <= g.transform.position.x + blockSize/2) ||
					(charLeftEdge <= g.transform.position.x + blockSize/2 && 
					charLeftEdge >= g.transform.position.x - blockSize/2)) {

					//CHECK Y - check to see whether the player is crossing an obstacle
					if (charTopEdge > g.transform.position.y - blockSize/2 && 
						charTopEdge < g.transform.position.y + blockSize/2 ||
						charBottomEdge < g.transform.position.y + blockSize/2 && 
						charBottomEdge > g.transform.position.y - blockSize/2) {
						
						return true;
					}
				}
			}
		}
		return false;
	}

	void checkCollisions() 
	{
		//check hazards, touchpads, and goal blocks. 
		//coins are separate as they do not limit the character in any way.

		float charRightEdge = transform.position.x + blockSize/2;
		float charLeftEdge = transform.position.x - blockSize/2;
		float charTopEdge = transform.position.y + ((blockSize/2) * stretchScale);
		float charBottomEdge = transform.position.y - ((blockSize/2) * stretchScale);

		foreach (GameObject g in allBlocks) {
			//CHECK X
			if ((charRightEdge >= g.transform.position.x - blockSize/2 && 
				charRightEdge <= g.transform.position.x + blockSize/2) ||
				(charLeftEdge <= g.transform.position.x + blockSize/2 && 
				charLeftEdge >= g.transform.position.x - blockSize/2)) {

				//CHECK Y
				if (g.transform.position.y - blockSize/2 > charBottomEdge && 
					g.transform.position.y - blockSize/2 < charTopEdge ||
					g.transform.position.y + blockSize/2 > charBottomEdge && 
					g.transform.position.y + blockSize/2 < charTopEdge ||
					transform.position.y == g.transform.position.y) {

					//CHECK IF COIN
					if (g.name == "Coin(Clone)") {
						g.GetComponent<Coin>().Explode();
						coinsCollected++;
					} else if (Array.IndexOf(touchPadTypes, g.GetComponent<blockScript>().type) >= 0) { 

						//CHECK TOUCHPAD COLLISIONS
						if (!usedTouchPads.Contains(g)) {
							Coordinates.BlockType type = g.GetComponent<blockScript>().type;

							if (type == Coordinates.BlockType.flip) {
								flipGravity();
								usedTouchPads.Add(g);
							} else if (type == Coordinates.BlockType.jump) {
								jumping = true;
								framesJumping = 0;
								usedTouchPads.Add(g);
							} else if (type == Coordinates.BlockType.teleport) {
								bool stillLooking = true;
								int pointer = 0;

								// The partner teleport is another teleport block with the same x.
								// If none exists the loop runs to the end and nothing happens.
								while (stillLooking) {			//continually look through blocks for a teleport
									if (allBlocks[pointer] != g) {
										if (g.transform.position.x == allBlocks[pointer].transform.position.x && 
											allBlocks[pointer].GetComponent<blockScript>().type == Coordinates.BlockType.teleport) {

											stretchScale = 1;
											transform.position = new Vector3(allBlocks[pointer].transform.position.x, 
												allBlocks[pointer].transform.position.y, transform.position.z);
											jumping = false;
											framesJumping = 0;
											canStretch = false;
											fallDistance = 0;
											flipGravity();
											usedTouchPads.Add(g);
											usedTouchPads.Add(allBlocks[pointer]);
											stillLooking = false;

										}
									}
									pointer++;
									if (pointer >= allBlocks.Length) {
										stillLooking = false;
									}
								}
							} else if (!invulnerable && type == Coordinates.BlockType.kill) {
								dead = true;
							} else if (type == Coordinates.BlockType.doStretch) {
								action = Action.stretch;
							} else if (type == Coordinates.BlockType.doJump) {
								action = Action.jump;
								stretchScale = 1;
							} else if (type == Coordinates.BlockType.doFlip) {
								action = Action.flip;
								stretchScale = 1;
							}
						}
					} else if (g.GetComponent<blockScript>().type == Coordinates.BlockType.goal) {
						// The win triggers only once the character's centre reaches the goal
						// block's x.
						if (transform.position.x >= g.transform.position.x) {
							hasWon = true;
							transform.position = new Vector3(g.transform.position.x, 
								transform.position.y, transform.position.z); //lock player to goal block x

							//lock to specific position
							bool stillLooking = true;
							float bottomPoint = g.transform.position.y;
							List<GameObject> goalPosList = new List<GameObject>();
							foreach (GameObject aG in allBlocks) {
								if (aG.transform.position.x == g.transform.position.x) {
									goalPosList.Add(aG);
								}
							}
							// Step up from the goal block one block at a time until there is an
							// empty slot in that column. The character is placed there.
							while (stillLooking) {
								bottomPoint += blockSize;
								bool slotEmpty = true;

								foreach (GameObject aG in goalPosList) {
									if (aG.transform.position.y == bottomPoint) {
										slotEmpty = false;
										break;
									}
								}

								if (slotEmpty) { 
									stillLooking = false;
								}
							}

							transform.position = new Vector3(transform.position.x, 
								bottomPoint, transform.position.z);
						}
					} else {
						if (!invulnerable) {
							dead = true;
						}
					} 
				}
			}
		}
	}

	void GenerateDeathParticle() {
		// About one particle in four is large: 10 times the velocity and no acceleration.
		int size = (random.Next(4) == 0) ? 10 : 1;
		int acc = (size == 1) ? 1 : 0;

		GameObject pt = Instantiate(deathParticle, new Vector3(
			UnityEngine.Random.Range(transform.position.x - blockSize/2, transform.position.x + blockSize/2),
			UnityEngine.Random.Range(transform.position.y - blockSize/2 * stretchScale, transform.position.y + blockSize/2 * stretchScale), 1),
		Quaternion.identity) as GameObject;

		pt.GetComponent<SpriteRenderer>().color = transform.Find("Body").GetComponent<SpriteRenderer>().color;
		pt.GetComponent<particle>().SetUp(UnityEngine.Random.Range(particleMinVelX, particleMaxVelX) * size,
			UnityEngine.Random.Range(particleMinVelY, particleMaxVelY) * size,
			UnityEngine.Random.Range(particleMinAccX, particleMaxAccX) * acc,
			UnityEngine.Random.Range(particleMinAccY, particleMaxAccY) * acc);
	}

	//resolves chop-up variable stretchScale values (every frame value is not always equal to blockSize on flip)
	void unSquish()
	{
		if (stretchScale < blockSize) {
			stretchScale = blockSize;
			float stretchDir = fallDown ? blockSize/2 : -blockSize/2;
			transform.Translate(new Vector3(0, stretchDir, 0));
		}
	}

	IEnumerator ShowAd() 
	{
		// Poll until an ad is ready. Give up if the network is unreachable.
		while (!UnityEngine.Advertisements.Advertisement.isReady() && 
			Application.internetReachability != NetworkReachability.NotReachable) {  
			yield return 0.2f;
		}
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			UnityEngine.Advertisements.Advertisement.Show();
			// Pause the game while the ad plays.
			constantData.pause = true;
		}
	}
}
