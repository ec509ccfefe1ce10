/*
 * Checks the level scripts: exits, gates, spawners, the rocket radar, pickups, item drops and
 * timed removal. Each test builds its scene from tagged objects and inactive prefabs, then drives
 * the shared engine with Frame, Run and SendMessage. Recorder components stand in for the
 * receivers of the scripts' messages, and Made counts what the spawners cloned by tag. Because
 * Single succeeds on Made right after a spawn, the inactive prefabs are not found by tag, so every
 * count is of clones alone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest
{
	static GameObject[] Made (string tag)
	{
		return GameObject.FindGameObjectsWithTag (tag);
	}

	/// <summary>
	/// Builds a Player-tagged object whose own AudioSource is the warning sound, so tests can read
	/// player.audio.isPlaying.
	/// </summary>
	static Transform Player (float x, float y = 0)
	{
		Transform player = Make<AudioSource> ("Player", "Player").transform;
		player.position = new Vector3 (x, y, 0);
		player.gameObject.AddComponent<PlayerWarning> ().warning = player.audio;
		return player;
	}

	/// <summary>
	/// Adds a child transform at x, as the spawn points that Respawn_Health and
	/// Respawn_Rocket_Radar use.
	/// </summary>
	static void Point (Component parent, float x)
	{
		Transform point = new GameObject ("Point").transform;
		point.position = new Vector3 (x, 0, 0);
		point.parent = parent.transform;
	}

	[Fact]
	public void EvacuationReportsSuccessAndMovesScene ()
	{
		Recorder info = Make<Recorder> ("Info");
		Recorder fade = Make<Recorder> ("Fade", "FadeInOut");
		Recorder loading = Prefab ("Loading").AddComponent<Recorder> ();
		Evacuation exit = Make<Evacuation> ("Evacuation");
		exit.loading_process = loading.gameObject;
		// The Enemy entry must not count: Info gets two MissionSuccess messages, from the Player
		// and the Friend, after its own Awake.
		foreach (string tag in new[] { "Enemy", "Player", "Friend" })
			exit.SendMessage ("OnTriggerEnter", Make<BoxCollider> (tag, tag));
		Assert.Equal (new[] { "Awake", "MissionSuccess", "MissionSuccess" }, info.got);
		exit.SendMessage ("Move_Scene", "Scene_3");
		Assert.Contains ("fadeOut", fade.got);
		// The loading object is cloned and the scene loaded between 1.9 and 2.1 seconds after
		// Move_Scene, while fadeOut is sent at once.
		Engine.Run (1.9f);
		Assert.Empty (loading.got);
		Engine.Run (0.2f);
		Assert.Equal (new[] { "Awake" }, loading.got);
		Assert.Equal (new[] { "Scene_3" }, loaded);
	}

	[Fact]
	public void OnlyAFriendOpensTheGate ()
	{
		Cube_OpenGate cube = Make<Cube_OpenGate> ("Cube");
		Recorder gate = Make<Recorder> ("Gate");
		cube.open_gate = gate.gameObject;
		cube.SendMessage ("OnTriggerEnter", Make<BoxCollider> ("Player", "Player"));
		Assert.DoesNotContain ("Open", gate.got);
		cube.SendMessage ("OnTriggerEnter", Make<BoxCollider> ("Friend", "Friend"));
		Assert.Contains ("Open", gate.got);
	}

	[Theory]
	[InlineData (0, 2, false)]
	[InlineData (3, 4, true)]
	public void CreateRagdollMakesOneAtEachRespawn (int createCount, int made, bool stays)
	{
		GameObject ragdoll = Prefab ("Ragdoll", "Ragdoll");
		Create_Ragdoll trigger = Make<Create_Ragdoll> ("Trigger");
		trigger.create_count = createCount;
		trigger.ragdoll = new[] { 3, 7 }.Select (x => {
			Respawn_Ragdoll respawn = Make<Respawn_Ragdoll> ("Respawn_Ragdoll");
			respawn.transform.position = new Vector3 (x, 0, 0);
			respawn.ragdoll = ragdoll;
			return respawn;
		}).ToArray ();
		BoxCollider player = Make<BoxCollider> ("Player", "Player");
		trigger.SendMessage ("OnTriggerEnter", player);
		Assert.Equal (new float[] { 3, 7 }, Made ("Ragdoll").Select (r => r.transform.position.x));
		// The frame passes before the bool check, so a removal the trigger makes on entry has
		// taken effect.
		Engine.Frame ();
		if (trigger)
			trigger.SendMessage ("OnTriggerEnter", player);
		Assert.Equal (made, Made ("Ragdoll").Length);
		Assert.Equal (stays, (bool)trigger);
	}

	[Fact]
	public void RespawnZombieMakesOneAtATimeUpToItsMaximum ()
	{
		Player (0);
		Respawn_Zombie spawner = Make<Respawn_Zombie> ("Respawn");
		spawner.transform.position = new Vector3 (55, 0, 0);
		spawner.respawns = new[] { Prefab ("Zombie", "Enemy") };
		spawner.create_time = 1;
		spawner.respawn_count_max = 2;
		// The first frame spawns at the spawner's own x of 55. Running 2 seconds adds none while
		// that one lives, and after two are made and removed, no third appears.
		Engine.Frame ();
		Assert.Equal (55, Made ("Enemy").Single ().transform.position.x);
		Engine.Run (2);
		Object.DestroyImmediate (Made ("Enemy").Single ());
		Engine.Frame ();
		Object.DestroyImmediate (Made ("Enemy").Single ());
		Engine.Run (2);
		Assert.Empty (Made ("Enemy"));
	}

	[Theory]
	[InlineData (70, 0, false, 0)] // out of range
	[InlineData (55, 6, false, 0)] // enough enemies
	[InlineData (70, 0, true, 1)] // made at start
	[InlineData (55, 0, false, 100)] // 99: no limit
	public void RespawnZombieRules (float distance, int enemies, bool atStart, int expected)
	{
		Player (0);
		for (int i = 0; i < enemies; i++)
			Make<BoxCollider> ("Zombie", "Enemy");
		Respawn_Zombie spawner = Make<Respawn_Zombie> ("Respawn");
		spawner.transform.position = new Vector3 (distance, 0, 0);
		Recorder zombie = Prefab ("Zombie", "Enemy").AddComponent<Recorder> ();
		spawner.respawns = new[] { zombie.gameObject };
		spawner.create_time = 0;
		spawner.start_create_flag = atStart;
		for (int i = 0; i < 100; i++) {
			Engine.Frame ();
			foreach (GameObject made in Made ("Enemy").Where (z => z.GetComponent<Recorder> ()))
				Object.DestroyImmediate (made);
		}
		Assert.Equal (expected, zombie.got.Count);
	}

	[Fact]
	public void RespawnGoltMakesOneBossOnceThePlayerIsFar ()
	{
		Transform player = Player (200);
		Respawn_Golt spawner = Make<Respawn_Golt> ("Respawn");
		spawner.respawns = Prefab ("Golt", "Enemy");
		spawner.create_time = 1;
		// After 1.4 seconds, past create_time, nothing appears while the player is at 0. Moving
		// the player back to 200 spawns one in the next frame, and none follows it.
		Engine.Run (0.9f);
		player.position = Vector3.zero;
		Engine.Run (0.5f);
		Assert.Empty (Made ("Enemy"));
		player.position = new Vector3 (200, 0, 0);
		Engine.Frame ();
		Object.DestroyImmediate (Made ("Enemy").Single ());
		Engine.Run (1);
		Assert.Empty (Made ("Enemy"));
	}

	[Fact]
	public void RespawnRocketWarnsThePlayerWhileARocketFlies ()
	{
		Transform player = Player (0, 140);
		Recorder info = Make<Recorder> ("Info");
		Respawn_Rocket spawner = Make<Respawn_Rocket> ("Respawn_Rocket");
		spawner.respawns = new[] { Prefab ("Rocket0", "Rocket"), Prefab ("Rocket1", "Rocket") };
		spawner.create_time = 1;
		// The first frame clones Rocket0, plays the player's warning and tells Info that a rocket
		// is out. Once that rocket is gone, the warning stops and Info gets False.
		Engine.Frame ();
		Assert.Equal ("Rocket0(Clone)", Made ("Rocket").Single ().name);
		Assert.True (player.audio.isPlaying);
		Assert.Equal ("Radar_Rocket_Shot True", info.got.Last ());
		Object.DestroyImmediate (Made ("Rocket").Single ());
		player.position = new Vector3 (400, 0, 0);
		Engine.Run (0.9f);
		Assert.False (player.audio.isPlaying);
		Assert.Equal ("Radar_Rocket_Shot False", info.got.Last ());
		Assert.Empty (Made ("Rocket"));
		// Spawns take the prefabs in order, Rocket1 next. Shoot_Rocket then wraps back to Rocket0
		// while Rocket1 still flies.
		Engine.Run (2);
		Assert.Equal ("Rocket1(Clone)", Made ("Rocket").Single ().name);
		spawner.SendMessage ("Shoot_Rocket");
		Assert.Equal ("Rocket0(Clone)", Made ("Rocket") [1].name);
	}

	[Fact]
	public void RocketRadarComesBackAfterItIsDestroyedAndMakesRocketsShoot ()
	{
		Player (0);
		Recorder info = Make<Recorder> ("Info");
		Make<Respawn_Rocket> ("Respawn_Rocket").respawns = new[] { Prefab ("Rocket", "Rocket") };
		Respawn_Rocket_Radar spawner = Make<Respawn_Rocket_Radar> ("Respawn_Radar");
		Point (spawner, 10);
		Point (spawner, 20);
		Rocket_Radar radar = Prefab ("Radar", "Radar").AddComponent<Rocket_Radar> ();
		radar.health = 10;
		radar.rocket_shoot_time = 5;
		radar.explosion = Prefab ("Explosion").AddComponent<Recorder> ().gameObject;
		spawner.Rocket_Radar = radar.gameObject;
		// The radar appears between 2.9 and 3.1 seconds, at one of the two points. After its
		// rocket_shoot_time of 5, one rocket has been shot through Respawn_Rocket.
		Engine.Run (2.9f);
		Assert.Empty (Made ("Radar"));
		Engine.Run (0.2f);
		Assert.Contains (Made ("Radar").Single ().transform.position.x, new float[] { 10, 20 });
		Engine.Run (5);
		Assert.Single (Made ("Rocket"));
		// Damage adds up against health 10: 4 leaves the radar standing, and the further 6 clones
		// the explosion, sends KillCountADD 5 to Info and removes the radar. A new one comes after
		// another 3 seconds.
		Made ("Radar").Single ().SendMessage ("Damage", 4f);
		Engine.Frame ();
		Assert.Single (Made ("Radar"));
		Made ("Radar").Single ().SendMessage ("Damage", 6f);
		Assert.Equal (new[] { "Awake" }, radar.explosion.GetComponent<Recorder> ().got);
		Assert.Contains ("KillCountADD 5", info.got);
		Engine.Run (2.9f);
		Assert.Empty (Made ("Radar"));
		Engine.Run (0.2f);
		Assert.Single (Made ("Radar"));
	}

	[Fact]
	public void RespawnHealthPutsAPickupAtEachTransform ()
	{
		Respawn_Health spawner = Make<Respawn_Health> ("Respawn_Health");
		spawner.health = Prefab ("Health", "Health");
		spawner.transform.position = new Vector3 (1, 0, 0);
		Point (spawner, 2);
		Engine.Frame ();
		// Pickups go at the spawner's own position, x 1, and then at each child point, x 2.
		Assert.Equal (new float[] { 1, 2 }, Made ("Health").Select (h => h.transform.position.x));
	}

	[Fact]
	public void CreateItemRollsForAnItemHalfAUnitUp ()
	{
		Create_Item create = Make<Create_Item> ("Create_Item");
		create.item = new[] { Prefab ("Item0", "Item"), Prefab ("Item1", "Item"), Prefab ("Item2", "Item") };
		// Index is the roll of Random.Range (0, 11): 0 gives Item0, 1 to 5 give nothing, 6 and 7
		// give Item1, and 8 to 10 give Item2.
		string[] byRoll = { "Item0", null, null, null, null, null, "Item1", "Item1", "Item2", "Item2", "Item2" };
		for (int seed = 0; seed < 200; seed++) {
			Random.seed = seed;
			int roll = Random.Range (0, 11);
			// Reseeding lets Create draw the same roll the test just drew. Its item lands half a
			// unit above the given y of 1, at 1.5.
			Random.seed = seed;
			create.Create (new Vector3 (0, 1, 0));
			GameObject[] made = Made ("Item");
			Assert.Equal (byRoll [roll], made.Select (i => i.name.Replace ("(Clone)", "")).SingleOrDefault ());
			foreach (GameObject item in made) {
				Assert.Equal (1.5f, item.transform.position.y);
				Object.DestroyImmediate (item);
			}
		}
	}

	[Fact]
	public void DestroyObjectGoesAfterItsTime ()
	{
		DestroyObject destroy = Make<DestroyObject> ("Effect");
		destroy.destroy_time = 1;
		// The object survives exactly destroy_time of 1 second and is gone 0.1 seconds later.
		Engine.Run (1);
		Assert.True (destroy.gameObject);
		Engine.Run (0.1f);
		Assert.False (destroy.gameObject);
	}
}
