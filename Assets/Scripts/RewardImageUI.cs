/*
 * Sets this object's Image to the sprite Util returns for a reward type.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardImageUI : MonoBehaviour
{
	private Image image;

	private void Awake()
	{
		image = GetComponent<Image>();
	}

	public void Init(RewardType type)
	{
		image.sprite = Util.GetRewardImage(type);
	}
}
