/*
 * Each frame sets HeartUI to the sprite indexed by the tagged Player's curHealth, so HeartSprites
 * needs one sprite per health value.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour
{
	public Sprite[] HeartSprites;
	public Image HeartUI;
	private Player player;
	
	private void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
	}
	private void Update()
	{
		this.HeartUI.sprite = this.HeartSprites[this.player.curHealth];
	}
}
