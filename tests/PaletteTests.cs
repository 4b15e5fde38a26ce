/*
 * Drives the palette flow of scene Main through command strings that AppTest.Run passes to
 * Game.Command. A splash click and a found PaletteTarget open the paint UI. Combo taps and the
 * save button write the comboString preference, and the folder, delete and reset buttons read and
 * edit that list. Each test starts in its own data folder, so preferences begin empty unless the
 * test saves combos and then calls Start again to read them back. Most sends are followed by
 * waits, because the UI moves over time and taps are guarded, and assertions read positions,
 * labels and printed lines only after those waits.
 */
using System.Linq;
using UnityEngine;
using Vuforia;
using Xunit;

public class PaletteTests : AppTest
{
	/// <summary>
	/// The waits after the splash click and the found event are long enough for the paint UI to
	/// reach its resting positions when Found returns, which the check on Combo3's height relies
	/// on.
	/// </summary>
	void Found() { Run("send Splash OnClick\nwait 0.5\ntrack PaletteTarget found\nwait 0.7"); }

	/// <summary>Chooses and saves each combo on the palette target, then loses it.</summary>
	void Save(params int[] combos)
	{
		Found();
		// The 0.6 s waits let each tap's guard run out before the next send.
		// RepeatTapsAreIgnoredUntilEachGuardRunsOut shows that taps sent closer together can be
		// dropped.
		foreach (int c in combos) Run("send Combo" + c + " Up\nwait 0.6\nsend SaveComboButton Up\nwait 0.6");
		// Losing the target closes the paint UI, so a later Start begins from scanning with only
		// the saved list kept in preferences.
		Run("track PaletteTarget lost\nwait 0.1");
	}

	float Y(string name) { return Obj(name).transform.position.y; }
	/// <summary>
	/// Returns the names of ComboGrid's direct children in sibling order, which the tests compare
	/// with the order the combos were saved in.
	/// </summary>
	string[] Listed() { return Obj("ComboGrid").transform.Cast<Transform>().Select(t => t.name).ToArray(); }

	[Fact]
	public void PaletteTargetOpensPaintUiAndColorTapRepaintsTheModel()
	{
		Start();
		Found();
		Assert.Contains("### ANALYTICS_COLORCOMBO_ACTIVATED", Output);
		Assert.Contains("text=\"CHOOSE COLOR PALETTE\"", Shown("Title"));
		Assert.True(Obj("PaintGroup").activeSelf && Obj("DisplayGroup").activeSelf && Obj("SaveComboButton").activeSelf && Obj("TargetButton").activeSelf);
		Assert.True(SysMgr.paintOpen);
		// Combo3 resting at y 0.1 marks the combo row as shown; after the paint button it sits at
		// 0.7, turned 180 degrees and disabled.
		Assert.Equal(0.1f, Y("Combo3"), 3);

		// This touch at pixel coordinates lands on the third combo, so selection is exercised
		// through the touch path rather than through a sent message.
		Run("touch 136 396\nwait 0.1");
		Assert.Equal(3, SysMgr.comboNum);
		Assert.Contains("sprite=Color3", Shown("DisplaySprite"));
		Assert.Contains("text=\"Red, Blue, Beige\"", Shown("DisplayLabel"));
		Assert.Contains("material=Slide3", Shown("ARSlide"));
		Assert.Contains("material=Roof3", Shown("ARRoof"));

		Run("send PaintButton OnClick\nwait 0.6");
		Assert.False(SysMgr.paintOpen);
		Assert.Equal(0.7f, Y("Combo3"), 3);
		Assert.Equal(180f, Obj("Combo3").transform.eulerAngles.z, 1);
		Assert.False(Get<UIButton>("Combo3").isEnabled);

		// Each HomeButton click toggles the save button between a raised, upright and enabled
		// state at -0.55 and a lowered, disabled state at -0.8.
		Run("send HomeButton OnClick\nwait 0.6");
		Assert.Equal(-0.55f, Y("SaveComboButton"), 3);
		Assert.Equal(0f, Obj("SaveComboButton").transform.eulerAngles.z, 1);
		Assert.True(Get<UIButton>("SaveComboButton").isEnabled);
		Run("send HomeButton OnClick\nwait 0.6");
		Assert.Equal(-0.8f, Y("SaveComboButton"), 3);
		Assert.False(Get<UIButton>("SaveComboButton").isEnabled);

		Run("track PaletteTarget lost\nwait 0.1");
		Assert.Contains("text=\"SCANNING...\"", Shown("Title"));
		Assert.False(Obj("PaintGroup").activeSelf || Obj("DisplayGroup").activeSelf || Obj("SaveComboButton").activeSelf);
		NoErrors();
	}

	[Fact]
	public void SaveStoresTheComboOnceShowsTheNoticeAndListsIt()
	{
		Start();
		Found();
		// Saving shows the notice at y 0, and two seconds later it is back at 0.35. comboString
		// holds the saved combo numbers as digits joined in save order.
		Run("send SaveComboButton Up\nwait 0.6");
		Assert.Contains("text=\"Combo 1 Saved\"", Shown("CombinationSavedText"));
		Assert.Equal(0f, Y("CombinationSaved"), 3);
		Assert.Contains("apply", Get<AudioSource>("SoundManager").played);
		Run("wait 2");
		Assert.Equal(0.35f, Y("CombinationSaved"), 3);
		Assert.Equal("1", PlayerPrefs.GetString("comboString"));
		Assert.Equal(new[] { "SavedCombo1(Clone)" }, Listed());

		// The same combo again stores nothing; another is appended.
		Run("send SaveComboButton Up\nwait 0.6\nsend Combo4 Up\nwait 0.6\nsend SaveComboButton Up\nwait 0.6");
		// The duplicate is only reported in the log, but the analytics count still reaches 3: one
		// per press of the save button, the repeated press included. Only the stored string and
		// the list refuse it.
		Assert.Contains("Color: 1already exists.", Output);
		Assert.Equal(3, Count("### ANALYTICS_SAVECOMBO:"));
		Assert.Contains("### ANALYTICS_SAVECOMBO: Color4 | Red, Blue, Yellow", Output);
		// Combo 4 is appended, giving "14", and the second listed entry is placed at local y -0.3.
		Assert.Equal("14", PlayerPrefs.GetString("comboString"));
		Assert.Equal(new[] { "SavedCombo1(Clone)", "SavedCombo4(Clone)" }, Listed());
		Assert.Equal(-0.3f, Obj("SavedCombo4(Clone)").transform.localPosition.y, 3);
		NoErrors();
	}

	[Fact]
	public void FolderListsSavedCombosAndAListedOneOpensItInCameraMode()
	{
		Start();
		// Combos 6 and 2 are saved, then the app starts again, so the folder must rebuild its list
		// from the stored "62" and not from objects left in the scene.
		Save(6, 2);
		Start();
		Run("send Splash OnClick\nwait 0.5\nsend FolderButton Up\nwait 0.4");
		Assert.Contains("text=\"MY SAVED PALETTE\"", Shown("Title"));
		Assert.True(Obj("FolderExitIcon").activeSelf);
		// Opening the folder moves HomeAnchor to x 2 and switches the AR camera off only after a
		// delay: it is still on at 0.4 s and off by 0.6 s.
		Assert.Equal(2f, Obj("HomeAnchor").transform.position.x, 3);
		Assert.True(Get<VuforiaBehaviour>("ARCamera").enabled);
		Run("wait 0.2");
		Assert.False(Get<VuforiaBehaviour>("ARCamera").enabled);
		Assert.Equal(0f, Y("ScrollPanel"), 3);
		Assert.Equal(new[] { "SavedCombo6(Clone)", "SavedCombo2(Clone)" }, Listed());
		// Entries keep save order, 6 then 2, with the first at world y 0.6 and the second 0.3
		// lower.
		Assert.Equal(0.6f, Y("SavedCombo6(Clone)"), 3);
		Assert.Equal(0.3f, Y("SavedCombo2(Clone)"), 3);
		Assert.False(Obj("NoColors").activeSelf);

		// Clicking a listed combo loads it into the camera-mode ComboGroup, slides ScrollPanel
		// away to -2 and turns the AR camera back on.
		Run("send SavedCombo2(Clone) OnClick\nwait 0.6");
		Assert.Equal(2, SysMgr.comboNum);
		Assert.True(Obj("ComboGroup").activeSelf);
		Assert.Contains("material=Slide2", Shown("ComboSlide"));
		Assert.Contains("text=\"TAKE A SCREENSHOT\"", Shown("Title"));
		Assert.True(SysMgr.modeCam);
		Assert.False(Obj("FolderExitIcon").activeSelf);
		Assert.Equal(-2f, Y("ScrollPanel"), 3);
		Assert.True(Get<VuforiaBehaviour>("ARCamera").enabled);
		NoErrors();
	}

	[Fact]
	public void EmptyListShowsNoColorsAndResetClearsEverySavedCombo()
	{
		Start();
		// A fresh data folder has no comboString, so the folder shows NoColors over an empty grid.
		Assert.True(Obj("NoColors").activeSelf);
		Assert.Empty(Listed());
		Save(3, 5);
		Assert.False(Obj("NoColors").activeSelf);
		Run("send ResetCombos OnClick\nwait 0.1");
		Assert.False(PlayerPrefs.HasKey("comboString"));
		Assert.True(Obj("NoColors").activeSelf);
		Assert.Empty(Listed());
		// Starting again after the reset still finds nothing, which shows that the reset removed
		// the stored key and not only the listed objects.
		Start();
		Assert.Empty(Listed());
		NoErrors();
	}

	[Fact]
	public void DeleteRemovesOnlyThatComboAndNoKeepsIt()
	{
		Start();
		Save(2, 6, 4);
		Run("send DeleteCombo6 OnClick\nwait 0.1");
		Assert.Equal(6, SysMgr.deleteNum);
		Assert.True(Obj("DeletePanel").activeSelf);
		// DeleteNo closes the panel and leaves the stored "264" untouched.
		Run("send DeleteNo OnClick\nwait 0.1");
		Assert.False(Obj("DeletePanel").activeSelf);
		Assert.Equal("264", PlayerPrefs.GetString("comboString"));

		// The 1 s wait lets the guard left by the first delete attempt run out. DeleteYes then
		// removes only the 6 and prints the remaining "24".
		Run("wait 1\nsend DeleteCombo6 OnClick\nwait 0.1\nsend DeleteYes OnClick\nwait 0.1");
		Assert.Contains("Combo: 24", Output);
		Assert.Equal("24", PlayerPrefs.GetString("comboString"));
		Assert.False(Obj("DeletePanel").activeSelf);
		Assert.Equal(new[] { "SavedCombo2(Clone)", "SavedCombo4(Clone)" }, Listed());
		NoErrors();
	}

	[Fact]
	public void RepeatTapsAreIgnoredUntilEachGuardRunsOut()
	{
		Start();
		Found();
		// Three taps with no wait between them leave combo 3 chosen, so the final tap, a repeat of
		// Combo2, is dropped.
		Run("send Combo2 Up\nsend Combo3 Up\nsend Combo2 Up\nwait 0.1");
		Assert.Equal(3, SysMgr.comboNum);
		// After 0.5 s more, Combo2 is taken. Of the two back-to-back save presses, only one sends
		// the analytics event.
		Run("wait 0.5\nsend Combo2 Up\nwait 0.1\nsend SaveComboButton Up\nsend SaveComboButton Up\nwait 0.6");
		Assert.Equal(2, SysMgr.comboNum);
		Assert.Equal(1, Count("### ANALYTICS_SAVECOMBO:"));

		// The delete buttons and the panel's answers each block taps for 1 s.
		Run("send Combo3 Up\nwait 0.6\nsend SaveComboButton Up\nwait 0.6");
		// A delete click within a second of DeleteNo is ignored and the panel stays shut. The next
		// delete click opens the panel, and a DeleteNo sent 0.1 s later is itself ignored until
		// the 1 s wait has passed.
		Run("send DeleteCombo3 OnClick\nwait 0.1\nsend DeleteNo OnClick\nwait 0.1\nsend DeleteCombo3 OnClick\nwait 0.1");
		Assert.False(Obj("DeletePanel").activeSelf);
		Run("send DeleteCombo2 OnClick\nwait 0.1\nsend DeleteNo OnClick\nwait 0.1");
		Assert.True(Obj("DeletePanel").activeSelf);
		Run("wait 1\nsend DeleteNo OnClick\nwait 0.1");
		Assert.False(Obj("DeletePanel").activeSelf);
		NoErrors();
	}
}
