/*
 * Component holding a size, which Program parses for each entertainment object.
 */
using UnityEngine;

public class Entertainment : MonoBehaviour {

	public float size;
}
