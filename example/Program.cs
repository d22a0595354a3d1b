// Does Unity's part: lays out the scene and the player, then plays a frame for each input line (see README).
using System;
using System.Globalization;
using UnityEngine;

// Builds a player carrying a GrabAndShoot2 script, then worker and entertainment objects from the
// arguments. It then runs one frame per stdin line and prints the player's state and each
// WorkerBehavior object. The invariant culture keeps parsing and printing on '.' decimals.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
GameObject player = new GameObject();
player.AddComponent<SphereCollider>().radius = 0.5f;
GrabAndShoot2 script = player.AddComponent<GrabAndShoot2>();
script.workerGrabDistance = 1f;
script.workerShootDistance = 1.5f;
script.workerShootForce = 100f;
script.addWorkerShootForce = 10f;
script.maxWorkerShootForce = 200f;

// Groups are "worker x z" or "any-other-word x z size". For example, worker 1 2 fun 3 4 5 gives a
// worker at (1, 0, 2), then i = 3 gives an entertainment at (3, 0, 4) with size 5.
for (int i = 0; i < args.Length; i += args[i] == "worker" ? 3 : 4)
{
	GameObject thing = new GameObject();
	thing.transform.position = new Vector3(float.Parse(args[i + 1]), 0f, float.Parse(args[i + 2]));
	thing.AddComponent<WorkerBehavior>();
	thing.AddComponent<Rigidbody>();
	thing.AddComponent<Collider>();
	if (args[i] == "worker")
	{
		thing.AddComponent<Worker>();
	}
	else
	{
		GameObject child = new GameObject();
		child.AddComponent<SphereCollider>();
		child.AddComponent<Entertainment>().size = float.Parse(args[i + 3]);
		thing.transform.children.Add(child.transform);
	}
}

string line;
while ((line = Console.ReadLine()) != null)
{
	string[] frame = line.Split();
	// The first two words are mouse x and y, and the rest name the buttons held this frame.
	Engine.Frame(new Vector3(float.Parse(frame[0]), float.Parse(frame[1]), 0f), frame[2..]);
	Console.Write($"{Time.time:0.#}s facing {player.transform.rotation.forward} grabbed={script.grabbed} charge={script.chargedWorkerShootForce}");
	foreach (WorkerBehavior thing in GameObject.FindObjectsOfType<WorkerBehavior>())
	{
		Console.Write($" | {thing.transform.position} kinematic={thing.rigidbody.isKinematic} force={thing.rigidbody.force}" + (thing.GetComponent<Worker>() != null ? " worker" : $" area={thing.transform.GetChild(0).GetComponent<SphereCollider>().radius}"));
	}
	Console.WriteLine();
}
