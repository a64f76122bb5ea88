/*
 * Checks the small scenery and utility scripts one by one: rotating, jumping and animated objects,
 * trigger-driven text and attacks, screen bars and the Facebook loaders. Each test builds a few
 * objects by host command, runs frames and reads transforms, script fields, renderer state or
 * logged events.
 */
using Facebook;
using UnityEngine;
using Xunit;

public class SceneryTests : SceneTest
{
	[Fact]
	public void RotateTurnsByItsAdjustedRateEachFrameExceptWhilePaused()
	{
		// The rates 4 and -4 are adjusted to 3 and -2; two frames at 3 give the x angle of 6,
		// which then holds while paused.
		Run("object \"Main Camera\"", "add \"Main Camera\" GUIManager", "add Rueda Rotate velRotacion=4,0,0", "add Otra Rotate velRotacion=-4,0,0", "frames 2");
		Assert.Equal(new Vector3(3, 0, 0), Get<Rotate>("Rueda").velRotacion);
		Assert.Equal(new Vector3(-2, 0, 0), Get<Rotate>("Otra").velRotacion);
		Assert.Equal(6, Obj("Rueda").transform.eulerAngles.x, 3);
		Run("call \"Main Camera\" GUIManager pause_game", "frames 5");
		Assert.Equal(6, Obj("Rueda").transform.eulerAngles.x, 3);
	}

	[Fact]
	public void SaltoWaitsItsDelayThenFallsAndIsKickedBackUpBelowItsLimit()
	{
		Run("object Pez pos=0,0,0", "add Pez Salto delay=1", "frames 50");
		Assert.Equal(0, Obj("Pez").transform.position.y);
		Run("frames 40");
		Assert.True(Obj("Pez").transform.position.y < -1);
		Assert.True(Get<Salto>("Pez").yVelocity < 0);
		// Below its limit the fish is kicked back up: 15 frames later yVelocity is between 13 and
		// 14.
		Run("frames 15");
		Assert.InRange(Get<Salto>("Pez").yVelocity, 13, 14);
	}

	[Fact]
	public void AnimaTexturaSwaysTheTextureOffsetBetweenZeroAndAHalf()
	{
		Run("add Rio Renderer", "add Rio AnimaTextura", "frames 2");
		Assert.Equal(0, Get<Renderer>("Rio").materials[0].GetTextureOffset("_MainTex").x, 3);
		Run("frames 25");
		Assert.Equal(0.5f, Get<Renderer>("Rio").materials[0].GetTextureOffset("_MainTex").x, 3);
		Run("frames 1");
		// At 0.5 the direction turns to -1, and one step down gives 0.5 - 0.02 = 0.48.
		Assert.Equal(-1, Get<AnimaTextura>("Rio").sentido);
		Assert.Equal(0.48f, Get<Renderer>("Rio").materials[0].GetTextureOffset("_MainTex").x, 3);
	}

	[Fact]
	public void AnimacionEnemigoPlaysIdle()
	{
		Run("add Enemigo Animation", "add Enemigo AnimacionEnemigo", "frames 1");
		Assert.True(Get<Animation>("Enemigo").IsPlaying("idle1"));
	}

	[Fact]
	public void DemoTextFadeShowsItsTextsOnlyWhileThePlayerIsInside()
	{
		// The sign's trigger spans x 1 to 3; the untagged box enters it first, and the text stays
		// hidden until the Player enters.
		Run("object Cartel pos=2,0,0 scale=2,2,2", "add Cartel Collider isTrigger=true", "add Cartel DemoTextFade",
			"object Texto parent=Cartel", "add Texto TextMesh",
			"object Caja tag=Untagged pos=0,0,0", "add Caja Rigidbody useGravity=false velocity=5,0,0", "add Caja Collider",
			"object Player tag=Player pos=0,0,0", "add Player Rigidbody useGravity=false", "add Player Collider", "frames 20");
		Assert.False(Get<Renderer>("Texto").enabled);
		Run("set Player Rigidbody velocity=5,0,0", "frames 20");
		Assert.True(Get<Renderer>("Texto").enabled);
		Run("frames 60");
		Assert.False(Get<Renderer>("Texto").enabled);
	}

	[Fact]
	public void TheBarsFitTheScreen()
	{
		Run("add Arriba GUITexture", "add Arriba dimensionarArriba", "add Abajo GUITexture", "add Abajo dimensionarAbajo", "frames 1");
		Assert.Equal(new Rect(0, 480, 800, -48), Get<GUITexture>("Arriba").pixelInset);
		Assert.Equal(new Rect(0, 48, 800, -48), Get<GUITexture>("Abajo").pixelInset);
	}

	[Fact]
	public void AtaqueLogsOnlyAnEnemyEnteringItsTrigger()
	{
		Run("object Golpe pos=1,0,0", "add Golpe Collider isTrigger=true", "add Golpe Ataque",
			"object Amigo tag=Player pos=1,0,0", "add Amigo Rigidbody useGravity=false", "add Amigo Collider", "frames 1");
		Assert.Empty(Host.Events);
		// Only the object tagged enemy, in lower case, logs; the Player entering earlier logged
		// nothing.
		Run("object Malo tag=enemy pos=1,0,0", "add Malo Rigidbody useGravity=false", "add Malo Collider", "frames 1");
		Assert.Equal(new[] { "log: Ataqueeeeeee!" }, Host.Events);
	}

	[Fact]
	public void FacebookLoadersHandTheirImplementationToFB()
	{
		Run("add Loader AndroidFacebookLoader", "frames 1");
		var android = Assert.IsType<AndroidFacebook>(FB.FacebookImpl);
		// A second Android loader keeps the first implementation; a different loader replaces it,
		// and the canvas one is a component of an object named FacebookSDK.
		Run("add Otro AndroidFacebookLoader", "frames 1");
		Assert.Same(android, FB.FacebookImpl);
		Run("add Loader EditorFacebookLoader", "frames 1");
		Assert.IsType<EditorFacebook>(FB.FacebookImpl);
		Run("add Loader CanvasFacebookLoader", "frames 1");
		Assert.IsType<CanvasFacebook>(FB.FacebookImpl);
		Assert.Same(FB.FacebookImpl, Obj("FacebookSDK").GetComponent<CanvasFacebook>());
	}
}
