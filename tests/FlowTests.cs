// The app's flow through the example's levels: screens, leaving, steps menu, technique, settings,
// language and the authors' link.
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static StepTests;

public class FlowTests : EngineTest
{
	// Whether the portrait background, settings and authors screens are active.
	static bool[] Screens() {
		// The order is portrait background, then settings, then authors. For example, {false,
		// true, false} means only the settings screen is showing.
		return Array.ConvertAll(new[] { "Background P", "Settings P", "Authors P" }, n => Get<Transform>(n).gameObject.activeSelf);
	}

	// The action bar's back button: its text follows the screen.
	static string Back() { return Host.Controls.Find(c => c.style == "Back").text; }


	[Fact]
	public void ToolbarsSwitchScreensAndSlideTheBar() {
		Open(0, 0, false);
		Transform menu = Get<GuiAnimation>("Menu").transform;
		// The first ActionBar click slides the menu to x = 0 and the second slides it back to -1.
		Run("click ActionBar");
		Assert.Equal(0f, menu.position.x);
		Run("click ActionBar");
		Assert.Equal(-1f, menu.position.x);
		// Choosing a screen from the open bar also leaves the menu back at -1, as the assertion on
		// menu.position.x shows.
		Run("click ActionBar\nclick Settings");
		Assert.Equal(new[] { false, true, false }, Screens());
		Assert.Equal("Settings", Back());
		Assert.Equal(-1f, menu.position.x);
		Run("click ActionBar\nclick About");
		Assert.Equal(new[] { false, false, true }, Screens());
		Assert.Equal("About", Back());
		Run("click Back");
		Assert.Equal(new[] { true, false, false }, Screens());
		// The leading space is part of the expected title text.
		Assert.Equal(" Laparotomy trainer", Back());
	}

	[Fact]
	public void BackLeavesLevelByLevelAndQuitsAtTheStart() {
		// Back walks down one screen or level at a time. From settings in level 2 it returns to
		// level 2's background, then to level 1 with ContTec reset to 0, then to level 0. Only at
		// level 0 do Escape and Back each report quit.
		Open(2, 1, false);
		Run("key Menu");
		Assert.True(Screens()[1]);
		Run("click Back");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Screens()[0]);
		Run("click Back");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, EstadoControl.ContTec);
		Run("click Back");
		Assert.Equal(0, Application.loadedLevel);
		// Counting the "quit" reports lets each later assertion check for exactly one more: none,
		// then one after Escape, then two after Back.
		Assert.Empty(Host.Reports.FindAll(r => r == "quit"));
		Run("key Escape");
		Assert.Single(Host.Reports.FindAll(r => r == "quit"));
		Run("click Back");
		Assert.Equal(2, Host.Reports.FindAll(r => r == "quit").Count);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void StepButtonOpensItsLevelAndSetsTheStep(int step) {
		Open(2, 0, false);
		Run("click STEP " + step);
		// STEP n opens level n + 2 and stores n - 1. For example, STEP 3 opens level 5 with
		// ContStep 2.
		Assert.Equal(step + 2, Application.loadedLevel);
		Assert.Equal(step - 1, EstadoControl.ContStep);
	}

	[Fact]
	public void TechniqueButtonsSetTheTechniqueAndStartKeepsIt() {
		Open(0, 1, false);
		// Pressing start opens level 1 and keeps the ContTec of 1 that Open set.
		Run("click start");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, EstadoControl.ContTec);
		maxCamera camera = Get<maxCamera>("Main Camera");
		// The camera is disabled while settings show and enabled again after Back.
		Run("click ActionBar\nclick Settings");
		Assert.False(camera.enabled);
		Run("click Back");
		Assert.True(camera.enabled);
		// Each technique button opens level 2. The first sets ContTec to 0 and the second sets it
		// to 1.
		Run("click Veress technique");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, EstadoControl.ContTec);
		Run("click Back\nclick Hasson technique");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, EstadoControl.ContTec);
	}

	[Fact]
	public void SettingsTogglesStoreHelpAndSoundAndTheMusicFollows() {
		Open(0, 0, false);
		AudioSource music = Get<AudioSource>("Music");
		Assert.False(music.isPlaying);
		Run("click ActionBar\nclick Settings");
		// Toggle and Toggle#2 are the first and second toggles. Turning both on sets the help and
		// sound flags and starts the music at volume 0.8.
		Run("click Toggle\nclick Toggle#2");
		Assert.True(EstadoControl.HelpActivate);
		Assert.True(EstadoControl.SoundActivate);
		Assert.True(music.isPlaying);
		Assert.Equal(0.8f, music.volume);
		// After leaving for level 1 and reopening settings, both toggles are drawn checked, so the
		// choices survive the level load through EstadoControl.
		Run("click Back\nclick start\nclick ActionBar\nclick Settings");
		Assert.Equal(new[] { true, true }, Toggles());
		Run("click Toggle#2");
		Assert.False(EstadoControl.SoundActivate);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void LanguageRewritesTheTextsAndTurnsBack() {
		Open(3, 0, false);
		GUIText help = Get<GUIText>("txt Help"), fade = Get<GUIText>("Equipment text");
		// Choosing the Spanish entry rewrites the help text, the back button's text and the
		// language button's name.
		Run("click ActionBar\nclick Settings\nclick Lang\nclick Español");
		Assert.Equal("Mensajes de ayuda", help.text);
		Assert.Equal("Ajustes", Back());
		Assert.NotNull(Player.Find("Idioma"));
		Run("click Back");
		Assert.Equal("Acceso abdominal", Back());
		Assert.True(Host.Controls.Exists(c => c.kind == "Label" && c.text == "Acceso abdominal"));
		// Equipment messages are translated too, both the "not needed" message and the plain name
		// of a chosen instrument.
		Run("click MenuContextual\nclick Trócar");
		Assert.Equal("Trócar no es necesario en este paso", fade.text);
		Run("click MenuContextual\nclick Bisturí");
		Assert.Equal("Bisturí", fade.text);
		Run("click ActionBar\nclick Información");
		Assert.StartsWith("Paso 1 de la técnica de Veress", Shown());
		// The menu entries now carry their Spanish names, so they are clicked by those names
		// before German is chosen.
		Run("click OK\nclick ActionBar\nclick Ajustes\nclick Idioma\nclick Aleman");
		Assert.Equal("Hilfemeldungen", help.text);
		// Returning to English restores all three texts checked earlier.
		Run("click Lang\nclick Ingles\nclick Back\nclick MenuContextual\nclick Trocar");
		Assert.Equal("Help messages", help.text);
		Assert.Equal("Abdominal access", Back());
		Assert.Equal("Trocar is not needed for this step", fade.text);
	}

	// The language file, written anew with German help_text left out.
	[Fact]
	public void MissingKeyKeepsTheTextShown() {
		// A fresh temporary directory receives a copy of the level's language file with the German
		// help_text entry removed.
		string dir = Directory.CreateTempSubdirectory().FullName;
		string file = File.ReadAllText(Path.Combine(Application.dataPath, "Languages", "stringsLang.xml"));
		File.WriteAllText(Path.Combine(dir, "stringsLang.xml"), file.Replace("<string name=\"help_text\">Hilfemeldungen</string>", ""));
		// Level 3 is built as usual, then its language loader's pathXml is pointed at the copied
		// file.
		Host.AddLevel(3, "Step 1", () => {
			Levels.Build(3, false);
			Get<SelectLanguageMain>("Android").pathXml = dir;
		});
		Host.LoadLevel(3);
		Host.Frame(Player.Settle);
		Run("click ActionBar\nclick Settings\nclick Lang\nclick Aleman");
		// The missing key leaves the English help text in place, while keys that exist, such as
		// the sound text, are still translated.
		Assert.Equal("Help messages", Get<GUIText>("txt Help").text);
		Assert.Equal("Hintergrundton", Get<GUIText>("txt Sound").text);
		Directory.Delete(dir, true);
	}

	[Fact]
	public void SelectLanguageButtonSwitchesTheLanguage() {
		// Starting from English, one click is expected to switch to Español, and the button's
		// label follows with its two spaces.
		EstadoControl.Language = EstadoControl.languages.Ingles;
		Load(() => Add<SelectLanguage>("language").pathXml = "Languages");
		Host.Frame();
		Run("click Language:  Ingles");
		Assert.Equal(EstadoControl.languages.Español, EstadoControl.Language);
		Assert.NotNull(Player.Find("Language:  Español"));
	}

	[Fact]
	public void AuthorsLinkOpensTheUrl() {
		Open(0, 0, false);
		// The link control is clicked by the name in Levels.Link, and the test expects an open url
		// report for the authors' site.
		Run("click ActionBar\nclick About\nclick " + Levels.Link);
		Assert.Contains("open url: http://www.training-center.example", Host.Reports);
	}
}
