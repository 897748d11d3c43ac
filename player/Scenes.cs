// The host's table of scenes: what Unity would load from the game's scene files, built in code.
// Art is not part of this project: every unset art field gets a blank placeholder.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>Every style name the scenes ask their skin for.</summary>
	static readonly string[] StyleNames = ("adsclose arialbd16yellow arialbd20white2 arialbd20whitecenter arialbd20yellow arialbd28white " +
		"arialbd28yellow arialbd48white arialbd48yellow arialbd56white arrowleft arrowright back but_bigfield but_bigfield_disabled " +
		"but_cam1 but_cam2 but_cam3 but_cam4 but_cam5 but_easy but_hard but_hard_disabled but_insane but_insane_disabled " +
		"but_mediumfield but_moregamesint but_next but_normal but_scores but_smallfield but_smallfield_disabled but_yellow_left " +
		"but_yellow_right continue continue_disabled continuechampbut finalstable10 finalstable10yellow finalstable11 " +
		"finalstable11yellow fullversion jalderen menu moregames newchampbut playmatchspacebar quickmatch table " +
		"tableArail11white tableArail11yellow tableArail12white tableArail12yellow tableArail14white yuvarlakhelp " +
		"yuvarlakpause yuvarlakreplay").Split(' ');

	internal static void Register()
	{
		Engine.scenes["StartMenu"] = () => { Add<GameStartMenuScript>(Object("menu")); Add<GameMusicONOFFScript>(Object("music")); };
		Engine.scenes["help"] = () => Add<HelpGUIScript>(Object("help"));
		Engine.scenes["teamselect"] = () => Add<TeamSelectGUI>(Object("teamselect"));
		Engine.scenes["selectstadium"] = () => Add<SelectStadiumGUI>(Object("selectstadium"));
		Engine.scenes["briefing"] = () => Add<BriefingGUI>(Object("briefing"));
		Engine.scenes["quickmatchfinished"] = () => Add<QuickMatchFinishedScript>(Object("quickmatchfinished"));
		Engine.scenes["table"] = () => Add<TableGUI>(Object("table"));
		Engine.scenes["finals_table"] = () => Add<FinalsTableGUI>(Object("finals_table"));
		Engine.scenes["groupsfinishedtable"] = () => Add<GroupsFinishedTableGUI>(Object("groupsfinishedtable"));
		Engine.scenes["champmatchfinished"] = () => Add<ChampMatchFinishedScript>(Object("champmatchfinished"));
		Engine.scenes["championshipgamefinished"] = () => Add<ChampionshipFinishedGame>(Object("championshipgamefinished"));
		Engine.scenes["hummerfootball_small"] = () => MatchScene.Build(1);
		Engine.scenes["hummerfootball_medium"] = () => MatchScene.Build(2);
		Engine.scenes["hummerfootball_big"] = () => MatchScene.Build(3);
	}

	/// <summary>The first scene: the kept game state and the splash that asks for an ad.</summary>
	internal static void First()
	{
		GameObject kept = Object("globals");
		GameGlobals globals = Add<GameGlobals>(kept);
		globals.targetPlatform = GameGlobals.ANDROID;
		globals.gameName1 = "carfootball";
		globals.smallFlagtextures = Textures("flag", 32);
		Add<AdsUtil>(kept);
		JeepCarTextureSetter textureSetter = Add<JeepCarTextureSetter>(kept);
		textureSetter.myTeamMaterial = new Material { name = "myTeamMaterial" };
		textureSetter.oppTeamMaterial = new Material { name = "oppTeamMaterial" };
		textureSetter.teamTextures = Textures("team", 32);
		Add<JalderenAdsUtil>(Object("splash"));
	}

	internal static GameObject Object(string name)
	{
		return new GameObject { name = name };
	}

	internal static Texture[] Textures(string prefix, int count)
	{
		Texture[] textures = new Texture[count];
		for (int i = 0; i < count; i++) textures[i] = new Texture2D(prefix + i, 64, 64);
		return textures;
	}

	/// <summary>Adds a component and gives each of its unset public art fields a blank placeholder named after the field.</summary>
	internal static T Add<T>(GameObject go) where T : Component
	{
		T component = (T)go.AddComponent(typeof(T));
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.GetValue(component) != null) continue;
			Type type = field.FieldType;
			object art = type == typeof(Texture) || type == typeof(Texture2D) ? new Texture2D(field.Name, 64, 64)
				: type == typeof(AudioClip) ? new AudioClip(field.Name)
				: type == typeof(Font) ? new Font(field.Name)
				: type == typeof(GUISkin) ? Skin(field.Name)
				: null;
			if (art != null) field.SetValue(component, art);
		}
		return component;
	}

	/// <summary>A blank skin that holds every style name the scenes use, and 12 custom styles.</summary>
	internal static GUISkin Skin(string name)
	{
		GUISkin skin = new GUISkin { name = name };
		foreach (string style in StyleNames) skin.styles[style] = new GUIStyle { styleName = style };
		skin.customStyles = new GUIStyle[12];
		for (int i = 0; i < 12; i++) skin.customStyles[i] = new GUIStyle { styleName = "custom" + i };
		return skin;
	}
}
