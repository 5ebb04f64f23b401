/*
 * Moves an enemy dino that hunts either the on-foot character or the player's current car, sharing
 * state with GameManager flags. Each frame applies gravity, measures distances, then walks toward
 * the character or runs toward the car until GM.damage or GM.EnemyDeath freezes it. Catching the
 * character shows deadPerson and sets GM.damage, while staying near the car for 3 seconds raises
 * GM.DinoAttack. The GM.CarTarget and GM.CharacterTarget requests switch which object Target
 * follows.
 */
using UnityEngine;
public class EnemyDino : MonoBehaviour
{

	public GameManager GM;
	public Transform Target;
	public float attackDelay;
	float distance;
	float deadDelay;
	bool cOn,cOff,Attack;
	public float CarDistance;
	public GameObject deadPerson;
	Vector3 moveDirection = Vector3.zero;
	CharacterController controller;
	void Start()
	{
		cOn = false;
		cOff = false;
		Attack = false;
		attackDelay = 0;
		deadPerson.SetActive(false);
		controller = GetComponent<CharacterController>(); 
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// Gravity of 20 units per second squared builds up in moveDirection.y, which is never
		// reset here, so the CharacterController is pushed down harder each frame.
		moveDirection.y -= 20.0f * Time.deltaTime;  
		controller.Move(moveDirection * Time.deltaTime);

		// distance is measured to Target, which TargetCar and TargetCharacter switch. CarDistance
		// keeps its last value whenever the current car is inactive.
		distance = Vector3.Distance(this.transform.position, Target.transform.position);
		if(GM.playerCar[gameplay.count].activeSelf == true)
		{
			CarDistance = Vector3.Distance(this.transform.position,GM.playerCar[gameplay.count].transform.position);
		}
		
		if(deadPerson.activeSelf == false)
		{
			if (GM.Character.activeSelf == true)
			{
				transform.LookAt(GM.Character.transform);
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
				if (GM.damage == false && GM.EnemyDeath == false)
				{
					// On foot the character is approached at 3 units per second, while the car in
					// the else branch is chased at 6.
					transform.Translate(Vector3.forward * Time.deltaTime * 3);
					GetComponent<Animation>().CrossFade("Walk");
				}
			}
			else
			{
				transform.LookAt(GM.playerCar[gameplay.count].transform);
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
				if (GM.EnemyDeath == false && Attack == false)
				{
					transform.Translate(Vector3.forward * Time.deltaTime * 6);
					GetComponent<Animation>().CrossFade("Run");
				}
			}
			
			
		}
		
		
		//Animation
		if (GM.Character.activeSelf == true && distance <= 4)
		{
			// Being within 4 units of Target while the character is on foot counts as a catch. If
			// this dino's MapMarker is still active, deadPerson is shown, which stops the chase
			// above, and the success camera is aimed at this dino.
			GetComponent<Animation>().CrossFade("Stand Still");
			if (GetComponent<MapMarker>().isActive == true)
			{
				deadPerson.SetActive(true);
				GM.damage = true;
				GM.MainCamera.GetComponent<SuccessCamera>().Player = this.gameObject.transform;

			}
		}

		// Each frame within 7 units adds to attackDelay, so after 3 seconds near the car, for
		// example 180 frames at 60 fps, GM.DinoAttack is raised. Leaving 7 units resets it.
		if (CarDistance < 7)
		{
			print("aa");
			cOn = true;

			GetComponent<Animation>().CrossFade("Attack");
			attackDelay += Time.deltaTime;



			print(attackDelay);
		}
		else if (CarDistance >= 7 && cOn == true)
		{
			// Once the car has come within 7 units, every later frame at 7 or more disables the
			// car's Cube collider and clears the timer.
			GM.playerCar[gameplay.count].GetComponent<Player>().Cube.GetComponent<BoxCollider>().enabled = false;
			Attack = false;
			attackDelay = 0;


		}
		if (attackDelay >= 3)
		{
			GM.DinoAttack = true;
			GetComponent<Animation>().CrossFade("Walk");

		}
		// Each request flag is cleared before retargeting, so the switch happens once per request.
		if (GM.CarTarget == true)
		{
			GM.CarTarget = false;
			TargetCar();
		}
		if (GM.CharacterTarget == true)
		{
			GM.CharacterTarget = false;
			TargetCharacter();
		}

	}

	void OnTriggerEnter(Collider other)
	{
	}

	public void TargetCar()
	{
		Target = GM.playerCar[gameplay.count].transform;
	}
	public void TargetCharacter()
	{
		Target = GM.Character.transform;
		GetComponent<Animation>().CrossFade("Walk");
	}
}
