/*
 * Declares an empty MonoBehaviour component named face, with no fields or behavior.
 */
using UnityEngine;

public class face : MonoBehaviour {
}
