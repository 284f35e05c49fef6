using UnityEngine;

/// <summary>
/// A projectile that spirals around its spawn point, damages the player on contact and dies after
/// one hit from fire, ice or thunder.
/// </summary>
public class Deadstump_attack : MonoBehaviour {

	Vector3 pos;
	GameObject player;
	int direction;
	GameObject gamemanager;
	float luck;
	public float attackdamage;
	int hp=1;
	

	
	// Use this for initialization
	void Start () {
		pos=transform.position;
		player = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale != 0f) {
			float speed = 5f;
			// Sin and cos of the same time value, scaled by deltaTime, make the position trace a
			// circle of radius 2.4 (12 / speed) through the spawn point at any frame rate.
			pos.x += Mathf.Sin (Time.time * speed) * 12f * Time.deltaTime;
			pos.y += Mathf.Cos (Time.time * speed) * 12f * Time.deltaTime;
			transform.position=pos;
		}
	}
	void OnTriggerStay2D(Collider2D other){
		if (other.tag == "Player") {
			float scapegoat
				=PlayerSetthings.Scapegoat();
			if(scapegoat>0){
				float chance = Random.Range(0,100);
				luck = PlayerSetthings.Luck();
				// A successful scapegoat roll skips this step's damage entirely.
				if(chance<scapegoat+luck){
					gamemanager = GameObject.Find ("GameManager");
					gamemanager.GetComponent<GameManager> ().ScapeGoat (this.transform.position);
					return;
				}
			}
			// The direction sent to DecreaseHp points away from this projectile on the x axis.
			if (player.transform.position.x <this.transform.position.x) {
				direction = -1;
			}else{
				direction=1;
			}

			gamemanager = GameObject.Find ("GameManager");
			luck = PlayerSetthings.Luck();
			float damage = attackdamage;
			// Luck above a 0 to 9 roll reduces damage by 20 percent.
			if(luck>Random.Range(0,10)){
				damage*=0.8f;
			}
			gamemanager.GetComponent<GameManager>().DecreaseHp (damage,direction);
		}
		if(other.tag=="fire")
		{
			hp-=1;
			SoundManager.Damage();
			Destroy(other.gameObject);
			if(hp<=0)
			{
				Destroy(other.gameObject);
				Destroy(this.gameObject);
			}
		}
		if(other.tag=="ice"){
			hp-=1;
			SoundManager.Damage();
			Destroy(other.gameObject);
			if(hp<=0)
			{
				Destroy(other.gameObject);
				Destroy(this.gameObject);
			}
		}
		if(other.tag=="thunder"){
			hp-=1;
			SoundManager.Damage();
			Destroy(other.gameObject);
			if(hp<=0)
			{
				Destroy(other.gameObject);
				Destroy(this.gameObject);
			}
		}
	}
}
