/*
 * Empty marker component that Program adds to tag worker objects.
 */
using UnityEngine;

public class Worker : MonoBehaviour {
}
