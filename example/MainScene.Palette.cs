// Scene "Main", the palette part: the palette target with ARactivatorP288, the paint button with its six
// colour buttons and the display, the combo models, the saved-palette list and the delete panel.
using UnityEngine;
using Vuforia;
using static Scenes;

public partial class MainScene
{
	/// <summary>Two placeholder parts with ChangeMaterial, each with six materials "{part}1".."{part}6".</summary>
	static void Parts(GameObject parent, string prefix)
	{
		// Each call makes two parts, Slide and Roof, under the parent and names them with the
		// prefix in front. For example, the prefix "AR" gives ARSlide and ARRoof.
		foreach (string part in new[] { "Slide", "Roof" })
		{
			GameObject go = Obj(prefix + part, parent);
			// The part starts with the material "{part}1", which matches the first entry of its
			// ChangeMaterial list, for example "Slide1".
			Placeholder(go, part + "1");
			// ConvertAll maps 1..6 to materials named part plus number, so index 0 holds "Slide1"
			// and index 5 holds "Slide6".
			go.AddComponent<ChangeMaterial>().mat = System.Array.ConvertAll(new[] { 1, 2, 3, 4, 5, 6 }, i => new Material(part + i));
		}
	}

	partial void Palette()
	{
		GameObject target = Obj("PaletteTarget");
		target.layer = ARLayer;
		target.AddComponent<ImageTargetBehaviour>().mTrackableName = "P288";
		target.AddComponent<ELLATEC_TrackEventHandler>();
		// comboObjAR is created in Core with no parent. Obj copies a parent's layer only when it
		// creates an object, so the AR layer is set here by hand.
		comboObjAR.transform.parent = target.transform;
		comboObjAR.layer = ARLayer;
		Parts(comboObjAR, "AR");
		// The on-screen combo gets the same parts as the AR one; only the name prefix differs.
		Parts(comboObj, "Combo");

		UISprite display = Sprite("DisplaySprite", displayGroup);
		display.transform.localPosition = new Vector3(1.3f, 0.5f, 0);
		UILabel label = Label("DisplayLabel", displayGroup);
		label.transform.localPosition = new Vector3(1.3f, 0.3f, 0);
		GameObject paintBtn = Tappable("PaintButton", paintGroup, -1.4f, 0.7f);
		GameObject[] colors = new GameObject[6];
		// The six colour buttons are stacked downward at y = 0.5 - 0.2*i: 0.5, 0.3, 0.1, -0.1,
		// -0.3, -0.5.
		for (int i = 0; i < 6; i++)
		{
			colors[i] = Tappable("Combo" + (i + 1), paintGroup, -1.4f, 0.5f - 0.2f * i);
			colors[i].AddComponent<UIButton>();
			ColorButton c = colors[i].AddComponent<ColorButton>();
			// The i-th button takes the enum value numbered i, so Combo1 is value 0.
			c.buttons = (ColorButton.Buttons)i;
			c.displaySprite = display;
			c.displayLabel = label;
		}
		// One colors array is shared by PaintButton, saveComboButton and the activator, whose btn
		// is colors[0].
		paintBtn.AddComponent<PaintButton>().btn = colors;
		saveComboButton.combo = colors;

		ARactivatorP288 ar = Obj("ARactivatorP288", target).AddComponent<ARactivatorP288>();
		ar.homeButton = homeButton.gameObject;
		ar.paint = paintGroup;
		ar.displayGroup = displayGroup;
		ar.btn = colors[0];
		ar.paintBtn = paintBtn;

		// The saved list: one prefab a combo, with its delete button.
		GameObject list = Obj("ComboGrid", scrollPanel, 0, 0.6f);
		ScrollViewTest sv = list.AddComponent<ScrollViewTest>();
		sv.grid = list.AddComponent<UIGrid>();
		sv.grid.cellHeight = 0.3f;
		sv.parent = list;
		sv.scroll = scrollPanel;
		sv.btn = new GameObject[6];
		for (int i = 1; i <= 6; i++)
		{
			// With no parent, Obj leaves the default layer, so the UI layer is set by hand.
			GameObject p = Tappable("SavedCombo" + i, null, 0, 0);
			p.layer = UILayer;
			p.AddComponent<ComboButton>().num = i;
			// The delete button is a child of its combo entry and shares its number.
			Tappable("DeleteCombo" + i, p, 0.5f, 0).AddComponent<DeleteComboButton>().num = i;
			sv.btn[i - 1] = Host.Asset(p);
		}
		sv.resetBtn = Tappable("ResetCombos", scrollPanel, 0.6f, -0.8f);
		sv.resetBtn.AddComponent<ComboButton>().reset = true;
		sv.noColors = Label("NoColors", scrollPanel, "NO SAVED COLORS").gameObject;
		sys.scrollViewBuilder = list;

		foreach (bool yes in new[] { true, false })
		{
			// The yes button sits left at -0.3 and the no button right at 0.3; both point at
			// deletePanel.
			ConfirmDelete d = Tappable(yes ? "DeleteYes" : "DeleteNo", deletePanel, yes ? -0.3f : 0.3f, 0).AddComponent<ConfirmDelete>();
			d.yes = yes;
			d.parent = deletePanel;
		}
	}
}
