using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Static store for all 24 missions that lives across scene loads; its values are not saved on
/// their own.
/// </summary>
public class LevelManager: MonoBehaviour
{
	/// <summary>
	/// Star totals per mission; the mission screens set them to 1, 2 or 3 from the saved coins.
	/// </summary>
	public static int nivel1_estrellas=0;	
	public static int nivel2_estrellas;
	public static int nivel3_estrellas;
	public static int nivel4_estrellas;
	public static int nivel5_estrellas;
	public static int nivel6_estrellas;
	public static int nivel7_estrellas;
	public static int nivel8_estrellas;
	public static int nivel9_estrellas;
	public static int nivel10_estrellas;
	public static int nivel11_estrellas;
	public static int nivel12_estrellas;
	public static int nivel13_estrellas;
	public static int nivel14_estrellas;
	public static int nivel15_estrellas;
	public static int nivel16_estrellas;
	public static int nivel17_estrellas;
	public static int nivel18_estrellas;
	public static int nivel19_estrellas;
	public static int nivel20_estrellas;
	public static int nivel21_estrellas;
	public static int nivel22_estrellas;
	public static int nivel23_estrellas;
	public static int nivel24_estrellas;
	
	//**************Almacenar valores del juego*************
	/// <summary>
	/// Coin counts per mission; the mission screens copy them from the "SavedCoinsL&lt;n&gt;"
	/// PlayerPrefs keys in Awake.
	/// </summary>
	public static int coinsL1;
	public static int coinsL2;
	public static int coinsL3;
	public static int coinsL4;
	public static int coinsL5;
	public static int coinsL6;
	public static int coinsL7;
	public static int coinsL8;
	public static int coinsL9;
	public static int coinsL10;
	public static int coinsL11;
	public static int coinsL12;
	public static int coinsL13;
	public static int coinsL14;
	public static int coinsL15;
	public static int coinsL16;
	public static int coinsL17;
	public static int coinsL18;
	public static int coinsL19;
	public static int coinsL20;
	public static int coinsL21;
	public static int coinsL22;
	public static int coinsL23;
	public static int coinsL24;
}
