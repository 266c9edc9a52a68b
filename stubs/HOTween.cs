// Stand-in for Holoville.HOTween, a tween library: a small working replacement with only what the game
// calls. A tween moves one Vector3 property of its target from its value when the delay ends to the
// end value over game time, shaped by the ease, then calls OnComplete. Tweens advance from a component
// of the stand-in's own, made again when a scene change destroyed it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType { EaseInOutCubic, EaseInOutBounce }

    public class TweenParms
    {
        internal string property;
        internal Vector3 endValue;
        internal bool isRelative;
        internal EaseType easeType;
        internal float delay;
        internal Action onComplete;

        public TweenParms Prop(string propName, Vector3 endVal, bool isRelative = false)
        {
            property = propName;
            endValue = endVal;
            this.isRelative = isRelative;
            return this;
        }

        public TweenParms Ease(EaseType ease) { easeType = ease; return this; }
        public TweenParms Delay(float seconds) { delay = seconds; return this; }
        public TweenParms OnComplete(Action function) { onComplete = function; return this; }
    }

    public static class HOTween
    {
        static Runner runner;

        public static void To(object target, float duration, TweenParms parms)
        {
            if (runner == null || runner.gameObject.destroyed) runner = new GameObject("HOTween").AddComponent<Runner>();
            runner.tweens.Add(new Tween { target = target, duration = duration, parms = parms, property = target.GetType().GetProperty(parms.property) });
        }

        class Runner : MonoBehaviour
        {
            internal readonly List<Tween> tweens = new List<Tween>();

            void Update()
            {
                foreach (Tween tween in tweens.ToArray()) if (tween.Advance(Time.deltaTime)) tweens.Remove(tween);
            }
        }

        class Tween
        {
            internal object target;
            internal float duration;
            internal TweenParms parms;
            internal PropertyInfo property;
            float elapsed;
            bool begun;
            Vector3 start, end;

            /// <summary>True once the tween has ended.</summary>
            internal bool Advance(float deltaTime)
            {
                elapsed += deltaTime;
                if (elapsed < parms.delay) return false;
                if (!begun)
                {
                    begun = true;
                    start = (Vector3)property.GetValue(target);
                    end = parms.isRelative ? start + parms.endValue : parms.endValue;
                }
                float t = duration > 0 ? Math.Min(1, (elapsed - parms.delay) / duration) : 1;
                property.SetValue(target, t < 1 ? start + (end - start) * Curve(t) : end);
                if (t < 1) return false;
                if (parms.onComplete != null) parms.onComplete();
                return true;
            }

            float Curve(float t)
            {
                if (parms.easeType == EaseType.EaseInOutCubic)
                    return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 3) / 2;
                return t < 0.5f ? (1 - BounceOut(1 - 2 * t)) / 2 : (1 + BounceOut(2 * t - 1)) / 2;
            }

            static float BounceOut(float t)
            {
                const float n = 7.5625f, d = 2.75f;
                if (t < 1 / d) return n * t * t;
                if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
                if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
                t -= 2.625f / d;
                return n * t * t + 0.984375f;
            }
        }
    }
}
