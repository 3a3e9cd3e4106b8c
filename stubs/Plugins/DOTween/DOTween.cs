// Stand-in for DOTween: the tween calls the game makes, applied at once (no renderer to animate).
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        OutCubic
    }

    public class Tweener
    {
        public Tweener SetEase(Ease ease)
        {
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            target.localScale = endValue;
            return new Tweener();
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
}
