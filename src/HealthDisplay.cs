/*
 * Draws one heart per point of the player's maximum health, swaps their sprites to match current
 * health, and flashes the first heart when one point is left. Initialise must run after the Player
 * and HUD instances exist. It builds the hearts, then moves HUD's shield and nuke counters to the
 * right of the last heart.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealthDisplay : MonoBehaviour
{
	public static HealthDisplay instance;

	private FlashComponent finalHeartFlash;

	private List<Image> healthHearts = new List<Image>();

	[SerializeField]
	private Image healthHeartPrefab;
	[SerializeField]
	private Sprite healthSpriteEmpty;
	[SerializeField]
	private Sprite healthSpriteFull;

	private const float heartSpacing = 11.0f;
	private const float inventorySpacing = 26.0f;

	private int maxHealth;

	void Awake()
	{
		instance = this;
	}

	public void Initialise()
	{
		maxHealth = Player.instance.coreConfig.maxHealth;
		CreateHeartIcons();
		finalHeartFlash = healthHearts[0].GetComponent<FlashComponent>();
		ShowHealth(maxHealth);
		InitialiseInventoryItemPositions();
	}

	private void CreateHeartIcons()
	{
		for (int i = 0; i < maxHealth; i++)
		{
			Image newHeart = Instantiate(healthHeartPrefab, transform.position, Quaternion.identity, transform);
			// Hearts sit 11 units apart, so with a maximum of 3 they are at x 0, 11 and 22.
			Vector2 rtPos = new Vector2(i * heartSpacing, 0.0f);
			newHeart.rectTransform.anchoredPosition = rtPos;
			healthHearts.Add(newHeart);
		}
	}

	private void InitialiseInventoryItemPositions()
	{
		float rightMostAnchoredPosX = healthHearts[healthHearts.Count - 1].rectTransform.anchoredPosition.x;
		// With the last heart at 22, the shield counter goes to 44 and the nuke counter to 70,
		// both 2 units down.
		HUD.instance.shieldStockDisplay.rt.anchoredPosition = new Vector2(rightMostAnchoredPosX + inventorySpacing - 4.0f, -2.0f);
		HUD.instance.nukeStockDisplay.rt.anchoredPosition = new Vector2(rightMostAnchoredPosX + inventorySpacing - 4.0f + inventorySpacing, -2.0f);
	}

	public void ShowHealth(int value)
	{
		for (int i = 0; i < healthHearts.Count; i++)
		{
			if (value > i)
				healthHearts[i].sprite = healthSpriteFull;
			else
				healthHearts[i].sprite = healthSpriteEmpty;
		}

		// This only flashes when there is more than one heart, so a maximum of 1 never flashes.
		if (value == 1 && maxHealth > 1)
		{
			finalHeartFlash.StartFlashing();
		}
		else
		{
			finalHeartFlash.StopFlashing();
		}
	}
}
