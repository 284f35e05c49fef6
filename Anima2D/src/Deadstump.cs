/*
 * Drives an enemy that drifts toward the player every frame, fires a timed attack prefab, and
 * loses hp to player spell colliders told apart by tag. Update moves it, runs the attack timers,
 * re-arms the short damage cooldown, counts down freezing and applies poison ticks.
 * OnTriggerEnter2D reads the player's current spell stats from PlayerSetthings, subtracts damage,
 * spawns hit effects, and on death awards exp through ScoreManager and destroys itself.
 * OnTriggerStay2D hurts the player through GameManager while touching, unless frozen or a
 * scapegoat roll succeeds. Start must run first, since it finds the slider and the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class Deadstump : MonoBehaviour {
	public int exp;
	/// <summary>
	/// True when a gated hit may land; a hit clears it and sets damagecheck, and Update restores it
	/// after about 0.05 seconds.
	/// </summary>
	bool damageinterval = true;
	public Canvas canvas;
	/// <summary>
	/// Found in Start as the canvas child named "Slider"; if none exists it stays null and Start
	/// throws at maxValue.
	/// </summary>
	Slider slider;
	public float hp;
	bool damagecheck;
	float delta;
	/// <summary>
	/// Translate distances applied once per frame, not per second; nowspeedx and nowspeedy copy
	/// these and are zeroed while frozen.
	/// </summary>
	public float moveforcex=0.02f;
	public float moveforcey=0.01f;
	float nowspeedx;
	float nowspeedy;

	public GameObject HitF;
	public GameObject HitI;
	public GameObject HitT;
	public GameObject Killed;
	bool frozen;
	/// <summary>
	/// Seconds spent frozen so far; freezing ends once it passes freezetime, which an ice hit can
	/// overwrite with the Icefield stat.
	/// </summary>
	public float melttime;
	public float freezetime=2f;
	public Animator animator;
	GameObject player;
	float magicdamage;
	public float attackdamage=1.5f;
	int direction;
	public GameObject embersPrefab;
	public GameObject icefieldPrefab;
	public GameObject poisonPrefab;
	/// <summary>
	/// Poison stat from the ice hit that poisoned this enemy; each frame hp drops by poison/50, so
	/// poison 5 costs 0.1 hp per frame.
	/// </summary>
	float poison;
	bool poisoned;
	public GameObject poisondeath;
	/// <summary>
	/// Two independent timers: attackdelta spawns the attack, attackdelta2 drives the upward hop.
	/// </summary>
	float attackdelta;
	float attackdelta2;
	public GameObject[] attackPrefab;

	// Use this for initialization
	void Start () {
		nowspeedx = moveforcex;
		nowspeedy = moveforcey;
		foreach(Transform child in canvas.transform){
			if(child.name=="Slider"){
				slider = child.GetComponent<Slider>();
			}
		}
		slider.maxValue = hp;
		slider.value = hp;
		player = GameObject.FindGameObjectWithTag("Player");
		// Read once here, so later changes to the player's magic damage do not reach this enemy.
		magicdamage = PlayerSetthings.MagicDamage();
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing runs while the game is paused with timeScale 0.
		if (Time.timeScale != 0f) {
			// Any exception in the movement and attack block is caught and discarded, so the
			// cooldown, freeze and poison steps below still run.
			try{
			if (player.transform.position.x < this.transform.position.x) {
				this.transform.Translate (-nowspeedx, 0, 0);
				// Facing flips only while not frozen; the slider's x scale flips with the body.
				if(!frozen)
				{
					this.transform.localScale = new Vector3(3,3, 1);
					slider.transform.localScale = new Vector3(0.5f,0.5f,1);
				}
			} else {
				this.transform.Translate (nowspeedx, 0, 0);
				if(!frozen){
					this.transform.localScale = new Vector3(-3,3, 1);
					slider.transform.localScale = new Vector3(-0.5f,0.5f,1);
				}
			}
			if (player.transform.position.y < this.transform.position.y) {
				this.transform.Translate(0,-nowspeedy,0);
			} else {
				this.transform.Translate(0,nowspeedy,0);
			}
			if (!frozen) {
				attackdelta += Time.deltaTime;
				// Every 3 seconds, triggers the attack animation and spawns the first attackPrefab
				// entry, destroyed 4 seconds later.
				if (attackdelta > 3) {
					attackdelta = 0;
					animator.SetTrigger ("deadstump_attack");
					GameObject clone = 
						Instantiate (attackPrefab[0], transform.position, Quaternion.identity);
					Destroy(clone,4f);
				}
				attackdelta2 += Time.deltaTime;
				// Between 3 and 4 seconds, the enemy rises 0.3 units every frame, then the timer
				// resets: a one-second hop every 4 seconds.
				if(attackdelta2>3){
					transform.position+=new Vector3(0,0.3f,0);
					if(attackdelta2>4){
						attackdelta2=0;
					}
				}
			}
			}catch{
			}
			if (damagecheck) {
				delta += Time.deltaTime;
				if(delta>0.05f){
					delta = 0;
					damagecheck = false;
					damageinterval = true;
				}
			}
			// While frozen, speed and animation stay at 0 until melttime exceeds freezetime; then
			// the white tint, base speeds and animator speed come back.
			if(frozen){
				melttime+=Time.deltaTime;
				if(melttime>freezetime){
					melttime = 0f;
					frozen = false;
					GetComponent<SpriteRenderer>().color
						= new Color(1f, 1f, 1f, 1f);
					nowspeedx = moveforcex;
					nowspeedy = moveforcey;
					animator.speed=1f;
				}else{
					nowspeedx=0;
					nowspeedy=0;
					animator.speed=0;
				}
			}
			// The hp>0 guard keeps poison from repeating the death handling once hp is spent.
			if(poisoned&&hp>0){
				hp-=poison/50;
				slider.value = hp;
				if(hp<=0f){
					ScoreManager.KillScore(exp);
					GameObject clone3 = Instantiate(poisondeath);
					clone3.transform.position = transform.position;
					SoundManager.Damage();
					Destroy(gameObject);
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		// Destroy takes effect later, so this stops a second hit in the same frame from scoring
		// the kill again.
		if (hp <= 0) return;
		if (other.tag == "fire") {
			if(damageinterval){
				float fire = PlayerSetthings.Embers();
				// The loop spawns one ember per whole step below the stat, so Embers 2.5 gives i =
				// 0, 1, 2 and three embers, each pushed up and sideways by random forces.
				if(fire>0){
					for (float i=0;i<fire;i++) {
						GameObject clone = 
							Instantiate (embersPrefab, this.transform.position,Quaternion.identity);
						clone.GetComponent<Rigidbody2D>().AddForce(this.transform.up * UnityEngine.Random.Range(30,300));
						clone.GetComponent<Rigidbody2D>().AddForce(this.transform.right * UnityEngine.Random.Range(-200,200));
						Destroy(clone,3f);
					}
				}
				hp -= magicdamage;
				damageinterval = false;
				damagecheck = true;
				Destroy (other.gameObject);
				if (hp <= 0) {
					ScoreManager.KillScore(exp);
					GameObject clone = 
						Instantiate (HitF);
					clone.transform.position=transform.position;
					GameObject clone2 = 
						Instantiate (Killed);
					clone2.transform.position=transform.position;
					SoundManager.Fire();
					Destroy(gameObject);
				} else {
					GameObject clone = 
						Instantiate (HitF);
					clone.transform.position=transform.position;
					SoundManager.Damage();
				}
			}
		}
		// Ember projectiles deal the Embers stat itself as damage.
		if (other.tag == "embers") {
			if(damageinterval){
				Debug.Log ("embershit");
				float embers = PlayerSetthings.Embers();
				hp -= embers;
				damageinterval = false;
				damagecheck = true;
				Destroy (other.gameObject);
				if (hp <= 0) {
					ScoreManager.KillScore(exp);
					GameObject clone = 
						Instantiate (HitF);
					clone.transform.position=transform.position;
					GameObject clone2 = 
						Instantiate (Killed);
					clone2.transform.position=transform.position;
					SoundManager.Fire();
					Destroy(gameObject);
				} else {
					GameObject clone = 
						Instantiate (HitF);
					clone.transform.position=transform.position;
					SoundManager.Damage ();
				}
			}
		}
		if (other.tag == "fireexplosion") {
			if(damageinterval){
				float fireexplosion = PlayerSetthings.Explode ();
				hp -= fireexplosion;
				damageinterval = false;
				damagecheck = true;
				if (hp <= 0) {
					ScoreManager.KillScore(exp);
					GameObject clone = 
						Instantiate (HitF);
					clone.transform.position=transform.position;
					GameObject clone2 = 
						Instantiate (Killed);
					clone2.transform.position=transform.position;
					SoundManager.Fire();
					Destroy(gameObject);
				} else {
					GameObject clone = 
						Instantiate (HitF);
					clone.transform.position=transform.position;
					SoundManager.Damage();
				}
				Destroy (other.gameObject);
			}
		}
		if (other.tag == "ice") {
			if(damageinterval){
				poison = PlayerSetthings.Poison();
				// Poison attaches only once; its child effect follows the enemy.
				if(poison>0 && poisoned==false){
					GameObject clone = Instantiate (poisonPrefab,this.transform.position,Quaternion.identity);
					clone.transform.parent = transform;
					poisoned=true;
				}
				float luck = PlayerSetthings.Luck();
				float icebreak = PlayerSetthings.Icebreak();
				float icefield = PlayerSetthings.Icefield();
				if (icefield > 0) {
					Instantiate (icefieldPrefab, this.transform.position, Quaternion.identity);
					freezetime=icefield;
				}
				// Shatter check on an already frozen enemy: the integer roll is 0 to 49, so
				// icebreak 3 plus luck 2 beats rolls 0 to 4, a 10% chance to set hp to 0.
				if(frozen&&icebreak>0){
					int icebreakR = Random.Range(0,50);
					if(icebreak+luck>icebreakR){
						hp=0;
					}
				}
				// With int arguments the roll is 0 to 9, so a stat sum of 3 freezes on 30% of
				// hits.
				float icechance = Random.Range (0, 10);
				if (icechance < icebreak + icefield+luck) {
					frozen = true;
					GetComponent<SpriteRenderer>().color
						= new Color(0f, 0.8f, 1f, 1f);
					SoundManager.Freeze();
				}
				// Magic damage still applies after a shatter, so hp can go below 0.
				hp -= magicdamage;
				damageinterval = false;
				damagecheck = true;
				Destroy (other.gameObject);
				if (hp <= 0) {
					ScoreManager.KillScore(exp);
					GameObject clone = 
						Instantiate (HitI);
					clone.transform.position=transform.position;
					GameObject clone2 = 
						Instantiate (Killed);
					clone2.transform.position=transform.position;
					SoundManager.Ice();
					Destroy(gameObject);
				} else {
					GameObject clone = 
						Instantiate (HitI);
					clone.transform.position=transform.position;
					SoundManager.Damage();
				}
			}
		}
		// Ice field contact only rolls a freeze; it deals no damage and ignores the cooldown.
		if (other.tag == "icefield") {
			float icefield = PlayerSetthings.Icefield ();
			float icechance = Random.Range (0, 10);
			float luck = PlayerSetthings.Luck();
			if (icechance < icefield + luck) {
				frozen = true;
				GetComponent<SpriteRenderer>().color
					= new Color(0f, 0.8f, 1f, 1f);
				SoundManager.Freeze();
			}
		}
		// Thunder is not gated by damageinterval, so every contact deals damage, though it still
		// starts the cooldown.
		if (other.tag == "thunder") {
			float chaining = PlayerSetthings.Chaining();
			if(chaining > 0){
				PlayerSetthings.MakeChain(transform.position);
			}
			hp -= magicdamage;
			damageinterval = false;
			damagecheck = true;
			if (hp <= 0) {
				ScoreManager.KillScore(exp);
				GameObject clone = 
					Instantiate (HitT);
				clone.transform.position=transform.position;
				GameObject clone2 = 
					Instantiate (Killed);
				clone2.transform.position=transform.position;
				SoundManager.Thunder();
				Destroy(gameObject);
			} else {
				GameObject clone = 
					Instantiate (HitT);
				clone.transform.position=transform.position;
				SoundManager.Damage();
			}
		}
		if (other.tag == "chaining") {
			float chain = PlayerSetthings.Chaining();
			// A Chaining stat above 7 makes this enemy start another chain, and the damage equals
			// the stat.
			if(chain>7){
				PlayerSetthings.MakeChain(transform.position);
			}
			hp -= chain;
			damageinterval = false;
			damagecheck = true;
			if (hp <= 0) {
				ScoreManager.KillScore(exp);
				GameObject clone = 
					Instantiate (HitT);
				clone.transform.position=transform.position;
				GameObject clone2 = 
					Instantiate (Killed);
				clone2.transform.position=transform.position;
				SoundManager.Thunder();
				Destroy(gameObject);
			} else {
				GameObject clone = 
					Instantiate (HitT);
				clone.transform.position=transform.position;
				SoundManager.Damage();
			}
		}
		if (other.tag == "chaining2") {
			if(damageinterval){
				float chain = PlayerSetthings.Chaining();
				Debug.Log("骸骨は"+chain+"のダメージを受けた");
				hp -= chain;
				damageinterval = false;
				damagecheck = true;
				if (hp <= 0) {
					ScoreManager.KillScore(exp);
					GameObject clone = 
						Instantiate (HitT);
					clone.transform.position=transform.position;
					GameObject clone2 = 
						Instantiate (Killed);
					clone2.transform.position=transform.position;
					SoundManager.Thunder();
					Destroy(gameObject);
				} else {
					GameObject clone = 
						Instantiate (HitT);
					clone.transform.position=transform.position;
					SoundManager.Damage();
				}
			}
		}
		if (other.tag == "sparking") {
			float  sparking= PlayerSetthings.Sparking();
			// Removes 2 × Sparking percent of current hp, e.g. Sparking 5 takes 10%, so the loss
			// shrinks as hp falls.
			hp -= hp * sparking * 2 / 100;
			GameObject clone = 
				Instantiate (HitT);
			clone.transform.position=transform.position;
			SoundManager.Spark();
		}
		// The slider is refreshed once after all tag branches.
		slider.value = hp;
	}
	void OnTriggerStay2D(Collider2D other){
		if (other.tag == "Player") {
			float scapegoat
				=PlayerSetthings.Scapegoat();
			if(scapegoat>0){
				// Integer roll 0 to 99, so scapegoat plus luck is a percent chance to hand the
				// contact to GameManager.ScapeGoat instead.
				float chance = Random.Range(0,100);
				float luck = PlayerSetthings.Luck();
				if(chance<scapegoat+luck){
					GameObject gamemanager = GameObject.Find ("GameManager");
					gamemanager.GetComponent<GameManager> ().ScapeGoat (this.transform.position);
					return;
				}
			}
			if(!frozen){
				player = GameObject.FindWithTag("Player");
				if (player.transform.position.x <this.transform.position.x) {
					direction = -1;
				}else{
					direction=1;
				}
				GameObject gamemanager = GameObject.Find ("GameManager");
				float luck = PlayerSetthings.Luck();
				float damage = attackdamage;
				// Luck above a 0 to 9 roll cuts the hit by 20%; luck 3 does so 30% of the time.
				if(luck>Random.Range(0,10)){
					damage*=0.8f;
				}
				gamemanager.GetComponent<GameManager>().DecreaseHp (damage,direction);
			}
		}
	}

}
