/*
 * Steers an ally dino toward the first active object tagged Enemy and kills it when close. Update
 * turns it to face the enemy and attacks within 5 units or walks otherwise. An attack sets
 * GM.EnemyDeath, which halts EnemyDino. The dead coroutine removes the enemy after 1.5 seconds and
 * picks the next one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class FriendDino : MonoBehaviour
{
	public GameObject Enemy;
	float distance;
	int i;
	public GameManager GM;
	int num = 1;
	
	
	// Start is called before the first frame update
	void Start()
	{
		FindEnemy();
	}

	// Update is called once per frame
	void Update()
	{
		if (Enemy)
		{
			distance = Vector3.Distance(this.transform.position,Enemy.transform.position);
			transform.LookAt(Enemy.transform);
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		}

		// distance is refreshed only while Enemy exists, so once enemies run out its last value
		// still picks the branch.
		if (distance <= 5)
		{
			Attack();
		}
		else if (distance > 5)
		{
			Walk();
		}
		
		
	}

	void Attack()
	{
		if (Enemy)
		{
			GetComponent<Animation>().CrossFade("Attack");
			GM.EnemyDeath = true;
			print("dig v");
			Enemy.GetComponent<Animation>().CrossFade("Stand Die");
			Enemy.GetComponent<MapMarker>().isActive = false;
			StartCoroutine(dead());
		}
		else
		{
			GetComponent<Animation>().CrossFade("Idle");
			// With no enemy left, only levels 5 and 10 are won here.
			if(GM.Level == 5 || GM.Level == 10)
			{
				GM.win = true;
			}
		}
		
	}
	void Walk()
	{
		if(GM.Level == 9 || GM.Level == 10)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * 6);
			GetComponent<Animation>().CrossFade("Run");
		}
		else
		{
			transform.Translate(Vector3.forward * Time.deltaTime * 4);
			GetComponent<Animation>().CrossFade("Walk");
		}
	}
	IEnumerator dead()
	{
		yield return new WaitForSeconds(1.5f);
		// The enemy is deactivated only if it is still within 5 units after the wait. The search
		// below then finds another active Enemy-tagged object, or null when none remain.
		if(Enemy && distance <= 5)
		{
			Enemy.SetActive(false);
			GM.EnemyDeath = false;
		}
		
		Enemy = GameObject.FindGameObjectWithTag("Enemy");

	}
	public void FindEnemy()
	{
		Enemy = GameObject.FindGameObjectWithTag("Enemy");
	}
}
