/*
 * Holds values shared across scenes: a static slot for the audio manager that scenes register and
 * play sounds through, a callback interface that takes a JSON string, audio clip names grouped by
 * stage, and the sound categories passed when clips are registered. Everything here is static or
 * constant, so the audio slot must be filled before any scene's Awake or Start calls through it.
 */
using UnityEngine;
using MyLibrary;
/// <summary>
/// Character or hand variants; MoveAnimeManager passes Type_A to Type_F for results 1 to 6, and
/// TopSceneController passes Nolmal_Hand1.
/// </summary>
public enum EnumCharaTupe
{
	Type_A,
	Type_B,
	Type_C,
	Type_D,
	Type_E,
	Type_F,
	Nolmal_Hand1,
	Camera_Hand,
	Dezikame_Hand,
	TEL_Hand,
}
/// <summary>
/// MoveAnimeManager and TopSceneController read C_AudioManager with no null check, both to register
/// clips and to play them.
/// </summary>
public static class GC{
	//音声管理
	public static AudioManager C_AudioManager;
}

/// <summary>
/// Implementers receive all their parameters packed into one JSON-formatted string.
/// </summary>
public interface IAidCallback{
	void CallbackAction(string iJsonParameters);
}

/// <summary>
/// The values are bare clip names, not paths, and several constants share one value, such as
/// unlock2 for st00 and st02, tobira2 for st08 and st10, and zan for st00 and st10; st00_SE_unlock
/// holds unlock1.
/// </summary>
public static class Load_AudioList{
	//チュートリアルオブジェクト読み込みSE
	public const string st00_SE_start = "start";
	public const string st00_SE_button = "button";
	public const string st00_SE_subtitle = "subtitle";
	public const string st00_BGM_bgm02 = "bgm02";
	public const string st00_SE_item = "item";
	public const string st00_SE_cancel = "cancel";
	public const string st00_SE_itemselect = "itemselect";
	public const string st00_SE_view = "view";
	public const string st00_SE_unlock = "unlock1";
	public const string st00_SE_unlock2 = "unlock2";
	public const string st00_SE_tobira = "tobira";
	public const string st00_SE_breaker0 = "breaker0";
	public const string st00_SE_hikidashi = "hikidashi";
	public const string st00_SE_reian1 = "reian1";
	public const string st00_SE_reian2 = "reian2";
	public const string st00_SE_nurse = "nurse";
	public const string st00_SE_mirror = "mirror";
	public const string st00_SE_tuika = "tuika";
	public const string st00_SE_tamuro = "tamuro";
	public const string st00_VOICE_BoogieVoice = "voice";
	public const string st00_SE_zan= "zan";
	public const string st00_SE_gatagata = "gatagata";

	//ヤスベー部屋読み込みSE
	public const string st02_SE_gata = "gata";
	public const string st02_SE_door= "door";
	public const string st02_SE_unlock2 = "unlock2";
	public const string st02_SE_boogie1 = "boogie1";
	public const string st02_SE_boogie2 = "boogie2";
	public const string st02_BGM_bgm05 = "bgm05";
	public const string st02_SE_sheet = "sheet";
	
	//ブレーカー部屋読み込みSE
	public const string st03_SE_kati = "kati";
	public const string st03_SE_breaker1 = "breaker1";
	public const string st03_SE_breaker2 = "breaker2";

	//アルコール部屋読み込みSE
	public const string st04_SE_alcohol = "alcohol";
	public const string st04_SE_match = "match";
	public const string st04_SE_fire1 = "fire1";

	//警備員室読み込みSE
	public const string st05_SE_kati1 = "kati1";
	public const string st05_SE_kati2 = "kati2";
	public const string st05_SE_switch = "switch";

	//エレベーター部屋読み込みSE
	public const string st06_SE_coin = "coin";
	public const string st06_SE_number = "number";
	public const string st06_SE_kinko= "kinko";

	//バルブ部屋外設置オブジェクト読み込みSE
	public const string st07_SE_tuuki1 = "tuuki1";
	public const string st07_SE_tuuki2 = "tuuki2";

	//バルブ部屋読み込みSE
	public const string st07_SE_valve = "valve";
	public const string st07_SE_steam = "steam";
	
	//マミー部屋読み込みSE
	public const string st08_SE_nursecall = "nursecall";
	public const string st08_SE_bed = "bed";
	public const string st08_SE_ashi = "ashi";
	public const string st08_VOICE_doko = "doko";
	public const string st08_SE_tobira2 = "tobira2";
	public const string st08_SE_zugon = "zugon";

	//缶詰部屋読み込みSE
	public const string st09_SE_bin = "bin";
	public const string st09_SE_concent = "concent";
	public const string st09_SE_bond = "bond";
	
	//テレビ部屋読み込みSE
	public const string st10_SE_itto = "itto";
	public const string st10_SE_can = "can";
	public const string st10_SE_lighter = "lighter";
	public const string st10_SE_fire2 = "fire2";
	public const string st10_BGM_bgm01 = "bgm01";
	public const string st10_SE_water = "water";
	public const string st10_SE_zan = "zan";
	public const string st10_SE_voice6 = "voice6";
	//groupA読み込みSE
	public const string st10_SE_tobira2 = "tobira2";
	public const string st10_SE_hikari = "hikari";
	public const string st10_BGM_bgm04 = "bgm04";
}
/// <summary>
/// NoType is 0, so a default value means no category; TopSceneController registers BGM_GameMain as
/// BGM and the button and start sounds as SE.
/// </summary>
public enum enumSoundType{
	NoType = 0,
	BGM,
	SE,
	VOICE
}
