using UnityEngine;

/// <summary>
/// The level's coin counter. Scripts find this object by the "GameMaster" tag; the count itself is
/// static, so every script reaches it directly.
/// </summary>
public class GameMaster : MonoBehaviour {

	public static int coins;
}
