/*
 * Drives the level scripts through host commands and checks the player, the GUI and the physics
 * they move. Each test builds a scene with Walking or Flying, runs frames, then reads positions,
 * script fields, drawn labels and logged events through the SceneTest helpers. Walking's last 60
 * frames let the player land first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	// A walking level: GUIManager on "Main Camera", a floor whose top is at y 0.5 and a player above it.
	static void Walking(string player = "0,3,-200", params string[] more)
	{
		// The floor's box is centred at y 0 with height 1, so its top is at y 0.5, and it spans x
		// from -50 to 50.
		Run("load Nivel1", "object \"Main Camera\" tag=MainCamera", "add \"Main Camera\" GUIManager",
			"object Floor pos=0,0,-200 scale=100,1,10", "add Floor Collider",
			"object Player tag=Player pos=" + player, "add Player Rigidbody", "add Player Collider", "add Player Health", "add Player PlayerMove");
		// Extra objects are added before the settling frames, so they are in place when the player
		// first falls.
		Run(more);
		Run("frames 60");
	}

	static Vector3 Position => Obj("Player").transform.position;
	static GUIManager Gui => Get<GUIManager>("Main Camera");

	[Fact]
	public void ThePlayerLandsWalksBothWaysStopsAndJumps()
	{
		Walking();
		Assert.True(Get<PlayerMove>("Player").grounded);
		// The player's unit box rests with its centre half a unit above the floor top: 0.5 + 0.5 =
		// 1.
		Assert.Equal(1, Position.y, 3);
		Run("axis Horizontal 1", "frames 30");
		float right = Position.x;
		Assert.True(right > 2);
		Run("axis Horizontal -1", "frames 60");
		Assert.True(Position.x < right - 2);
		Run("axis Horizontal 0", "frames 60");
		Assert.Equal(0, Get<Rigidbody>("Player").velocity.x, 2);
		Run("press Jump", "frames 10");
		Assert.True(Position.y > 2);
		Assert.False(Get<PlayerMove>("Player").grounded);
		Run("frames 150");
		Assert.True(Get<PlayerMove>("Player").grounded);
		Assert.Equal(1, Position.y, 3);
	}

	[Fact]
	public void AnAttackHoldsThePlayerStillForThreeQuartersOfASecond()
	{
		Walking();
		Run("axis Horizontal 1", "press Ataque", "frames 30");
		Assert.True(Get<PlayerMove>("Player").ataque);
		Assert.Equal(0, Get<PlayerMove>("Player").h);
		// The axis is still held, yet precision 1 requires x to round to 0.0, so the attack has
		// kept the player in place.
		Assert.Equal(0, Position.x, 1);
		Run("frames 10");
		Assert.False(Get<PlayerMove>("Player").ataque);
		Run("frames 20");
		Assert.True(Position.x > 1);
	}

	[Fact]
	public void LandingOnAnEnemyKillsItAndBouncesThePlayer()
	{
		// The enemy's solid box spans y 0.5 to 1.5 under the player's start, so the player falling
		// from y 5 lands on it rather than on the floor.
		Walking("0,5,-200", "object Enemy tag=Enemy pos=0,1,-200", "add Enemy Collider", "add Enemy EnemyAI", "add Enemy Health");
		Assert.False(Obj("Enemy").active);
		Assert.Equal(0, Get<Health>("Enemy").currentHealth);
		Assert.Equal(1, Get<PlayerMove>("Player").onEnemyBounce);
		Assert.True(Get<Rigidbody>("Player").velocity.y > 0);
	}

	[Fact]
	public void OnAndroidTouchZonesWalkAndJump()
	{
		Run("platform Android");
		Walking();
		// A touch at x 150 walks right and one at x 50 walks left, fed once every frame.
		for (int i = 0; i < 20; i++) Run("touch 150 50", "frames 1");
		float right = Position.x;
		Assert.True(right > 0.5f);
		for (int i = 0; i < 20; i++) Run("touch 50 50", "frames 1");
		Assert.True(Position.x < right);
		// The 60 frames let the player land again before the touch at x 750 jumps.
		Run("frames 60", "touch 750 50", "frames 10");
		Assert.True(Position.y > 2);
	}

	[Fact]
	public void PauseRestartAndExitKeysPauseAndAsk()
	{
		Walking();
		Run("press Pausa", "frames 1");
		Assert.True(Gui.pause);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drew("PAUSED"));
		Run("press Pausa", "frames 1");
		Assert.False(Gui.pause);
		Assert.Equal(1, Time.timeScale);
		Run("press Reset", "frames 1");
		Assert.True(Gui.reset && Gui.pause);
		Assert.True(Drew("RESTART LEVEL?"));
		Run("call \"Main Camera\" GUIManager unpregunta_reset", "press Exit", "frames 1");
		Assert.True(Gui.exit && Gui.pause);
		Assert.True(Drew("EXIT LEVEL?"));
	}

	static void PauseButton(int opcion) => Button("Boton" + opcion, "BotonPause", "opcion=" + opcion);

	[Fact]
	public void PauseMenuResumesClosesTheQuestionRestartsAndExits()
	{
		Walking();
		PauseButton(0);
		PauseButton(1);
		PauseButton(2);
		Run("press Pausa", "frames 1", "click Boton0");
		Assert.False(Gui.pause);
		Run("press Exit", "frames 1", "click Boton0");
		Assert.False(Gui.exit || Gui.pause);
		Run("press Reset", "frames 1", "click Boton1", "frames 1");
		// Two loads of Nivel1: one from Walking, one from the restart option.
		Assert.Equal(2, Host.Events.Count(e => e == "load: Nivel1"));
		Walking();
		PauseButton(2);
		Run("press Exit", "frames 1", "click Boton2", "frames 1");
		Assert.True(Loaded("SelectLevel2"));
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// A flying level: Nivel10 with the player at height 10 and Volar on a Rigidbody without a
	/// Collider.
	/// </summary>
	static void Flying() => Run("load Nivel10", "object \"Main Camera\" tag=MainCamera", "add \"Main Camera\" GUIManager",
		"object Player tag=Player pos=-50,10,-200", "add Player Rigidbody", "add Player Volar");

	[Fact]
	public void FlyingShowsReadyThenGoHoversAndClimbsToTheCap()
	{
		Flying();
		Run("frames 20");
		Assert.Contains(Host.Drawn, d => d.text == "READY!" && d.rect.y == 96);
		Assert.InRange(Get<Rigidbody>("Player").velocity.x, 7, 8);
		Run("frames 100");
		Assert.True(Drew("GO!"));
		Assert.InRange(Position.y, 9.5f, 10.5f);
		// Holding Vertical for 300 frames climbs from about 10 but stops between 24 and 27.
		Run("axis Vertical 1", "frames 300");
		Assert.InRange(Position.y, 24, 27);
	}

	[Fact]
	public void FlyingKeysPauseAndAskAndOnAndroidAFreeTouchClimbs()
	{
		Flying();
		Run("frames 5", "press Pausa", "frames 1");
		Assert.True(Gui.pause);
		Run("press Pausa", "press Reset", "frames 1");
		Assert.True(Gui.reset);
		Run("call \"Main Camera\" GUIManager unpregunta_reset", "press Exit", "frames 1");
		Assert.True(Gui.exit);
		Run("call \"Main Camera\" GUIManager unpregunta_exit", "platform Android");
		float y = Position.y;
		for (int i = 0; i < 30; i++) Run("touch 400 400", "frames 1");
		Assert.True(Position.y > y + 3);
	}

	[Fact]
	public void HudDrawsTheTouchButtonsOnlyWhileAllowed()
	{
		Run("add Botones Boton", "frames 1");
		Assert.Equal(new[] { "botonSalto", "botonIzquierda", "botonDerecha", "botonPausa", "botonRestart", "botonExit" }, Host.Drawn.Select(d => d.text));
		// The jump button sits at 690,370 sized 100; the pause button at 10,10 sized 50.
		Assert.Equal(new Rect(690, 370, 100, 100), Host.Drawn[0].rect);
		Assert.Equal(new Rect(10, 10, 50, 50), Host.Drawn[3].rect);
		Run("set Botones Boton bDibujar=false", "frames 1");
		Assert.Empty(Host.Drawn);
	}

	[Fact]
	public void AMessageShowsOnceWhenThePlayerEntersItsTrigger()
	{
		// The sign's trigger box spans y 0.5 to 1.5, so the player falling from y 4 comes to stand
		// inside it on the floor.
		Walking("0,4,-200", "object Cartel pos=0,1,-200", "add Cartel Collider isTrigger=true", "add Cartel Mensaje mensaje=HOLA duracion=1");
		Assert.True(Drew("HOLA"));
		Run("frames 60");
		Assert.False(Drew("HOLA"));
		// Jumping out and landing back re-enters the trigger, yet the message stays hidden: it
		// shows only on the first entry.
		Run("press Jump", "frames 150");
		Assert.False(Drew("HOLA"));
		Assert.False(Get<Mensaje>("Cartel").firstTime);
	}

	[Fact]
	public void LevelSelectOverlayShowsTheLevelWhileThePlayerStandsInItsEntranceAndFadesOut()
	{
		// The entrance box spans x 1 to 3 and the player's box -0.5 to 0.5, so they start apart;
		// without gravity the player moves only by its set velocity.
		Run("object \"Main Camera\"", "add Botones Boton", "add \"Main Camera\" GUIManagerSelect",
			"object Entrada pos=2,1,0 scale=2,2,2", "add Entrada Collider isTrigger=true", "add Entrada EntradaNivel nivel=1",
			"object Player tag=Player pos=0,1,0", "add Player Rigidbody useGravity=false", "add Player Collider", "frames 1");
		Assert.True(Drew("0/60"));
		Assert.False(Drew("LEVEL SELECT"));
		Run("set Player Rigidbody velocity=5,0,0", "frames 20");
		Assert.True(Get<GUIManagerSelect>("Main Camera").estoyEnNivel);
		Assert.Equal(1, Get<GUIManagerSelect>("Main Camera").nivel);
		Assert.True(Drew("LEVEL SELECT"));
		Assert.Equal(3, Host.Drawn.Where(d => d.text == "estrellaGris").Select(d => d.rect.x).Distinct().Count());
		Run("frames 60");
		Assert.False(Get<GUIManagerSelect>("Main Camera").estoyEnNivel);
		// nivel_completo hides the Boton HUD, and 100 frames later a black texture is drawn with
		// alpha above 0.4.
		Run("call \"Main Camera\" GUIManagerSelect nivel_completo", "frames 100");
		Assert.False(Get<Boton>("Botones").bDibujar);
		Assert.Contains(Host.Drawn, d => d.text == "blackTexture" && d.color.a > 0.4f);
	}
}
