/*
 * Checks the data and helper layer. It covers CSV parsing and the one-time loading of the question
 * and result tables, and AudioManager's named sound slots with stopping, fading and freeing. It
 * also covers the MyMethod helpers for rounding, text, destroying, button setup, rotation and
 * placement under a parent.
 */
using MyLibrary;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class DataTests : Play
{
	//_InstantiateObjectSDestroy が扱うプロパティ
	class Holder
	{
		public GameObject Effect { get; set; }
		public GameObject Panel { get; set; }
		public string Label { get; set; }
	}

	[Fact]
	public void CsvLoadsQuestionGroupsAndResultsOnce()
	{
		// A quoted cell keeps its comma and turns doubled quotes into one, giving b,"c". A
		// trailing newline adds no row, a missing one still keeps the last row, and a longer
		// second row widens the grid.
		string[,] grid = MyCSVLoad.CSVLoad(new TextAsset("a,\"b,\"\"c\"\"\"\nd,e\n"));
		Assert.Equal(new[] { "a", "b,\"c\"", "d", "e" }, new[] { grid[0, 0], grid[0, 1], grid[1, 0], grid[1, 1] });
		Assert.Equal("d", MyCSVLoad.CSVLoad(new TextAsset("a,b\nc,d"))[1, 1]);
		Assert.Equal("c", MyCSVLoad.CSVLoad(new TextAsset("a\nb,c\n"))[1, 1]);

		Scenes.Start(SystemLanguage.Japanese);
		Assert.Equal(3, GameManager.LoadText.GetLength(0));
		Assert.Equal("好きな人の家の場所、知ってる？", GameManager.LoadText[1, 0, 0]);
		Assert.Equal("3", GameManager.LoadText[2, 4, 1]);
		Assert.Equal("F", GameManager.LoadResultsText[5, 0]);
		string[,] results = GameManager.LoadResultsText;
		// Loading the title again must reuse the same results array and log that the text is
		// already loaded.
		Application.LoadLevel("SceneTop");
		Assert.Same(results, GameManager.LoadResultsText);
		Assert.Contains("CSVReader: Text Already loaded", Said());
	}

	[Fact]
	public void SoundsPlayStopFadeAndFreeTheirSlots()
	{
		Scenes.Setup(SystemLanguage.Japanese);
		AudioManager audio = new GameObject("Sound").AddComponent<AudioManager>();
		audio._SetData("BGM_GameMain", enumSoundType.BGM, true);
		audio._SetData("SE_Button", enumSoundType.SE);
		audio._SetData("SE_GameStart", enumSoundType.SE, false, 0.5f, false);
		audio._SetData("Unknown1");
		audio._SetData("Unknown2");
		// SE_GameStart's clip lasts 1 s; a name with no clip gives 0.
		Assert.Equal(1f, audio._ReturnSoundLength("SE_GameStart"));
		Assert.Equal(0f, audio._ReturnSoundLength("Unknown1"));
		audio._Play("BGM_GameMain");
		audio._Play("SE_Button");
		audio._Play("SE_GameStart");
		Assert.Contains("Play sound: SE_GameStart (volume 0.5)", Said());
		// The stub's Stop prints a line only for a clip still sounding, so each expected output
		// names exactly the clips stopped. Stopping all SE no longer lists SE_Button, _Stop()
		// leaves the BGM, and _Stop(true) stops it.
		audio._Stop("SE_Button");
		Assert.Equal("Stop sound: SE_Button\n", Said());
		audio._Stop(enumSoundType.SE);
		Assert.Equal("Stop sound: SE_GameStart\n", Said());
		audio._Stop();
		Assert.Equal("", Said());
		audio._Stop(true);
		Assert.Equal("Stop sound: BGM_GameMain\n", Said());

		audio._Play("BGM_GameMain");
		audio._StopEffect("BGM_GameMain", 1f);
		// Playing again halfway through a 1 s fade keeps the fade: the replay logs the lowered
		// volume, about 0.5 after 0.5 s, and the clip still stops when the fade ends. The next
		// play is back at volume 1.
		Wait(0.5f);
		audio._Play("BGM_GameMain");
		Wait(0.6f);
		Assert.Matches("volume 0\\.[45].*\nStop sound: BGM_GameMain\n$", Said());
		audio._Play("BGM_GameMain");
		Assert.Contains("(volume 1)", Said());

		// Destroying frees the slot, so the length reads 0 until _SetData with only the name loads
		// the clip again, 0.2 s long.
		audio._Destroy("SE_Button");
		Assert.Equal(0f, audio._ReturnSoundLength("SE_Button"));
		audio._SetData("SE_Button");
		Assert.Equal(0.2f, audio._ReturnSoundLength("SE_Button"));
	}

	[Fact]
	public void LibraryHelpersRoundReplaceSpawnAndSetButtons()
	{
		// Halves round away from zero, 1.25 to 1.3 and -1.25 to -1.3, while FloatRoundDown goes
		// toward minus infinity, so -1.231 becomes -1.24. The common divisor of 640 and 1136 is
		// 16.
		Assert.Equal(1.3, MyMethod.ToHalfAdjust(1.25, 1));
		Assert.Equal(-1.3, MyMethod.ToHalfAdjust(-1.25, 1));
		Assert.Equal(1.23f, MyMethod.FloatRoundDown(1.239f, 2));
		Assert.Equal(-1.24f, MyMethod.FloatRoundDown(-1.231f, 2));
		Assert.Equal(16f, MyMethod.GreatestCommonDivisor(640, 1136));
		Assert.Equal("a\nb", MyMethod._TextReplacement("a@b"));
		Assert.Equal("", MyMethod._TextReplacement(""));

		Holder holder = new Holder { Effect = new GameObject("Effect"), Panel = new GameObject("Panel"), Label = "label" };
		// Given a name, only that property's object is destroyed and nulled; given none, every
		// property is nulled, the string Label too.
		MyMethod._InstantiateObjectSDestroy(ref holder, "Panel");
		Assert.Null(holder.Panel);
		Assert.NotNull(Find("Effect"));
		Assert.Null(Find("Panel"));
		MyMethod._InstantiateObjectSDestroy(ref holder);
		Assert.Null(holder.Effect);
		Assert.Null(holder.Label);
		Assert.Null(Find("Effect"));

		GameObject button = new GameObject("Button");
		button.AddComponent<GameButtonManager>();
		button.AddComponent<UISprite>();
		// The last two flags set DoNotUseflags and arrFlg.
		MyMethod._setGbm(ref button, "Go", "x", 3, true, true);
		GameButtonManager gbm = button.GetComponent<GameButtonManager>();
		Assert.True(gbm.DoNotUseflags && gbm.arrFlg);
		Assert.Equal("Go x 3", gbm.functionName + " " + gbm.strArgument + " " + gbm.intArgument);
		MyMethod._setDepth(ref button, 7);
		Assert.Equal(7, button.GetComponent<UISprite>().depth);
		// Ninety degrees about z gives z and w both sin 45°, about 0.7071.
		MyMethod._setLocalRotate(ref button, new Vector3(0, 0, 90));
		Assert.Equal(0.7071f, button.transform.rotation.z, 4);
		Assert.Equal(0.7071f, button.transform.rotation.w, 4);

		GameObject parent = new GameObject("Parent");
		parent.transform.localPosition = new Vector3(10, 10, 0);
		// The clone goes under Parent, whose local position is (10, 10, 0), so an offset of -55 on
		// y gives a world y of 10 - 55 = -45.
		MyMethod._ObjectInstanceStart(button, parent.transform, Vector3.one, new Vector3(0, -55, 0));
		GameObject copy = Find("Button(Clone)");
		Assert.Same(parent.transform, copy.transform.parent);
		Assert.Equal(-45f, copy.transform.position.y);
		Assert.Throws<System.ArgumentException>(() => MyMethod._ObjectInstanceStart("Missing", parent.transform));
	}
}
