// Stand-in for DOTween: DOMove moves a transform to a point over game time, frame by frame, linearly, then calls OnComplete.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal TweenCallback onComplete;

        /// <summary>
        /// The ease is ignored: this stub always moves at even speed, whereas DOTween applies the
        /// ease set here.
        /// </summary>
        public Tweener SetEase(Ease ease)
        {
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            Tweener tween = new Tweener();
            TweenRunner runner = t.gameObject.GetComponent<TweenRunner>();
            if (runner == null) runner = t.gameObject.AddComponent<TweenRunner>();
            runner.StartCoroutine(Move(t, endValue, duration, tween));
            return tween;
        }

        static IEnumerator Move(Transform t, Vector3 endValue, float duration, Tweener tween)
        {
            Vector3 start = t.position;
            float time = 0f;
            float k = 0f;
            while (k < 1f)
            {
                yield return null;
                time += Time.deltaTime;
                k = duration > 0f ? Math.Min(1f, time / duration) : 1f;
                t.position = start + (endValue - start) * k;
            }
            if (tween.onComplete != null) tween.onComplete();
        }
    }

    // The hidden component that runs the tweens of its GameObject.
    internal class TweenRunner : MonoBehaviour
    {
    }
}
