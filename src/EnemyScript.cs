using UnityEngine;

public class EnemyScript : MonoBehaviour 
{
	private GameObject home;
	private Vector2 homePosition;

	public float Speed = 1f;
	public int ScoreAmount = 1;

	private Animator animator;
	public bool isFlying;

	public AudioClip flySound;

	public AudioClip enemyWinSound;

	private Vector3 firstSpawnPosition;

	public bool isWinner;

	// Use this for initialization
	void Start () 
	{
		// Needs an object tagged Home in the scene, or home is null and the next line throws.
		home = GameObject.FindGameObjectWithTag ("Home");

		//mencari posisi dari home
		homePosition = new Vector2 (home.transform.position.x, home.transform.position.y);

		//mencari komponen animator pada exe songa
		animator = gameObject.GetComponent<Animator>();

		//disini digunakan untuk mencari angle antara enemy dan home untuk mentukan arah nya
		Vector3 dir = home.transform.position - transform.position;
		float angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
		// Turns the local x-axis toward home, so a direction of (0, 1) gives 90 degrees.
		transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);

		//setelah di spawn posisi akhir enemy mundur itu akan sama dengan posisi pertama enemy di spawn

		firstSpawnPosition = transform.position;
		//Menambahkan speed pada permainan
		Speed += GameManager.SPEED;

		// Called after the speed boost, so the travel time uses the boosted speed.
		Attack ();
	}		
	
	void Attack () 
	{
		/*
		 * disini ada beberapa rumus matematika yang digunakan
		 * distance = speed * time
		 * distance/ speed = time
		 * time = distance / speed
		 */
		float time = Mathf.Abs(Vector2.Distance (transform.position, homePosition)) / Speed; 
		// The linear ease keeps the speed constant, so 10 units at Speed 2 takes 5 seconds.
		LeanTween.move (gameObject,  homePosition, time) .setEase (LeanTweenType.linear);
	}

	float TimeToDestination(Vector2 from , Vector2 to)
	{
		var distance = Mathf.Abs(Vector2.Distance (from, to));
		return distance / Speed;

	}

	public void Fly()
	{
		//disini kalo exe sonyan blom teke terus di teke maka akan jalanin seluruh codenya
		//jika sudah di teke maka exe ini tidak akan bisa di tekan lagi

		if( ! isFlying &&  ! isWinner) 
		{ 	
			//dikorek perintah boolean yang ada pada comppnen animator buat transisi
			isFlying = true;
			animator.SetBool("isFlying", isFlying);

			//dikorek manil di teke exe sono pake sound ini
			if(MenuScript.bgSound)
				AudioSource.PlayClipAtPoint(flySound, transform.position);

			//LeanTween.cancel digunakan untuk membatalkan kordinat tujuan yang sebelumnya
			LeanTween.cancel (gameObject);
			//Efek terbang exe sono berputar 180 derajat
			LeanTween.rotateAround (gameObject,  Vector3.forward, 180f, 0.7f).setEase ( LeanTweenType.easeOutBack);

			//Efek scale exe sonya biar kayak kena dari peluru
			LeanTween.scale(gameObject, new Vector3( 1.1f, 1.1f, 0f), 0.5f).setEase (LeanTweenType.easeOutBounce);

			//code untuk menggerakan posisi exe sono menjadi mundur ke asal
			float time = Mathf.Abs(Vector2.Distance (transform.position, firstSpawnPosition)) / (Speed * 2); 
			// The retreat runs at double speed, so 6 units at Speed 3 takes 1 second. DestroyMe
			// removes the enemy once it is back on its spawn point.
			LeanTween.move (gameObject,  firstSpawnPosition, time) .setEase (LeanTweenType.linear).setOnComplete (DestroyMe);

		}

	}
	//ini untuk exe sono yang sudah selesai mundur harus di hancur kan / destroy
	public void DestroyMe()
	{
		Destroy (gameObject);
	}

	public void GameOver()
	{
		//untuk logic pemain jika kalah
		if (GameManager.gameState != GameManager.State.Gameover) 
		{
			isWinner = true;
			animator.SetBool("isFlying", false);
			LeanTween.cancel(gameObject);

			//efek sound pemain kalah
			if(MenuScript.bgSound)
				AudioSource.PlayClipAtPoint(enemyWinSound, transform.position);

			//mencari seluruh exe sonya yang tersisa dan penghancuran exe sony
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
			foreach(GameObject enemy in enemies)
			{
				EnemyScript script = enemy.GetComponent<EnemyScript>();
				// The winner set isWinner before this sweep, so it stays on screen, and every
				// other enemy, flying or not, is removed.
				if(script != null && !script.isWinner)
				{
					Destroy (script.gameObject);
				}
			}
			//state pemain kalah
			GameManager.gameState = GameManager.State.Gameover;
		}
	}

	//pada code dibawah menggunakan sistem OnCollision ini akan berfungsi ketika dua object benturan
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Home") 
		{
			GameOver ();
		} 

	}
}
