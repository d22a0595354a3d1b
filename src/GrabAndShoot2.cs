/*
 * Each frame this turns the object toward the point where the mouse ray hits. If nothing is held,
 * it can pick up the nearest worker found in Start; if one is held, it carries that worker in
 * front and charges a throw. Grab sets chosenWorker and grabbed, and Grabbed and Shoot then act on
 * that worker. Shoot launches it along direction with the charged force, then blocks grabbing for
 * 0.3 seconds.
 */
using UnityEngine;

public class GrabAndShoot2 : MonoBehaviour {
	
	public WorkerBehavior[] worker;
	public float workerShootDistance = 1f;
	float distance;
	public float smallestDistance;
	public bool grabbed;
	public bool canShoot = true;
	public bool mouse;
	public float workerGrabDistance;
	public float workerShootForce;
	float maxDistance;
	WorkerBehavior chosenWorker;
	public Vector3 direction;
	bool charging;
	public float addWorkerShootForce;
	public float chargedWorkerShootForce;
	public float maxWorkerShootForce;
	
	// Use this for initialization
	void Start () 
	{
		// Filled only once, so workers created later are never candidates in Grab.
		worker = FindObjectsOfType<WorkerBehavior>();
	}
	
	void Direction()
	{
		if(mouse)
		{
			MouseDirection();
		}

		else
		{
			ControllerDirection();
		}
	}

	void MouseDirection()
	{
		Ray mouseray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(mouseray, out hit))
		{
			// The y component is zeroed so the object turns only around the vertical axis; if the
			// ray hits nothing, the previous direction stays.
			direction = new Vector3((hit.point.x - transform.position.x), 0f, (hit.point.z - transform.position.z));
		}
	}

	void ControllerDirection()
	{

	}
	
	void Looking()
	{
		transform.rotation = Quaternion.LookRotation(direction);
	}
	
	void Grab()
	{
		if (Input.GetButtonDown("Fire1"))
		{
			// 3.0 is both the grab range and the "none found" marker: a worker at 2 replaces it,
			// one at 3.5 does not.
			smallestDistance = 3.0f;
			foreach (WorkerBehavior r in worker) {
				distance = Vector3.Distance(r.transform.position, transform.position);
				if(smallestDistance > distance)
				{
					smallestDistance = distance;
					chosenWorker = r;
				}
			}
			if(smallestDistance != 3.0f)
			{
				transform.GetComponent<SphereCollider>().radius = 1.0f;
				// Workers without a Worker component are made kinematic with their collider off,
				// so the position set each frame in Grabbed moves them without physics
				// interfering.
				if(chosenWorker.transform.GetComponent<Worker>() != null)
				{
					chosenWorker.Grab();
				}
				
				else
				{
					chosenWorker.transform.rigidbody.isKinematic = true;
					chosenWorker.transform.collider.enabled = false;
				}

				grabbed = true;
			}
		}
	}
	
	void Shoot()
	{
		transform.GetComponent<SphereCollider> ().radius = 0.5f;
		chosenWorker.transform.position = direction.normalized * (workerShootDistance) + transform.position;
		grabbed = false;
		
		if (chosenWorker.transform.GetComponent<Worker>() != null)
		{
			chosenWorker.Release();
		}
		else
		{
			chosenWorker.transform.rigidbody.isKinematic = false;
			chosenWorker.transform.collider.enabled = true;
		}

		// direction is not normalized here, so a mouse point farther away gives a stronger push.
		chosenWorker.rigidbody.AddForce (direction * chargedWorkerShootForce);
		chargedWorkerShootForce = 0;
		canShoot = false;
		// The string must match the CanShoot method name.
		Invoke ("CanShoot", 0.3f);
	}
	
	void CanShoot()
	{
		canShoot = true;
	}
	
	void Grabbed()
	{
		if(Input.GetButtonDown("Fire2") && chosenWorker.GetComponent<Worker>() == null)
		{
			if(chosenWorker.transform.GetChild(0).GetComponent<SphereCollider>().radius == 0f)
			{
				chosenWorker.transform.GetChild(0).GetComponent<SphereCollider>().radius = chosenWorker.transform.GetChild(0).GetComponent<Entertainment>().size;
			}

			else
			{
				chosenWorker.transform.GetChild(0).GetComponent<SphereCollider>().radius = 0f;
			}
		}

		chosenWorker.transform.position = direction.normalized * (workerGrabDistance) + transform.position;
		chosenWorker.transform.rotation = Quaternion.LookRotation (-direction);

		if (Input.GetButtonDown ("Fire1")) {
			// The press that grabbed is handled in an earlier frame, so charging needs a new
			// press. With base 100 and step 10, the press frame already reaches 110, and the force
			// grows each held frame until it reaches maxWorkerShootForce.
			chargedWorkerShootForce = workerShootForce;
			charging = true;
				}
		if (Input.GetButton ("Fire1") && charging == true) {
			chargedWorkerShootForce += addWorkerShootForce;
			if(chargedWorkerShootForce > maxWorkerShootForce)
			{
				chargedWorkerShootForce = maxWorkerShootForce;
			}
				}
		if (Input.GetButtonUp ("Fire1") && charging == true) {
			charging = false;
			Shoot();
				}
	}
	
	// Update is called once per frame
	void Update () 
	{
		MouseDirection();
		Looking();

		if(!grabbed)
		{
			if(canShoot == true)
			{
				Grab();
			}
		}
		
		else 
		{
			Grabbed();
		}
	}
}
