/*
 * Starts a collecting animation that carries a reward icon from a world position toward the UI
 * destination for its reward type. Awake caches the sibling CollectingAnimation and RewardImageUI,
 * so Init must not run before Awake. Init sets the icon sprite, moves the pop position to the
 * source's screen point and passes the callback to the animation before starting it.
 */
using System;
using UnityEngine;

public class MyCollectingEffectController : MonoBehaviour
{
	private CollectingAnimation animation;

	private RewardImageUI rewardImageUI;

	public float _emissionRate = 0.2f;

	public CollectingAnimation.PLAY_SOUND_MODE _playSoundMode;

	private void Awake()
	{
		this.animation = base.GetComponent<CollectingAnimation>();
		this.rewardImageUI = base.GetComponent<RewardImageUI>();
	}

	public void Init(Vector3 position, Action func, RewardType type)
	{
		// This transform is owned by UImgr, so each Init call moves the same object.
		Transform popPosition = UImgr.Instance.popPosition;
		popPosition.position = Camera.main.WorldToScreenPoint(position);
		Vector3 dest = Vector3.zero;
		bool active = true;
		base.transform.position = position;
		// A reward type with no case leaves dest at Vector3.zero.
		switch (type)
		{
		case RewardType.GOLD:
			dest = UImgr.Instance.goldDest.position;
			break;
		case RewardType.RUBY:
			dest = UImgr.Instance.rubyDest.position;
			break;
		case RewardType.EMERALD:
			dest = UImgr.Instance.emeraldDest.position;
			break;
		case RewardType.DIA:
			dest = UImgr.Instance.diaDest.position;
			break;
		}
		this.rewardImageUI.Init(type);
		this.animation.Initialize(dest, popPosition, Vector3.zero, Vector3.one, this._playSoundMode, (CollectingEffectController)null, active, func);
		this.animation.StartAnimation();
	}
}
