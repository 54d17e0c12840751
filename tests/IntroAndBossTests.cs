/*
 * Checks the opening sequence and the boss level. The intro runs the belt and character
 * animations, carries the disabled player along, removes the faces, then stops the belt and hands
 * control over. On the boss level, Jump flips the character's gravity only from the ground, and
 * deaths there are not counted. The boss flips its gravity on each Jump while the camera rises and
 * a light dims.
 */
using UnityEngine;
using Xunit;

public class IntroAndBossTests
{
	/// <summary>
	/// Used for the belts, the people and the player, whose Animator flags the intro sets.
	/// </summary>
	static GameObject Animated(string name)
	{
		var part = new GameObject(name);
		part.AddComponent<Animator>();
		return part;
	}

	[Fact]
	public void TheIntroRidesThePlayerOnTheBeltThenHandsOverControl()
	{
		Engine.Reset();
		var fader = MainLevel.ScreenFade("main").GetComponent<screenFader>();
		var music = new GameObject("music");
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
		var belts = Animated("esteiras").GetComponent<Animator>();
		var people = Animated("personagens").GetComponent<Animator>();
		var player = Animated("normalPlayer");
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>();
		var controller = player.AddComponent<basics>();
		// Control stays off until the intro hands it over.
		controller.enabled = false;
		var intro = MainLevel.Solid("introControl", "Untagged", 30, 0).AddComponent<introControlScript>();
		intro.player = player;
		intro.mainCamera = camera.AddComponent<Camera>();
		intro.caras = new GameObject("caras");
		(intro.botoesObj = new GameObject("botoes")).SetActive(false);
		(intro.collider = new GameObject("collider")).SetActive(false);
		// After 1 s the belt and people flags are set. The buttons object is placed at y 20·tan
		// 30° / 2 ≈ 5.77, z 10.
		Engine.Run(1);
		Assert.True(belts.GetBool("esteira") && people.GetBool("personagens"));
		Level.Near(new Vector3(0, 20 * Mathf.Tan(30 * Mathf.Deg2Rad) / 2, 10), intro.botoesObj.transform.position);

		// The player is still at x 0 at 8 s, and the faces are gone by 15.05 s. Control is still
		// off at 16.95 s. By 17.05 s the player is near x 22.5, the belt has stopped, and the
		// buttons, the collider and control are all on.
		Engine.Run(7);
		Assert.Equal(0, player.transform.position.x);
		Engine.Run(7.05f);
		Assert.True(intro.caras == null);
		Engine.Run(1.9f);
		Assert.False(controller.enabled);
		Engine.Run(0.1f);
		Assert.Equal(22.5f, player.transform.position.x, 0);
		Assert.False(belts.GetBool("esteira"));
		Assert.True(intro.botoesObj.activeSelf && intro.collider.activeSelf && controller.enabled);

		// Landing and then entering the intro's trigger starts the fade and removes "music".
		Engine.Collide(player, MainLevel.Solid("ground", "ground", 22, -1));
		Engine.Frame();
		Engine.Trigger(intro.gameObject, player);
		Engine.Frame();
		Assert.True(fader.goBlack);
		Assert.True(music == null);
	}

	[Fact]
	public void OnTheBossLevelJumpFlipsGravityFromTheGroundOnlyAndDeathsAreNotCounted()
	{
		var level = Level.Load(5, boss: true);
		Engine.Run(1.1f);
		var character = MainLevel.Character();
		var body = character.GetComponent<Rigidbody2D>();
		Assert.True(character.bossLevel);
		// For gravity -4, a press before any ground contact must leave the scale at 4. After
		// landing, a press sets -4, clears grounded, plays the jump sound and turns the up vector
		// to point down. The loop then repeats in the other direction.
		foreach (float gravity in new[] { -4f, 4f })
		{
			Input.Press("Jump");
			Engine.Frame();
			Assert.Equal(-gravity, body.gravityScale);
			Engine.Collide(character.gameObject, level.ground);
			Input.Press("Jump");
			Engine.Frame();
			Assert.Equal(gravity, body.gravityScale);
			Assert.False(character.grounded);
			Assert.True(character.som[2].isPlaying);
			Level.Near(new Vector3(0, gravity / 4, 0), character.transform.rotation * Vector3.up, 1e-5f);
		}

		// The spike death leaves the casualty label at 0. The next character starts with gravity 4
		// again.
		Engine.Collide(character.gameObject, level.spike);
		Engine.Run(2.1f);
		Assert.Equal("CASUALTIES: 0", level.killCount.GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(4, MainLevel.Character().GetComponent<Rigidbody2D>().gravityScale);
	}

	[Fact]
	public void TheBossFlipsOnJumpWhileTheCameraRisesAndTheLightDims()
	{
		Engine.Reset();
		var boss = new GameObject("boss");
		var body = boss.AddComponent<Rigidbody2D>();
		boss.AddComponent<bossScript>();
		var camera = new GameObject("Main Camera");
		camera.AddComponent<shakeScreen>().mainCamera = camera.AddComponent<Camera>();
		var light = camera.AddComponent<Light>();
		camera.AddComponent<FadeLight>().lightToDim = light;
		// The first press falls on a frame with no physics step.
		foreach (var (gravity, up) in new[] { (5f, -1f), (-5f, 1f), (5f, -1f) })
		{
			Input.Press("Jump");
			Engine.Frame();
			Assert.Equal(gravity, body.gravityScale);
			Level.Near(new Vector3(0, up, 0), boss.transform.rotation * Vector3.up, 1e-5f);
		}

		// By 15 s the light is at 2. The camera has risen 0.1 per fixed step, which is 0.1 × 15 /
		// fixedTime. By 30.1 s the light is at 0.
		Engine.Run(15 - Time.time);
		Assert.Equal(2, light.intensity, 2);
		Assert.Equal(0.1f * 15 / Engine.fixedTime, camera.transform.position.y, 0);
		Engine.Run(15.1f);
		Assert.Equal(0, light.intensity);
	}
}
