/*
 * Static fields shared for multiplayer: the chat channel name, the player role, the match state
 * and both players' identifiers.
 */
using UnityEngine;

public class MultiplayerListener : MonoBehaviour {


	public static string channelName = "LC_CHAT_CHANNEL";

	public static bool isPlayer = false;

	public static bool isMatchStarted = false;

	public static string otherPlayerID;
	public static string otherPlayerAlias;
	public static string thisPlayerID;


	public static bool preventLobby;

}
