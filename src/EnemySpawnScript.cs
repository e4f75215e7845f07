using UnityEngine;

public class EnemySpawnScript : MonoBehaviour 
{
	public GameObject[] enemies;
	public float spawnRadius = 10f;
	public float spawnTimeMin= 0.5f;
	public float spawnTimeMax = 1f;

	private static bool SPAWNING = false;

	// Use this for initialization
	void Start () 
	{
		Spawn ();
	}

	public static void Spawning ( bool spawning){
		SPAWNING = spawning;
	}

	void Spawn () 
	{
		if (GameManager.gameState == GameManager.State.Play && SPAWNING) 
		{
			// The upper bound is exclusive, and enemies must hold at least one prefab.
			int index = Random.Range (0, enemies.GetLength(0));

			//untuk memunculkan posisi dari randam spawn 
			Vector2 randomPosition = RandomOnUnitCircle2D(spawnRadius);
			Instantiate (enemies[index], new Vector3 (randomPosition.x, randomPosition.y, 0), Quaternion.identity);
		}
		//Invoke jika selesai 1 di lajutin lagi
		Invoke ("Spawn", Random.Range(spawnTimeMin, spawnTimeMax));
	}
	//ini untuk menentukan lingkaran konsentris untuk moncul spawn
	private static Vector2 RandomOnUnitCircle2D(float radius)
	{
		Vector2 randomposition = Random.insideUnitCircle;
		randomposition.Normalize ();
		// Normalising puts the point on the ring, so (0.3, 0.4) becomes (0.6, 0.8), then (6, 8) at
		// radius 10.
		randomposition *= radius ;

		return randomposition;
	}

}
