// Stand-in for DOTween (DG.Tweening), the tween library: only DOMoveY, which OpenStage calls. It moves
// the world Y to the end value over that many seconds of frame time, ending exactly there.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOMoveY(this Transform target, float endValue, float duration)
        {
            float startValue = target.position.y, elapsed = 0;
            Host.jobs.Add(() =>
            {
                if (!target)
                    return true;
                elapsed += Time.deltaTime;
                float y = elapsed >= duration ? endValue : Mathf.Lerp(startValue, endValue, elapsed / duration);
                target.position = new Vector3(target.position.x, y, target.position.z);
                return elapsed >= duration;
            });
        }
    }
}
