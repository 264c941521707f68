/*
 * Builds one chunk of blocks and coins from a chunk map. SetUp loads the chapter's block sprites
 * and finds the Player. The Generate coroutine then reads each block description, resolves its
 * type, and instantiates it with sprites from ChooseSprite and shading by height. The chunk object
 * is destroyed when it leaves view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class chunkScript : Coordinates {
	public Object block;
	public Object coin;
	public int coinChance;
	string[] chunkMap;
	public System.Random random = new System.Random();
	float xOffset;
	public Sprite[] blocks;
	Player playerScript;

	public void SetUp (string chapter) {
		blocks = Resources.LoadAll<Sprite>("Graphics/Blocks/"+chapter);
		playerScript = GameObject.Find("Player").GetComponent<Player>();
	}

	/// <summary>
	/// Starts working one frame after it is started. Each map entry after the header is
	/// newline-separated: position, z rotation, a mirrored flag where 't' means mirrored, a type
	/// character, and a comma-separated list of sprite indices, from which one is picked at random.
	/// </summary>
	public IEnumerator Generate (string[] _chunkMap, float _xOffset) {
		yield return null;
		chunkMap = _chunkMap;
		xOffset = _xOffset;
		// These three coin flips happen once per chunk, so every 'd', 'l' and 'L' cell in the
		// chunk resolves the same way.
		bool spike_liquid = random.Next(2) == 1; //one for spike, zero for liquid
		bool liquid_not = random.Next(2) == 1;
		bool liquid_block = random.Next(2) == 1;
		yield return null;
		for(int i = 1; i < chunkMap.Length; i++){
			string[] blockData = chunkMap[i].Split("\n"[0]);
			bool mirrored = blockData[2][0] == 't';
			char type = blockData[3][0];
			int index = int.Parse(blockData[4].Split(',')[random.Next(blockData[4].Split(',').Length)]);
			BlockType blockType = BlockType.empty;
			if(charBlockTypes.ContainsKey(type)) {
				blockType = charBlockTypes[type];
			} else {
				switch(type) {
					case 'a':
						// 'a' can yield any BlockType, including coin or empty.
						blockType = (BlockType)(random.Next(Enum.GetValues(typeof(BlockType)).Length));
						break;
					case '!':
						blockType = (random.Next(2) == 1) ? BlockType.block : BlockType.empty;
						break;
					case '^':
						blockType = (random.Next(2) == 1) ? BlockType.spike : BlockType.empty;
						break;
					case '#':
						blockType = (random.Next(2) == 1) ? BlockType.spike : BlockType.block;
						break;
					case 'l':
						blockType = (liquid_not) ? BlockType.liquid : BlockType.empty;
						break;
					case 'L':
						blockType = (liquid_block) ? BlockType.liquid : BlockType.block;
						break;
					case 'd':
						blockType = (spike_liquid) ? BlockType.spike : BlockType.liquid;
						break;
					default:
						//leave it as empty
						break;
				}
			}
			Vector3 pos = Vector3fromString(blockData[0]);
			pos += new Vector3(xOffset, 0, 0);
			Quaternion rot = Quaternion.Euler(new Vector3(0, 0, float.Parse(blockData[1])));
			if(blockType != BlockType.coin && blockType != BlockType.empty){
				GameObject newBlock = Instantiate(block, pos, rot) as GameObject;
				Sprite[] sprites = ChooseSprite(blockType, index);
				newBlock.GetComponent<blockScript>().setup(blockType, index, sprites, mirrored, random);
				// Blocks more than 0.9 from y 0 are shaded by 3.5/|y|: at y 5 the shade is 0.7,
				// and at y 3.5 it is 1.
				if(Mathf.Abs(pos.y) > .9){
					float shade = 1/(Mathf.Abs(pos.y));
					shade *= 3.5f;
					newBlock.GetComponent<SpriteRenderer>().color = new Color (shade, shade, shade);
				}
			} else if(blockType == BlockType.coin) {
				// Levels spawn every coin, while endless play keeps each coin with a one in
				// coinChance chance.
				if(playerScript.level != 0 || random.Next(coinChance) == 0){
					Instantiate(coin, pos, rot);
				}
			}
			// Generation pauses a frame after each block only while this chunk is more than 11
			// units right of the camera; nearer chunks are built in a single frame.
			if(transform.position.x > Camera.main.transform.position.x + 11){
				yield return null;
			}
		}
		yield return null;
	}

	/// <summary>
	/// Blocks use index directly and spikes use index+32. Each other listed type uses a fixed run
	/// of eight sprites, starting at 40 and stepping by 8, and unlisted types fall back to
	/// blocks[index].
	/// </summary>
	private Sprite[] ChooseSprite(BlockType blockType, int index) {
		switch(blockType){
			case BlockType.block:
				break;
			case BlockType.spike:
				index+=32;
				break;
			case BlockType.liquid:
				return new Sprite[] {blocks[40],blocks[41],blocks[42],blocks[43],blocks[44],blocks[45],blocks[46],blocks[47]};
			case BlockType.jump:
				return new Sprite[] {blocks[48],blocks[49],blocks[50],blocks[51],blocks[52],blocks[53],blocks[54],blocks[55]};
			case BlockType.flip:
				return new Sprite[] {blocks[56],blocks[57],blocks[58],blocks[59],blocks[60],blocks[61],blocks[62],blocks[63]};
			case BlockType.teleport:
				return new Sprite[] {blocks[64],blocks[65],blocks[66],blocks[67],blocks[68],blocks[69],blocks[70],blocks[71]};
			case BlockType.kill:
				return new Sprite[] {blocks[72],blocks[73],blocks[74],blocks[75],blocks[76],blocks[77],blocks[78],blocks[79]};
			case BlockType.doJump:
				return new Sprite[] {blocks[80],blocks[81],blocks[82],blocks[83],blocks[84],blocks[85],blocks[86],blocks[87]};
			case BlockType.doFlip:
				return new Sprite[] {blocks[88],blocks[89],blocks[90],blocks[91],blocks[92],blocks[93],blocks[94],blocks[95]};
			case BlockType.doTeleport:
				return new Sprite[] {blocks[96],blocks[97],blocks[98],blocks[99],blocks[100],blocks[101],blocks[102],blocks[103]};
			case BlockType.doStretch:
				return new Sprite[] {blocks[104],blocks[105],blocks[106],blocks[107],blocks[108],blocks[109],blocks[110],blocks[111]};
			case BlockType.goal:
				return new Sprite[] {blocks[112],blocks[113],blocks[114],blocks[115],blocks[116],blocks[117],blocks[118],blocks[119]};
		}
		return new Sprite[] {blocks[index]};
	}

	void OnBecameInvisible(){
		Destroy(gameObject);
	}
}
