/*
 * Checks the menu scenes: title, level select, briefing, level clear and failed, settings,
 * credits, purchase and the web button. Each test adds a camera script and GUITexture buttons by
 * host command, clicks or presses, runs frames, then reads preferences, textures, drawn labels and
 * logged events such as loads and sounds. Preferences set by pref commands before a script is
 * added decide what it shows.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	static void SelectLevel()
	{
		Run("load SelectLevel2", "add Camara1 AudioSource", "add Camara1 MovCamaraSelectLevel");
	}

	[Fact]
	public void TheHostRunsTheReadmeTitleExample()
	{
		// Runs Program.Main on a scripted console: the commands come from a StringReader and the
		// output is caught in a StringWriter, then standard output is restored before the text is
		// searched.
		var output = new StringWriter();
		Console.SetOut(output);
		// The last command names a type no component has, so the output must carry the host's
		// error for it.
		Console.SetIn(new StringReader("add Camara1 AudioSource\nadd Camara1 MovCamaraTitulo\nframes 40\npress Jump\nframes 40\npref Locked1\nadd Camara1 MovCamaraTitul\n"));
		Program.Main();
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		string text = output.ToString();
		Assert.Contains("label \"TAP TO CONTINUE\"", text);
		Assert.Contains("label \"WWW.MIDADOR.EXAMPLE\"", text);
		Assert.Contains("play: sonido on Camara1\nload: selectLevel2", text);
		Assert.Contains("Locked1 = 1", text);
		Assert.Contains("error: no component type named MovCamaraTitul", text);
	}

	[Fact]
	public void TitleFadesInWithMusicBlinksAndLeavesOnJumpOnlyAfterTheFade()
	{
		Run("add Camara1 AudioSource", "add Camara1 MovCamaraTitulo", "press Jump", "frames 10");
		// Within 10 frames the title has stored Locked1 as 1 and set full volume, since sound is
		// on.
		Assert.Equal(1, PlayerPrefs.GetInt("Locked1"));
		Assert.Equal(1, Get<AudioSource>("Camara1").volume);
		Run("frames 30");
		Assert.True(Drew("TAP TO CONTINUE"));
		Run("frames 25");
		Assert.False(Drew("TAP TO CONTINUE"));
		Assert.True(Drew("WWW.MIDADOR.EXAMPLE"));
		// The Jump pressed at the start, during the fade, did not leave the title; only the press
		// below does.
		Assert.False(Loaded("selectLevel2"));
		Run("press Jump", "frames 40");
		Assert.Contains("play: sonido on Camara1", Host.Events);
		Assert.True(Loaded("selectLevel2"));
	}

	[Fact]
	public void TitleWithSoundOffStaysSilentAndLeavesOnJumpOrOnAndroidOnATouch()
	{
		// With sonido 0 the volume is 0; the first touch, during the fade, does not leave, the
		// second does.
		Run("pref sonido 0", "platform Android", "add Camara1 AudioSource", "add Camara1 MovCamaraTitulo", "touch 10 10", "frames 40");
		Assert.Equal(0, Get<AudioSource>("Camara1").volume);
		Assert.False(Loaded("selectLevel2"));
		Run("touch 10 10", "frames 40");
		Assert.True(Loaded("selectLevel2"));
		Run("load Titulo", "platform WindowsPlayer", "add Camara1 AudioSource", "add Camara1 MovCamaraTitulo", "frames 40", "press Jump", "frames 40");
		// Two loads in all and no sound at any point: the sonido 0 stored at the start still holds
		// after the load of Titulo.
		Assert.Equal(2, Host.Events.Count(e => e == "load: selectLevel2"));
		Assert.DoesNotContain(Host.Events, e => e.StartsWith("play"));
	}

	[Fact]
	public void ControlTituloStartsLevelOneOnJumpOrOnAndroidOnATouch()
	{
		Run("add Camara1 ControlTitulo", "frames 1", "press Jump", "frames 1");
		Assert.True(Loaded("Nivel1"));
		Run("platform Android", "add Camara1 ControlTitulo", "frames 1");
		// On Android the new ControlTitulo adds no event in its first frame, so the one event is
		// the earlier load; the touch then adds the second.
		Assert.Single(Host.Events);
		Run("touch 5 5", "frames 1");
		Assert.Equal(2, Host.Events.Count);
	}

	[Fact]
	public void LevelSelectTotalsTheStarsOfTheLevelsNotBelowZero()
	{
		Run("pref Estrellas1 3", "pref Estrellas2 2", "pref Estrellas3 -1");
		SelectLevel();
		Run("frames 1");
		// 3 + 2 = 5 stars; level 3's -1 is left out.
		Assert.True(Drew("5/60"));
		Assert.True(Drew("LEVEL SELECT"));
	}

	[Fact]
	public void LevelButtonsShowStarsOrTheLockAndOnlyAnUnlockedLevelOpensItsBriefing()
	{
		// Locked1 set to 1 lets level 1 open; level 2, with no Locked2, shows the lock and opens
		// nothing.
		Run("pref Locked1 1", "pref Estrellas1 3");
		SelectLevel();
		Button("Uno", "BotonSelectLevel", "nivel=1");
		Button("Dos", "BotonSelectLevel", "nivel=2");
		Run("frames 40");
		Assert.Equal("tresEstrellas", Get<GUITexture>("Uno").texture.name);
		Assert.Equal("candado", Get<GUITexture>("Dos").texture.name);
		Run("click Dos", "frames 40");
		Assert.False(PlayerPrefs.HasKey("NivelActual"));
		Assert.False(Loaded("LevelInfo"));
		Run("click Uno", "frames 40");
		Assert.Equal(1, PlayerPrefs.GetInt("NivelActual"));
		Assert.True(Loaded("LevelInfo"));
	}

	[Fact]
	public void LevelsAboveTwoNeedThePurchaseAndMinusOneLeavesForItsScene()
	{
		// Level 3 is unlocked yet still leads to Purchase until unlock3 is marked bought; the
		// scene is then built anew with its buttons.
		Run("pref Locked3 1");
		SelectLevel();
		Button("Tres", "BotonSelectLevel", "nivel=3");
		Run("frames 40", "click Tres", "frames 40");
		Assert.True(Loaded("Purchase"));
		AndroidPurchases.MarkBought("unlock3");
		SelectLevel();
		Button("Tres", "BotonSelectLevel", "nivel=3");
		Button("Volver", "BotonSelectLevel", "nivel=-1 escena=Titulo");
		Run("frames 40", "click Tres", "frames 40");
		Assert.True(Loaded("LevelInfo"));
		SelectLevel();
		Button("Volver", "BotonSelectLevel", "nivel=-1 escena=Titulo");
		Run("frames 5", "click Volver", "frames 40");
		Assert.True(Loaded("Titulo"));
	}

	[Fact]
	public void TheLevelSelectBuyButtonAsksBillingForUnlock3AndReturnsToTheTitle()
	{
		SelectLevel();
		Button("Comprar", "BotonSelectLevel", "nivel=-2");
		Run("frames 40", "click Comprar", "frames 40");
		// nivel -2 asks billing for unlock3; nothing is bought, and the title loads.
		Assert.Contains("log: billing: purchase of unlock3 requested, unpaid, nothing bought", Host.Events);
		Assert.True(Loaded("Titulo"));
		Run("load Purchase", "object Buy", "add Camara1 AudioSource", "add Camara1 MovCamaraPurchase botonBuy=Buy", "frames 1");
		Assert.True(Obj("Buy").active);
	}

	[Fact]
	public void SceneButtonClicksWhenSoundIsOnAndTheCameraFadesOutToItsScene()
	{
		SelectLevel();
		Button("Ajustes", "BotonEscena", "escena=Settings");
		Run("frames 5", "click Ajustes");
		Assert.Contains("play: sonido on Ajustes", Host.Events);
		Run("frames 40");
		Assert.True(Loaded("Settings"));
		Run("pref sonido 0");
		SelectLevel();
		Button("Ajustes", "BotonEscena", "escena=Settings");
		Run("frames 40", "click Ajustes");
		// Exactly one play event in the whole test, the first click's: with sonido 0 the second
		// click adds none.
		Assert.Single(Host.Events, e => e.StartsWith("play"));
	}

	[Fact]
	public void LevelInfoBriefsThenLoadsTheLevelOrLevelSelectOutsideOneToTwenty()
	{
		Run("pref NivelActual 2", "add Camara1 LevelInfo", "frames 1");
		Assert.True(Drew("LEVEL 2"));
		Assert.True(Drew("COMPLETE LEVEL"));
		Assert.True(Drew("TIME LEFT GREATER THAN 5 SECONDS"));
		Assert.True(Drew("TIME LEFT GREATER THAN 10 SECONDS"));
		Run("frames 100");
		Assert.True(Loaded("Nivel2"));
		// NivelActual 25 is outside 1 to 20, so after 101 frames the briefing leads to
		// SelectLevel2 instead.
		Run("pref NivelActual 25", "add Camara1 LevelInfo", "frames 101");
		Assert.True(Loaded("SelectLevel2"));
	}

	[Fact]
	public void LevelClearUnlocksTheNextLevelAndScoresTwoStarsForSevenSeconds()
	{
		// Level 3 cleared with 7 seconds left: Locked4 is set within 20 frames, and two stars are
		// stored before the return.
		Run("pref NivelActual 3", "pref Time 7", "add Camara1 LevelClear", "frames 20");
		Assert.True(Drew("LEVEL 3 CLEAR!"));
		Assert.True(Drew("TIME LEFT 7 SECONDS"));
		Assert.Equal(1, PlayerPrefs.GetInt("Locked4"));
		Run("frames 200");
		Assert.Equal(2, PlayerPrefs.GetInt("Estrellas3"));
		Assert.True(Loaded("SelectLevel2"));
	}

	[Fact]
	public void LevelClearKeepsABetterStoredScoreAndShowsANegativeTimeAsZero()
	{
		// A stored 3 outranks this run's score and is kept; the time of -2 is shown as 0.
		Run("pref NivelActual 3", "pref Time -2", "pref Estrellas3 3", "add Camara1 LevelClear", "frames 20");
		Assert.True(Drew("TIME LEFT 0 SECONDS"));
		Run("frames 200");
		Assert.Equal(3, PlayerPrefs.GetInt("Estrellas3"));
		Assert.True(Loaded("SelectLevel2"));
	}

	[Fact]
	public void LevelFailedFadesInAndOutThenGoesToLevelSelect()
	{
		Run("add Camara1 Controles", "frames 100");
		// At frame 100 the label's alpha is above 1 and the scene has not left; 110 frames later
		// it has.
		Assert.Contains(Host.Drawn, d => d.text == "LEVEL FAILED" && d.color.a > 1);
		Assert.False(Loaded("selectLevel2"));
		Run("frames 110");
		Assert.True(Loaded("selectLevel2"));
	}

	[Fact]
	public void SettingsToggleMusicAndSaveIt()
	{
		Run("add Camara1 AudioSource", "add Camara1 MovCamaraSettings");
		Button("Musica", "BotonSettings", "opcion=0");
		Run("frames 1");
		Assert.True(Drew("SETTINGS"));
		// Each click flips musica between 1 and 0 and swaps the button texture: textura2 for off,
		// textura1 for on.
		Run("click Musica");
		Assert.Equal(0, PlayerPrefs.GetInt("musica"));
		Assert.Equal("textura2", Get<GUITexture>("Musica").texture.name);
		Run("click Musica");
		Assert.Equal(1, PlayerPrefs.GetInt("musica"));
		Assert.Equal("textura1", Get<GUITexture>("Musica").texture.name);
	}

	[Fact]
	public void SoundToggleSetsTheCameraVolumeAndAStoredOffStartsOnTheOffTexture()
	{
		Run("pref musica 0", "add Camara1 AudioSource");
		Button("Musica", "BotonSettings", "opcion=0");
		Button("Sonido", "BotonSettings", "opcion=1");
		Run("frames 1");
		Assert.Equal("textura2", Get<GUITexture>("Musica").texture.name);
		Run("click Sonido");
		Assert.Equal(0, PlayerPrefs.GetInt("sonido"));
		Assert.Equal(0, Get<AudioSource>("Camara1").volume);
		Run("click Sonido");
		Assert.Equal(1, PlayerPrefs.GetInt("sonido"));
		Assert.Equal(1, Get<AudioSource>("Camara1").volume);
	}

	[Fact]
	public void CreditsPanTurnAtTheBoundAndTheButtonLeavesForItsScene()
	{
		// The camera starts at x 100.9; within 10 frames it has turned back, with sentido -1 and x
		// below 100.95.
		Run("object Camara1 pos=100.9,0,0", "add Camara1 AudioSource", "add Camara1 MovCamaraCreditos");
		Button("Volver", "BotonEscenaCreditos", "escena=Titulo");
		Run("frames 10");
		Assert.Equal(-1, Get<MovCamaraCreditos>("Camara1").sentido);
		Assert.True(Obj("Camara1").transform.position.x < 100.95f);
		Run("click Volver");
		Assert.Contains("play: sonido on Volver", Host.Events);
		Run("frames 40");
		Assert.True(Loaded("Titulo"));
	}

	[Fact]
	public void PurchaseScreenRunsBillingWhileShownAndOffersTheBuyButtonWhenNotBought()
	{
		Run("object Buy", "add Camara1 AudioSource", "add Camara1 MovCamaraPurchase botonBuy=Buy", "frames 1");
		// The first frame logs only the start of billing; loading another scene stops it.
		Assert.Equal(new[] { "log: billing started" }, Host.Events);
		Assert.True(Drew("BUY ALL LEVELS"));
		Assert.False(Drew("YOU HAVE ALREADY BOUGHT THIS ITEM"));
		Assert.True(Obj("Buy").active);
		Run("load Titulo");
		Assert.Contains("log: billing stopped", Host.Events);
	}

	[Fact]
	public void PurchaseScreenHidesTheBuyButtonOnceBought()
	{
		AndroidPurchases.MarkBought("unlock3");
		Run("object Buy", "add Camara1 AudioSource", "add Camara1 MovCamaraPurchase botonBuy=Buy", "frames 1");
		Assert.False(Obj("Buy").active);
		Assert.True(Drew("YOU HAVE ALREADY BOUGHT THIS ITEM"));
	}

	/// <summary>
	/// Loads Purchase with its camera and a BotonEscenaPurchase button set by members, then clicks
	/// it.
	/// </summary>
	static void Purchase(string members)
	{
		Run("load Purchase", "object Buy", "add Camara1 AudioSource", "add Camara1 MovCamaraPurchase botonBuy=Buy");
		Button("Boton", "BotonEscenaPurchase", members);
		Run("frames 5", "click Boton", "frames 40");
	}

	[Fact]
	public void PurchaseButtonsBuyUnpaidLeaveOrOpenAnUnlockedLevel()
	{
		Purchase("nivel=-2");
		Assert.Contains("log: billing: purchase of unlock3 requested, unpaid, nothing bought", Host.Events);
		Assert.False(AndroidPurchases.HasPurchased("unlock3"));
		Purchase("nivel=-1 escena=SelectLevel2");
		Assert.True(Loaded("SelectLevel2"));
		Run("pref Locked2 1");
		// With Locked2 set, nivel 2 stores NivelActual 2 and opens the briefing.
		Purchase("nivel=2");
		Assert.Equal(2, PlayerPrefs.GetInt("NivelActual"));
		Assert.True(Loaded("LevelInfo"));
	}

	[Fact]
	public void WebButtonOpensItsPage()
	{
		Button("Web", "BotonWeb", "pagina=http://www.midador.example");
		Run("frames 1", "click Web");
		Assert.Contains("url: http://www.midador.example", Host.Events);
	}
}
