using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the game's scripts: the block grid, the frame rate, the chapters and the block types
/// with the letters that name them in level and chunk files.
/// </summary>
public class Coordinates : MonoBehaviour {
	public const float blockSize = 1;
	public const int frameRate = 60;
	// Same order as the level, chunk and track arrays of WorldGenerator and sound.
	public static string[] chapters = new string[] { "Grass", "Sea", "Factory", "Jungle", "Lava", "Space" };

	public enum BlockType {
		block,
		normal = block,
		spike,
		liquid,
		jump,
		flip,
		teleport,
		kill,
		doJump,
		doFlip,
		doTeleport,
		doStretch,
		goal,
		coin,
		empty
	}

	// The random letters a ! ^ # l L d are left to chunkScript.
	public static Dictionary<char, BlockType> charBlockTypes = new Dictionary<char, BlockType> {
		{'b', BlockType.block},
		{'s', BlockType.spike},
		{'w', BlockType.liquid},
		{'j', BlockType.jump},
		{'f', BlockType.flip},
		{'t', BlockType.teleport},
		{'k', BlockType.kill},
		{'J', BlockType.doJump},
		{'F', BlockType.doFlip},
		{'T', BlockType.doTeleport},
		{'S', BlockType.doStretch},
		{'g', BlockType.goal},
		{'c', BlockType.coin},
		{'e', BlockType.empty}
	};

	/// <summary>
	/// Reads "x,y,z", brackets allowed, e.g. "(2,0.5,0)".
	/// </summary>
	public static Vector3 Vector3fromString (string s) {
		string[] parts = s.Trim().Trim('(', ')').Split(',');
		return new Vector3(float.Parse(parts[0]), float.Parse(parts[1]), float.Parse(parts[2]));
	}
}
