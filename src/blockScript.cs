/*
 * Drives one placed block. setup mirrors the block, stores its sprites, type and index, and shows
 * the first sprite; Update cycles sprites for animated blocks and may spawn droplets; the block
 * removes itself when it leaves view.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class blockScript : Coordinates {
	public BlockType type;
	public int index;
	SpriteRenderer spriteRenderer;
	System.Random random;

	public Object droplet;
	public int dripsPerSecond = 3;
	public float particleMinVelX;
	public float particleMaxVelX;
	public float particleMinVelY;
	public float particleMaxVelY;
	public float particleMinAccX;
	public float particleMaxAccX;
	public float particleMinAccY = -0.1f;
	public float particleMaxAccY = -0.1f;

	Sprite[] sprites;
	int framesExisted;
	int frame;
	int animationFrame;
	bool orientUp = true;

	/// <summary>
	/// Any exception during setup is swallowed, and the block keeps whatever fields were set before
	/// it.
	/// </summary>
	public void setup (BlockType blockType, int blockIndex, Sprite[] _sprites, bool mirrored, System.Random _random) {
		try {
			if(mirrored)
				transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
			spriteRenderer = GetComponent<SpriteRenderer>();
			sprites = _sprites;
			spriteRenderer.sprite = sprites[0];
			type = blockType;
			index = blockIndex;
			random = _random;
			switch(blockType){
				case BlockType.block:
					// index/100000000 is integer division, so the z shift is 0 for any index below
					// 100000000.
					transform.Translate(0f,0f,index/100000000);
					break;
				case BlockType.spike:
					transform.Translate(0f,0f,index/100000000);
					break;
				case BlockType.liquid:
					transform.Translate(0f,0f,index/100000000);
					break;
				case BlockType.jump:
					break;
				case BlockType.flip:
					break;
				case BlockType.teleport:
					break;
				case BlockType.doStretch:
					break;
				case BlockType.doJump:
					break;
				case BlockType.doFlip:
					break;
				case BlockType.kill:
					break;
				case BlockType.goal:
					break;
				case BlockType.empty:
					print("empty blockType");
					break;
			}
		} catch {}
	}

	void Update () {
		// Only sprite sets longer than seven animate, such as the eight-sprite sets from
		// chunkScript, and coins never do. With 8 sprites and a frameRate of 40, the sprite
		// advances every 5 frames and wraps from the last back to the first.
		if(type != BlockType.coin && sprites.Length > 7){
			if(frame == frameRate/sprites.Length){
				animationFrame = (animationFrame == sprites.Length-1) ? 0 : animationFrame+1;
				spriteRenderer.sprite = sprites[animationFrame];
				frame = 0;
			}
			frame++;
			// While orientUp is false, each frame has a one in frameRate*dripsPerSecond chance of
			// spawning a droplet.
			if(!orientUp && random.Next(frameRate*dripsPerSecond) == 0){
				GenerateDroplet();
			}
		}
	}

	void GenerateDroplet () {
		// The droplet appears at a random point within the block's bounds at z 1, with velocity
		// and acceleration drawn from the configured ranges.
		GameObject newDroplet = Instantiate(droplet,
		                                    new Vector3(UnityEngine.Random.Range(GetComponent<Renderer>().bounds.min.x, GetComponent<Renderer>().bounds.max.x),
		            							UnityEngine.Random.Range(GetComponent<Renderer>().bounds.min.y, GetComponent<Renderer>().bounds.max.y),
		                                		1),
		                                    Quaternion.identity) as GameObject;
		newDroplet.GetComponent<particle>().SetUp(UnityEngine.Random.Range(particleMinVelX, particleMaxVelX),
		                                          UnityEngine.Random.Range(particleMinVelY, particleMaxVelY),
		                                          UnityEngine.Random.Range(particleMinAccX, particleMaxAccX),
		                                          UnityEngine.Random.Range(particleMinAccY, particleMaxAccY));
	}

	void OnBecameInvisible () {
		// Blocks persist off screen only while scene 2 is loaded.
		if(Application.loadedLevel != 2) Destroy(gameObject);
	}
}
