// Stand-in for the game's Unity prefab assets (not the real ones): each prefab that the game loads
// by name is built here with just the components and field references that its code uses. A name
// with no recipe loads as a blank placeholder (missing art); the game start scene, the buy-money
// effect and the equipment are such placeholders.
using System.Runtime.CompilerServices;
using UnityEngine;

static class GamePrefabs
{
	/// <summary>
	/// ModuleInitializer makes the runtime call Register when the module loads, before any other
	/// code in it runs, so the recipes are ready for the first load. Unity has no such hook and
	/// loads prefabs from asset files.
	/// </summary>
	[ModuleInitializer]
	internal static void Register()
	{
		Resources.m_PrefabRecipes = Build;
	}

	static GameObject Build(string name)
	{
		switch (name)
		{
			case "UIGameSale.prefab":			return GameSale();
			case "UIGameStore.prefab":			return GameStore();
			case "UIGameMain.prefab":			return GameMain();
			case "UIRevive.prefab":				return Revive();
			case "UISelectCharacter.prefab":	return Scene<UiSceneSelectCharacter>("UISelectCharacter", 0);
			case "FadeScreenEffect.prefab":		return Effect("FadeScreenEffect", 0.5f);
			case "OpenBoxEffect.prefab":		return Effect("OpenBoxEffect", 1f);
			case "equipfly1.prefab":
			case "equipfly2.prefab":
			case "equipfly3.prefab":			return Effect(name.Replace(".prefab", ""), 1f);
		}
		return null;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent.transform;
		return obj;
	}

	static T Child<T>(GameObject parent, string name) where T : Component, new()
	{
		return Child(parent, name).AddComponent<T>();
	}

	static T[] Texts<T>(GameObject parent, string name, int count) where T : Component, new()
	{
		T[] list = new T[count];
		for (int i = 0; i < count; ++i) { list[i] = Child<T>(parent, name + i); }
		return list;
	}

	static GameObject Effect(string name, float playTime)
	{
		GameObject obj = new GameObject(name);
		obj.AddComponent<GuiPlaneAnimationPlayer>().m_PlayTime = playTime;
		return obj;
	}

	// A scene root with its scene component and, with buttons, its button group.
	static GameObject Scene<T>(string name, int buttonNumber) where T : GuiUiSceneBase, new()
	{
		GameObject root = new GameObject(name);
		root.AddComponent<T>();
		if (buttonNumber > 0) { root.AddComponent<GuiExtendButtonGroup>().m_ButtonNumber = buttonNumber; }
		return root;
	}

	static GameObject GameSale()
	{
		GameObject root = new GameObject("UIGameSale");
		UiSceneGameSale sale = root.AddComponent<UiSceneGameSale>();
		root.AddComponent<GuiExtendDialog>().m_ButtonNumber = 2;
		sale.m_ContentCostM = Child<GuiPlaneAnimationText>(root, "CostM");
		sale.m_ContentJewelCost = Child<GuiPlaneAnimationText>(root, "JewelCost");
		sale.m_ContentJewelGet = Child<GuiPlaneAnimationText>(root, "JewelGet");
		sale.m_GemLessEffect = Child(root, "GemLessEffect");
		sale.m_GemLessTextPart1 = Child<GuiPlaneAnimationText>(sale.m_GemLessEffect, "GemLessJewel");
		sale.m_GemLessTextPart2 = Child<GuiPlaneAnimationText>(sale.m_GemLessEffect, "GemLessMoney");
		return root;
	}

	static GameObject GameStore()
	{
		GameObject root = Scene<UiSceneGameStore>("UIGameStore", 8);
		UiSceneGameStore store = root.GetComponent<UiSceneGameStore>();
		store.m_ContentJewelGet = Texts<GuiPlaneAnimationText>(root, "JewelGet", 4);
		store.m_ContentJewelCost = Texts<GuiPlaneAnimationText>(root, "JewelCost", 4);
		store.m_ContentJewelNum = Child<GuiPlaneAnimationTextRoll>(root, "JewelNum");
		store.m_ContentJewelOpenNum = Child<GuiPlaneAnimationTextRoll>(root, "GemNum");
		store.m_JewelPos = new GameObject[3];
		for (int i = 0; i < 3; ++i)
		{
			store.m_JewelPos[i] = Child(root, "JewelPos" + i);
			store.m_JewelPos[i].transform.localPosition = new Vector3(100 * i, 0);
		}
		store.m_ContentEquipNumber = Texts<GuiPlaneAnimationText>(root, "EquipNumber", 3);
		return root;
	}

	static GameObject GameMain()
	{
		GameObject root = Scene<UiSceneGameMain>("UIGameMain", 0);
		root.GetComponent<UiSceneGameMain>().m_ContentBlood = Child<GuiPlaneAnimationText>(root, "Blood");
		return root;
	}

	static GameObject Revive()
	{
		return Scene<UiSceneRevive>("UIRevive", 2);
	}
}
